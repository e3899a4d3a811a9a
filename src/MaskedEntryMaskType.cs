#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the behavior of the <see cref="SfMaskedEntry"/> based on the Mask.
    /// </summary>
    public enum MaskedEntryMaskType
    {
        /// <summary>
        /// Indicates that the masked entry behaves as a simple mask based on the given mask characters.
        /// </summary>
        Simple,

        /// <summary>
        /// Indicates that the masked entry behaves as a regular expression-based input mask.
        /// </summary>
        RegEx
    }
}
