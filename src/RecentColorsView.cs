/*
 * Draws the picker's recent colors as one row of palette-shaped swatches, using the palette's cell
 * size, spacing and column count. The view listens to the shared collection: every change updates
 * its visibility and makes it measure and draw again. A tap maps the tap point back to a swatch
 * through GetCellRect, the same geometry used for drawing. DrawCell is static and is shared with
 * the no-color cell.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Draws the recently applied colors in one row under the palette, newest first. A tap on a
    /// swatch selects its color.
    /// </summary>
    internal class RecentColorsView : SfView, ITapGestureListener
    {
        #region Fields

        /// <summary>
        /// Vertical gap above the swatches; NoColorView uses the same value so both rows align.
        /// </summary>
        internal const float TopOffset = 12f;
        private readonly SfColorPicker colorPicker;
        /// <summary>
        /// The collection is supplied by the caller and only observed here; this view never changes
        /// it.
        /// </summary>
        private readonly ObservableCollection<Color> recentColors;

        #endregion

        #region Constructor

        public RecentColorsView(SfColorPicker colorPicker, ObservableCollection<Color> recentColors)
        {
            this.colorPicker = colorPicker;
            this.recentColors = recentColors;
            this.recentColors.CollectionChanged += RecentColors_CollectionChanged;
            this.AddGestureListener(this);
        }

        #endregion

        #region Methods

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var cellWidth = colorPicker.PaletteCellSize + colorPicker.PaletteColumnSpacing;
            // The width fits one full palette row, whatever the number of recent colors. For
            // example, 8 columns of 30-unit cells with 5-unit spacing give 8 × 35 − 5 = 275.
            return new Size((colorPicker.PaletteColumnCount * cellWidth) - colorPicker.PaletteColumnSpacing, colorPicker.PaletteCellSize + TopOffset);
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            base.OnDraw(canvas, dirtyRect);
            var selected = colorPicker.ColorSelectedSource == ColorSelectionSource.Recent;
            for (int index = 0; index < recentColors.Count; index++)
            {
                // A swatch is marked only when Recent is the selection source and its color equals
                // the pending color, so repeated colors are all marked.
                DrawCell(canvas, colorPicker, GetCellRect(index), recentColors[index], selected && recentColors[index] == colorPicker.InternalSelectedColor);
            }
        }

        private RectF GetCellRect(int index)
        {
            var size = (float)colorPicker.PaletteCellSize;
            // For example, index 2 with 30-unit cells and 5-unit spacing starts at x = 70; in RTL
            // it starts at Width − 100.
            var x = index * (size + (float)colorPicker.PaletteColumnSpacing);
            return new RectF(colorPicker.IsRTL ? (float)Width - x - size : x, TopOffset, size, size);
        }

        /// <summary>
        /// Fills a cell in the palette's cell shape and, when it is the selected one, draws the
        /// palette's selection indicator on it.
        /// </summary>
        internal static void DrawCell(ICanvas canvas, SfColorPicker colorPicker, RectF rect, Color color, bool isSelected)
        {
            var isCircle = colorPicker.PaletteCellShape == PaletteCellShape.Circle;
            canvas.FillColor = color;
            if (isCircle)
            {
                canvas.FillEllipse(rect);
            }
            else
            {
                canvas.FillRectangle(rect);
            }
            if (!isSelected)
            {
                return;
            }
            var thickness = (float)colorPicker.SelectionIndicatorStrokeThickness;
            // The outer ring is inset by half its stroke width so the stroke stays inside the
            // cell. The white inner ring is inset further and drawn thinner: a thickness of 3
            // gives an outer inset of 1.5, then a further inset of 2 with a stroke width of 2.
            var outerRect = rect.Inflate(-thickness / 2, -thickness / 2);
            var innerRect = outerRect.Inflate(-thickness / 1.5f, -thickness / 1.5f);
            canvas.StrokeColor = colorPicker.SelectionIndicatorStroke;
            canvas.StrokeSize = thickness;
            DrawOutline(canvas, outerRect, isCircle);
            canvas.StrokeColor = Colors.White;
            canvas.StrokeSize = thickness / 1.5f;
            DrawOutline(canvas, innerRect, isCircle);
        }

        private static void DrawOutline(ICanvas canvas, RectF rect, bool isCircle)
        {
            if (isCircle)
            {
                canvas.DrawEllipse(rect);
            }
            else
            {
                canvas.DrawRectangle(rect);
            }
        }

        /// <summary>
        /// Selects the color under a tap, as the palette selects, with the recent colors as its source.
        /// </summary>
        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            // The first swatch containing the tap wins, and the loop stops there.
            for (int index = 0; index < recentColors.Count; index++)
            {
                if (GetCellRect(index).Contains(e.TapPoint))
                {
                    // The flag wraps only the assignment, as for a palette tap; Recent is then
                    // recorded as the source.
                    colorPicker.isPaletteSelected = true;
                    colorPicker.InternalSelectedColor = recentColors[index];
                    colorPicker.isPaletteSelected = false;
                    colorPicker.ColorSelectedSource = ColorSelectionSource.Recent;
                    InvalidateDrawable();
                    break;
                }
            }
        }

        private void RecentColors_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // The row is hidden while empty or while recent colors are turned off.
            IsVisible = colorPicker.ShowRecentColors && recentColors.Count > 0;
            InvalidateMeasure();
            InvalidateDrawable();
        }

        /// <summary>
        /// Detaches from the shared collection and from tap handling.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            recentColors.CollectionChanged -= RecentColors_CollectionChanged;
            this.RemoveGestureListener(this);
        }

        #endregion
    }
}
