using Syncfusion.Maui.Inputs;

#nullable disable

namespace Syncfusion.Maui.Inputs;

/// <summary>
/// Defines custom filtering behavior for the syncfusion ComboBox control.
/// </summary>
public interface IComboBoxFilterBehavior
{
    /// <summary>
    /// Asynchronously retrieves indexes of the matching items for the specified text.
    /// </summary>
    /// <param name="source">The SfComboBox control that invokes this method.</param>
    /// <param name="filterInfo">The Search information of items from ComboBox.</param>
    /// <returns>A task that represents the asynchronous filtering operation with the matching indexes.</returns>
    System.Threading.Tasks.Task<object> GetMatchingIndexes(SfComboBox source, ComboBoxFilterInfo filterInfo);
}
