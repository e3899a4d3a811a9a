// Stand-in for the outside package Syncfusion.Maui.Core, which no registry serves: its views,
// each built on the MAUI view that does the same work.
namespace Syncfusion.Maui.Core
{
    public class SfLabel : Label
    {
    }

    public class SfBorder : Border
    {
    }

    public class SfGrid : Grid
    {
    }

    public class SfBoxView : BoxView
    {
    }

    public class SfVerticalStackLayout : VerticalStackLayout
    {
    }

    public class SfHorizontalStackLayout : HorizontalStackLayout
    {
    }

    public class SfEntry : Entry
    {
    }

    public enum ContainerType
    {
        Filled,
        Outlined,
        None
    }

    /// <summary>An input view with a hint above it.</summary>
    public class SfTextInputLayout : ContentView
    {
        public ContainerType ContainerType { get; set; }

        public string? Hint { get; set; }

        public Thickness InputViewPadding { get; set; }

        public bool ReserveSpaceForAssistiveLabels { get; set; }
    }

    /// <summary>A view that shows hover and press backgrounds behind its content.</summary>
    public class SfEffectsViewAdv : ContentView
    {
        public Brush? HighlightBackground { get; set; }

        public Brush? RippleBackground { get; set; }

        public bool IsLiquidGlassEffect { get; set; }
    }

    /// <summary>Text settings that a control hands on to its labels.</summary>
    public class LabelStyle : Element
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabelStyle), Colors.Black);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabelStyle), 14d);

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(LabelStyle), null);

        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(LabelStyle), FontAttributes.None);

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string? FontFamily
        {
            get => (string?)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }
    }
}

namespace Syncfusion.Maui.Buttons
{
    /// <summary>A button whose content may come from a template: the view made from it is the
    /// button's child, measured and arranged with it, in place of the text.</summary>
    public class SfButton : Button, ICrossPlatformLayout
    {
        DataTemplate? content;
        View? contentView;

        public DataTemplate? Content
        {
            get => content;
            set
            {
                if (contentView != null)
                {
                    RemoveLogicalChild(contentView);
                }
                content = value;
                contentView = value?.CreateContent() as View;
                if (contentView != null)
                {
                    AddLogicalChild(contentView);
                }
                InvalidateMeasure();
            }
        }

        Size ICrossPlatformLayout.CrossPlatformMeasure(double widthConstraint, double heightConstraint)
        {
            // Without content the button measures as the host's handler measures any view.
            if (contentView == null)
            {
                return new Size(Math.Max(((IView)this).Width, 0), Math.Max(((IView)this).Height, 0));
            }
            return ((IView)contentView).Measure(widthConstraint, heightConstraint);
        }

        Size ICrossPlatformLayout.CrossPlatformArrange(Rect bounds)
        {
            ((IView?)contentView)?.Arrange(bounds);
            return bounds.Size;
        }

        public Brush? ButtonRippleBackground { get; set; }
    }
}
