using Syncfusion.Maui.Inputs;

namespace Syncfusion.Maui.Inputs;

/// <summary>
/// Defines custom search result highlighting behavior for the <see cref="SfAutocomplete"/> control.
/// </summary>
public interface IAutocompleteSearchBehavior
{
    /// <summary>
    /// Determines the index of the matching segment in a suggestion that the Autocomplete control should highlight.
    /// </summary>
    /// <param name="source">The <see cref="SfAutocomplete"/> instance where the highlighting is to be applied.</param>
    /// <param name="searchInfo">An <see cref="AutocompleteSearchInfo"/> object containing the context needed for highlighting,
    /// including the exact search query string.</param>
    /// <returns>The zero-based index of the substring to highlight.</returns>
    int GetHighlightIndex(SfAutocomplete source, AutocompleteSearchInfo searchInfo);
}
