/*
 * Checks ColorConverter's HSV and hex rules and SfNumericEntry's clamping and formatting without
 * showing any view.
 */
using Syncfusion.Maui.Inputs;

public class ColorRulesTests
{
    [Theory]
    [InlineData("#FF0000", 0, 100, 100)]
    [InlineData("#00FF00", 120, 100, 100)]
    [InlineData("#0000FF", 240, 100, 100)]
    [InlineData("#FF00FF", 300, 100, 100)]
    [InlineData("#808080", 0, 0, 50.2)]
    [InlineData("#000000", 0, 0, 0)]
    public void HsvGoesBothWays(string hex, double hue, double saturation, double value)
    {
        var hsv = ColorConverter.RgbToHsv(Color.FromArgb(hex));
        // Saturation and value are percentages, and alpha is on a 0-255 scale. For grey #808080,
        // 128 / 255 = 0.50196, so value is 50.2, and with saturation 0 the hue is 0.
        Assert.Equal((hue, saturation, value, 255d), (Math.Round(hsv.H, 1), Math.Round(hsv.S, 1), Math.Round(hsv.V, 1), hsv.A));
        // The round trip passes alpha 128 separately and must give back the same hex with that
        // alpha.
        var rgba = ColorConverter.ColorToRgba(ColorConverter.HsvToRgb(hsv.H, hsv.S, hsv.V, 128));
        Assert.Equal(hex, $"#{rgba.R:X2}{rgba.G:X2}{rgba.B:X2}");
        Assert.Equal(128, rgba.A);
    }

    [Theory]
    [InlineData("#00ff00", true)]
    [InlineData("#12", false)]
    [InlineData("#GG0000", false)]
    [InlineData("00FF00", false)]
    [InlineData("#00FF001", false)]
    public void OnlySixDigitHexIsValid(string hex, bool valid)
    {
        Assert.Equal(valid, ColorConverter.IsValidHex(hex));
    }

    [Fact]
    public void NumericEntryKeepsItsValueInRangeAndFormatted()
    {
        var entry = new SfNumericEntry { Minimum = 0, Maximum = 255, CustomFormat = "N0" };
        var changes = 0;
        entry.ValueChanged += (s, e) => changes++;

        entry.Text = "300";
        Assert.Equal(255, entry.Value);
        Assert.Equal("255", entry.Text);

        entry.Text = "abc";
        Assert.Equal(255, entry.Value);

        entry.Value = 12.6;
        Assert.Equal("13", entry.Text);

        entry.Text = "";
        Assert.Null(entry.Value);
        // Three changes: 300 is clamped to 255, 12.6 is set, and empty text gives null. Unparsable
        // "abc" leaves 255 and raises no event. N0 shows 12.6 as "13".
        Assert.Equal(3, changes);
    }
}
