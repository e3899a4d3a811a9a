/*
 * Builds the text-entry row of the color picker and keeps it in sync with the picker's color. The
 * row has a HEX entry plus numeric entries for red, green, blue and alpha, or for hue, saturation
 * and value, in a two-row grid with labels above the inputs and a toggle that swaps the RGB and
 * HSV sets. Data moves both ways: UpdateInputValues and UpdateAlphaInputValue copy
 * InternalSelectedColor into the fields, while the three change handlers read the fields, build a
 * new color, write it back through UpdateInternalSelectedColor and ask the picker to refresh its
 * spectrum. All of these paths share the isUpdating flag, so filling the fields does not re-enter
 * a handler and a handler's write-back does not refill the fields during an edit.
 * UnsubscribeEvents detaches the constructor's event wiring and empties the view.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Microsoft.Maui.Controls.PointerEventArgs;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Represents a view that provides input fields for color values in different formats
    /// (e.g., HEX, RGBA, HSVA) within the SfColorPicker control.
    /// </summary>
    /// <remarks>
    /// This class encapsulates the UI and logic for displaying and editing color values
    /// using various input fields. It handles user interactions, synchronizes input changes
    /// with the internal color state, and manages the visibility of different input layouts.
    /// The view supports toggling between RGBA and HSVA input modes and ensures that
    /// color values are kept in sync across all input fields.
    /// </remarks>
    internal class ColorInputView : ContentView
    {
        /// <summary>
        /// Owning picker: source of the selected color, label style, text color and ShowInputArea,
        /// and the target of every color the handlers build.
        /// </summary>
        private readonly SfColorPicker colorPicker;
        /// <summary>
        /// Two rows (labels, then inputs) and seven columns: column 0 holds HEX, columns 1–3 are
        /// shared by R/G/B and H/S/V, column 4 holds alpha, column 5 holds the toggle, and a star
        /// column takes the remaining width.
        /// </summary>
        private readonly SfGrid container;
        private readonly SfTextInputLayout hexInputLayout;
        private readonly SfTextInputLayout rInputLayout;
        private readonly SfTextInputLayout gInputLayout;
        private readonly SfTextInputLayout bInputLayout;
        private readonly SfTextInputLayout aInputLayout;
        private readonly SfTextInputLayout hInputLayout;
        private readonly SfTextInputLayout sInputLayout;
        private readonly SfTextInputLayout vInputLayout;
        private readonly SfEntry hexInput;
        /// <summary>
        /// Bounded by CreateNumericEntry to 0–255 for R, G, B and A, 0–360 for H, and 0–100 for S
        /// and V; the byte casts in the handlers assume values inside these ranges.
        /// </summary>
        private readonly SfNumericEntry rInput;
        private readonly SfNumericEntry gInput;
        private readonly SfNumericEntry bInput;
        private readonly SfNumericEntry aInput;
        private readonly SfNumericEntry hInput;
        private readonly SfNumericEntry sInput;
        private readonly SfNumericEntry vInput;
        private SfBorder? toggleButtonBorder;
        private SfLabel? toggleButtonLabel;
        /// <summary>
        /// Kept in a field so UnsubscribeEvents can detach the same handlers and remove this exact
        /// recognizer from the toggle button.
        /// </summary>
        private PointerGestureRecognizer? _pointerGestureRecognizer;
        private readonly SfLabel hexLabel;
        private readonly SfLabel rLabel;
        private readonly SfLabel gLabel;
        private readonly SfLabel bLabel;
        private readonly SfLabel aLabel;
        private readonly SfLabel hLabel;
        private readonly SfLabel sLabel;
        private readonly SfLabel vLabel;
        /// <summary>
        /// Re-entrancy guard shared by UpdateInputValues and all three change handlers. While it is
        /// true, field changes made in code return early from the handlers, and a call to
        /// UpdateInputValues made during a handler returns without touching the fields.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// True shows the R/G/B fields and false shows H/S/V. It starts in RGBA mode and is flipped
        /// only by UpdateToggleButtonDirection.
        /// </summary>
        private bool isRgbaMode = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorInputView"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor sets up the layout and editable inputs for RGBA, HSVA, and HEX values,
        /// and configures events for user interactions.
        /// </remarks>
        /// <param name="colorPicker">The <see cref="SfColorPicker"/> instance this input view belongs to.</param>
        public ColorInputView(SfColorPicker colorPicker)
        {
            // Assigned first because CreateLabel reads colorPicker.SpectrumInputViewLabelStyle and
            // binds to the picker during the construction below.
            this.colorPicker = colorPicker;

            // Initialize container and labels
            container = new SfGrid
            {
                RowDefinitions =
                {
                    new () { Height = GridLength.Auto },
                    new () { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Auto },
                    new () { Width = GridLength.Star }
                },
                ColumnSpacing = 8,
                RowSpacing = 1
            };

            // Initialize labels
            hexLabel = CreateLabel("HEX");
            rLabel = CreateLabel("R");
            gLabel = CreateLabel("G");
            bLabel = CreateLabel("B");
            aLabel = CreateLabel("A");
            // H, S and V start hidden because the view starts in RGBA mode; UpdateVisibility later
            // recomputes every label anyway.
            hLabel = CreateLabel("H", false);
            sLabel = CreateLabel("S", false);
            vLabel = CreateLabel("V", false);

            // Add labels to container
            SfGrid.SetRow(hexLabel, 0); SfGrid.SetColumn(hexLabel, 0);
            // The R/G/B labels and the H/S/V labels sit in the same columns 1–3. Only one set is
            // visible at a time, so they never show together.
            SfGrid.SetRow(rLabel, 0); SfGrid.SetColumn(rLabel, 1);
            SfGrid.SetRow(gLabel, 0); SfGrid.SetColumn(gLabel, 2);
            SfGrid.SetRow(bLabel, 0); SfGrid.SetColumn(bLabel, 3);
            SfGrid.SetRow(aLabel, 0); SfGrid.SetColumn(aLabel, 4);
            SfGrid.SetRow(hLabel, 0); SfGrid.SetColumn(hLabel, 1);
            SfGrid.SetRow(sLabel, 0); SfGrid.SetColumn(sLabel, 2);
            SfGrid.SetRow(vLabel, 0); SfGrid.SetColumn(vLabel, 3);

            container.Children.Add(hexLabel);
            container.Children.Add(rLabel);
            container.Children.Add(gLabel);
            container.Children.Add(bLabel);
            container.Children.Add(aLabel);
            container.Children.Add(hLabel);
            container.Children.Add(sLabel);
            container.Children.Add(vLabel);

            // Initialize input layouts
            hexInputLayout = CreateInputLayout(84);
            // Each numeric field requests width 40 against 84 for HEX. Because every input column
            // is Auto-sized, these requests decide the column widths.
            rInputLayout = CreateInputLayout(40);
            gInputLayout = CreateInputLayout(40);
            bInputLayout = CreateInputLayout(40);
            aInputLayout = CreateInputLayout(40);
            hInputLayout = CreateInputLayout(40, false);
            sInputLayout = CreateInputLayout(40, false);
            vInputLayout = CreateInputLayout(40, false);

            // Only the layouts exist at this point; the ids and descriptions go on the layouts,
            // not on the entries created below.
            UpdateAutomationId();

            // Initialize inputs
            hexInput = new SfEntry
            {
                Background = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(5,0),
                FontSize = 16
            };

            // No entry type gives the default maximum of 255, as used for R, G, B and alpha.
            rInput = CreateNumericEntry();
            gInput = CreateNumericEntry();
            bInput = CreateNumericEntry();
            aInput = CreateNumericEntry();
            hInput = CreateNumericEntry("hue");
            sInput = CreateNumericEntry("saturation");
            vInput = CreateNumericEntry("value");

            // Add inputs to layouts
            hexInputLayout.Content = hexInput;
            rInputLayout.Content = rInput;
            gInputLayout.Content = gInput;
            bInputLayout.Content = bInput;
            aInputLayout.Content = aInput;
            hInputLayout.Content = hInput;
            sInputLayout.Content = sInput;
            vInputLayout.Content = vInput;

            // The HEX text is top-aligned, and its padding overrides the (5,0,5,5) default from
            // CreateInputLayout with a top inset of 2.
            hexInput.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Start;
            hexInputLayout.InputViewPadding = new Thickness(5, 2, 5, 5);

            // The HEX text color follows rInput's TextColor. Once ApplyTextStyleToNumericEntry
            // binds rInput to the label style, the HEX entry picks up the same color without a
            // binding of its own.
            hexInput.SetBinding(Entry.TextColorProperty, BindingHelper.CreateBinding<SfNumericEntry, Microsoft.Maui.Graphics.Color>(nameof(SfNumericEntry.TextColor),
                e => e.TextColor,
                source: rInput));

            // Initialize toggle button label
            toggleButtonLabel = new SfLabel
            {
                Text = isRgbaMode ? "\uE706" : "\uE707",
                FontFamily = "MauiMaterialAssets",
                FontSize = 14,
                VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center,
                HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center,
            };

            // A dynamic resource, so a theme change recolors the glyph without rebuilding the
            // view.
            toggleButtonLabel.SetDynamicResource(Label.TextColorProperty, "SfColorPickerDropDownIconColor");

            // Setup toggle button container
            toggleButtonBorder = new SfBorder
            {
                StrokeThickness = 0,
                WidthRequest = 32,
                HeightRequest = 32,
                Padding = 0,
                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle() { CornerRadius = 16 }
            };

            var toggleButton = new SfEffectsViewAdv { Content = toggleButtonLabel };
            // Read once here from the picker; nothing in this class updates it afterwards.
            toggleButton.IsLiquidGlassEffect = colorPicker.EnableLiquidGlassEffect;
            toggleButtonBorder.Content = toggleButton;

            // Add interaction handlers
            toggleButton.AutomationId = "ToggleButton";
            // Same automation-id and semantic-description pattern as UpdateAutomationId, applied
            // to the tappable effects view rather than its border.
            SemanticProperties.SetDescription(toggleButton, "Input Color Toggle Button");

            // Position inputs in container
            SfGrid.SetRow(hexInputLayout, 1); SfGrid.SetColumn(hexInputLayout, 0);
            // Inputs go in row 1 under their labels. R/G/B and H/S/V again share columns 1–3, and
            // the toggle border takes column 5.
            SfGrid.SetRow(rInputLayout, 1); SfGrid.SetColumn(rInputLayout, 1);
            SfGrid.SetRow(gInputLayout, 1); SfGrid.SetColumn(gInputLayout, 2);
            SfGrid.SetRow(bInputLayout, 1); SfGrid.SetColumn(bInputLayout, 3);
            SfGrid.SetRow(aInputLayout, 1); SfGrid.SetColumn(aInputLayout, 4);
            SfGrid.SetRow(toggleButtonBorder, 1); SfGrid.SetColumn(toggleButtonBorder, 5);
            SfGrid.SetRow(hInputLayout, 1); SfGrid.SetColumn(hInputLayout, 1);
            SfGrid.SetRow(sInputLayout, 1); SfGrid.SetColumn(sInputLayout, 2);
            SfGrid.SetRow(vInputLayout, 1); SfGrid.SetColumn(vInputLayout, 3);

            // Add inputs to container
            container.Children.Add(hexInputLayout);
            container.Children.Add(rInputLayout);
            container.Children.Add(gInputLayout);
            container.Children.Add(bInputLayout);
            container.Children.Add(aInputLayout);
            container.Children.Add(hInputLayout);
            container.Children.Add(sInputLayout);
            container.Children.Add(vInputLayout);
            container.Children.Add(toggleButtonBorder);

            // Set container as content
            this.Content = container;

            // Visibility and initial values are set before any handler is subscribed, so filling
            // the fields here cannot write a color back into the picker.
            UpdateVisibility();
            UpdateInputValues();

            // Wire up events
            hexInput.TextChanged += HexInput_ValueChanged;
            // Alpha is wired to the RGBA handler, so an alpha edit rebuilds the color from the R,
            // G and B fields whichever mode is showing. UpdateInputValues keeps those fields
            // current in both modes.
            rInput.ValueChanged += RgbaInput_ValueChanged;
            gInput.ValueChanged += RgbaInput_ValueChanged;
            bInput.ValueChanged += RgbaInput_ValueChanged;
            aInput.ValueChanged += RgbaInput_ValueChanged;
            // Any change to H, S or V rebuilds the whole color from all three HSV fields plus
            // alpha.
            hInput.ValueChanged += HsvaInput_ValueChanged;
            sInput.ValueChanged += HsvaInput_ValueChanged;
            vInput.ValueChanged += HsvaInput_ValueChanged;

            // Each pointer release on the toggle flips between RGBA and HSVA mode.
            _pointerGestureRecognizer = new PointerGestureRecognizer();
            _pointerGestureRecognizer.PointerPressed += ToggleButton_PointerPressed;
            _pointerGestureRecognizer.PointerReleased += ToggleButton_PointerReleased;
            _pointerGestureRecognizer.PointerExited += ToggleButton_PointerExited;
            toggleButton.GestureRecognizers.Add(_pointerGestureRecognizer);
        }

        /// <summary>
        /// Initial font values are copied from SpectrumInputViewLabelStyle, which therefore must be
        /// non-null when the view is constructed. isVisible lets the H/S/V labels start hidden.
        /// </summary>
        private SfLabel CreateLabel(string text, bool isVisible = true)
        {
            var label = new SfLabel
            {
                Text = text,
                HorizontalOptions = LayoutOptions.Start,
                IsVisible = isVisible,
                Margin = new Thickness(5, 0, 0, 0),
                FontSize = colorPicker.SpectrumInputViewLabelStyle.FontSize,
                FontFamily = colorPicker.SpectrumInputViewLabelStyle.FontFamily,
                FontAttributes = colorPicker.SpectrumInputViewLabelStyle.FontAttributes
            };

            // Text color tracks SpectrumInputViewTextColor. When that brush is not a
            // SolidColorBrush, the fixed fallback color is used instead.
            label.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<SfColorPicker, Microsoft.Maui.Graphics.Color>(nameof(colorPicker.SpectrumInputViewTextColor),
                picker => (picker.SpectrumInputViewTextColor as SolidColorBrush)?.Color ?? Microsoft.Maui.Graphics.Color.FromArgb("#1C1B1F"),
                source: colorPicker));
            return label;
        }

        /// <summary>
        /// Rebinds every label and numeric entry to the current style object, so later edits to
        /// that style's properties flow into the controls. It is called again when the style object
        /// itself is replaced.
        /// </summary>
        internal void ApplySpectrumInputViewStyles()
        {
            if (colorPicker.SpectrumInputViewLabelStyle != null)
            {
                ApplyStyleToLabel(hexLabel);
                ApplyStyleToLabel(rLabel);
                ApplyStyleToLabel(gLabel);
                ApplyStyleToLabel(bLabel);
                ApplyStyleToLabel(aLabel);
                ApplyStyleToLabel(hLabel);
                ApplyStyleToLabel(sLabel);
                ApplyStyleToLabel(vLabel);
            }

            if (colorPicker.SpectrumInputViewLabelStyle != null)
            {
                ApplyTextStyleToNumericEntry(rInput);
                ApplyTextStyleToNumericEntry(gInput);
                ApplyTextStyleToNumericEntry(bInput);
                ApplyTextStyleToNumericEntry(aInput);
                ApplyTextStyleToNumericEntry(hInput);
                ApplyTextStyleToNumericEntry(sInput);
                ApplyTextStyleToNumericEntry(vInput);

                // The HEX entry is bound to rInput's font rather than to the style, so it always
                // matches the numeric fields.
                hexInput.SetBinding(Entry.FontSizeProperty, BindingHelper.CreateBinding<SfNumericEntry, double>(nameof(SfNumericEntry.FontSize),
                    e => e.FontSize,
                    source: rInput));
                hexInput.SetBinding(Entry.FontFamilyProperty, BindingHelper.CreateBinding<SfNumericEntry, string>(nameof(SfNumericEntry.FontFamily),
                    e => e.FontFamily,
                    source: rInput));
                hexInput.SetBinding(Entry.FontAttributesProperty, BindingHelper.CreateBinding<SfNumericEntry, FontAttributes>(nameof(SfNumericEntry.FontAttributes),
                    e => e.FontAttributes,
                    source: rInput));
            }
        }

        /// <summary>
        /// SetBinding on TextColorProperty replaces the binding that CreateLabel set, so after this
        /// call the style's TextColor wins over SpectrumInputViewTextColor.
        /// </summary>
        private void ApplyStyleToLabel(SfLabel label)
        {
            if (colorPicker.SpectrumInputViewLabelStyle != null)
            {
                label.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<LabelStyle, Microsoft.Maui.Graphics.Color>(nameof(LabelStyle.TextColor),
                style => style.TextColor,
                source: colorPicker.SpectrumInputViewLabelStyle));
                label.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<LabelStyle, double>(nameof(LabelStyle.FontSize),
                    style => style.FontSize,
                    source: colorPicker.SpectrumInputViewLabelStyle));
                label.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<LabelStyle, string>(nameof(LabelStyle.FontFamily),
                    style => style.FontFamily,
                    source: colorPicker.SpectrumInputViewLabelStyle));
                label.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<LabelStyle, FontAttributes>(nameof(LabelStyle.FontAttributes),
                    style => style.FontAttributes,
                    source: colorPicker.SpectrumInputViewLabelStyle));
            }
        }

        /// <summary>
        /// FontSize is not bound here, so numeric entries keep the size 16 set in
        /// CreateNumericEntry, and through its binding the HEX entry does too.
        /// </summary>
        private void ApplyTextStyleToNumericEntry(SfNumericEntry entry)
        {
            if (colorPicker.SpectrumInputViewLabelStyle != null)
            {
                entry.SetBinding(SfNumericEntry.TextColorProperty, BindingHelper.CreateBinding<LabelStyle, Microsoft.Maui.Graphics.Color>(nameof(LabelStyle.TextColor),
                style => style.TextColor,
                source: colorPicker.SpectrumInputViewLabelStyle));
                entry.SetBinding(SfNumericEntry.FontFamilyProperty, BindingHelper.CreateBinding<LabelStyle, string>(nameof(LabelStyle.FontFamily),
                    style => style.FontFamily,
                    source: colorPicker.SpectrumInputViewLabelStyle));
                entry.SetBinding(SfNumericEntry.FontAttributesProperty, BindingHelper.CreateBinding<LabelStyle, FontAttributes>(nameof(LabelStyle.FontAttributes),
                    style => style.FontAttributes,
                    source: colorPicker.SpectrumInputViewLabelStyle));
            }
        }

        /// <summary>
        /// Gives each input layout a stable AutomationId for UI automation and a screen-reader
        /// description.
        /// </summary>
        private void UpdateAutomationId()
        {
            hexInputLayout.AutomationId = "HexCodeInputView";
            SemanticProperties.SetDescription(hexInputLayout, "Hex Color Input");

            rInputLayout.AutomationId = "RedInputView";
            SemanticProperties.SetDescription(rInputLayout, "Red Input");

            gInputLayout.AutomationId = "GreenInputView";
            SemanticProperties.SetDescription(gInputLayout, "Green Input");

            bInputLayout.AutomationId = "BlueInputView";
            SemanticProperties.SetDescription(bInputLayout, "Blue Input");

            aInputLayout.AutomationId = "AlphaInputView";
            SemanticProperties.SetDescription(aInputLayout, "Alpha Input");

            hInputLayout.AutomationId = "HueInputView";
            SemanticProperties.SetDescription(hInputLayout, "Hue Input");

            sInputLayout.AutomationId = "SaturationInputView";
            SemanticProperties.SetDescription(sInputLayout, "Saturation Input");

            vInputLayout.AutomationId = "ValueInputView";
            SemanticProperties.SetDescription(vInputLayout, "Value Input");
        }

        /// <summary>
        /// Filled container with fixed height 38, no hint and no reserved assistive-label space, so
        /// the field stays compact inside the Auto-sized grid cells.
        /// </summary>
        private SfTextInputLayout CreateInputLayout(double width, bool isVisible = true)
        {
            return new SfTextInputLayout
            {
                ContainerType = ContainerType.Filled,
                WidthRequest = width,
                Hint = string.Empty,
                IsVisible = isVisible,
                HeightRequest = 38,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                InputViewPadding = new Thickness(5, 0, 5, 5),
                ReserveSpaceForAssistiveLabels = false
            };
        }

        /// <summary>
        /// The case-insensitive type picks the maximum: "hue" gives 360, "saturation" or "value"
        /// gives 100, and null or any other text gives 255. For example,
        /// CreateNumericEntry("Value") lowercases to "value" and gets 100.
        /// </summary>
        private SfNumericEntry CreateNumericEntry(string? entryType = null)
        {
            var maxValue = entryType?.ToLowerInvariant() switch
            {
                "hue" => 360,
                "saturation" or "value" => 100,
                _ => 255
            };

            // The "N0" format shows whole numbers only; the HSV values are also rounded before
            // they are written.
            return new SfNumericEntry
            {
                ShowClearButton = false,
                Minimum = 0,
                Maximum = maxValue,
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                CustomFormat = "N0",
                FontSize =16
            };
        }

        /// <summary>
        /// Updates the visibility of input and label controls based on the current settings of the ColorPicker.
        /// </summary>
        /// <remarks>
        /// This method adjusts the visible state of hex, RGBA, and HSVA input layouts
        /// along with their associated labels, depending on the values of the <c>ShowInputArea</c>
        /// and <c>isRgbaMode</c> properties.
        /// </remarks>
        public void UpdateVisibility()
        {
            // Show/hide hex input
            hexInputLayout.IsVisible = colorPicker.ShowInputArea;
            // R/G/B fields show only when the input area is enabled and RGBA mode is active; H/S/V
            // use the inverse of the mode.
            rInputLayout.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            gInputLayout.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            bInputLayout.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            // Alpha is not tied to the mode and stays in column 4 for both sets. When
            // ShowInputArea is false, the whole view is hidden below, and the alpha field goes
            // with it.
            aInputLayout.IsVisible = true;
            hInputLayout.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;
            sInputLayout.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;
            vInputLayout.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;

            hexLabel.IsVisible = colorPicker.ShowInputArea;
            rLabel.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            gLabel.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            bLabel.IsVisible = colorPicker.ShowInputArea && isRgbaMode;
            aLabel.IsVisible = true;
            hLabel.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;
            sLabel.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;
            vLabel.IsVisible = colorPicker.ShowInputArea && !isRgbaMode;

            // Hiding the whole view covers the case where ShowInputArea is false, whatever the
            // individual children are set to.
            IsVisible = colorPicker.ShowInputArea;
        }

        /// <summary>
        /// Refreshes only the alpha field from the current color. The other fields keep their
        /// values, and the isUpdating flag keeps the change event from writing the color back.
        /// </summary>
        internal void UpdateAlphaInputValue()
        {
            var rgba = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);
            isUpdating = true;
            try
            {
                // Unlike UpdateInputValues, this writes the alpha field even when another update
                // is in progress.
                aInput.Value = rgba.A;
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Fills every field from InternalSelectedColor. isDrag forces the HEX text to refresh even
        /// while that entry has focus.
        /// </summary>
        internal void UpdateInputValues( bool isDrag = false)
        {
            // Returns here when a handler is already writing the color, so the field the user is
            // editing is not overwritten.
            if (isUpdating)
                return;

            isUpdating = true;
            try
            {
                var rgba = ColorConverter.ColorToRgba(colorPicker.InternalSelectedColor);
                // The HEX text is skipped while the user is typing in it. For example, R=255,
                // G=128, B=0 formats as "#FF8000", and alpha is not part of the HEX text.
                if (!hexInput.IsFocused || isDrag)
                    hexInput.Text = $"#{rgba.R:X2}{rgba.G:X2}{rgba.B:X2}";
                rInput.Value = rgba.R;
                gInput.Value = rgba.G;
                bInput.Value = rgba.B;
                aInput.Value = rgba.A;

                // HSV is derived from the same color and rounded; for example, a hue of 210.6 is
                // shown as 211.
                var hsv = ColorConverter.RgbToHsv(colorPicker.InternalSelectedColor);
                hInput.Value = Math.Round(hsv.H);
                sInput.Value = Math.Round(hsv.S);
                vInput.Value = Math.Round(hsv.V);
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Runs on every keystroke: it normalizes the text in place and applies a color only when
        /// the result is a valid hex string.
        /// </summary>
        private void HexInput_ValueChanged(object? sender, EventArgs e)
        {
            if (isUpdating)
                return;

            isUpdating = true;
            try
            {
                if (sender is SfEntry entry)
                {
                    // Keeps only 0–9, A–F and '#' after uppercasing. For example, "ab12cz9"
                    // becomes "AB12CZ9", then "AB12C9".
                    string sanitized = new string((entry.Text ?? string.Empty)
                        .ToUpper()
                        .Where(c => (c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || c == '#')
                        .ToArray());


                    // A '#' is added when missing, so "AB12C9" becomes "#AB12C9". Longer input is
                    // cut to 7 characters, so "#1234567890" becomes "#123456".
                    if (!sanitized.StartsWith("#"))
                        sanitized = "#" + sanitized;
                    if (sanitized.Length > 7)
                        sanitized = sanitized.Substring(0, 7);
                    // Writing the normalized text back raises TextChanged again, which hits the
                    // isUpdating guard.
                    entry.Text = sanitized;

                    // Strings that fail IsValidHex stay in the box without changing the color.
                    if (ColorConverter.IsValidHex(sanitized))
                    {
                        var newColor = ColorConverter.HexToColor(sanitized);
                        UpdateInternalSelectedColor(newColor);

                        ((IColorPicker)colorPicker).UpdateSpectrumChanges(isDrag: false);
                    }
                }
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Reads all four RGBA fields, whichever one raised the event, and applies the combined
        /// color.
        /// </summary>
        private void RgbaInput_ValueChanged(object? sender, EventArgs e)
        {
            if (isUpdating)
                return;

            isUpdating = true;
            try
            {
                // An empty field counts as 0 for every channel, alpha included.
                byte r = (byte)(rInput.Value ?? 0);
                byte g = (byte)(gInput.Value ?? 0);
                byte b = (byte)(bInput.Value ?? 0);
                byte a = (byte)(aInput.Value ?? 0);

                Microsoft.Maui.Graphics.Color newColor = ColorConverter.RgbaToColor(r, g, b, a);
                UpdateInternalSelectedColor(newColor);
                ((IColorPicker)colorPicker).UpdateSpectrumChanges(isDrag: false);
            }
            finally
            {
                isUpdating = false;
            }
        }

        private void HsvaInput_ValueChanged(object? sender, EventArgs e)
        {
            if (isUpdating)
                return;

            isUpdating = true;
            try
            {
                // Empty H, S or V fields count as 0, while an empty alpha field counts as 255
                // here.
                double h = hInput.Value ?? 0;
                double s = sInput.Value ?? 0;
                double v = vInput.Value ?? 0;
                byte alpha = (byte)(aInput.Value ?? 255);

                // The HSV fields are on 0–360 and 0–100 scales, matching the maxima set in
                // CreateNumericEntry.
                Microsoft.Maui.Graphics.Color newColor = ColorConverter.HsvToRgb(h, s, v, alpha);
                UpdateInternalSelectedColor(newColor);
                ((IColorPicker)colorPicker).UpdateSpectrumChanges(isDrag: false);
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// isUpdatingFromSlider is raised only around the assignment, so the picker's handling of
        /// this new color sees it set; it is cleared straight afterwards.
        /// </summary>
        private void UpdateInternalSelectedColor(Microsoft.Maui.Graphics.Color newColor)
        {
            colorPicker.isUpdatingFromSlider = true;
            colorPicker.InternalSelectedColor = newColor;
            colorPicker.isUpdatingFromSlider = false;
        }

        /// <summary>
        /// Flips the mode, swaps the toggle glyph, and re-runs UpdateVisibility to show the other
        /// field set. Field values need no refresh because UpdateInputValues keeps both sets
        /// filled.
        /// </summary>
        private void UpdateToggleButtonDirection()
        {
            isRgbaMode = !isRgbaMode;
            toggleButtonLabel!.Text = isRgbaMode ? "\uE706" : "\uE707";
            UpdateVisibility();
        }

        private void ToggleButton_PointerExited(object? sender, PointerEventArgs e)
        {
           
        }

        /// <summary>
        /// Each release on the toggle switches mode exactly once.
        /// </summary>
        private void ToggleButton_PointerReleased(object? sender, PointerEventArgs e)
        {
            UpdateToggleButtonDirection();
        }

        private void ToggleButton_Tapped(object? sender,TappedEventArgs e)
        {
            UpdateToggleButtonDirection();
        }

        private void ToggleButton_PointerPressed(object? sender, PointerEventArgs e)
        {
        }

        /// <summary>
        /// Only ShowInputArea and SpectrumInputViewLabelStyle are handled; other property names are
        /// ignored.
        /// </summary>
        internal void ColorInputViewPropertyChanged(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(colorPicker.ShowInputArea):
                    UpdateVisibility();
                    break;
                case nameof(colorPicker.SpectrumInputViewLabelStyle):
                    ApplySpectrumInputViewStyles();
                    break;
            }
        }

        /// <summary>
        /// Reverses the constructor's subscriptions on the entries and the toggle recognizer.
        /// Repeating a -= for a handler that is not attached has no effect, so a second call does
        /// no harm.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            // Unsubscribe all event handlers to prevent memory leaks
            hexInput.TextChanged -= HexInput_ValueChanged;
            rInput.ValueChanged -= RgbaInput_ValueChanged;
            gInput.ValueChanged -= RgbaInput_ValueChanged;
            bInput.ValueChanged -= RgbaInput_ValueChanged;
            aInput.ValueChanged -= RgbaInput_ValueChanged;
            hInput.ValueChanged -= HsvaInput_ValueChanged;
            sInput.ValueChanged -= HsvaInput_ValueChanged;
            vInput.ValueChanged -= HsvaInput_ValueChanged;

            // Unsubscribe toggle button events
            if (toggleButtonBorder?.Content is SfEffectsViewAdv toggleButton)
            {
                if (_pointerGestureRecognizer != null)
                {
                    _pointerGestureRecognizer.PointerPressed -= ToggleButton_PointerPressed;
                    _pointerGestureRecognizer.PointerReleased -= ToggleButton_PointerReleased;
                    _pointerGestureRecognizer.PointerExited -= ToggleButton_PointerExited;
                    toggleButton.GestureRecognizers.Remove(_pointerGestureRecognizer);
                }
                // Clear the content reference to prevent memory leaks
                this.Content = null; 
            }
        }

    }
}
