#nullable disable
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the search mode for filtering suggestions based on the user's input.
    /// </summary>
	public enum AutocompleteTextSearchMode
	{
        /// <summary>
        /// Suggestions are filtered by matching those that start with the input text.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Suggestions are filtered by matching those that contain the input text.
        /// </summary>
        Contains
    }
}
