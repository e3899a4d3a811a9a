// Stand-in for the outside package Syncfusion.Maui.ListView, which no registry serves: a list whose
// items are made from ItemTemplate in a scroll view, as MAUI's bindable layouts make them. The
// platform reports a tap on an item (Host.StandIn.TapItem) and the reach of the load-more item.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Syncfusion.Maui.ListView
{
    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum LoadMoreOption
    {
        None,
        Manual,
        Auto,
        AutoOnScroll
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object dataItem) => DataItem = dataItem;

        public object DataItem { get; }
    }

    /// <summary>Places the rows of a list view.</summary>
    public class ListViewItemsLayout
    {
        readonly SfListView listView;

        internal ListViewItemsLayout(SfListView listView) => this.listView = listView;

        /// <summary>Scrolls the row at the index into view.</summary>
        public void ScrollToRowIndex(int rowIndex, ScrollToPosition position, bool disableAnimation)
        {
            if (rowIndex >= 0 && rowIndex < listView.Rows.Children.Count)
            {
                _ = listView.ScrollView.ScrollToAsync((Element)listView.Rows.Children[rowIndex], position, !disableAnimation);
            }
        }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).UpdateRows());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).UpdateSelection());

        public static readonly BindableProperty SelectionBackgroundProperty = BindableProperty.Create(nameof(SelectionBackground), typeof(Brush), typeof(SfListView), null, propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).UpdateSelection());

        public static readonly BindableProperty LoadMoreOptionProperty = BindableProperty.Create(nameof(LoadMoreOption), typeof(LoadMoreOption), typeof(SfListView), LoadMoreOption.None, propertyChanged: (bindable, oldValue, newValue) => ((SfListView)bindable).UpdateRows());

        public SfListView()
        {
            ScrollView = new ScrollView { Content = Rows };
            Content = ScrollView;
            ItemsLayout = new ListViewItemsLayout(this);
        }

        internal VerticalStackLayout Rows { get; } = new();

        internal ScrollView ScrollView { get; }

        public object? ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate? ItemTemplate
        {
            get => (DataTemplate?)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public object? SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableCollection<object>? SelectedItems
        {
            get => selectedItems;
            set
            {
                selectedItems = value;
                UpdateSelection();
            }
        }

        ObservableCollection<object>? selectedItems = new();

        /// <summary>The background of the selected rows.</summary>
        public Brush? SelectionBackground
        {
            get => (Brush?)GetValue(SelectionBackgroundProperty);
            set => SetValue(SelectionBackgroundProperty, value);
        }

        /// <summary>
        /// This stub makes it a plain property, so changing it leaves row backgrounds as they are
        /// until the next selection or items change; in Syncfusion's SfListView it is a bindable
        /// property.
        /// </summary>
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        public LoadMoreOption LoadMoreOption
        {
            get => (LoadMoreOption)GetValue(LoadMoreOptionProperty);
            set => SetValue(LoadMoreOptionProperty, value);
        }

        /// <summary>The view shown after the rows while more items can be loaded.</summary>
        public DataTemplate? LoadMoreTemplate { get; set; }

        public ICommand? LoadMoreCommand { get; set; }

        public ListViewItemsLayout ItemsLayout { get; }

        public event EventHandler<ItemTappedEventArgs>? ItemTapped;

        /// <summary>The data items shown, in order.</summary>
        public IEnumerable<object> Items => (ItemsSource as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>();

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            if (oldValue is System.Collections.Specialized.INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= listView.OnItemsChanged;
            }
            if (newValue is System.Collections.Specialized.INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += listView.OnItemsChanged;
            }
            listView.UpdateRows();
        }

        void OnItemsChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateRows();

        /// <summary>
        /// Each call clears every row and makes one from ItemTemplate for each item, so any change
        /// to the items rebuilds all rows; Syncfusion's SfListView instead virtualizes, creating
        /// rows only for the items in view and reusing them as it scrolls.
        /// </summary>
        void UpdateRows()
        {
            Rows.Children.Clear();
            foreach (var item in Items)
            {
                var row = ItemTemplate?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                row.BindingContext = item;
                Rows.Children.Add(row);
            }
            if (LoadMoreOption != LoadMoreOption.None && LoadMoreTemplate?.CreateContent() is View loadMore)
            {
                Rows.Children.Add(loadMore);
            }
            UpdateSelection();
        }

        // The rows of the selected items, SelectedItem in single selection and SelectedItems in
        // multiple, take the selection background; the others lose it.
        void UpdateSelection()
        {
            foreach (var row in Rows.Children.OfType<View>())
            {
                var item = row.BindingContext;
                var isSelected = item != null && (SelectionMode == SelectionMode.Multiple ? SelectedItems?.Contains(item) == true : SelectionMode == SelectionMode.Single && Equals(SelectedItem, item));
                if (isSelected)
                {
                    row.Background = SelectionBackground;
                }
                else
                {
                    row.ClearValue(BackgroundProperty);
                }
            }
        }

        /// <summary>What the platform reports when a row is tapped.</summary>
        internal void OnItemTapped(object item) => ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));

        /// <summary>What the platform does when the load-more row comes into view or is tapped.</summary>
        internal void OnLoadMore()
        {
            if (LoadMoreOption != LoadMoreOption.None && LoadMoreCommand?.CanExecute(this) == true)
            {
                LoadMoreCommand.Execute(this);
            }
        }
    }
}

namespace Syncfusion.Maui.ListView.Helpers
{
    public static class SfListViewHelper
    {
        public static ScrollView GetScrollView(SfListView listView) => listView.ScrollView;
    }
}
