#nullable disable
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how the Autocomplete suggestion tokens are rendered within the suggestion box area in multi-selection mode.
    /// </summary>
	public enum AutocompleteTokensWrapMode
	{
        /// <summary>
        /// Suggestion tokens are rendered as the user types/selects them.
        /// </summary>
        None,

        /// <summary>
        /// Suggestion tokens are wrapped and rendered upon exceeds the suggestion box display area.
        /// </summary>
        Wrap
    }
}
