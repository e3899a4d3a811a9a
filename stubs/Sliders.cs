// Stand-in for the outside package Syncfusion.Maui.Sliders, which no registry serves: a slider
// built on MAUI's Slider, which keeps the value between Minimum and Maximum.
namespace Syncfusion.Maui.Sliders
{
    public enum SliderOrientation
    {
        Horizontal,
        Vertical
    }

    public class SliderValueChangedEventArgs : EventArgs
    {
        public SliderValueChangedEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; }

        public double NewValue { get; }
    }

    public class SliderThumbStyle
    {
        public Brush? Fill { get; set; }

        public Color? Stroke { get; set; }

        public double StrokeThickness { get; set; }

        public double Radius { get; set; }
    }

    public class SliderThumbOverlayStyle
    {
        public double Radius { get; set; }
    }

    public class SliderTrackStyle
    {
        public Brush? ActiveFill { get; set; }

        public Brush? InactiveFill { get; set; }

        public double ActiveSize { get; set; }

        public double InactiveSize { get; set; }
    }

    public class SfSlider : Slider
    {
        public SfSlider()
        {
            base.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, new SliderValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        public new event EventHandler<SliderValueChangedEventArgs>? ValueChanged;

        public SliderOrientation Orientation { get; set; }

        public bool ShowLabels { get; set; }

        public bool ShowTicks { get; set; }

        public bool ShowDividers { get; set; }

        public bool EnableLiquidGlassEffect { get; set; }

        public SliderThumbStyle ThumbStyle { get; set; } = new();

        public SliderThumbOverlayStyle ThumbOverlayStyle { get; set; } = new();

        public SliderTrackStyle TrackStyle { get; set; } = new();
    }
}
