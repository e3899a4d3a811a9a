// Stand-in for the outside package Syncfusion.Maui.Core (namespace Chips), which no registry
// serves: a group that shows one chip with a close button for each item.
using System.Collections;
using System.Collections.Specialized;

namespace Syncfusion.Maui.Core.Chips
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object? removedItem) => RemovedItem = removedItem;

        public object? RemovedItem { get; }
    }

    /// <summary>A chip: its text and a close button. Nothing renders here, so its size is what
    /// its text would take at an average glyph width, with the padding and the close button.</summary>
    public class SfChip : Button, ICrossPlatformLayout
    {
        public object? Item { get; internal set; }

        Size ICrossPlatformLayout.CrossPlatformMeasure(double widthConstraint, double heightConstraint) =>
            new Size(((Text?.Length ?? 0) * 8) + 40, 32);

        Size ICrossPlatformLayout.CrossPlatformArrange(Rect bounds) => bounds.Size;
    }

    /// <summary>The chips' layout: they wrap within a bounded width and stay in one row where the
    /// width is unbounded.</summary>
    class ChipFlexLayout : FlexLayout
    {
        protected override Size MeasureOverride(double widthConstraint, double heightConstraint)
        {
            Wrap = double.IsInfinity(widthConstraint) ? Microsoft.Maui.Layouts.FlexWrap.NoWrap : Microsoft.Maui.Layouts.FlexWrap.Wrap;
            return base.MeasureOverride(widthConstraint, heightConstraint);
        }
    }

    public class SfChipGroup : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(SfChipGroup), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfChipGroup), null, propertyChanged: (bindable, oldValue, newValue) => ((SfChipGroup)bindable).UpdateChips());

        public SfChipGroup() => Content = ChipLayout;

        public IList? ItemsSource
        {
            get => (IList?)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string? DisplayMemberPath
        {
            get => (string?)GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        public Layout ChipLayout { get; } = new ChipFlexLayout();

        /// <summary>Raised when a chip's close button is tapped.</summary>
        public event EventHandler<SelectionChangedEventArgs>? ItemRemoved;

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (SfChipGroup)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= group.OnItemsChanged;
            }
            if (newValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += group.OnItemsChanged;
            }
            group.UpdateChips();
        }

        void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e) => UpdateChips();

        void UpdateChips()
        {
            ChipLayout.Children.Clear();
            foreach (var item in ItemsSource ?? Array.Empty<object>())
            {
                var text = string.IsNullOrEmpty(DisplayMemberPath) ? item?.ToString() : item?.GetType().GetProperty(DisplayMemberPath)?.GetValue(item)?.ToString();
                ChipLayout.Children.Add(new SfChip { Text = text, Item = item });
            }
        }

        /// <summary>What the platform does when a chip's close button is tapped.</summary>
        internal void OnCloseButtonTapped(SfChip chip)
        {
            ChipLayout.Children.Remove(chip);
            ItemRemoved?.Invoke(this, new SelectionChangedEventArgs(chip.Item));
        }
    }
}
