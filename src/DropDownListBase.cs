using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Syncfusion.Maui.Core.Chips;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Inputs.DropDownControls;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Popup;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The base of the drop-down list controls: an entry, with chips for multiple selection, over a
    /// list of items that drops down in a popup. It holds the items, the selection and the text, and
    /// calls the members that a derived control overrides where it does that work.
    /// </summary>
    public class DropDownListBase : SfDropdownEntry, IKeyboardListener
    {
        #region Bindable properties

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(DropDownListBase), null, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).ItemsSourceChanged(bindable, oldValue, newValue));

        /// <summary>
        /// Identifies the <see cref="DisplayMemberPath"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(DropDownListBase), string.Empty, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).UpdateDropDownListViewItemTemplate());

        /// <summary>
        /// Identifies the <see cref="TextMemberPath"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextMemberPathProperty = BindableProperty.Create(nameof(TextMemberPath), typeof(string), typeof(DropDownListBase), string.Empty);

        /// <summary>
        /// Identifies the <see cref="SelectedItem"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownListBase), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).OnSelectedItemChanged(oldValue, newValue));

        /// <summary>
        /// Identifies the <see cref="SelectedItems"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(DropDownListBase), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).OnSelectedItemsChanged(oldValue, newValue), defaultValueCreator: bindable => new ObservableCollection<object>());

        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DropDownListBase), string.Empty, BindingMode.TwoWay, propertyChanged: OnTextChanged);

        /// <summary>
        /// Identifies the <see cref="Placeholder"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(DropDownListBase), string.Empty, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).PlaceholderUpdate());

        /// <summary>
        /// Identifies the <see cref="IsClearButtonVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty = BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(DropDownListBase), true);

        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsDropDownOpenProperty = BindableProperty.Create(nameof(IsDropDownOpen), typeof(bool), typeof(DropDownListBase), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).OnIsDropDownOpenChanged((bool)newValue));

        /// <summary>
        /// Identifies the <see cref="MaximumSuggestion"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumSuggestionProperty = BindableProperty.Create(nameof(MaximumSuggestion), typeof(int), typeof(DropDownListBase), 0);

        /// <summary>
        /// Identifies the <see cref="MinimumPrefixCharacters"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumPrefixCharactersProperty = BindableProperty.Create(nameof(MinimumPrefixCharacters), typeof(int), typeof(DropDownListBase), 1);

        /// <summary>
        /// Identifies the <see cref="NoResultsFoundText"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NoResultsFoundTextProperty = BindableProperty.Create(nameof(NoResultsFoundText), typeof(string), typeof(DropDownListBase), "No Results Found", propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).noResultsFoundLabel.Text = (string)newValue);

        /// <summary>
        /// Identifies the <see cref="LoadMoreTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LoadMoreTemplateProperty = BindableProperty.Create(nameof(LoadMoreTemplate), typeof(DataTemplate), typeof(DropDownListBase), null);

        /// <summary>
        /// Identifies the <see cref="TokenItemStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TokenItemStyleProperty = BindableProperty.Create(nameof(TokenItemStyle), typeof(Style), typeof(DropDownListBase), null);

        /// <summary>
        /// Identifies the <see cref="ClearButtonIconColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ClearButtonIconColorProperty = BindableProperty.Create(nameof(ClearButtonIconColor), typeof(Color), typeof(DropDownListBase), Colors.Black, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).UpdateEntryColors());

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Color), typeof(DropDownListBase), Colors.Gray, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).UpdateEntryColors());

        /// <summary>
        /// Identifies the <see cref="TextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DropDownListBase), Colors.Black, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).InputView!.TextColor = (Color)newValue);

        /// <summary>
        /// Identifies the <see cref="PlaceholderColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(DropDownListBase), Colors.Gray, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).InputView!.PlaceholderColor = (Color)newValue);

        /// <summary>
        /// Identifies the <see cref="FontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DropDownListBase), 14d, propertyChanged: (bindable, oldValue, newValue) => ((DropDownListBase)bindable).InputView!.FontSize = (double)newValue);

        /// <summary>
        /// Identifies the <see cref="DropDownItemTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownItemTextColorProperty = BindableProperty.Create(nameof(DropDownItemTextColor), typeof(Color), typeof(DropDownListBase), Colors.Black, propertyChanged: OnDropDownAppearanceChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedDropDownItemTextStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedDropDownItemTextStyleProperty = BindableProperty.Create(nameof(SelectedDropDownItemTextStyle), typeof(DropDownTextStyle), typeof(DropDownListBase), null, defaultValueCreator: bindable => new DropDownTextStyle { Parent = (Element)bindable }, propertyChanged: OnSelectedDropDownItemTextStyleChanged);

        /// <summary>
        /// Identifies the <see cref="DropDownBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownBackgroundProperty = BindableProperty.Create(nameof(DropDownBackground), typeof(Brush), typeof(DropDownListBase), Brush.White, propertyChanged: OnDropDownAppearanceChanged);

        /// <summary>
        /// Identifies the <see cref="SelectedDropDownItemBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedDropDownItemBackgroundProperty = BindableProperty.Create(nameof(SelectedDropDownItemBackground), typeof(Brush), typeof(DropDownListBase), Brush.LightGray, propertyChanged: OnDropDownAppearanceChanged);

        /// <summary>
        /// Identifies the <see cref="DropDownStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownStrokeProperty = BindableProperty.Create(nameof(DropDownStroke), typeof(Color), typeof(DropDownListBase), Colors.Gray, propertyChanged: OnDropDownAppearanceChanged);

        /// <summary>
        /// Identifies the <see cref="DropDownItemFontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownItemFontSizeProperty = BindableProperty.Create(nameof(DropDownItemFontSize), typeof(double), typeof(DropDownListBase), 14d, propertyChanged: OnDropDownAppearanceChanged);

        /// <summary>
        /// Identifies the <see cref="DropDownStrokeThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownStrokeThicknessProperty = BindableProperty.Create(nameof(DropDownStrokeThickness), typeof(double), typeof(DropDownListBase), 1d, propertyChanged: OnDropDownAppearanceChanged);

        #endregion

        #region Fields

        internal const string Delimiter = ",";
        private const double ItemHeight = 48;
        private const double MaxDropDownHeight = 400;

        private readonly SfPopup popup;
        private readonly SfBorder dropDownBorder;
        private readonly Grid textArea;
        private readonly Label noResultsFoundLabel;
        private readonly NoResultsFoundTouch noResultsFoundTouch;
        private bool isNoResultsFoundTextVisible;

        internal ScrollView? scrollView;
        internal IList<object>? ItemsSourceList = new ObservableCollection<object>();
        internal ObservableCollection<object?> loadMoreItemsSource = new ObservableCollection<object?>();
        internal DataTemplate loadMoreTemplate;
        internal readonly SelectionChangedEventArgs selectionChangedEventArgs = new SelectionChangedEventArgs();
        internal List<SemanticsNode>? dropDownControlsSemanticsNodes = new List<SemanticsNode>();
        internal string? previousTextBoxValue = string.Empty;
        internal string enteredText = string.Empty;
        internal string submittedText = string.Empty;
        internal int selectionStart;
        internal int buttonClickedCount = 1;
        internal int itemsSourceListCount;
        internal int loadMoreSuggestionListCount;
        internal bool isDuplicateItemRemoved;
        internal bool isFilterDisabled;
        internal bool isClearButtonClicked;
        internal bool isClearMethodInvoked;
        internal bool isDelimiterTextEntered;
        internal bool isDropDownButtonClicked;
        internal bool isBackButtonPressed;
        internal bool isLoadMoreButtonClicked;
        internal bool isLoadMoreShowSuggestionOnFocus;
        internal bool isLessThanMaxDropDownHeight;
        internal bool isMultiSelectionItemSelected;
        internal bool isNoResultsFoundVisible;
        internal bool isSelectedItemsAsList = true;
        internal bool isWithinTemplate;
        internal bool showNoResultsFound;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownListBase"/> class.
        /// </summary>
        public DropDownListBase()
        {
            InputView = new EntryAdv { BackgroundColor = Colors.Transparent };
            InputView.TextChanged += InputView_TextChanged;
            InputView.Focused += (sender, e) => VisualStateManager.GoToState(this, "Focused");
            InputView.Unfocused += (sender, e) => VisualStateManager.GoToState(this, IsEnabled ? "Normal" : "Disabled");
            ChipGroup = new SfChipGroup { IsVisible = false };
            textArea = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) } };
            textArea.Add(ChipGroup, 0, 0);
            textArea.Add(InputView, 1, 0);
            scrollView = new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = textArea };
            Add(scrollView);

            ListView = new CustomListView();
            ListView.ItemTapped += ListView_ItemTapped;
            ListView.LoadMoreCommand = new Command(OnLoadMoreRequested);
            loadMoreTemplate = new DataTemplate(() => new Label { Text = "Load More", HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(12) });
            noResultsFoundLabel = new Label { Text = NoResultsFoundText, IsVisible = false, Padding = new Thickness(16, 12) };
            noResultsFoundTouch = new NoResultsFoundTouch(this) { View = noResultsFoundLabel };
            dropDownBorder = new SfBorder { Content = new Grid { ListView, noResultsFoundLabel } };
            popup = new SfPopup { ShowHeader = false, ShowFooter = false, ContentTemplate = new DataTemplate(() => dropDownBorder) };
            popup.Closed += Popup_Closed;
            ((INotifyCollectionChanged)SelectedItems!).CollectionChanged += SelectedItems_CollectionChanged;
            UpdateDropDownAppearance();
            AddKeyboardListener(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs before an item is selected or deselected; setting Cancel keeps the selection.
        /// </summary>
        public event EventHandler<SelectionChangingEventArgs>? SelectionChanging;

        /// <summary>
        /// Occurs when items are selected or deselected.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Occurs before the drop-down closes; setting Cancel keeps it open.
        /// </summary>
        public event EventHandler<CancelEventArgs>? DropDownClosing;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the collection of items shown in the drop-down.
        /// </summary>
        public object? ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the property of an item that the drop-down shows.
        /// </summary>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the property of an item that the entry shows and the search matches; the
        /// display member is used when it is empty.
        /// </summary>
        public string TextMemberPath
        {
            get { return (string)GetValue(TextMemberPathProperty); }
            set { SetValue(TextMemberPathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public object? SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected items of multiple selection.
        /// </summary>
        public IList? SelectedItems
        {
            get { return (IList?)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text of the entry.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text shown while the entry is empty.
        /// </summary>
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the clear button shows while there is text or a selection.
        /// </summary>
        public bool IsClearButtonVisible
        {
            get { return (bool)GetValue(IsClearButtonVisibleProperty); }
            set { SetValue(IsClearButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drop-down is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets how many items the drop-down shows before its load-more item; 0 shows all.
        /// </summary>
        public int MaximumSuggestion
        {
            get { return (int)GetValue(MaximumSuggestionProperty); }
            set { SetValue(MaximumSuggestionProperty, value); }
        }

        /// <summary>
        /// Gets or sets how many characters must be typed before the items are filtered.
        /// </summary>
        public int MinimumPrefixCharacters
        {
            get { return (int)GetValue(MinimumPrefixCharactersProperty); }
            set { SetValue(MinimumPrefixCharactersProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text shown in the drop-down when no item matches.
        /// </summary>
        public string NoResultsFoundText
        {
            get { return (string)GetValue(NoResultsFoundTextProperty); }
            set { SetValue(NoResultsFoundTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the view of the load-more item.
        /// </summary>
        public DataTemplate? LoadMoreTemplate
        {
            get { return (DataTemplate?)GetValue(LoadMoreTemplateProperty); }
            set { SetValue(LoadMoreTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the chips of multiple selection.
        /// </summary>
        public Style? TokenItemStyle
        {
            get { return (Style?)GetValue(TokenItemStyleProperty); }
            set { SetValue(TokenItemStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the clear button.
        /// </summary>
        public Color ClearButtonIconColor
        {
            get { return (Color)GetValue(ClearButtonIconColorProperty); }
            set { SetValue(ClearButtonIconColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        public Color Stroke
        {
            get { return (Color)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the placeholder.
        /// </summary>
        public Color PlaceholderColor
        {
            get { return (Color)GetValue(PlaceholderColorProperty); }
            set { SetValue(PlaceholderColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size of the text.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text color of the items in the drop-down.
        /// </summary>
        public Color DropDownItemTextColor
        {
            get { return (Color)GetValue(DropDownItemTextColorProperty); }
            set { SetValue(DropDownItemTextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text style of the selected item in the drop-down.
        /// </summary>
        public DropDownTextStyle SelectedDropDownItemTextStyle
        {
            get { return (DropDownTextStyle)GetValue(SelectedDropDownItemTextStyleProperty); }
            set { SetValue(SelectedDropDownItemTextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of the drop-down.
        /// </summary>
        public Brush DropDownBackground
        {
            get { return (Brush)GetValue(DropDownBackgroundProperty); }
            set { SetValue(DropDownBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background of the selected item in the drop-down.
        /// </summary>
        public Brush SelectedDropDownItemBackground
        {
            get { return (Brush)GetValue(SelectedDropDownItemBackgroundProperty); }
            set { SetValue(SelectedDropDownItemBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border color of the drop-down.
        /// </summary>
        public Color DropDownStroke
        {
            get { return (Color)GetValue(DropDownStrokeProperty); }
            set { SetValue(DropDownStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size of the items in the drop-down.
        /// </summary>
        public double DropDownItemFontSize
        {
            get { return (double)GetValue(DropDownItemFontSizeProperty); }
            set { SetValue(DropDownItemFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness of the drop-down.
        /// </summary>
        public double DropDownStrokeThickness
        {
            get { return (double)GetValue(DropDownStrokeThicknessProperty); }
            set { SetValue(DropDownStrokeThicknessProperty, value); }
        }

        internal EntryAdv? InputView { get; }

        internal CustomListView? ListView { get; }

        internal SfChipGroup? ChipGroup { get; }

        internal bool IsEditableMode
        {
            get { return InputView != null && !InputView.IsReadOnly; }
            set { InputView!.IsReadOnly = !value; }
        }

        internal bool IsNoResultsFoundTextVisible
        {
            get { return isNoResultsFoundTextVisible; }
            set
            {
                isNoResultsFoundTextVisible = value;
                noResultsFoundLabel.IsVisible = value;
                ListView!.IsVisible = !value;
            }
        }

        internal string SelectedDelimiterText { get; set; } = string.Empty;

        internal bool IsDescriptionNotSetByUser => string.IsNullOrEmpty(SemanticProperties.GetDescription(this));

        internal bool IsAutocomplete { get; set; }
        internal bool IsFiltering { get; set; }
        internal bool IsMultiSelection { get; set; }
        internal bool IsMultiSelectionDelimiter { get; set; }
        internal bool IsMultiSelectionToken
        {
            get { return ChipGroup!.IsVisible; }
            set { ChipGroup!.IsVisible = value; }
        }
        internal bool IsMultiSelectionText { get; set; }
        internal bool IsWrapMode
        {
            get { return scrollView!.Orientation == ScrollOrientation.Vertical; }
            set
            {
                // Wrapped chips go on to the next row within the control's width, beside the
                // entry; otherwise they stay in one row that scrolls sideways.
                scrollView!.Orientation = value ? ScrollOrientation.Vertical : ScrollOrientation.Horizontal;
                textArea.ColumnDefinitions[0].Width = value ? GridLength.Star : GridLength.Auto;
                textArea.ColumnDefinitions[1].Width = value ? GridLength.Auto : GridLength.Star;
            }
        }
        internal bool IsEnabledAutoSize { get; set; }
        internal bool IsTextChangedFromAppend { get; set; }
        internal bool IsTextChangedFromSelectedItem { get; set; }
        internal bool IsTextUpdated { get; set; }
        internal bool IsDownOrUpButtonClickEnabled { get; set; }
        internal bool IsSelectedItemUpdated { get; set; }
        internal bool IsTokenCloseButtonClicked { get; set; }
        internal bool IsControlTapped { get; set; }
        internal bool IsLoadMoreDropDownClicked { get; set; }
        internal bool IsTextInputLayout { get; set; }

        #endregion

        #region Virtual members

        /// <summary>
        /// Takes the new items into the item list.
        /// </summary>
        internal virtual void ItemsSourceChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            ItemsSourceList ??= new ObservableCollection<object>();
            loadMoreItemsSource.Clear();
            buttonClickedCount = 1;
        }

        /// <summary>
        /// Gets the items that match the text.
        /// </summary>
        internal virtual IList<object>? FilterSuggestion(string searchText)
        {
            return ItemsSourceList;
        }

        /// <summary>
        /// Filters the drop-down for the typed text and highlights the matching item.
        /// </summary>
        internal virtual void UpdateHighlightedItem(string searchText, string previousSearchText)
        {
            ListView!.ItemsSource = FilterSuggestion(searchText);
            IsDropDownOpen = ListView.Items.Any();
        }

        /// <summary>
        /// Shows the selected item's text in the entry.
        /// </summary>
        internal virtual void UpdateSelectedItemText()
        {
            IsTextChangedFromSelectedItem = true;
            InputView!.Text = GetMemberValue(SelectedItem, true);
            IsTextChangedFromSelectedItem = false;
        }

        /// <summary>
        /// Keeps the selected index in step with the selected item.
        /// </summary>
        internal virtual void UpdateSelectIndex()
        {
        }

        /// <summary>
        /// Adds or removes the selected item in the selected items of multiple selection.
        /// </summary>
        internal virtual void SelectedItemsCollectionChanged()
        {
            if (SelectedItem != null && SelectedItems != null)
            {
                if (SelectedItems.Contains(SelectedItem))
                {
                    SelectedItems.Remove(SelectedItem);
                }
                else
                {
                    SelectedItems.Add(SelectedItem);
                }
            }
        }

        /// <summary>
        /// Shows the selected items as chips.
        /// </summary>
        internal virtual void ChipGroupItemSourceChanged()
        {
            ChipGroup!.ItemsSource = RemoveDuplicates(SelectedItems);
        }

        /// <summary>
        /// Clears the selection when the clear button is tapped.
        /// </summary>
        internal virtual void ClearIconClicked()
        {
            SelectedItem = null;
        }

        /// <summary>
        /// Applies the selection mode to the list and the entry.
        /// </summary>
        internal virtual void UpdateSelectionMode()
        {
            ListView!.SelectionMode = IsMultiSelection ? Syncfusion.Maui.ListView.SelectionMode.Multiple : Syncfusion.Maui.ListView.SelectionMode.Single;
        }

        /// <summary>
        /// Goes back to the first page of suggestions.
        /// </summary>
        internal virtual void UpdateMaximumSuggestionList()
        {
            buttonClickedCount = 1;
        }

        /// <summary>
        /// Raises the value change for text that a key press changed.
        /// </summary>
        internal virtual void OnKeyPressCheckAndRaiseValueChanged()
        {
            previousTextBoxValue = InputView?.Text;
        }

        /// <summary>
        /// Clears the text and the selection when the clear button is tapped.
        /// </summary>
        internal virtual void OnClearButtonTouchUp()
        {
            isClearButtonClicked = true;
            ClearIconClicked();
            if (IsMultiSelection && selectionChangedEventArgs.RemovedItems.Count > 0)
            {
                selectionChangedEventArgs.AddedItems = Array.Empty<object>();
                SelectionChanged?.Invoke(this, selectionChangedEventArgs);
            }
            InputView!.Text = string.Empty;
            IsClearIconVisible = false;
            InvalidateDrawable();
        }

        /// <summary>
        /// Makes the item template of the drop-down, with the plain text search.
        /// </summary>
        internal virtual void UpdateDropDownListViewItemTemplate()
        {
            UpdateDropDownListViewItemTemplate(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes the item template of the drop-down: each item's text, with the typed text
        /// highlighted, in the selected or the normal text color.
        /// </summary>
        internal void UpdateDropDownListViewItemTemplate(bool isCustomFilteringApplied)
        {
            var highlightConverter = new HighlightTextConverter
            {
                SearchText = enteredText,
                SelectionStart = enteredText.Length,
                TextContains = isCustomFilteringApplied,
                TextHighlightMode = OccurrenceMode.FirstOccurrence,
                HighlightedTextColor = SelectedDropDownItemTextStyle.TextColor,
                HighlightedTextFontAttributes = FontAttributes.Bold,
                DropDownItemTextColor = DropDownItemTextColor,
                IsMultiSelectionDelimiter = IsMultiSelectionDelimiter,
                IsAutocomplete = IsAutocomplete,
                DelimeterText = Delimiter,
            };
            var textColorConverter = new SelectedItemTextColorConverter();
            var path = string.IsNullOrEmpty(DisplayMemberPath) ? "." : DisplayMemberPath;
            ListView!.ItemTemplate = new DataTemplate(() =>
            {
                var label = new Label { Padding = new Thickness(16, 12) };
                label.SetBinding(Label.FormattedTextProperty, new Binding(path, converter: highlightConverter));
                label.SetBinding(Label.TextColorProperty, new Binding(".", converter: textColorConverter, converterParameter: this));
                label.SetBinding(Label.FontSizeProperty, new Binding(".", converter: textColorConverter, converterParameter: this));
                return label;
            });
        }

        /// <summary>
        /// Gets the text of an item: its text member when asked for and set, else its display member.
        /// </summary>
        internal string GetMemberValue(object? item, bool isTextMemberPath = false)
        {
            var path = isTextMemberPath && !string.IsNullOrEmpty(TextMemberPath) ? TextMemberPath : DisplayMemberPath;
            return GetPathValue(item, path);
        }

        /// <summary>
        /// Gets the text of an item's member, without diacritics, to match typed text against.
        /// </summary>
        internal string GetStringFromMemberPath(object item, string? path)
        {
            return GetUndiacriticsString(GetPathValue(item, path));
        }

        /// <summary>
        /// Removes the diacritics from the text, so that "é" matches "e".
        /// </summary>
        internal string GetUndiacriticsString(string text)
        {
            var builder = new StringBuilder();
            foreach (var character in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(character) != UnicodeCategory.NonSpacingMark)
                {
                    builder.Append(character);
                }
            }
            return builder.ToString().Normalize(NormalizationForm.FormC);
        }

        private static string GetPathValue(object? item, string? path)
        {
            if (item != null && !string.IsNullOrEmpty(path))
            {
                foreach (var name in path.Split('.'))
                {
                    item = item?.GetType().GetProperty(name)?.GetValue(item);
                }
            }
            return item?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Gets the part of the text that is searched: in delimiter mode, what follows the last delimiter.
        /// </summary>
        internal string UpdateEnteredText(string? text)
        {
            text ??= string.Empty;
            if (IsMultiSelectionDelimiter)
            {
                return text.Substring(text.LastIndexOf(Delimiter, StringComparison.Ordinal) + 1).Trim();
            }
            return text;
        }

        /// <summary>
        /// Completes the text after the last delimiter with the item's text.
        /// </summary>
        internal void UpdateAppendText(object? item, string searchText, bool isFilteringEnabled)
        {
            var text = InputView!.Text ?? string.Empty;
            InputView.Text = text.Substring(0, text.LastIndexOf(Delimiter, StringComparison.Ordinal) + 1) + GetMemberValue(item, true);
        }

        /// <summary>
        /// Shows the selected items in delimiter mode: their texts, joined by the delimiter.
        /// </summary>
        internal void UpdateSelectedDelimiterText()
        {
            if (!IsMultiSelectionDelimiter || SelectedItems == null)
            {
                return;
            }
            SelectedDelimiterText = string.Join(Delimiter, SelectedItems.Cast<object>().Select(item => GetMemberValue(item, true)));
            if (InputView!.Text != SelectedDelimiterText)
            {
                IsTextChangedFromSelectedItem = true;
                InputView.Text = SelectedDelimiterText;
                IsTextChangedFromSelectedItem = false;
            }
        }

        /// <summary>
        /// Marks the selection in the drop-down.
        /// </summary>
        internal void UpdateListViewSelectedItems(string searchText)
        {
            if (IsMultiSelection)
            {
                ListView!.SelectedItems = new ObservableCollection<object>(SelectedItems?.Cast<object>() ?? Enumerable.Empty<object>());
            }
            else if (string.IsNullOrEmpty(searchText))
            {
                ListView!.SelectedItem = SelectedItem;
            }
        }

        /// <summary>
        /// Raises the selection change for an item added to the selected items.
        /// </summary>
        internal void AddSelectedItems(object? item)
        {
            selectionChangedEventArgs.AddedItems = item != null ? new[] { item } : Array.Empty<object>();
            selectionChangedEventArgs.RemovedItems = Array.Empty<object>();
            UpdateListViewSelectedItems(string.Empty);
            SelectionChanged?.Invoke(this, selectionChangedEventArgs);
        }

        /// <summary>
        /// Raises the selection change for an item removed from the selected items. The clear button
        /// has already named all the removed items.
        /// </summary>
        internal void RemoveSelectedItems(object? item)
        {
            if (!isClearButtonClicked)
            {
                selectionChangedEventArgs.AddedItems = Array.Empty<object>();
                selectionChangedEventArgs.RemovedItems = item != null ? new[] { item } : Array.Empty<object>();
                SelectionChanged?.Invoke(this, selectionChangedEventArgs);
            }
            UpdateListViewSelectedItems(string.Empty);
        }

        /// <summary>
        /// Gets the items once each, or null when there are none.
        /// </summary>
        internal IList? RemoveDuplicates(IList? items)
        {
            if (items == null)
            {
                return null;
            }
            var distinct = items.Cast<object>().Distinct().ToList();
            isDuplicateItemRemoved = distinct.Count != items.Count;
            return new ObservableCollection<object>(distinct);
        }

        /// <summary>
        /// Raises the selection change about to happen; false when a handler cancels it.
        /// </summary>
        internal bool RaiseSelectionChangingEvent(object? item)
        {
            var args = new SelectionChangingEventArgs();
            if (item is IList<object> items)
            {
                args.RemovedItems = items.ToList().AsReadOnly();
            }
            else if (item != null && IsMultiSelection && SelectedItems?.Contains(item) == true)
            {
                args.RemovedItems = new[] { item };
            }
            else if (item != null)
            {
                args.AddedItems = new[] { item };
                args.RemovedItems = !IsMultiSelection && SelectedItem != null ? new[] { SelectedItem } : Array.Empty<object>();
            }
            SelectionChanging?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Raises the closing of the drop-down; false when a handler cancels it.
        /// </summary>
        internal bool RaisePopupClosingEvent(bool isItemTapped)
        {
            var args = new CancelEventArgs();
            DropDownClosing?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Sizes the drop-down to its items, up to its largest height.
        /// </summary>
        internal void CalculateListViewHeight()
        {
            var rows = IsNoResultsFoundTextVisible ? 1 : ListView!.Items.Count() + (ListView.LoadMoreOption != LoadMoreOption.None ? 1 : 0);
            ListView!.HeightRequest = Math.Min(rows * ItemHeight, MaxDropDownHeight);
            isLessThanMaxDropDownHeight = rows * ItemHeight < MaxDropDownHeight;
        }

        /// <summary>
        /// Gets the items of the pages of suggestions loaded so far, and shows the load-more item
        /// while more remain.
        /// </summary>
        internal IList<object>? UpdateLoadMoreItems()
        {
            if (ItemsSourceList == null)
            {
                return null;
            }
            var items = ItemsSourceList.Take(MaximumSuggestion * buttonClickedCount).ToList();
            ListView!.LoadMoreTemplate = LoadMoreTemplate ?? loadMoreTemplate;
            ListView.LoadMoreOption = items.Count < ItemsSourceList.Count ? LoadMoreOption.Auto : LoadMoreOption.None;
            return items;
        }

        /// <summary>
        /// Shows the pages of suggestions loaded so far.
        /// </summary>
        internal void UpdateLoadMoreList()
        {
            var items = UpdateLoadMoreItems() ?? new List<object>();
            loadMoreItemsSource.Clear();
            foreach (var item in items)
            {
                loadMoreItemsSource.Add(item);
            }
            IsNoResultsFoundTextVisible = false;
            ListView!.ItemsSource = loadMoreItemsSource;
            CalculateListViewHeight();
            IsDropDownOpen = items.Count > 0;
        }

        private void OnLoadMoreRequested()
        {
            buttonClickedCount++;
            isLoadMoreButtonClicked = true;
            if (IsEditableMode && !string.IsNullOrEmpty(enteredText))
            {
                UpdateHighlightedItem(enteredText, enteredText);
            }
            else
            {
                UpdateLoadMoreList();
            }
            isLoadMoreButtonClicked = false;
        }

        /// <summary>
        /// Shows the no-results text in the drop-down in place of the items.
        /// </summary>
        internal void UpdateNoResultsFoundVisibility()
        {
            IsNoResultsFoundTextVisible = true;
            CalculateListViewHeight();
            IsDropDownOpen = true;
        }

        /// <summary>
        /// Closes the drop-down when its no-results text is tapped.
        /// </summary>
        internal void OnNoResultsFoundTouched()
        {
            if (RaisePopupClosingEvent(false))
            {
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Shows the placeholder only while no chip stands in the entry.
        /// </summary>
        internal void PlaceholderUpdate()
        {
            InputView!.Placeholder = IsMultiSelection && SelectedItems?.Count > 0 ? string.Empty : Placeholder;
        }

        internal void MoveSelectionToStart()
        {
            InputView!.CursorPosition = 0;
            InputView.SelectionLength = 0;
        }

        /// <summary>
        /// Scrolls the chips so that the entry after them is in view.
        /// </summary>
        internal void UpdateScrollView()
        {
            _ = scrollView?.ScrollToAsync(InputView, ScrollToPosition.End, false);
        }

        private void OnSelectedItemChanged(object? oldValue, object? newValue)
        {
            if (IsMultiSelection)
            {
                if (newValue != null)
                {
                    SelectedItemsCollectionChanged();
                }
                return;
            }
            UpdateSelectedItemText();
            UpdateSelectIndex();
            ListView!.SelectedItem = newValue;
            selectionChangedEventArgs.AddedItems = newValue != null ? new[] { newValue } : Array.Empty<object>();
            selectionChangedEventArgs.RemovedItems = oldValue != null ? new[] { oldValue } : Array.Empty<object>();
            SelectionChanged?.Invoke(this, selectionChangedEventArgs);
        }

        // The chips follow the selected items, whether a pick, a chip, the clear button or the
        // app's code changed them.
        private void OnSelectedItemsChanged(object? oldValue, object? newValue)
        {
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= SelectedItems_CollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += SelectedItems_CollectionChanged;
            }
            ChipGroupItemSourceChanged();
        }

        private void SelectedItems_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            ChipGroupItemSourceChanged();
        }

        private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var dropDown = (DropDownListBase)bindable;
            if (dropDown.InputView != null && dropDown.InputView.Text != (string)newValue)
            {
                dropDown.InputView.Text = (string)newValue;
            }
        }

        // An emptied entry closes the drop-down; the text is then no search to filter by.
        private void InputView_TextChanged(object? sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue) && IsEditableMode && !IsTextChangedFromSelectedItem && !IsMultiSelectionDelimiter)
            {
                IsTextUpdated = true;
                if (IsDropDownOpen && RaisePopupClosingEvent(false))
                {
                    IsDropDownOpen = false;
                }
            }
        }

        private void ListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            SelectItem(e.DataItem);
        }

        // A pick: single selection selects the item and closes the drop-down; multiple selection
        // adds the item to the selected items, or removes it when it is there.
        private void SelectItem(object item)
        {
            if (!RaiseSelectionChangingEvent(item))
            {
                UpdateListViewSelectedItems(string.Empty);
                return;
            }
            IsControlTapped = true;
            if (IsMultiSelection)
            {
                isMultiSelectionItemSelected = true;
                if (Equals(SelectedItem, item))
                {
                    SelectedItemsCollectionChanged();
                }
                else
                {
                    SelectedItem = item;
                }
                isMultiSelectionItemSelected = false;
                UpdateListViewSelectedItems(string.Empty);
                return;
            }
            if (Equals(SelectedItem, item))
            {
                UpdateSelectedItemText();
            }
            else
            {
                SelectedItem = item;
            }
            if (RaisePopupClosingEvent(true))
            {
                IsDropDownOpen = false;
            }
        }

        private void OnIsDropDownOpenChanged(bool isOpen)
        {
            if (isOpen)
            {
                ListView!.ItemsSource ??= ItemsSourceList;
                CalculateListViewHeight();
                popup.WidthRequest = Width;
                popup.ShowRelativeToView(this, PopupRelativePosition.AlignBottom);
            }
            else if (popup.IsOpen)
            {
                popup.IsOpen = false;
            }
        }

        private void Popup_Closed(object? sender, EventArgs e)
        {
            IsDropDownOpen = false;
        }

        /// <summary>
        /// Wrapped chips make the control as tall as all their rows only with auto size; without
        /// it the control keeps the height of one row of chips, and the rows scroll.
        /// </summary>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            var size = base.MeasureContent(widthConstraint, heightConstraint);
            if (IsWrapMode && !IsEnabledAutoSize)
            {
                var chipHeight = ChipGroup!.ChipLayout.Children.Select(chip => chip.DesiredSize.Height).DefaultIfEmpty(0).Max();
                return new Size(size.Width, Math.Max(DropDownButtonHeight, chipHeight));
            }
            return size;
        }

        /// <summary>
        /// Opens the drop-down with the items, or closes it, when the drop-down button is tapped.
        /// </summary>
        protected override void OnDropDownButtonClicked()
        {
            if (IsDropDownOpen)
            {
                if (RaisePopupClosingEvent(false))
                {
                    IsDropDownOpen = false;
                }
                return;
            }
            isDropDownButtonClicked = true;
            IsNoResultsFoundTextVisible = false;
            enteredText = string.Empty;
            UpdateDropDownListViewItemTemplate();
            if (MaximumSuggestion > 0)
            {
                buttonClickedCount = 1;
                UpdateLoadMoreList();
            }
            else
            {
                ListView!.LoadMoreOption = LoadMoreOption.None;
                ListView.ItemsSource = ItemsSourceList;
                CalculateListViewHeight();
                IsDropDownOpen = true;
            }
            isDropDownButtonClicked = false;
            UpdateListViewSelectedItems(string.Empty);
        }

        /// <summary>
        /// Clears the text and the selection when the clear button is tapped.
        /// </summary>
        protected override void OnClearButtonClicked()
        {
            OnClearButtonTouchUp();
        }

        bool IKeyboardListener.CanBecomeFirstResponder => true;

        // The arrow keys move the highlight through the items of the open drop-down.
        void IKeyboardListener.OnKeyDown(KeyEventArgs args)
        {
            if (args.Key != KeyboardKey.Down && args.Key != KeyboardKey.Up)
            {
                return;
            }
            if (!IsDropDownOpen)
            {
                IsDropDownOpen = true;
                return;
            }
            var items = ListView!.Items.ToList();
            if (items.Count == 0)
            {
                return;
            }
            var index = items.IndexOf(ListView.SelectedItem!) + (args.Key == KeyboardKey.Down ? 1 : -1);
            index = Math.Clamp(index, 0, items.Count - 1);
            IsDownOrUpButtonClickEnabled = true;
            ListView.SelectedItem = items[index];
            ListView.ItemsLayout.ScrollToRowIndex(index, ScrollToPosition.MakeVisible, true);
            IsDownOrUpButtonClickEnabled = false;
        }

        // Enter raises the value change of the typed text and picks the highlighted item; Escape
        // closes the drop-down.
        void IKeyboardListener.OnKeyUp(KeyEventArgs args)
        {
            if (args.Key == KeyboardKey.Enter)
            {
                OnKeyPressCheckAndRaiseValueChanged();
            }
            if (!IsDropDownOpen)
            {
                return;
            }
            if (args.Key == KeyboardKey.Enter && ListView!.SelectedItem != null)
            {
                SelectItem(ListView.SelectedItem);
            }
            else if (args.Key == KeyboardKey.Escape && RaisePopupClosingEvent(false))
            {
                IsDropDownOpen = false;
            }
        }

        private void UpdateEntryColors()
        {
            ClearIconColor = ClearButtonIconColor;
            BorderColor = Stroke;
            InvalidateDrawable();
        }

        private static void OnDropDownAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((DropDownListBase)bindable).UpdateDropDownAppearance();
        }

        private static void OnSelectedDropDownItemTextStyleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is DropDownTextStyle style)
            {
                style.Parent = (Element)bindable;
            }
            ((DropDownListBase)bindable).UpdateDropDownAppearance();
        }

        // The drop-down draws with the drop-down colors, and its items with the item template.
        private void UpdateDropDownAppearance()
        {
            dropDownBorder.Background = DropDownBackground;
            dropDownBorder.Stroke = DropDownStroke;
            dropDownBorder.StrokeThickness = DropDownStrokeThickness;
            ListView!.SelectionBackground = SelectedDropDownItemBackground;
            UpdateDropDownListViewItemTemplate();
        }

        #endregion
    }
}
