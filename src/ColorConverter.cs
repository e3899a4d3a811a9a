using System.Text.RegularExpressions;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The red, green, blue and alpha channels of a color, each from 0 to 255.
    /// </summary>
    internal struct RGBA
    {
        public int R;
        public int G;
        public int B;
        public int A;
    }

    /// <summary>
    /// Converts colors between RGBA channels, HSV and hex text. Hue runs from 0 to 360, saturation
    /// and value from 0 to 100, and alpha from 0 to 255.
    /// </summary>
    internal static class ColorConverter
    {
        /// <summary>
        /// Gets the channels of a color, each rounded to a whole number from 0 to 255.
        /// </summary>
        internal static RGBA ColorToRgba(Color color)
        {
            return new RGBA
            {
                R = ToByte(color.Red),
                G = ToByte(color.Green),
                B = ToByte(color.Blue),
                A = ToByte(color.Alpha)
            };
        }

        /// <summary>
        /// Makes a color from its channels.
        /// </summary>
        internal static Color RgbaToColor(byte r, byte g, byte b, byte a)
        {
            return Color.FromRgba(r, g, b, a);
        }

        /// <summary>
        /// Gets the hue, saturation, value and alpha (0 to 255) of a color.
        /// </summary>
        internal static (double H, double S, double V, double A) RgbToHsv(Color color)
        {
            double max = Math.Max(color.Red, Math.Max(color.Green, color.Blue));
            double min = Math.Min(color.Red, Math.Min(color.Green, color.Blue));
            double delta = max - min;
            double hue = 0;
            if (delta > 0)
            {
                if (max == color.Red)
                {
                    hue = 60 * (((color.Green - color.Blue) / delta) % 6);
                }
                else if (max == color.Green)
                {
                    hue = 60 * (((color.Blue - color.Red) / delta) + 2);
                }
                else
                {
                    hue = 60 * (((color.Red - color.Green) / delta) + 4);
                }
                if (hue < 0)
                {
                    hue += 360;
                }
            }
            double saturation = max == 0 ? 0 : delta / max * 100;
            return (hue, saturation, max * 100, color.Alpha * 255);
        }

        /// <summary>
        /// Makes a color from hue, saturation, value and alpha (0 to 255).
        /// </summary>
        internal static Color HsvToRgb(double hue, double saturation, double value, double alpha)
        {
            hue = ((hue % 360) + 360) % 360;
            double v = Math.Clamp(value, 0, 100) / 100;
            double chroma = v * Math.Clamp(saturation, 0, 100) / 100;
            double x = chroma * (1 - Math.Abs(((hue / 60) % 2) - 1));
            double m = v - chroma;
            (double r, double g, double b) = (int)(hue / 60) switch
            {
                0 => (chroma, x, 0d),
                1 => (x, chroma, 0d),
                2 => (0d, chroma, x),
                3 => (0d, x, chroma),
                4 => (x, 0d, chroma),
                _ => (chroma, 0d, x)
            };
            return new Color((float)(r + m), (float)(g + m), (float)(b + m), (float)(Math.Clamp(alpha, 0, 255) / 255));
        }

        /// <summary>
        /// Tells whether the text is a hex color of the form #RRGGBB.
        /// </summary>
        internal static bool IsValidHex(string hex)
        {
            return hex != null && Regex.IsMatch(hex, "^#[0-9A-Fa-f]{6}$");
        }

        /// <summary>
        /// Makes an opaque color from hex text of the form #RRGGBB.
        /// </summary>
        internal static Color HexToColor(string hex)
        {
            int rgb = Convert.ToInt32(hex.Substring(1), 16);
            return Color.FromRgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }

        private static int ToByte(float channel)
        {
            return (int)Math.Round(Math.Clamp(channel, 0, 1) * 255);
        }
    }
}
