using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Draws a palette of color cells and handles picking by tap, keyboard and accessibility nodes.
    /// colorRects and colorMap always share the same (Row, Column) keys. The keys hold the logical
    /// column, and only the rectangles are mirrored for right-to-left layouts.
    /// </summary>
    internal class ColorPaletteView : SfView, ITapGestureListener, IGestureListener, IKeyboardListener, ITouchListener
    {
        #region Fields
        private readonly SfColorPicker colorPicker;
        private readonly Dictionary<(int Row, int Column), RectF> colorRects;
        private readonly Dictionary<(int Row, int Column), Color> colorMap;
        private (int Row, int Column)? selectedCell;
        private (int Row, int Column)? hoveredCell;
        private List<SemanticsNode>? semanticsNodes;
        private int bottomPadding = 12;
        private int horizontalLiquidGlassPadding = 32;
        private int horizontalThickness = 24;
        private int actionButtonGridWidth = 154;
        private int modeSwitcherWidth = 44;

        bool IKeyboardListener.CanBecomeFirstResponder { get => true; }
        #endregion

        #region Constructor

        public ColorPaletteView(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            this.colorRects = new Dictionary<(int Row, int Column), RectF>();
            this.colorMap = new Dictionary<(int Row, int Column), Color>();

            // Only square cells are built here. The other shapes wait for ArrangeContent, where
            // Width is known for right-to-left insets.
            if (colorPicker.PaletteCellShape == PaletteCellShape.Square)
            {
                this.GenerateColorCells();
            }

            this.AddGestureListener(this);
            this.AddKeyboardListener(this);
            this.AddTouchListener(this);
            // Drawing order is set so the palette draws beneath any child content.
            this.DrawingOrder = DrawingOrder.BelowContent;
        }

        #endregion

        #region Methods

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
#if WINDOWS
            if (this.Handler != null && this.Handler.PlatformView != null)
            {
                if (this.Handler.PlatformView is Microsoft.UI.Xaml.UIElement element)
                {
                    // On WinUI the platform element must be a tab stop to receive keyboard focus
                    // for arrow and space handling.
                    element.IsTabStop = true;
                }
            }
#endif
        }

        protected override Microsoft.Maui.Graphics.Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            double height;
            double width;
            if (this.colorPicker.PaletteCellShape == PaletteCellShape.Square)
            {
                // The width counts one spacing fewer than there are columns. For example, 5
                // columns of size 32 with spacing 8 gives 5 * 40 - 8 = 192.
                width = (this.colorPicker.PaletteColumnCount * (this.colorPicker.PaletteCellSize +
                                                                this.colorPicker.PaletteColumnSpacing)) -
                        this.colorPicker.PaletteColumnSpacing;
                // The 12 bottom padding matches the 12 vertical offset that GenerateColorCells
                // puts before the first row.
                height = (this.colorPicker.PaletteRowCount * (this.colorPicker.PaletteCellSize +
                                                              this.colorPicker.PaletteRowSpacing)) -
                         this.colorPicker.PaletteRowSpacing + this.bottomPadding;
                this.UpdateWidth(width);

                return new Microsoft.Maui.Graphics.Size(width, height);
            }

            // When PaletteColors is null, the height is sized as if there were 10 colors. For
            // example, 14 colors in 5 columns gives Ceiling(2.8) = 3 rows.
            var rows = (int)Math.Ceiling(((double)(this.colorPicker.PaletteColors?.Count ?? 10)) / this.colorPicker.PaletteColumnCount);

            width = (this.colorPicker.PaletteColumnCount * (this.colorPicker.PaletteCellSize +
                                                            this.colorPicker.PaletteColumnSpacing)) -
                    this.colorPicker.PaletteColumnSpacing;
            height = rows * (this.colorPicker.PaletteCellSize +
                                this.colorPicker.PaletteRowSpacing) -
                        this.colorPicker.PaletteRowSpacing + this.bottomPadding;
            this.UpdateWidth(width);

            return new Microsoft.Maui.Graphics.Size(width, height);
        }

        protected override Microsoft.Maui.Graphics.Size ArrangeContent(Microsoft.Maui.Graphics.Rect bounds)
        {
            // Cells are rebuilt on every arrange so that right-to-left offsets follow the current
            // Width. This also recomputes selectedCell.
            this.GenerateColorCells();
            return base.ArrangeContent(bounds);
        }

        private void UpdateWidth(double width)
        {
            // The liquid glass effect uses 32 of horizontal padding instead of 24.
            this.horizontalThickness = this.colorPicker.EnableLiquidGlassEffect ? this.horizontalLiquidGlassPadding : 24;
            var availableWidth = width + this.horizontalThickness;

            var minimumWidth = this.actionButtonGridWidth + this.modeSwitcherWidth + this.horizontalThickness;

            if (this.colorPicker.IsInline || !this.colorPicker.IsActionButtonsVisible)
            {
                // Inline pickers, or pickers with the action buttons hidden, only need room for
                // the mode switcher.
                minimumWidth = this.modeSwitcherWidth + this.horizontalThickness;
            }

            // The picker is never narrower than its mode switcher plus padding, and also its
            // action buttons when those are shown. For example, 192 + 24 = 216 is raised to 154 +
            // 44 + 24 = 222.
            this.colorPicker.AvailableWidth = availableWidth < minimumWidth ? minimumWidth : availableWidth;
        }

        internal void GenerateColorCells()
        {
            this.colorRects.Clear();
            this.colorMap.Clear();
            this.semanticsNodes = null;

            // A null PaletteColors, for example before a binding sets it, gives no cells.
            var colors = this.colorPicker.PaletteColors ?? new System.Collections.ObjectModel.ObservableCollection<Microsoft.Maui.Graphics.Color>();
            var count = colors.Count;
            var verticalOffset = 12f;

            if (this.colorPicker.PaletteCellShape == PaletteCellShape.Square)
            {
                // In square mode each palette color gets one column, and its rows hold lighter
                // tints of it. Colors beyond PaletteColumnCount are not shown, and fewer colors
                // than columns leaves the remaining columns empty.
                var visibleCols = Math.Min(this.colorPicker.PaletteColumnCount, colors.Count);
                for (var col = 0; col < visibleCols; col++)
                {
                    var baseColor = colors[col];
                    var x = this.colorPicker.IsRTL
                            ? (visibleCols - 1 - col)
                            : col;
                    for (var row = 0; row < this.colorPicker.PaletteRowCount; row++)
                    {
                        var cellWidth = (float)(this.colorPicker.PaletteCellSize + this.colorPicker.PaletteColumnSpacing);
                        var cellHeight = (float)(this.colorPicker.PaletteCellSize + this.colorPicker.PaletteRowSpacing);
                        var totalWidth = this.colorPicker.PaletteColumnCount * cellWidth;
                        // In right-to-left layouts the cells are pushed to the right edge of the
                        // view, which needs Width. This is why ArrangeContent rebuilds the cells.
                        var leftInset = this.colorPicker.IsRTL
                                        ? (float)this.Width - totalWidth + (float)this.colorPicker.PaletteColumnSpacing + (x * cellWidth)
                                        : (x * cellWidth);
                        var topInset = (row * cellHeight) + verticalOffset;

                        // t runs from 0 on the first row to 1 on the last row, and each channel
                        // moves 80% of the way toward 1 at t = 1. For example, red 0.2 on the last
                        // row becomes 0.2 + 0.8 * 0.8 = 0.84. With a single row, t is 0 and the
                        // base color is kept as it is.
                        var t = this.colorPicker.PaletteRowCount > 1 ? (float)row / (this.colorPicker.PaletteRowCount - 1) : 0;

                        var r = baseColor.Red + ((1 - baseColor.Red) * t * 0.8f);
                        var g = baseColor.Green + ((1 - baseColor.Green) * t * 0.8f);
                        var b = baseColor.Blue + ((1 - baseColor.Blue) * t * 0.8f);

                        var color = new Microsoft.Maui.Graphics.Color(r, g, b, 1);
                        var rect = new RectF(leftInset, topInset, (float)this.colorPicker.PaletteCellSize, (float)this.colorPicker.PaletteCellSize);

                        // The key uses col, not the mirrored x, so keyboard navigation and
                        // selection keep working in logical order.
                        this.colorRects[(row, col)] = rect;
                        this.colorMap[(row, col)] = color;
                    }
                }
            }
            else
            {
                var colorIndex = 0;
                // The last row may be partial, and cells are only created while colors remain.
                // Missing positions have no key, so lookups for them fail.
                var totalRows = (int)Math.Ceiling((double)count / this.colorPicker.PaletteColumnCount);

                for (var row = 0; row < totalRows; row++)
                {
                    for (var colPos = 0; colPos < this.colorPicker.PaletteColumnCount; colPos++)
                    {
                        if (colorIndex >= count)
                        {
                            break;
                        }

                        var color = colors[colorIndex];
                        // col is used only for the geometry. The dictionary key stays colPos, the
                        // logical position.
                        var col = this.colorPicker.IsRTL ? (this.colorPicker.PaletteColumnCount - 1 - colPos) : colPos;

                        float leftInset;
                        float topInset;

                        if (this.colorPicker.PaletteCellShape == PaletteCellShape.Circle)
                        {
                            var diameter = (float)this.colorPicker.PaletteCellSize;
                            var cellWidth = diameter + (float)this.colorPicker.PaletteColumnSpacing;
                            var cellHeight = diameter + (float)this.colorPicker.PaletteRowSpacing;

                            var totalWidth = this.colorPicker.PaletteColumnCount * cellWidth;
                            leftInset = this.colorPicker.IsRTL ? (float)this.Width - totalWidth + (col * cellWidth) : (col * cellWidth);
                            topInset = (row * cellHeight) + verticalOffset;

                            var rect = new RectF(leftInset, topInset, diameter, diameter);

                            this.colorRects[(row, colPos)] = rect;
                            this.colorMap[(row, colPos)] = color;
                        }
                        else
                        {
                            var cellWidth = (float)(this.colorPicker.PaletteCellSize + this.colorPicker.PaletteColumnSpacing);
                            var cellHeight = (float)(this.colorPicker.PaletteCellSize + this.colorPicker.PaletteRowSpacing);

                            var totalWidth = this.colorPicker.PaletteColumnCount * cellWidth;
                            leftInset = this.colorPicker.IsRTL ? (float)this.Width - totalWidth + (col * cellWidth) : (col * cellWidth);
                            topInset = (row * cellHeight) + verticalOffset;

                            var rect = new RectF(leftInset, topInset, (float)this.colorPicker.PaletteCellSize, (float)this.colorPicker.PaletteCellSize);

                            this.colorRects[(row, colPos)] = rect;
                            this.colorMap[(row, colPos)] = color;
                        }

                        colorIndex++;
                    }

                    if (colorIndex >= count)
                    {
                        break;
                    }
                }
            }

            // Select closest color to InternalSelectedColor
            this.selectedCell = this.FindClosestColor(this.colorPicker.InternalSelectedColor);
        }

        protected override List<SemanticsNode> GetSemanticsNodesCore(double width, double height)
        {
            // The node list is built from the cells present at that time, and returned unchanged
            // on later calls until the cells are rebuilt.
            if (this.semanticsNodes != null)
            {
                return this.semanticsNodes;
            }

            this.semanticsNodes = new List<SemanticsNode>();

            foreach (var cell in this.colorRects)
            {
                var key = cell.Key;
                var rect = cell.Value;
                var color = this.colorMap[key];
                var semanticsNode = new SemanticsNode
                {
                    Id = this.colorRects.Keys.ToList().IndexOf(cell.Key),
                    Bounds = rect,
                    Text = $"Color at (Row: {key.Row}, Col: {key.Column}) is {color}",
                    IsTouchEnabled = true,
                    OnClick = this.OnSemanticsNodeClick,
                };

                this.semanticsNodes.Add(semanticsNode);
            }

            return this.semanticsNodes;
        }

        private void OnSemanticsNodeClick(SemanticsNode node)
        {
            foreach (var cell in this.colorRects)
            {
                // The tapped node is found by comparing bounds, so this depends on no two cells
                // sharing the same rectangle.
                if (cell.Value.Equals((RectF)node.Bounds))
                {
                    var key = cell.Key;
                    this.colorPicker.InternalSelectedColor = this.colorMap[key];
                    ((IColorPicker)this.colorPicker).OnColorSelectionChanged();
                    return;
                }
            }
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            base.OnDraw(canvas, dirtyRect);
            foreach (var cell in this.colorRects)
            {
                var key = cell.Key;
                var rect = cell.Value;
                var color = this.colorMap[key];

                canvas.FillColor = color;

                if (this.colorPicker.PaletteCellShape == PaletteCellShape.Circle)
                {
                    float cx = rect.X + (rect.Width / 2);
                    float cy = rect.Y + (rect.Height / 2);
                    float cr = (float)this.colorPicker.PaletteCellSize / 2;
                    canvas.FillCircle(cx, cy, cr);
                }
                else
                {
                    this.UpdatePaletteCellCornerRadius(canvas, rect, true);
                }
            }

            var isCircle = this.colorPicker.PaletteCellShape == PaletteCellShape.Circle;

            // Hover indicator drawn slightly larger and deeper than the selection decorator
            if (this.hoveredCell.HasValue && this.colorRects.ContainsKey(this.hoveredCell.Value))
            {
                // Only draw hover indicator if it's not the exactly the same cell as selected
                if (!this.selectedCell.HasValue || !this.hoveredCell.Equals(this.selectedCell))
                {
                    var rect = this.colorRects[this.hoveredCell.Value];
                    canvas.StrokeColor = Colors.White;
                    canvas.StrokeSize = (float)this.colorPicker.SelectionIndicatorStrokeThickness;
                    if (isCircle)
                    {
                        var centerX = rect.X + (rect.Width / 2);
                        var centerY = rect.Y + (rect.Height / 2);
                        var radius = (float)this.colorPicker.PaletteCellSize / 2;
                        canvas.DrawCircle(centerX, centerY, radius);
                    }
                    else
                    {
                        // Strokes are centred on the path. Insetting by half the stroke keeps the
                        // whole ring inside the cell.
                        var hInset = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 2;
                        var hRect = new RectF(rect.X + hInset, rect.Y + hInset, rect.Width - (2 * hInset), rect.Height - (2 * hInset));
                        this.UpdatePaletteCellCornerRadius(canvas, hRect, false);
                    }
                }
            }

            // Selection decorator drawn on top of the hover indicator
            if (this.selectedCell.HasValue && this.colorRects.ContainsKey(this.selectedCell.Value) && this.colorPicker.ColorSelectedSource == ColorSelectionSource.Palette)
            {
                var rect = this.colorRects[this.selectedCell.Value];
                canvas.StrokeColor = this.colorPicker.SelectionIndicatorStroke;
                canvas.StrokeSize = (float)this.colorPicker.SelectionIndicatorStrokeThickness;
                if (isCircle)
                {
                    var centerX = rect.X + (rect.Width / 2);
                    var centerY = rect.Y + (rect.Height / 2);
                    var radius = (float)this.colorPicker.PaletteCellSize / 2;
                    var inset = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 2;

                    // Outer decorator ring
                    canvas.DrawCircle(centerX, centerY, radius - inset);

                    // Inner white ring to create the double ring look
                    var whiteRingInset = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 1.5f;
                    canvas.StrokeColor = Colors.White;
                    canvas.StrokeSize = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 1.5f;
                    canvas.DrawCircle(centerX, centerY, radius - inset - whiteRingInset);
                }
                else
                {
                    var outerInset = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 2;
                    var outerRect = new RectF(rect.X + outerInset, rect.Y + outerInset, rect.Width - (2 * outerInset), rect.Height - (2 * outerInset));

                    this.UpdatePaletteCellCornerRadius(canvas, outerRect, false);

                    var whiteRingInset = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 1.5f;
                    var innerRect = new RectF(outerRect.X + whiteRingInset, outerRect.Y + whiteRingInset, outerRect.Width - (2 * whiteRingInset), outerRect.Height - (2 * whiteRingInset));

                    canvas.StrokeColor = Colors.White;
                    canvas.StrokeSize = (float)this.colorPicker.SelectionIndicatorStrokeThickness / 1.5f;
                    this.UpdatePaletteCellCornerRadius(canvas, innerRect, false);
                }
            }
        }

        /// <summary>
        /// Returns null when there are no cells. On equal distances the first cell in enumeration
        /// order wins, because the comparison is strict.
        /// </summary>
        private (int, int)? FindClosestColor(Microsoft.Maui.Graphics.Color target)
        {
            double minDistance = double.MaxValue;
            (int, int)? closest = null;
            foreach (var kvp in this.colorMap)
            {
                double dist = ColorDistance(target, kvp.Value);
                if (dist < minDistance)
                {
                    minDistance = dist;
                    closest = kvp.Key;
                }
            }
            return closest;
        }

        /// <summary>
        /// Euclidean distance over RGBA in the 0..1 range, so the result lies between 0 and 2.
        /// </summary>
        private double ColorDistance(Microsoft.Maui.Graphics.Color c1, Microsoft.Maui.Graphics.Color c2)
        {
            double dr = c1.Red - c2.Red;
            double dg = c1.Green - c2.Green;
            double db = c1.Blue - c2.Blue;
            double da = c1.Alpha - c2.Alpha;
            return Math.Sqrt((dr * dr) + (dg * dg) + (db * db) + (da * da));
        }

        /// <summary>
        /// Only square cells are filled or stroked here. Any other shape draws nothing through this
        /// method.
        /// </summary>
        private void UpdatePaletteCellCornerRadius(ICanvas canvas, RectF rect, bool isFill = false)
        {
            if (this.colorPicker.PaletteCellShape == PaletteCellShape.Square)
            {
                if (isFill)
                {
                    canvas.FillRectangle(rect);
                }
                else
                {
                    canvas.DrawRectangle(rect);
                }

                return;
            }
        }

        /// <summary>
        /// With liquid glass on square cells, only the four outer corner cells of the grid get a 16
        /// radius on their outer corner. Each radius is then raised to the user's value when that
        /// is larger.
        /// </summary>
        private (float TopLeft, float TopRight, float BottomLeft, float BottomRight) GetCellCornerRadii((int Row, int Column) key)
        {
            if (!this.colorPicker.EnableLiquidGlassEffect || this.colorPicker.PaletteCellShape != PaletteCellShape.Square)
            {
                return (0, 0, 0, 0);
            }

            var rows = this.colorPicker.PaletteRowCount;
            var columns = this.colorPicker.PaletteColumnCount;

            if (rows <= 0 || columns <= 0)
            {
                return (0, 0, 0, 0);
            }

            var lastRow = rows - 1;
            var lastColumn = columns - 1;

            // Convert visual column back to logical column if RTL
            var logicalColumn = this.colorPicker.IsRTL ? (columns - 1 - key.Column) : key.Column;

            var isTop = key.Row == 0;
            var isBottom = key.Row == lastRow;
            var isStart = logicalColumn == 0;
            var isEnd = logicalColumn == lastColumn;

            var baseRadius = 16f;
            var topLeft = 0f;
            var topRight = 0f;
            var bottomLeft = 0f;
            var bottomRight = 0f;

            if (isTop && isStart)
            {
                topLeft = baseRadius;
            }

            if (isTop && isEnd)
            {
                topRight = baseRadius;
            }

            if (isBottom && isStart)
            {
                bottomLeft = baseRadius;
            }

            if (isBottom && isEnd)
            {
                bottomRight = baseRadius;
            }

            // Respect user configured corner radius values by applying the larger of the two
            topLeft = Math.Max(topLeft, (float)this.colorPicker.PaletteCellCornerRadius.TopLeft);
            topRight = Math.Max(topRight, (float)this.colorPicker.PaletteCellCornerRadius.TopRight);
            bottomLeft = Math.Max(bottomLeft, (float)this.colorPicker.PaletteCellCornerRadius.BottomLeft);
            bottomRight = Math.Max(bottomRight, (float)this.colorPicker.PaletteCellCornerRadius.BottomRight);

            return (topLeft, topRight, bottomLeft, bottomRight);
        }

        #endregion

        #region Interaction Support

        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            var x = (float)e.TapPoint.X;
            var y = (float)e.TapPoint.Y;

            // The cell rectangles are already mirrored in right-to-left layouts, so the tap point
            // is hit tested as it is.

            foreach (var cell in this.colorRects)
            {
                RectF rect = cell.Value;

                if (this.colorPicker.PaletteCellShape == PaletteCellShape.Circle)
                {
                    float cx = rect.X + (rect.Width / 2);
                    float cy = rect.Y + (rect.Height / 2);
                    float cr = (float)this.colorPicker.PaletteCellSize / 2;

                    var d2 = ((x - cx) * (x - cx)) + ((y - cy) * (y - cy));
                    if (d2 <= (cr * cr))
                    {
                        this.selectedCell = cell.Key;
                        var color = this.colorMap[cell.Key];
                        // isPaletteSelected is true only while InternalSelectedColor is being
                        // assigned, which lets the picker tell that the change came from the
                        // palette.
                        this.colorPicker.isPaletteSelected = true;
                        this.colorPicker.InternalSelectedColor = color;
                        this.colorPicker.isPaletteSelected = false;
                        this.colorPicker.ColorSelectedSource = ColorSelectionSource.Palette;
                        this.InvalidateDrawable();
                        // Focus is requested after a short delay rather than inside the tap
                        // handler itself.
                        this.SetFocus(10);
                        break;
                    }
                }
                else
                {
                    if (rect.Contains(x, y))
                    {
                        this.selectedCell = cell.Key;
                        var color = this.colorMap[cell.Key];
                        this.colorPicker.isPaletteSelected = true;
                        this.colorPicker.InternalSelectedColor = color;
                        this.colorPicker.isPaletteSelected = false;
                        this.colorPicker.ColorSelectedSource = ColorSelectionSource.Palette;
                        this.InvalidateDrawable();
                        this.SetFocus(10);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it and the focus change happens later.
        /// </summary>
        private async void SetFocus(int delay)
        {
            await Task.Delay(delay);
            this.Focus();
        }

        void IKeyboardListener.OnKeyDown(KeyEventArgs args)
        {
            // The first key press with no selection only selects (0, 0) and does not move it.
            if (!this.selectedCell.HasValue)
            {
                this.selectedCell = (0, 0);
                this.InvalidateDrawable();
                return;
            }

            var (row, col) = this.selectedCell.Value;
            var moved = false;
            var isRTL = ((IColorPicker)this.colorPicker).IsRTL;

            // Left and Right change the column, and Up and Down change the row. Right-to-left
            // reverses the direction of the horizontal keys.
            switch (args.Key)
            {
                case KeyboardKey.Left:
                    if ((isRTL && col < this.colorPicker.PaletteColumnCount - 1) || (!isRTL && col > 0))
                    {
                        col += isRTL ? 1 : -1;
                        moved = true;
                    }

                    break;

                case KeyboardKey.Right:
                    if (col <= this.colorPicker.PaletteColumnCount - 1)
                    {
                        col += isRTL ? -1 : 1;
                        moved = true;
                    }

                    break;

                case KeyboardKey.Up:
                    if (row > 0)
                    {
                        row--;
                        moved = true;
                    }

                    break;

                case KeyboardKey.Down:
                    if (row < this.colorPicker.PaletteRowCount - 1)
                    {
                        row++;
                        moved = true;
                    }

                    break;
            }

            // The selection moves only onto a cell that exists, so the grid edges and the gaps in
            // a partial last row stop the movement.
            if (moved && this.colorMap.ContainsKey((row, col)))
            {
                this.selectedCell = (row, col);
                this.InvalidateDrawable();
            }
        }

        void IKeyboardListener.OnKeyUp(KeyEventArgs args)
        {
            // Arrow keys only move the highlight. Releasing Space commits that cell's color and
            // raises the selection change.
            if (args.Key == KeyboardKey.Space && this.selectedCell.HasValue)
            {
                var (row, col) = this.selectedCell.Value;

                if (this.colorMap.ContainsKey((row, col)))
                {
                    this.colorPicker.InternalSelectedColor = this.colorMap[(row, col)];
                    ((IColorPicker)this.colorPicker).OnColorSelectionChanged();

                    this.InvalidateDrawable();
                }
            }
        }

        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Moved:
                    float x = (float)e.TouchPoint.X;
                    float y = (float)e.TouchPoint.Y;

                    (int Row, int Column)? foundCell = null;
                    foreach (var cell in this.colorRects)
                    {
                        var rect = cell.Value;
                        if (this.colorPicker.PaletteCellShape == PaletteCellShape.Circle)
                        {
                            float cx = rect.X + (rect.Width / 2);
                            float cy = rect.Y + (rect.Height / 2);
                            float cr = (float)this.colorPicker.PaletteCellSize / 2;

                            var d2 = ((x - cx) * (x - cx)) + ((y - cy) * (y - cy));
                            if (d2 <= (cr * cr))
                            {
                                foundCell = cell.Key;
                                break;
                            }
                        }
                        else
                        {
                            if (rect.Contains(x, y))
                            {
                                foundCell = cell.Key;
                                break;
                            }
                        }
                    }

                    // The view is redrawn only when the hovered cell changes, not on every pointer
                    // move.
                    if (foundCell != this.hoveredCell)
                    {
                        this.hoveredCell = foundCell;
                        this.InvalidateDrawable();
                    }

                    break;
                // Leaving the view clears the hover ring.
                case PointerActions.Exited:
                    if (this.hoveredCell != null)
                    {
                        this.hoveredCell = null;
                        this.InvalidateDrawable();
                    }

                    break;
            }
        }

        /// <summary>
        /// This removes the listeners that the constructor added.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            this.RemoveGestureListener(this);
            this.RemoveKeyboardListener(this);
            this.RemoveTouchListener(this);
        }
        #endregion
    }
}
