using System.Globalization;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// An entry for a number. Its value is kept between <see cref="Minimum"/> and <see cref="Maximum"/>;
    /// typed text is parsed into the value, and the value is shown in <see cref="CustomFormat"/>.
    /// </summary>
    public class SfNumericEntry : Entry
    {
        /// <summary>
        /// Identifies the <see cref="Value"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(SfNumericEntry), null, BindingMode.TwoWay, coerceValue: CoerceValue, propertyChanged: OnValueChanged);

        /// <summary>
        /// Identifies the <see cref="Minimum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(SfNumericEntry), double.MinValue, propertyChanged: OnRangeChanged);

        /// <summary>
        /// Identifies the <see cref="Maximum"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(SfNumericEntry), double.MaxValue, propertyChanged: OnRangeChanged);

        /// <summary>
        /// Identifies the <see cref="CustomFormat"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CustomFormatProperty = BindableProperty.Create(nameof(CustomFormat), typeof(string), typeof(SfNumericEntry), null, propertyChanged: (bindable, oldValue, newValue) => ((SfNumericEntry)bindable).UpdateText());

        private bool isUpdatingText;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfNumericEntry"/> class.
        /// </summary>
        public SfNumericEntry()
        {
            TextChanged += OnTextChanged;
        }

        /// <summary>
        /// Occurs when the value changes.
        /// </summary>
        public event EventHandler? ValueChanged;

        /// <summary>
        /// Gets or sets the number, or null when the entry is empty.
        /// </summary>
        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the smallest value.
        /// </summary>
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the largest value.
        /// </summary>
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the .NET number format in which the value is shown, such as "N0".
        /// </summary>
        public string CustomFormat
        {
            get { return (string)GetValue(CustomFormatProperty); }
            set { SetValue(CustomFormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a clear button is shown.
        /// </summary>
        public bool ShowClearButton { get; set; }

        private static object CoerceValue(BindableObject bindable, object value)
        {
            var entry = (SfNumericEntry)bindable;
            return value is double number ? Math.Clamp(number, entry.Minimum, entry.Maximum) : value;
        }

        private static void OnRangeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            bindable.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = (SfNumericEntry)bindable;
            entry.UpdateText();
            entry.ValueChanged?.Invoke(entry, EventArgs.Empty);
        }

        private void UpdateText()
        {
            isUpdatingText = true;
            Text = Value?.ToString(CustomFormat, CultureInfo.CurrentCulture) ?? string.Empty;
            isUpdatingText = false;
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (isUpdatingText)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                Value = null;
            }
            else if (double.TryParse(e.NewTextValue, NumberStyles.Number, CultureInfo.CurrentCulture, out double number))
            {
                Value = number;
                UpdateText();
            }
        }
    }
}
