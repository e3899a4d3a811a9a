namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies whether a single or multiple item selection is allowed in the ComboBox.
    /// </summary>
    /// <remarks>
    ///  The ComboBox uses this mode to determine how to handle item selections from the dropdown list.
    ///  In single selection mode, only one item can be selected at a time, while in multiple selection mode,
    ///  multiple items can be selected simultaneously.
    /// </remarks>
    public enum ComboBoxSelectionMode
    {
        /// <summary>
        /// Enables the ComboBox to allow only one item to be selected at a time in the dropdown list.
        /// In this mode, selecting a new item replaces the previously selected item.
        /// </summary>
        Single,

        /// <summary>
        /// Enables the ComboBox to allow multiple items to be selected at the same time in the dropdown list.
        /// </summary>
        Multiple
    }
}
