using System.Collections.ObjectModel;
using System.Globalization;
using Host;
using Syncfusion.Maui.Core.Chips;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Inputs.DropDownControls;
using Syncfusion.Maui.ListView;

public class ComboBoxTests
{
    public record Fruit(string Name);

    static ObservableCollection<Fruit> Fruits() =>
        new(new[] { "Apple", "Apricot", "Banana", "Cherry", "Crème brûlée" }.Select(name => new Fruit(name)));

    static SfComboBox Show(SfComboBox comboBox, ObservableCollection<Fruit> fruits)
    {
        comboBox.ItemsSource = fruits;
        comboBox.DisplayMemberPath = nameof(Fruit.Name);
        return TestApp.Show(comboBox);
    }

    static List<string> Shown(SfComboBox comboBox) =>
        comboBox.ListView!.Items.Cast<Fruit>().Select(fruit => fruit.Name).ToList();

    static void TapDropDownButton(SfComboBox comboBox) => StandIn.Tap(comboBox, comboBox.DropDownButtonBounds.Center);

    static void Type(SfComboBox comboBox, string text)
    {
        comboBox.InputView!.Text = text;
        StandIn.Run();
    }

    [Fact]
    public void PickKeepsSelectionIndexAndTextInStep()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox(), fruits);
        var changed = new List<object>();
        var values = new List<string?>();
        comboBox.SelectionChanged += (s, e) => changed.AddRange(e.AddedItems);
        comboBox.ValueChanged += (s, e) => values.Add(e.NewValue);
        // Only a change that adds Cherry is cancelled.
        comboBox.SelectionChanging += (s, e) => e.Cancel = e.AddedItems.Contains(fruits[3]);

        TapDropDownButton(comboBox);
        Assert.True(comboBox.IsDropDownOpen);
        Assert.Equal(5, Shown(comboBox).Count);
        StandIn.TapItem(comboBox.ListView!, fruits[1]);

        Assert.False(comboBox.IsDropDownOpen);
        Assert.Equal(fruits[1], comboBox.SelectedItem);
        Assert.Equal(1, comboBox.SelectedIndex);
        Assert.Equal("Apricot", comboBox.Text);

        // Setting the index moves the item and the text with it.
        comboBox.SelectedIndex = 2;
        Assert.Equal(fruits[2], comboBox.SelectedItem);
        Assert.Equal("Banana", comboBox.Text);

        // Changing auto-size and wrap mode keeps the single selection.
        comboBox.EnableAutoSize = true;
        comboBox.TokensWrapMode = ComboBoxTokensWrapMode.Wrap;
        StandIn.Run();
        Assert.Equal(fruits[2], comboBox.SelectedItem);
        Assert.Equal("Banana", comboBox.Text);

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[3]);
        Assert.Equal(fruits[2], comboBox.SelectedItem);
        // The cancelled pick of Cherry leaves Banana selected and raises neither event, so only
        // Apricot and Banana are recorded.
        Assert.Equal(new object[] { fruits[1], fruits[2] }, changed);
        Assert.Equal(new[] { "Apricot", "Banana" }, values);
    }

    [Fact]
    public void TypingFiltersHighlightsAndCompletes()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox { IsEditable = true, IsFilteringEnabled = true }, fruits);

        // Starts-with matching ignores case: "ap" lists Apple and Apricot, highlights the first
        // and completes the text to it.
        Type(comboBox, "ap");
        Assert.True(comboBox.IsDropDownOpen);
        Assert.Equal(new[] { "Apple", "Apricot" }, Shown(comboBox));
        Assert.Equal(fruits[0], comboBox.ListView!.SelectedItem);
        Assert.Equal("Apple", comboBox.InputView!.Text);

        StandIn.Key(comboBox, KeyboardKey.Down);
        Assert.Equal(fruits[1], comboBox.ListView.SelectedItem);

        // Matching also ignores accents, so "CREME" finds Crème brûlée.
        Type(comboBox, "CREME");
        Assert.Equal(new[] { "Crème brûlée" }, Shown(comboBox));

        comboBox.TextSearchMode = ComboBoxTextSearchMode.Contains;
        // In Contains mode only Banana holds "an". The text is not completed, because the match
        // does not start with it.
        Type(comboBox, "an");
        Assert.Equal(new[] { "Banana" }, Shown(comboBox));
        Assert.Equal("an", comboBox.InputView.Text);

        Type(comboBox, "zz");
        Assert.True(comboBox.IsDropDownOpen);
        // With no match the drop-down stays open on the no-results text, and releasing on that
        // label closes it.
        Assert.True(comboBox.IsNoResultsFoundTextVisible);
        var noResults = TestApp.Find<Label>(StandIn.Popups.Last(), label => label.Text == comboBox.NoResultsFoundText);
        StandIn.Touch(noResults, PointerActions.Released, Point.Zero);
        Assert.False(comboBox.IsDropDownOpen);

        Type(comboBox, "ch");
        Assert.True(comboBox.IsDropDownOpen);
        Type(comboBox, "");
        Assert.False(comboBox.IsDropDownOpen);

        // Below two typed characters the drop-down does not open.
        comboBox.MinimumPrefixCharacters = 2;
        Type(comboBox, "a");
        Assert.False(comboBox.IsDropDownOpen);
    }

    class LongNames : IComboBoxFilterBehavior
    {
        /// <summary>
        /// Returns the items themselves, not indexes, and the combo box lists them. For "x" a name
        /// must be longer than 1 + 5 = 6, so Apricot (7) and Crème brûlée (12) pass, while Apple
        /// (5), Banana (6) and Cherry (6) do not.
        /// </summary>
        public Task<object> GetMatchingIndexes(SfComboBox source, ComboBoxFilterInfo filterInfo) =>
            Task.FromResult<object>(((IEnumerable<Fruit>)source.ItemsSource!).Where(fruit => fruit.Name.Length > filterInfo.Text.Length + 5).ToList());
    }

    [Fact]
    public void CustomFilterBehaviorChoosesTheItems()
    {
        var comboBox = Show(new SfComboBox { IsEditable = true, IsFilteringEnabled = true, FilterBehavior = new LongNames() }, Fruits());

        Type(comboBox, "x");

        Assert.Equal(new[] { "Apricot", "Crème brûlée" }, Shown(comboBox));
    }

    [Fact]
    public void TokensAreChipsThatCloseAndClearButtonClears()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox { SelectionMode = ComboBoxSelectionMode.Multiple }, fruits);
        var cleared = 0;
        comboBox.ClearButtonClicked += (s, e) => cleared++;

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[0]);
        StandIn.TapItem(comboBox.ListView!, fruits[2]);
        StandIn.TapItem(comboBox.ListView!, fruits[3]);
        StandIn.Run();
        // In multiple mode picks leave the drop-down open, and each pick adds a chip in the order
        // picked.
        Assert.True(comboBox.IsDropDownOpen);
        Assert.Equal(new object[] { fruits[0], fruits[2], fruits[3] }, comboBox.SelectedItems!.Cast<object>());
        var chips = comboBox.ChipGroup!.ChipLayout.Children.Cast<SfChip>().ToList();
        Assert.Equal(new[] { "Apple", "Banana", "Cherry" }, chips.Select(chip => chip.Text));

        // Closing a chip removes its item from SelectedItems.
        StandIn.CloseChip(chips[1]);
        StandIn.Run();
        Assert.Equal(new object[] { fruits[0], fruits[3] }, comboBox.SelectedItems!.Cast<object>());

        Assert.True(comboBox.IsClearIconVisible);
        // The clear button empties the selection and raises ClearButtonClicked once.
        StandIn.Tap(comboBox, comboBox.ClearButtonBounds.Center);
        Assert.Empty(comboBox.SelectedItems!);
        Assert.Equal(1, cleared);
    }

    static List<string?> Chips(SfComboBox comboBox) =>
        comboBox.ChipGroup!.ChipLayout.Children.Cast<SfChip>().Select(chip => chip.Text).ToList();

    [Fact]
    public void ChipsFollowTheSelectedItems()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox { SelectionMode = ComboBoxSelectionMode.Multiple }, fruits);

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[0]);
        // Items added to SelectedItems directly also get chips.
        comboBox.SelectedItems!.Add(fruits[4]);
        Assert.Equal(new[] { "Apple", "Crème brûlée" }, Chips(comboBox));

        StandIn.Tap(comboBox, comboBox.ClearButtonBounds.Center);
        Assert.Empty(Chips(comboBox));

        // A new SelectedItems collection is followed too: the Banana added to it shows as a chip.
        comboBox.SelectedItems = new ObservableCollection<object> { fruits[1] };
        comboBox.SelectedItems.Add(fruits[2]);
        Assert.Equal(new[] { "Apricot", "Banana" }, Chips(comboBox));
    }

    static SfComboBox SixLongPicks(ComboBoxTokensWrapMode wrapMode)
    {
        // Six long names at a width of 300 cannot all fit on one row of chips.
        var fruits = new ObservableCollection<Fruit>(Enumerable.Range(1, 6).Select(n => new Fruit($"Long fruit name {n}")));
        var comboBox = Show(new SfComboBox { SelectionMode = ComboBoxSelectionMode.Multiple, TokensWrapMode = wrapMode, EnableAutoSize = true }, fruits);
        TapDropDownButton(comboBox);
        foreach (var fruit in fruits)
        {
            StandIn.TapItem(comboBox.ListView!, fruit);
        }
        StandIn.Run();
        StandIn.Layout((IView)comboBox.Parent.Parent, 300, 1200);
        return comboBox;
    }

    [Fact]
    public void WrappedChipsTakeRowsThatAutoSizeShows()
    {
        var wrapped = SixLongPicks(ComboBoxTokensWrapMode.Wrap);
        var inOneRow = SixLongPicks(ComboBoxTokensWrapMode.None);

        // Wrapped chips sit at more than one Y, and auto-size grows the control to show those
        // rows.
        Assert.True(wrapped.ChipGroup!.ChipLayout.Children.Select(chip => chip.Frame.Y).Distinct().Count() > 1);
        Assert.True(wrapped.Height > inOneRow.Height);

        // Without auto-size the wrapped control keeps the one-row height.
        wrapped.EnableAutoSize = false;
        StandIn.Layout((IView)wrapped.Parent.Parent, 300, 1200);
        Assert.Equal(inOneRow.Height, wrapped.Height);
    }

    [Fact]
    public void DelimiterModeWritesThePicksInTheText()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox { SelectionMode = ComboBoxSelectionMode.Multiple, MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Delimiter }, fruits);

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[0]);
        StandIn.TapItem(comboBox.ListView!, fruits[2]);
        StandIn.Run();
        // Delimiter mode joins the picks with a comma and no space.
        Assert.Equal("Apple,Banana", comboBox.Text);

        // Tapping a picked row again drops it from both the text and the selection.
        StandIn.TapItem(comboBox.ListView!, fruits[0]);
        StandIn.Run();
        Assert.Equal("Banana", comboBox.Text);
        Assert.Equal(new object[] { fruits[2] }, comboBox.SelectedItems!.Cast<object>());
    }

    [Fact]
    public void MaximumSuggestionLoadsMorePageByPage()
    {
        var comboBox = Show(new SfComboBox { MaximumSuggestion = 2 }, Fruits());

        TapDropDownButton(comboBox);
        // Only two suggestions load at first, and Auto lets the list ask for more.
        Assert.Equal(new[] { "Apple", "Apricot" }, Shown(comboBox));
        Assert.Equal(LoadMoreOption.Auto, comboBox.ListView!.LoadMoreOption);

        StandIn.LoadMore(comboBox.ListView);
        StandIn.LoadMore(comboBox.ListView);

        // Two loads bring the list to all five items, after which loading stops.
        Assert.Equal(5, Shown(comboBox).Count);
        Assert.Equal(LoadMoreOption.None, comboBox.ListView.LoadMoreOption);
    }

    [Fact]
    public void ButtonAndTextSettingsReachTheEntry()
    {
        var comboBox = Show(new SfComboBox(), Fruits());
        var icon = new Label { Text = "v" };
        var settings = new DropDownButtonSettings { View = icon, Width = 30, Height = 20 };

        comboBox.DropDownButtonSettings = settings;
        // The settings object is still followed after it is assigned: its later Width reaches
        // DropDownButtonWidth.
        settings.Width = 50;
        comboBox.DropDownIconColor = Colors.Red;
        comboBox.ShowBorder = false;
        comboBox.HorizontalTextAlignment = TextAlignment.End;
        comboBox.VerticalTextAlignment = TextAlignment.Start;

        Assert.Same(icon, comboBox.DropDownButtonView);
        Assert.Equal((50d, 20d), (comboBox.DropDownButtonWidth, comboBox.DropDownButtonHeight));
        Assert.Equal(Colors.Red, comboBox.DropDownArrowColor);
        Assert.False(comboBox.ShowBorderLine);
        Assert.Equal((TextAlignment.End, TextAlignment.Start), (comboBox.InputView!.HorizontalTextAlignment, comboBox.InputView.VerticalTextAlignment));

        comboBox.IsDropdownButtonVisible = false;
        Assert.False(comboBox.IsDropdownIconVisible);
        // Hiding the button also hides its icon and gives its bounds zero width.
        Assert.Equal(0, comboBox.DropDownButtonBounds.Width);
    }

    [Fact]
    public void StyleStatesAndAppResourcesReachTheComboBox()
    {
        var resources = new ResourceDictionary
        {
            ["SfComboBoxNormalStroke"] = Colors.Gray,
            ["SfComboBoxFocusedStroke"] = Colors.Blue,
            ["SfComboBoxNormalTextColor"] = Colors.Black,
            ["SfComboBoxDisabledTextColor"] = Colors.Silver,
            ["SfComboBoxSelectedDropdownItemTextColor"] = Colors.Purple,
        };
        var comboBox = TestApp.Show(new SfComboBox(), resources);

        Assert.Equal(Colors.Gray, comboBox.Stroke);
        Assert.Equal(Colors.Purple, comboBox.SelectedDropDownItemTextStyle.TextColor);
        comboBox.InputView!.Focus();
        // The stroke follows focus, taking each state's colour from the resources.
        Assert.Equal(Colors.Blue, comboBox.Stroke);
        comboBox.InputView.Unfocus();
        Assert.Equal(Colors.Gray, comboBox.Stroke);
        comboBox.IsEnabled = false;
        Assert.Equal(Colors.Silver, comboBox.TextColor);
    }

    [Fact]
    public void SelectedRowTakesTheSelectionBackgroundAndFontSize()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox
        {
            SelectedDropDownItemBackground = new SolidColorBrush(Colors.Yellow),
            SelectedDropDownItemTextStyle = new DropDownTextStyle { TextColor = Colors.Red, FontSize = 20 },
        }, fruits);
        // Finds the drop-down's row by the fruit bound to it.
        Label Row(Fruit fruit) => TestApp.Find<Label>(comboBox.ListView!, label => Equals(label.BindingContext, fruit));
        bool IsYellow(Label row) => (row.Background as SolidColorBrush)?.Color == Colors.Yellow;

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[1]);
        TapDropDownButton(comboBox);
        Assert.True(IsYellow(Row(fruits[1])));
        Assert.Equal(20, Row(fruits[1]).FontSize);
        Assert.False(IsYellow(Row(fruits[0])));
        // Only the selected row takes the yellow background and size 20. The other rows keep size
        // 14.
        Assert.Equal(14, Row(fruits[0]).FontSize);

        // Down moves the highlight to Banana, and the highlighted row takes the selection
        // background in place of Apricot.
        StandIn.Key(comboBox, KeyboardKey.Down);
        Assert.True(IsYellow(Row(fruits[2])));
        Assert.False(IsYellow(Row(fruits[1])));
    }

    [Theory]
    [InlineData("red,gr", 6, "Gr")]
    [InlineData("red,gr", 0, "")]
    [InlineData(",gr", 1, "")]
    public void DelimitedHighlightMatchesTheSegmentBeforeTheCaret(string typed, int caret, string highlighted)
    {
        // Only the segment after the last comma and before the caret is matched, and the item's
        // own casing is kept. For caret 6 that segment is "gr", which highlights "Gr". For caret 0
        // it is empty, and for ",gr" at caret 1 it is empty after the comma, so nothing is
        // highlighted.
        var converter = new HighlightTextConverter { SearchText = typed, SelectionStart = caret, IsAutocomplete = true, IsMultiSelectionDelimiter = true, DelimeterText = ",", HighlightedTextColor = Colors.Red, DropDownItemTextColor = Colors.Black };

        var text = (FormattedString)converter.Convert("Green", typeof(FormattedString), null!, CultureInfo.InvariantCulture);

        Assert.Equal(highlighted, string.Concat(text.Spans.Where(span => span.TextColor == Colors.Red).Select(span => span.Text)));
    }

    [Fact]
    public void SearchPrefersTheWholeTextOverAPrefix()
    {
        var comboBox = new SfComboBox { DisplayMemberPath = nameof(Fruit.Name) };
        var items = new List<object> { new Fruit("Apple pie"), new Fruit("Apple"), new Fruit("Pineapple") };
        var search = new ComboBoxSearchBehavior();

        // A match of the whole text, Apple at index 1, wins over the earlier prefix match Apple
        // pie. "app" takes the first prefix match, index 0.
        Assert.Equal(1, search.GetHighlightIndex(comboBox, new ComboBoxSearchInfo { FilteredItems = items.AsReadOnly(), Text = "APPLE" }));
        Assert.Equal(0, search.GetHighlightIndex(comboBox, new ComboBoxSearchInfo { FilteredItems = items.AsReadOnly(), Text = "app" }));
        // No name starts with "nea". In Contains mode Pineapple, index 2, matches.
        Assert.Equal(-1, search.GetHighlightIndex(comboBox, new ComboBoxSearchInfo { FilteredItems = items.AsReadOnly(), Text = "nea" }));
        comboBox.TextSearchMode = ComboBoxTextSearchMode.Contains;
        Assert.Equal(2, search.GetHighlightIndex(comboBox, new ComboBoxSearchInfo { FilteredItems = items.AsReadOnly(), Text = "nea" }));
    }

    [Fact]
    public void CancelledClosingAndChipRemovalKeepWhatIsThere()
    {
        var fruits = Fruits();
        var comboBox = Show(new SfComboBox { SelectionMode = ComboBoxSelectionMode.Multiple }, fruits);
        // Every close is cancelled, and so is every removal.
        comboBox.DropDownClosing += (s, e) => e.Cancel = true;
        comboBox.SelectionChanging += (s, e) => e.Cancel = e.RemovedItems.Count > 0;

        TapDropDownButton(comboBox);
        StandIn.TapItem(comboBox.ListView!, fruits[0]);
        StandIn.CloseChip(comboBox.ChipGroup!.ChipLayout.Children.Cast<SfChip>().Single());
        TapDropDownButton(comboBox);

        // Tapping the button again leaves the drop-down open, and the chip close did not drop
        // Apple.
        Assert.True(comboBox.IsDropDownOpen);
        Assert.Equal(new object[] { fruits[0] }, comboBox.SelectedItems!.Cast<object>());
        Assert.Single(comboBox.ChipGroup.ChipLayout.Children);
    }
}
