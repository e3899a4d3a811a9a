using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Inputs.Localization;
using Syncfusion.Maui.Inputs.Resources;
using Syncfusion.Maui.Sliders;

#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how color picker is initially displayed.
    /// </summary>
    public enum ColorPickerMode
    {
        /// <summary>
        /// Displays the spectrum view of color picker.
        /// </summary>
        Spectrum,
        /// <summary>
        /// Displays the palette view of color picker.
        /// </summary>
        Palette
    }
}
