namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how the ComboBox tokens are rendered within the ComboBox in multi-selection mode.
    /// </summary>
    public enum ComboBoxTokensWrapMode
    {
        /// <summary>
        /// Tokens are rendered as the user selects.
        /// </summary>
        None,

        /// <summary>
        /// Tokens are wrapped and rendered upon exceeds the ComboBox display area.
        /// </summary>
        Wrap
    }
}
