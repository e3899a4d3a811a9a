using Syncfusion.Maui.Inputs;

#nullable disable

namespace Syncfusion.Maui.Inputs;

/// <summary>
/// Defines custom filtering behavior for the SfAutocomplete control.
/// Implement this interface to provide a custom, asynchronous method for
/// fetching suggestions based on the user's search input.
/// </summary>
public interface IAutocompleteFilterBehavior
{
    /// <summary>
    /// Asynchronously retrieves a list of matching items from a custom data source based on the current search input.
    /// </summary>
    /// <param name="source">The <see cref="SfAutocomplete"/> instance where the filtering is taking place.</param>
    /// <param name="filterInfo">An <see cref="AutocompleteFilterInfo"/> object containing information about the current search input.</param>
    /// <returns>
    /// A task that represents the asynchronous filtering operation. The task's result should be an <see cref="AutocompleteFilterResult"/>
    /// object containing the list of matching items to which are filtered based on the search criteria provided by the user.
    /// </returns>
    System.Threading.Tasks.Task<object> GetMatchingItemsAsync(SfAutocomplete source, AutocompleteFilterInfo filterInfo);
}
