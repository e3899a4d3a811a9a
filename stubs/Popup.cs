// Stand-in for the outside package Syncfusion.Maui.Popup, which no registry serves: a popup whose
// content, made from ContentTemplate when it opens, is hosted under the view it is shown beside.
namespace Syncfusion.Maui.Popup
{
    public enum PopupRelativePosition
    {
        AlignTop,
        AlignToLeftOf,
        AlignToRightOf,
        AlignBottom,
        AlignTopLeft,
        AlignTopRight,
        AlignBottomLeft,
        AlignBottomRight
    }

    public enum PopupAutoSizeMode
    {
        None,
        Height,
        Width,
        Both
    }

    public enum PopupOverlayMode
    {
        Transparent,
        Blur
    }

    public class PopupStyle
    {
        public Color? OverlayColor { get; set; }

        public bool HasShadow { get; set; }

        public CornerRadius CornerRadius { get; set; }

        public Brush? MessageBackground { get; set; }
    }

    public class SfPopup : ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPopup), false, propertyChanged: OnIsOpenChanged);

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public DataTemplate? ContentTemplate { get; set; }

        public PopupStyle PopupStyle { get; } = new();

        public bool ShowHeader { get; set; } = true;

        public bool ShowFooter { get; set; }

        public bool ShowCloseButton { get; set; }

        public PopupAutoSizeMode AutoSizeMode { get; set; }

        public PopupOverlayMode OverlayMode { get; set; }

        /// <summary>The view the popup was last shown beside.</summary>
        public View? RelativeView { get; private set; }

        public event EventHandler? Closed;

        public void ShowRelativeToView(View relative, PopupRelativePosition position, double absoluteX = 0, double absoluteY = 0)
        {
            RelativeView = relative;
            if (IsOpen)
            {
                Show();
            }
            else
            {
                IsOpen = true;
            }
        }

        static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = (SfPopup)bindable;
            if ((bool)newValue)
            {
                popup.Show();
            }
            else
            {
                popup.Content = null;
                Host.StandIn.Popups.Remove(popup);
                popup.Closed?.Invoke(popup, EventArgs.Empty);
            }
        }

        // What the platform does when it shows the popup: the content is made, hosted under the
        // view it is shown beside, given handlers and laid out at its own size.
        void Show()
        {
            Content = ContentTemplate?.CreateContent() as View;
            Parent = RelativeView;
            if (!Host.StandIn.Popups.Contains(this))
            {
                Host.StandIn.Popups.Add(this);
            }
            if (RelativeView?.Handler is Host.StandInHandler)
            {
                Host.StandIn.Attach(this);
            }
            var size = Measure(WidthRequest > 0 ? WidthRequest : double.PositiveInfinity, double.PositiveInfinity);
            Arrange(new Rect(0, 0, size.Width, size.Height));
        }
    }
}
