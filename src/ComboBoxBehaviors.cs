namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The default filter behavior of <see cref="SfComboBox"/>: the items whose text starts with or
    /// contains the typed text, as <see cref="SfComboBox.TextSearchMode"/> sets.
    /// </summary>
    public class ComboBoxFilterBehavior : IComboBoxFilterBehavior
    {
        /// <summary>
        /// Gets the items that match the typed text.
        /// </summary>
        public Task<object> GetMatchingIndexes(SfComboBox source, ComboBoxFilterInfo filterInfo)
        {
            return Task.FromResult<object>(source.FilterSuggestion(filterInfo.Text) ?? new List<object>());
        }
    }

    /// <summary>
    /// The default search behavior of <see cref="SfComboBox"/>: it highlights the item whose text is
    /// the typed text, or else the first item that matches it.
    /// </summary>
    public class ComboBoxSearchBehavior : IComboBoxSearchBehavior
    {
        /// <summary>
        /// Gets the index of the item to highlight, or -1.
        /// </summary>
        public int GetHighlightIndex(SfComboBox source, ComboBoxSearchInfo searchInfo)
        {
            return FindFullMatchIndex(source, searchInfo.FilteredItems, searchInfo.Text, string.Empty);
        }

        internal int FindFullMatchIndex(SfComboBox source, IList<object> items, string searchText, string previousSearchText)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                return -1;
            }
            var path = !string.IsNullOrEmpty(source.TextMemberPath) ? source.TextMemberPath : source.DisplayMemberPath;
            var search = source.GetUndiacriticsString(searchText);
            int firstMatch = -1;
            for (int index = 0; index < items.Count; index++)
            {
                var itemText = source.GetStringFromMemberPath(items[index], path);
                if (string.Equals(itemText, search, StringComparison.CurrentCultureIgnoreCase))
                {
                    return index;
                }
                var matches = source.TextSearchMode == ComboBoxTextSearchMode.Contains
                    ? itemText.Contains(search, StringComparison.CurrentCultureIgnoreCase)
                    : itemText.StartsWith(search, StringComparison.CurrentCultureIgnoreCase);
                if (matches && firstMatch < 0)
                {
                    firstMatch = index;
                }
            }
            return firstMatch;
        }
    }
}
