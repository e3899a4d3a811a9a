namespace Syncfusion.Maui.Inputs
{

    /// <summary>
    /// Specifies the search mode for filtering items based on the user's input.
    /// </summary>
    public enum ComboBoxTextSearchMode
    {
        /// <summary>
        /// Items are filtered by matching those that start with the input text.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Items are filtered by matching those that contain the input text.
        /// </summary>
        Contains
    }
}
