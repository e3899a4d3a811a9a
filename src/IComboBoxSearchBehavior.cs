using Syncfusion.Maui.Inputs;

namespace Syncfusion.Maui.Inputs;

/// <summary>
/// IComboBoxHighlightBehavior defines the contract for implementing custom behavior
/// for highlighting in the combobox.
/// </summary>
public interface IComboBoxSearchBehavior
{
    /// <summary>
    /// Gets the index of the item to be highlighted.
    /// </summary>
    /// <param name="source">The SfComboBox control that invokes this method.</param>
    /// <param name="searchInfo">The Search information of items from ComboBox.</param>
    /// <returns>Returns the index of the item to be highlighted in the list.</returns>
    int GetHighlightIndex(SfComboBox source, ComboBoxSearchInfo searchInfo);
}
