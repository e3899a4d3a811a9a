#nullable disable
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how the selected suggestions should be displayed within the multi-selection mode of the autocomplete control.
    /// </summary>
    public enum AutocompleteMultiSelectionDisplayMode
    {
        /// <summary>
        /// Displays all selected suggestions concatenated with a specified delimiter inside the multi-selection area.
        /// </summary>
        Delimiter,

        /// <summary>
        /// Displays all selected suggestions as token views within a flow layout inside the multi-selection area.
        /// </summary>
        Token
    }
}
