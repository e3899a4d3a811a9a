namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how the selected items should be displayed within the multi-selection mode of the ComboBox.
    /// </summary>
    public enum ComboBoxMultiSelectionDisplayMode
    {
        /// <summary>
        /// Displays all selected items concatenated with a specified delimiter in a single line.
        /// </summary>
        Delimiter,

        /// <summary>
        /// Displays all selected items as token views within a flow layout.
        /// </summary>
        Token
    }
}
