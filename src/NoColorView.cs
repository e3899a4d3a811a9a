/*
 * Draws one palette-sized cell: white, crossed by a red diagonal, and placed below a TopOffset gap
 * so it lines up with the recent-colors row. A tap inside the cell sets the pending color to
 * transparent, records NoColor as the selection source and redraws the cell.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Draws the no-color cell under the palette: a white cell crossed by a red line. A tap on it
    /// selects <see cref="Colors.Transparent"/>.
    /// </summary>
    internal class NoColorView : SfView, ITapGestureListener
    {
        #region Fields

        private readonly SfColorPicker colorPicker;

        #endregion

        #region Constructor

        public NoColorView(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            // Visibility is read only here; after ShowNoColor changes, ValidateMeasure lets the
            // view measure itself again.
            IsVisible = colorPicker.ShowNoColor;
            this.AddGestureListener(this);
        }

        #endregion

        #region Methods

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            return new Size(colorPicker.PaletteCellSize, colorPicker.PaletteCellSize + RecentColorsView.TopOffset);
        }

        private RectF GetCellRect()
        {
            var size = (float)colorPicker.PaletteCellSize;
            // In right-to-left layouts the cell is pushed against the right edge of the view.
            return new RectF(colorPicker.IsRTL ? (float)Width - size : 0, RecentColorsView.TopOffset, size, size);
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            base.OnDraw(canvas, dirtyRect);
            var rect = GetCellRect();
            // Reuses the recent-colors drawing, so the cell shape and selection rings match the
            // palette. The cell is marked only when NoColor is the current source.
            RecentColorsView.DrawCell(canvas, colorPicker, rect, Colors.White, colorPicker.ColorSelectedSource == ColorSelectionSource.NoColor);
            canvas.StrokeColor = Colors.Red;
            canvas.StrokeSize = 2;
            canvas.DrawLine(rect.Left, rect.Bottom, rect.Right, rect.Top);
        }

        /// <summary>
        /// Measures the view again after its visibility changes.
        /// </summary>
        internal void ValidateMeasure()
        {
            InvalidateMeasure();
        }

        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (GetCellRect().Contains(e.TapPoint))
            {
                // The flag wraps only the assignment, and the source is set after it, so NoColor
                // is the final recorded source.
                colorPicker.isPaletteSelected = true;
                colorPicker.InternalSelectedColor = Colors.Transparent;
                colorPicker.isPaletteSelected = false;
                colorPicker.ColorSelectedSource = ColorSelectionSource.NoColor;
                InvalidateDrawable();
            }
        }

        internal void UnsubscribeEvents()
        {
            this.RemoveGestureListener(this);
        }

        #endregion
    }
}
