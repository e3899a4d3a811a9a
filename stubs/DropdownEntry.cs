// Stand-in for the outside package Syncfusion.Maui.Core, which no registry serves: the drawn entry
// that drop-down controls build on. Its children fill the text area; it draws the border and the
// clear and drop-down buttons beside them, and a tap on a button calls the member that handles it.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Core
{
    /// <summary>A text entry that tells when the user's edit deleted text.</summary>
    public class SfEntryView : Entry
    {
        public SfEntryView()
        {
            TextChanged += (sender, e) =>
                IsDeletedButtonPressed = (e.NewTextValue?.Length ?? 0) < (e.OldTextValue?.Length ?? 0);
        }

        /// <summary>Whether the last edit removed text, as the delete key does.</summary>
        public bool IsDeletedButtonPressed { get; set; }

        /// <summary>Selects the text from the index to the end.</summary>
        public void SelectText(int start)
        {
            CursorPosition = start;
            SelectionLength = Math.Max((Text?.Length ?? 0) - start, 0);
        }
    }

    public class SfDropdownEntry : SfView, ITapGestureListener
    {
        View? customView;
        View? dropDownButtonView;

        /// <summary>Where the clear button is drawn.</summary>
        protected RectF clearButtonRectF;

        /// <summary>Where the drop-down button is drawn.</summary>
        protected RectF dropdownButtonRectF;

        public SfDropdownEntry()
        {
            AddGestureListener(this);
        }

        public bool ShowBorderLine { get; private set; } = true;

        bool isClearIconVisible;
        bool isDropdownIconVisible = true;

        public bool IsClearIconVisible
        {
            get => isClearIconVisible;
            set
            {
                isClearIconVisible = value;
                UpdateElementsBounds(Bounds);
                InvalidateDrawable();
            }
        }

        public bool IsDropdownIconVisible
        {
            get => isDropdownIconVisible;
            set
            {
                isDropdownIconVisible = value;
                UpdateElementsBounds(Bounds);
                InvalidateDrawable();
            }
        }

        public Color DropDownArrowColor { get; set; } = Colors.Black;

        public Color ClearIconColor { get; set; } = Colors.Black;

        public Color BorderColor { get; set; } = Colors.Gray;

        public double DropDownButtonWidth { get; set; } = 40;

        public double DropDownButtonHeight { get; set; } = 40;

        public RectF ClearButtonBounds => clearButtonRectF;

        public RectF DropDownButtonBounds => dropdownButtonRectF;

        /// <summary>A view shown in the text area in place of the text.</summary>
        public View? CustomView
        {
            get => customView;
            set => ReplaceChild(ref customView, value);
        }

        /// <summary>A view shown as the drop-down button in place of the arrow.</summary>
        public View? DropDownButtonView
        {
            get => dropDownButtonView;
            set => ReplaceChild(ref dropDownButtonView, value);
        }

        void ReplaceChild(ref View? field, View? value)
        {
            if (field != null)
            {
                Remove(field);
            }
            field = value;
            if (value != null)
            {
                Add(value);
            }
            InvalidateMeasure();
        }

        public void UpdateBorderVisibility(bool showBorder)
        {
            ShowBorderLine = showBorder;
            InvalidateDrawable();
        }

        /// <summary>Places the buttons at the end of the bounds: the drop-down button last, the clear
        /// button before it.</summary>
        public void UpdateElementsBounds(Rect bounds)
        {
            float buttonWidth = IsDropdownIconVisible ? (float)DropDownButtonWidth : 0;
            float buttonHeight = (float)Math.Min(DropDownButtonHeight, bounds.Height);
            float top = (float)(bounds.Height - buttonHeight) / 2;
            dropdownButtonRectF = new RectF((float)bounds.Width - buttonWidth, top, buttonWidth, buttonHeight);
            float clearWidth = IsClearIconVisible ? (float)Math.Min(32, bounds.Height) : 0;
            clearButtonRectF = new RectF(dropdownButtonRectF.X - clearWidth, top, clearWidth, buttonHeight);
        }

        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var content = base.MeasureContent(Math.Max(widthConstraint - DropDownButtonWidth - 32, 0), heightConstraint);
            return new Size(content.Width + DropDownButtonWidth + 32, Math.Max(content.Height, DropDownButtonHeight));
        }

        protected override Size ArrangeContent(Rect bounds)
        {
            UpdateElementsBounds(bounds);
            var textArea = new Rect(0, 0, Math.Max(clearButtonRectF.X, 0), bounds.Height);
            foreach (var child in Children)
            {
                child.Arrange(child == DropDownButtonView ? (Rect)dropdownButtonRectF : textArea);
            }
            return bounds.Size;
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            if (ShowBorderLine)
            {
                canvas.StrokeColor = BorderColor;
                canvas.DrawRoundedRectangle(dirtyRect, 4);
            }
            if (IsClearIconVisible)
            {
                canvas.StrokeColor = ClearIconColor;
                var icon = clearButtonRectF.Inflate(-10, -10);
                canvas.DrawLine(icon.Left, icon.Top, icon.Right, icon.Bottom);
                canvas.DrawLine(icon.Left, icon.Bottom, icon.Right, icon.Top);
            }
            if (IsDropdownIconVisible && DropDownButtonView == null)
            {
                canvas.StrokeColor = DropDownArrowColor;
                var arrow = dropdownButtonRectF.Inflate(-14, -16);
                canvas.DrawLine(arrow.Left, arrow.Top, arrow.Center.X, arrow.Bottom);
                canvas.DrawLine(arrow.Center.X, arrow.Bottom, arrow.Right, arrow.Top);
            }
        }

        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            if (IsClearIconVisible && clearButtonRectF.Contains(e.TapPoint))
            {
                OnClearButtonClicked();
            }
            else if (IsDropdownIconVisible && dropdownButtonRectF.Contains(e.TapPoint))
            {
                OnDropDownButtonClicked();
            }
        }

        protected virtual void OnClearButtonClicked()
        {
        }

        protected virtual void OnDropDownButtonClicked()
        {
        }
    }
}
