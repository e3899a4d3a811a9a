#nullable disable
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies whether a single or multiple suggestion selection is allowed in the Autocomplete control.
    /// </summary>
	public enum AutocompleteSelectionMode
	{
		/// <summary>
		/// Enables the Autocomplete control to allow only one suggestion to be selected at a time.
		/// In this mode, selecting a new suggestion replaces the previously selected suggestion.
		/// </summary>
		Single,

		/// <summary>
		/// Enables the Autocomplete control to allow multiple suggestions to be selected at the same time.
		/// In this mode, separate multiline editor area for selected suggestions is provided.
		/// </summary>
		Multiple
	}
}
