using System.Globalization;
using Syncfusion.Maui.Inputs.Resources;

namespace Syncfusion.Maui.Inputs.Localization
{
    /// <summary>
    /// Reads the color picker's texts from its resource file, in the current UI culture.
    /// </summary>
    internal static class SfColorPickerResources
    {
        /// <summary>
        /// Gets the text stored under the key, or the key itself when the file has none.
        /// </summary>
        internal static string GetLocalizedString(string key)
        {
            return SfColorPickerStrings.ResourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;
        }

        /// <summary>
        /// Estimates the size of a text in one line. No font is measured here: a glyph is taken as
        /// about six tenths of the font size wide, and a line as 1.2 times the font size high.
        /// </summary>
        internal static Size MeasureText(string text, float fontSize)
        {
            return new Size(text.Length * fontSize * 0.6, fontSize * 1.2);
        }
    }
}
