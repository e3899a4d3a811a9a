using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The text that a filter behavior matches the items against.
    /// </summary>
    public class ComboBoxFilterInfo
    {
        /// <summary>
        /// Gets the typed text.
        /// </summary>
        public string Text { get; internal set; } = string.Empty;
    }

    /// <summary>
    /// The filtered items and the typed text, from which a search behavior picks the item to highlight.
    /// </summary>
    public class ComboBoxSearchInfo
    {
        /// <summary>
        /// Gets the items shown in the drop-down.
        /// </summary>
        public ReadOnlyCollection<object> FilteredItems { get; internal set; } = new ReadOnlyCollection<object>(new List<object>());

        /// <summary>
        /// Gets the typed text.
        /// </summary>
        public string Text { get; internal set; } = string.Empty;
    }

    /// <summary>
    /// Provides data for the <see cref="SfComboBox.ValueChanged"/> event.
    /// </summary>
    public class ComboBoxValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the text before the change.
        /// </summary>
        public string? OldValue { get; internal set; }

        /// <summary>
        /// Gets the text after the change.
        /// </summary>
        public string? NewValue { get; internal set; }
    }

    /// <summary>
    /// Provides data for the <see cref="DropDownListBase.SelectionChanging"/> event. Setting Cancel keeps the selection.
    /// </summary>
    public class SelectionChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Gets the items about to be selected.
        /// </summary>
        public IReadOnlyList<object> AddedItems { get; internal set; } = Array.Empty<object>();

        /// <summary>
        /// Gets the items about to be deselected.
        /// </summary>
        public IReadOnlyList<object> RemovedItems { get; internal set; } = Array.Empty<object>();
    }

    /// <summary>
    /// Provides data for the <see cref="DropDownListBase.SelectionChanged"/> event.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the items that were selected.
        /// </summary>
        public IReadOnlyList<object> AddedItems { get; internal set; } = Array.Empty<object>();

        /// <summary>
        /// Gets the items that were deselected.
        /// </summary>
        public IReadOnlyList<object> RemovedItems { get; internal set; } = Array.Empty<object>();
    }

    /// <summary>
    /// Sets the view and size of the drop-down button.
    /// </summary>
    public class DropDownButtonSettings : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="View"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ViewProperty = BindableProperty.Create(nameof(View), typeof(View), typeof(DropDownButtonSettings), null);

        /// <summary>
        /// Identifies the <see cref="Width"/> bindable property.
        /// </summary>
        public static readonly BindableProperty WidthProperty = BindableProperty.Create(nameof(Width), typeof(double), typeof(DropDownButtonSettings), 40d);

        /// <summary>
        /// Identifies the <see cref="Height"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeightProperty = BindableProperty.Create(nameof(Height), typeof(double), typeof(DropDownButtonSettings), 40d);

        /// <summary>
        /// Gets or sets the view shown in place of the drop-down arrow.
        /// </summary>
        public View? View
        {
            get { return (View?)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the drop-down button.
        /// </summary>
        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the drop-down button.
        /// </summary>
        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }
    }

    /// <summary>
    /// The text style of the selected item in the drop-down.
    /// </summary>
    public class DropDownTextStyle : Element
    {
        /// <summary>
        /// Identifies the <see cref="TextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DropDownTextStyle), Colors.Black);

        /// <summary>
        /// Identifies the <see cref="FontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DropDownTextStyle), 14d);

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
    }
}
