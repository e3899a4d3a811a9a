/*
 * Builds the visible part of a color picker. In popup mode that part is a compact display: a
 * selected-color preview and a drop-down glyph inside a rounded border, which opens a popup. In
 * inline mode the full editing layout is placed directly as Content. That layout is one vertical
 * stack with a spectrum section (spectrum, hue slider, alpha slider, input fields), a palette
 * section (palette, recent colors, no-color view) and an action row with a mode switcher plus
 * Cancel and Apply. OnHandlerChanged builds the right variant when a handler attaches and tears
 * everything down when it detaches; popup content is built lazily, on the first drop-down press or
 * shortly after load. Afterwards ColorPicker_PropertyChanged routes each picker property change to
 * the part it affects, and closing the popup either applies the working InternalSelectedColor or
 * rolls it back to SelectedColor.
 */
using System.Collections.ObjectModel;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs.Localization;
using PointerEventArgs = Microsoft.Maui.Controls.PointerEventArgs;
using Syncfusion.Maui.Popup;
using Colors = Microsoft.Maui.Graphics.Colors;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Represents the ColorPickerView.
    /// 
    /// </summary>
    /// <exclude/>
    internal class ColorPickerView : ContentView
    {
        /// <summary>
        /// Shared by every instance of this class. Each first load increments it, and that instance
        /// waits 50 ms times the returned value before building its popup. The first instance to
        /// load gets 0 and builds at once, the second waits 50 ms, the third 100 ms, which spreads
        /// the work of several pickers over time. Nothing in this class lowers the counter.
        /// </summary>
        private static int initializationIndex = -1;
        /// <summary>
        /// The owning control. Every setting is read from it, its PropertyChanged drives all later
        /// updates, and it is handed to each child view as it is created.
        /// </summary>
        private readonly SfColorPicker colorPicker;
        private SfButton? colorButton = null;
        private SfPopup? popup = null;
        private SfVerticalStackLayout? mainVerticalStackLayout = null;
        private SfVerticalStackLayout? colorSpectrumVerticalStackLayout = null;
        private SfVerticalStackLayout? colorPaletteVerticalStackLayout = null;
        private SfGrid? actionButtonGrid = null;
        private SfButton? applyButton = null;
        private SfButton? cancelButton = null;
        private SfBorder? roundedBorder = null;
        private ColorModeSwitchBorder? colorPaletteSwitchmode = null;
        private SfBorder? colorSwitchmodeBorder = null;
        private ColorModeSwitchBorder? colorSpectrumSwitchmode = null;
        private ColorSpectrumView? colorSpectrumView = null;
        private ColorPaletteView? colorPaletteView = null;
        private HueSlider? hueSlider = null;
        private AlphaSlider? alphaSlider = null;
        private ColorInputView? colorInputView = null;
        private RecentColorsView? recentColorsView = null;
        private NoColorView? noColorView = null;
        /// <summary>
        /// Width of the main layout and the popup while ColorMode is Spectrum. Palette mode uses
        /// the picker's AvailableWidth instead; see UpdateLayoutWidth.
        /// </summary>
        private double spectrumWidth = 350;
        private View? buttonIconView = null;
        private SfGrid? selectedColorGrid = null;
        private SfGrid? dropDownButtonGrid = null;
        private SfBoxView? divider = null;
        /// <summary>
        /// Fixed width of the middle column in the display grid. It is also one term of the rounded
        /// border's total width, and the divider falls back to it when the display stroke thickness
        /// is 0.
        /// </summary>
        private double dividerWidth = 1;
        /// <summary>
        /// Read and then reset to false by Popup_Closed on every close. While false, closing a
        /// popup that has no action buttons applies the working color automatically. While true,
        /// the close takes the roll-back path instead.
        /// </summary>
        internal bool isColorApplied = false;
        private SfEffectsViewAdv? selectedEffects = null;
        private SfEffectsViewAdv? dropDownEffects = null;
        private SfGrid? colorButtonPreviewGrid = null;
        private SfBoxView? colorOverlayBox = null;
        /// <summary>
        /// Starting width of the selected-color column. AttachSizeWatcher replaces it with the
        /// measured width of a SelectedColorTemplate view, and UpdateRoundedBorderWidth adds to
        /// whatever value the column currently has.
        /// </summary>
        private double defaultSelectedColorWidth = 38;
        /// <summary>
        /// Colors shown by the recent-colors row. This collection is handed to RecentColorsView
        /// when that view is created, and ClearRecentColors empties it.
        /// </summary>
        internal ObservableCollection<Color> recentColors
        {
            get; set;
        }
        private PointerGestureRecognizer? colorPaletteSwitchmodeTapped = null;
        private PointerGestureRecognizer? colorSpectrumSwitchmodeTapped = null;
        private PointerGestureRecognizer? dropDownButtonGridTapped = null;
        /// <summary>
        /// Guards SetupUI so the popup and its content are built only once per handler lifetime,
        /// whether the drop-down press or the delayed load callback gets there first.
        /// UnsubscribeFromEvents sets it back to false when it releases the popup.
        /// </summary>
        private bool isPopupInitialized = false;
        /// <summary>
        /// Created in CreateActionButtons. ApplyButtonsWidth does nothing while it is null or has
        /// not been measured yet.
        /// </summary>
        private SfHorizontalStackLayout buttonStack;

        /// <summary>
        /// Only stores the picker and creates the recent-colors collection. No visual tree exists
        /// until OnHandlerChanged runs with a handler attached.
        /// </summary>
        public ColorPickerView(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            recentColors = new ObservableCollection<Color>();
        }
        /// <summary>
        /// Builds the popup variant. The popup object is created first because UpdateLayoutWidth,
        /// reached inside SetupColorlayout, also sizes the popup when it exists. The layout is
        /// built before the style updates run, because those updates return early while the buttons
        /// and input view are still null.
        /// </summary>
        private void SetupUI()
        {

            popup = new SfPopup();
            popup.ShowHeader = false;
            popup.ShowFooter = false;
            // A transparent overlay keeps the page behind the popup from being dimmed, while the
            // shadow still sets the popup apart from it.
            popup.PopupStyle.OverlayColor = Colors.Transparent;
            popup.PopupStyle.HasShadow = true;
            SetupColorlayout();
            SetupPopup();
            UpdatePopupCornerRadius();
            UpdateSpectrumInputViewLabelStyle();

            UpdateCancelButtonTextColor();
            UpdateApplyButtonTextColor();
        }
        /// <summary>
        /// Like the next three helpers, this returns early when the display border has not been
        /// built, which is always the case in inline mode.
        /// </summary>
        private void UpdateRoundedBorderBackground()
        {
            if (roundedBorder == null)
            {
                return;
            }
            roundedBorder.Background = colorPicker.DisplayViewBackground;
        }
        private void UpdateRoundedBorderCornerRadius()
        {
            if (roundedBorder == null)
            {
                return;
            }
            roundedBorder.StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(4) };
        }
        private void UpdateRoundedBorderStrokeThickness()
        {
            if (roundedBorder == null)
            {
                return;
            }
            roundedBorder.StrokeThickness = colorPicker.DisplayViewStrokeThickness;
        }
        /// <summary>
        /// With a stroke thickness of 0 the divider keeps the fixed dividerWidth but turns
        /// transparent, so the preview and the drop-down stay apart without a visible line.
        /// Otherwise the divider takes the stroke's thickness and color; for example, a thickness
        /// of 2 gives a divider 2 units wide in the stroke color.
        /// </summary>
        private void UpdateRoundedBorderDividerWidth()
        {
            if (divider == null)
            {
                return;
            }
            if (colorPicker.DisplayViewStrokeThickness == 0)
            {
                divider.WidthRequest = dividerWidth;
                divider.BackgroundColor = Colors.Transparent;
            }
            else
            {
                divider.WidthRequest = colorPicker.DisplayViewStrokeThickness;
                divider.BackgroundColor = colorPicker.DisplayViewStroke;
            }
        }
        /// <summary>
        /// Falls back to a fixed built-in color when PopupBackground is null, so the stack never
        /// ends up with no background.
        /// </summary>
        private void UpdateInLineViewPopupBackground()
        {
            if (mainVerticalStackLayout == null)
            {
                return;
            }
            mainVerticalStackLayout.Background = colorPicker.PopupBackground != null ? colorPicker.PopupBackground : Color.FromArgb("#EEE8F4");
        }

        private void UpdatePadding()
        {
        }

        private void UpdatePopupCornerRadius()
        {
        }
        /// <summary>
        /// Creates new instances of every section and child view on each call. Calling
        /// SetupColorlayout again therefore replaces the whole editing tree. In inline mode the new
        /// stack becomes Content at once; in popup mode it is reached through the popup's content
        /// template, which reads this field each time it runs. The minimum widths 68 and 76 are the
        /// fallback sizes ApplyButtonsWidth gives Apply or Cancel when only one of the two labels
        /// fits.
        /// </summary>
        private void SetupLayouts()
        {
            mainVerticalStackLayout = new SfVerticalStackLayout();

            if (colorPicker.IsInline)
            {
                Content = mainVerticalStackLayout;
            }
            colorSpectrumVerticalStackLayout = new SfVerticalStackLayout();
            colorPaletteVerticalStackLayout = new SfVerticalStackLayout();
            applyButton = new SfButton()
            {
                MinimumWidthRequest = 68,
                HeightRequest = 32
            };
            cancelButton = new SfButton()
            {
                MinimumWidthRequest = 76,
                HeightRequest = 32
            };
            actionButtonGrid = new SfGrid();
            colorSpectrumView = new ColorSpectrumView(colorPicker);
            colorPaletteView = new ColorPaletteView(colorPicker);
            hueSlider = new HueSlider(colorPicker);
            alphaSlider = new AlphaSlider(colorPicker);
            colorInputView = new ColorInputView(colorPicker);
            recentColorsView = new RecentColorsView(colorPicker, recentColors);
            noColorView = new NoColorView(colorPicker);
            hueSlider.Padding = new Thickness(12, 0);
            alphaSlider.Padding = new Thickness(12, 0);
            colorInputView.Padding = new Thickness(12, 0);
        }

        /// <summary>
        /// SetupLayouts must come first, because every later step fills in the objects it creates.
        /// The subscriptions come last. They remove each handler before adding it, so a rebuild
        /// leaves only one subscription per event.
        /// </summary>
        private void SetupColorlayout()
        {
            SetupLayouts();
            SetupMainLayout();
            SetupSpectrumLayout();
            SetupPaletteLayout();
            SetupActionButtons();
            SetupRecentColors();
            SubscribeToEvents();
        }

        /// <summary>
        /// Refreshes the hue slider, alpha slider and input fields from the working color after a
        /// 100 ms delay, so rapid spectrum updates settle before the other views redraw. The method
        /// is async void: callers return at the await, and an exception thrown after it does not
        /// reach them. The isDrag flag is passed on to the input view only.
        /// </summary>
        internal async void UpdateSpectrumChanges(bool isDrag = false)
        {
            await Task.Delay(100);
            hueSlider?.OnInternalSelectedColorChanged();
            alphaSlider?.OnInternalSelectedColorChanged();
            colorInputView?.UpdateInputValues(isDrag);
        }

        /// <summary>
        /// The hue slider that caused the change is left out. Only the spectrum, the alpha slider
        /// and the input fields are refreshed, and they are refreshed at once, with no delay.
        /// </summary>
        internal void UpdateHueSliderChanges()
        {
            colorSpectrumView?.OnInternalSelectedColorChanged();
            alphaSlider?.OnInternalSelectedColorChanged();
            colorInputView?.UpdateInputValues();
        }
        /// <summary>
        /// An alpha change leaves hue and saturation as they are, so only the spectrum and the
        /// alpha input field are refreshed; the hue slider is not touched.
        /// </summary>
        internal void UpdateAlphaSliderChanges()
        {
            colorSpectrumView?.OnInternalSelectedColorChanged();
            colorInputView?.UpdateAlphaInputValue();
        }
        /// <summary>
        /// Empties the shared collection and asks the recent-colors view to redraw. The row's
        /// visibility is recomputed only when SetupRecentColors runs.
        /// </summary>
        internal void ClearRecentColors()
        {
            recentColors.Clear();
            recentColorsView?.InvalidateDrawable();
        }
        /// <summary>
        /// Builds the compact display: a rounded border around a three-column grid, with the
        /// selected-color area as a star column, the divider in a column of dividerWidth, and the
        /// drop-down as an auto column. The content of the selected-color area is chosen in this
        /// order: an Image when SelectedColorIcon is set, otherwise a checkerboard preview when
        /// there is no SelectedColorTemplate, otherwise the templated button. Each call creates new
        /// objects and replaces Content.
        /// </summary>
        private void SetupColorButton()
        {
            colorButton = new SfButton();
            colorButton.ButtonRippleBackground = colorPicker.SelectedColorButtonPressed;
            // The width of 68 is only a starting value; UpdateRoundedBorderWidth sets the real
            // width at the end of this method.
            roundedBorder = new SfBorder()
            {
                HeightRequest = colorPicker.DisplayViewHeight,
                WidthRequest = 68,
                Stroke = colorPicker.DisplayViewStroke,
                Padding = 0
            };
            UpdateRoundedBorderBackground();
            UpdateRoundedBorderCornerRadius();
            UpdateRoundedBorderStrokeThickness();
            UpdateRoundedBorderDividerWidth();
            divider = new SfBoxView() { WidthRequest = colorPicker.DisplayViewStrokeThickness, BackgroundColor = colorPicker.DisplayViewStroke };
            var mainGrid = new SfGrid();
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = dividerWidth });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            selectedColorGrid = new SfGrid();
            // The button's Clicked handler is attached even when an icon is shown instead. In that
            // case the icon's tap recognizer, attached below, calls the same handler.
            colorButton.Clicked += SelectedColorGrid_Tapped;
            Microsoft.Maui.Controls.Grid.SetColumn(selectedColorGrid, 0);
            Microsoft.Maui.Controls.Grid.SetColumn(divider, 1);
            selectedEffects = new SfEffectsViewAdv { Background = Colors.Transparent, HighlightBackground = colorPicker.SelectedColorButtonHovered, RippleBackground = colorPicker.SelectedColorButtonPressed };
            selectedColorGrid.Add(selectedEffects);
            selectedColorGrid.WidthRequest = defaultSelectedColorWidth;
            selectedEffects.AutomationId = "SelectedColorButton";
            SemanticProperties.SetDescription(selectedEffects, $"Selected Color Button Double Tap To apply");
            if (colorPicker.SelectedColorIcon != null)
            {
                buttonIconView = new Image()
                {
                    Source = colorPicker.SelectedColorIcon,
                    WidthRequest = colorPicker.SelectedColorIconSize,
                    HeightRequest = colorPicker.SelectedColorIconSize,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += SelectedColorGrid_Tapped;
                buttonIconView.GestureRecognizers.Add(tapGestureRecognizer);
                selectedEffects.Content = buttonIconView;
            }
            else if (colorPicker.SelectedColorTemplate == null)
            {
                CreateColorButtonWithTransparencySupport();
            }
            else
            {
                // These fixed round 24 by 24 settings only last until the next call. Because this
                // branch runs only with a template set, UpdatePrimaryColorButtonContent resets the
                // size and corner radius to -1 and clears the background, so the template view
                // decides the size.
                colorButton.HeightRequest = 24;
                colorButton.WidthRequest = 24;
                colorButton.CornerRadius = 12;
                colorButton.Background = colorPicker.SelectedColor;
                colorButton.IsEnabled = colorPicker.IsEnabled;
                colorButton.HorizontalOptions = LayoutOptions.Fill;
                colorButton.VerticalOptions = LayoutOptions.Fill;
                colorButton.InputTransparent = false;
                UpdatePrimaryColorButtonContent();
                selectedEffects.Content = colorButton;
            }

            // Only a pointer release on the drop-down area toggles the popup, through
            // DropDownButtonGrid_PointerReleased. The press and exit handlers are attached as
            // well.
            dropDownButtonGrid = new SfGrid();
            dropDownButtonGrid.WidthRequest = colorPicker.DropDownWidth;
            dropDownButtonGridTapped = new PointerGestureRecognizer();
            dropDownButtonGridTapped.PointerPressed += DropDownButtonGrid_PointerPressed;
            dropDownButtonGridTapped.PointerReleased += DropDownButtonGrid_PointerReleased;
            dropDownButtonGridTapped.PointerExited += DropDownButtonGrid_PointerExited;
            Microsoft.Maui.Controls.Grid.SetColumn(dropDownButtonGrid, 2);
            dropDownEffects = new SfEffectsViewAdv { HighlightBackground = colorPicker.DropDownButtonHovered, RippleBackground = colorPicker.DropDownButtonPressed};
            dropDownEffects.GestureRecognizers.Add(dropDownButtonGridTapped);
            dropDownButtonGrid.Add(dropDownEffects);
            dropDownEffects.AutomationId = "DropDownButton";
            SemanticProperties.SetDescription(dropDownEffects, $"Dropdown Button Double Tap To Open As Popup");
            if (colorPicker.DropDownButtonTemplate != null)
            {
                // A DropDownButtonTemplate must create a View. Anything else throws here, while
                // the display is being built.
                var view = colorPicker.DropDownButtonTemplate.CreateContent() as View ?? throw new InvalidOperationException("DropDownIcon template must return a View.");
                dropDownEffects.Content = view;
            }
            else
            {
                // Default drop-down glyph. When IsOpen changes, ColorPicker_PropertyChanged finds
                // this label by its exact text and swaps it for the other glyph. A custom
                // DropDownButtonTemplate is never changed that way.
                var dropDownLabel = new SfLabel()
                {
                    Text = "\ue701",
                    FontFamily = "MauiMaterialAssets",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 0, 0, 0),
                };
                // The glyph color comes from a dynamic resource key, so it follows theme resource
                // changes without code here.
                dropDownLabel.SetDynamicResource(Label.TextColorProperty, "SfColorPickerDropDownIconColor");
                dropDownEffects.Content = dropDownLabel;
            }
            mainGrid.Add(selectedColorGrid);
            mainGrid.Add(divider);
            mainGrid.Add(dropDownButtonGrid);
            roundedBorder.Content = mainGrid;
            Content = roundedBorder;
            // Sets the final width to selected column plus DropDownWidth plus dividerWidth. With
            // the default column of 38 and a DropDownWidth of 30 that is 38 + 30 + 1 = 69.
            UpdateRoundedBorderWidth();
        }
        /// <summary>
        /// Does nothing when there is no template or the button does not exist yet, and leaves the
        /// current content in place. Otherwise it wraps the user template in a new DataTemplate, so
        /// every view it creates first gets a size watcher. It then resets the size and corner
        /// radius to -1 (not set) so the button sizes to that view, and clears the background so
        /// only the template's own visuals show.
        /// </summary>
        private void UpdatePrimaryColorButtonContent()
        {
            if (colorButton is not null)
            {
                var template = colorPicker.SelectedColorTemplate;
                if (template is not null)
                {
                    colorButton.Content = new DataTemplate(() =>
                    {
                        var view = template.CreateContent() as View;
                        if (view is not null)
                        {
                            AttachSizeWatcher(view);
                            return view;
                        }
                        throw new InvalidOperationException("SelectedColorTemplate must return a View.");
                    });
                    colorButton.HeightRequest = -1;
                    colorButton.WidthRequest = -1;
                    colorButton.CornerRadius = -1;
                    colorButton.Background = Colors.Transparent;
                }
            }
        }

        /// <summary>
        /// Draws the selected color over a checkerboard inside a 24 by 24 circular border, so a
        /// partly transparent color shows the pattern through it. The overlay box is added after
        /// the checker cells, and the checkerboard method inserts its cells at index 0, so the
        /// overlay always stays on top. Returns early when called before the button and effects
        /// view exist. The template returns the same border instance each time it runs.
        /// </summary>
        private void CreateColorButtonWithTransparencySupport()
        {
            if (colorButton == null || selectedEffects == null)
            {
                return;
            }

            var colorPreviewBorder = new SfBorder()
            {
                StrokeShape = new RoundRectangle() { CornerRadius = 12 },
                HeightRequest = 24,
                WidthRequest = 24,
                StrokeThickness = 0,
                Padding = 0,
                Background = Microsoft.Maui.Controls.Brush.Transparent
            };
            colorButtonPreviewGrid = new SfGrid();
            CreateCheckerboardPatternForColorButton();
            colorOverlayBox = new SfBoxView()
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Background = colorPicker.SelectedColor,
                CornerRadius = new CornerRadius(12)
            };
            colorButtonPreviewGrid.Children.Add(colorOverlayBox);
            colorPreviewBorder.Content = colorButtonPreviewGrid;
            colorButton.HeightRequest = 24;
            colorButton.WidthRequest = 24;
            colorButton.CornerRadius = 12;
            colorButton.Background = Colors.Transparent;
            colorButton.IsEnabled = colorPicker.IsEnabled;
            colorButton.HorizontalOptions = LayoutOptions.Fill;
            colorButton.VerticalOptions = LayoutOptions.Fill;
            colorButton.InputTransparent = false;
            colorButton.Content = new DataTemplate(() => { return colorPreviewBorder; });
            selectedEffects.Content = colorButton;
        }
        /// <summary>
        /// First removes every earlier checker cell, meaning every SfBoxView except the color
        /// overlay, so repeated calls from UpdateSelectedColorInButton do not pile up cells. With a
        /// 24 by 24 area and 6-unit cells the loops cover 4 by 4 = 16 positions. Only positions
        /// where x + y is even get a light gray cell, 8 in all, which gives the alternating
        /// pattern. Each cell is placed by translation from the top-left corner of the single grid
        /// cell.
        /// </summary>
        private void CreateCheckerboardPatternForColorButton()
        {
            if (colorButtonPreviewGrid == null)
            {
                return;
            }
            // ToList takes a snapshot first, so removing children does not change the collection
            // that is being enumerated.
            foreach (var child in colorButtonPreviewGrid.Children.Where(c => c is SfBoxView && c != colorOverlayBox).ToList())
            {
                colorButtonPreviewGrid.Children.Remove(child);
            }
            double width = 24;
            double height = 24;
            int gridSize = 6;
            int rows = (int)Math.Ceiling(width / gridSize);
            int columns = (int)Math.Ceiling(height / gridSize);
            for (int x = 0; x < rows; x++)
            {
                for (int y = 0; y < columns; y++)
                {
                    if ((x + y) % 2 == 0)
                    {
                        var checkerCell = new SfBoxView()
                        {
                            WidthRequest = gridSize,
                            HeightRequest = gridSize,
                            BackgroundColor = Colors.LightGray,
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.Start,
                            TranslationX = x * gridSize,
                            TranslationY = y * gridSize
                        };
                        // Inserting at index 0 keeps each cell below the color overlay, which is
                        // drawn last.
                        colorButtonPreviewGrid.Children.Insert(0, checkerCell);
                    }
                }
            }
        }
        /// <summary>
        /// Measures the template view with no size limit when it loads or resizes. On the first
        /// positive width it sets the selected-color column to that width and the border to width +
        /// DropDownWidth + dividerWidth; a measured width of 50 with a DropDownWidth of 30 gives
        /// 81. The widthUpdated flag belongs to each view and makes every later event return at
        /// once, so the width is set only once. Until a positive width is measured, later events
        /// try again.
        /// </summary>
        private void AttachSizeWatcher(View content)
        {
            var widthUpdated = false;
            void UpdateWidth(object? s, EventArgs e)
            {
                if (widthUpdated)
                {
                    return;
                };
                var size = content.Measure(double.PositiveInfinity, double.PositiveInfinity);
                var width = size.Width;
                if (width > 0 && roundedBorder != null && selectedColorGrid != null)
                {
                    selectedColorGrid.WidthRequest = width;
                    roundedBorder.WidthRequest = selectedColorGrid.WidthRequest + colorPicker.DropDownWidth + dividerWidth;
                    widthUpdated = true;
                }
            }
            content.SizeChanged += UpdateWidth;
            content.Loaded += UpdateWidth;
        }
        /// <summary>
        /// Returns early when the popup has not been created. The template returns the same
        /// mainVerticalStackLayout each time it runs. AutoSizeMode.Height lets the content decide
        /// the height while the width stays explicit. The width is set again here only in Spectrum
        /// mode; UpdateLayoutWidth, reached earlier through SetupColorlayout, already sets it for
        /// both modes. MessageBackground changes only when PopupBackground is set.
        /// </summary>
        private void SetupPopup()
        {
            if (popup is not null)
            {
                popup.ContentTemplate = new DataTemplate(() => mainVerticalStackLayout);
                if (colorPicker.ColorMode == ColorPickerMode.Spectrum)
                    popup.WidthRequest = spectrumWidth;
                popup.AutoSizeMode = PopupAutoSizeMode.Height;
                popup.ShowCloseButton = false;
                popup.PopupStyle.CornerRadius = new CornerRadius(12, 12, 12, 12);
                // Popup_Closed runs however the popup closes, including a tap outside it, so
                // IsOpen and the working color stay in sync with the popup.
                popup.Closed += Popup_Closed;

                if (colorPicker.PopupBackground is not null)
                {
                    popup.PopupStyle.MessageBackground = colorPicker.PopupBackground;
                }
                popup.BackgroundColor = Colors.White;
                popup.OverlayMode = PopupOverlayMode.Transparent;
            }
        }
        /// <summary>
        /// Both sections are always children of the stack, in the order spectrum, palette, action
        /// row. Switching modes only changes their visibility, so neither section is rebuilt. The
        /// action grid is added here without a check; UpdateActionButtonGridVisibility, which runs
        /// later through CreateSwitchMode, removes it or skips adding it again by checking
        /// Contains.
        /// </summary>
        private void SetupMainLayout()
        {
            if (mainVerticalStackLayout is not null)
            {
                mainVerticalStackLayout.Spacing = 10;
                mainVerticalStackLayout.Padding = new Thickness(0, 0, 0, 12);
                mainVerticalStackLayout.WidthRequest = spectrumWidth;
                mainVerticalStackLayout.VerticalOptions = LayoutOptions.Center;
                mainVerticalStackLayout.Children.Add(colorSpectrumVerticalStackLayout);
                mainVerticalStackLayout.Children.Add(colorPaletteVerticalStackLayout);
                UpdateInLineViewPopupBackground();
                mainVerticalStackLayout.Children.Add(actionButtonGrid);
                UpdateLayoutVisibility();
            }
        }
        /// <summary>
        /// Top to bottom: spectrum, hue slider, alpha slider, input fields. The alpha slider and
        /// the input fields hide themselves according to picker settings, through
        /// UpdateLayoutVisibility.
        /// </summary>
        private void SetupSpectrumLayout()
        {
            if (colorSpectrumVerticalStackLayout is not null)
            {
                colorSpectrumVerticalStackLayout.Spacing = 2;
                colorSpectrumVerticalStackLayout.Children.Add(colorSpectrumView);
                colorSpectrumVerticalStackLayout.Children.Add(hueSlider);
                colorSpectrumVerticalStackLayout.Children.Add(alphaSlider);
                colorSpectrumVerticalStackLayout.Children.Add(colorInputView);
            }
        }

        /// <summary>
        /// The palette goes first. UpdateRecentCustomColorsLayout then adds the recent-colors row
        /// and the no-color view below it.
        /// </summary>
        private void SetupPaletteLayout()
        {
            if (colorPaletteVerticalStackLayout is not null)
            {
                colorPaletteVerticalStackLayout.Spacing = 2;
                colorPaletteVerticalStackLayout.Padding = new Thickness(12, 0);
                colorPaletteVerticalStackLayout.Add(colorPaletteView);
                UpdateRecentCustomColorsLayout();
            }
        }
        /// <summary>
        /// The first column is auto-sized and holds the mode switcher. The second is a star column
        /// holding the right-aligned Cancel and Apply stack, so the buttons take the width the
        /// switcher leaves.
        /// </summary>
        private void SetupActionButtons()
        {
            if (actionButtonGrid is not null)
            {
                actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                actionButtonGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
                actionButtonGrid.HorizontalOptions = LayoutOptions.Fill;
                actionButtonGrid.Padding = new Thickness(12, 0);
                CreateSwitchMode();
                CreateActionButtons();
            }
        }
        /// <summary>
        /// Leaving inline mode rebuilds the compact display, which replaces Content. Entering
        /// inline mode closes any open popup first, then rebuilds the editing layout, which becomes
        /// Content.
        /// </summary>
        internal void UpdateInlineMode()
        {
            if (!this.colorPicker.IsInline)
            {
                SetupColorButton();
            }
            else
            {
                if (popup is not null)
                {
                    popup.IsOpen = false;
                }
                SetupColorlayout();
            }
        }
        /// <summary>
        /// Runs only when both buttons and the grid exist. Cancel is added before Apply in a
        /// right-aligned stack. The semantic descriptions include the color values as they are when
        /// this runs and are not updated later. When a label style exists, font size and attributes
        /// are bound to it; the font family is bound only when it is non-empty, so an empty value
        /// does not replace the default font.
        /// </summary>
        private void CreateActionButtons()
        {
            if (applyButton != null && cancelButton != null && actionButtonGrid != null)
            {
                buttonStack = new SfHorizontalStackLayout();
                buttonStack.Spacing = 10;
                buttonStack.HorizontalOptions = LayoutOptions.End;
                buttonStack.Children.Add(cancelButton);
                buttonStack.Children.Add(applyButton);
                SemanticProperties.SetDescription(applyButton, $"Applies the selected color {colorPicker.InternalSelectedColor}");
                SemanticProperties.SetDescription(cancelButton, $"Cancel the {colorPicker.SelectedColor} to be applied");
                SemanticProperties.SetHint(applyButton, "Apply Color");
                SemanticProperties.SetHint(cancelButton, "Cancel Color");
                applyButton.Text = SfColorPickerResources.GetLocalizedString("Apply");
                applyButton.Clicked += ApplyButton_Clicked;

                if (colorPicker.ApplyButtonBackground is not null)
                {
                    applyButton.Background = colorPicker.ApplyButtonBackground;
                }
                if (colorPicker.ApplyButtonLabelStyle is not null)
                {
                    applyButton.SetDynamicResource(SfButton.TextColorProperty, "SfColorPickerApplyButtonTextColor");
                    if (!string.IsNullOrEmpty(colorPicker.ApplyButtonLabelStyle.FontFamily))
                    {
                        applyButton.SetBinding(SfButton.FontFamilyProperty,
                            BindingHelper.CreateBinding(nameof(LabelStyle.FontFamily), (LabelStyle s) => s.FontFamily, null, BindingMode.Default, null, null, colorPicker.ApplyButtonLabelStyle));
                    }
                    applyButton.SetBinding(SfButton.FontSizeProperty,
                        BindingHelper.CreateBinding(nameof(LabelStyle.FontSize), (LabelStyle s) => s.FontSize, null, BindingMode.Default, null, null, colorPicker.ApplyButtonLabelStyle));
                    applyButton.SetBinding(SfButton.FontAttributesProperty,
                        BindingHelper.CreateBinding(nameof(LabelStyle.FontAttributes), (LabelStyle s) => s.FontAttributes, null, BindingMode.Default, null, null, colorPicker.ApplyButtonLabelStyle));
                }
                cancelButton.Text = SfColorPickerResources.GetLocalizedString("Cancel");
                cancelButton.Clicked += CancelButton_Clicked;
                applyButton.AutomationId = "ApplyColorSelectionButton";
                cancelButton.AutomationId = "CancelColorSelectionButton";

                // A null CancelButtonBackground gives a transparent Cancel button instead of no
                // background.
                cancelButton.Background = colorPicker.CancelButtonBackground ?? Colors.Transparent;
                if (colorPicker.CancelButtonLabelStyle is not null)
                {
                    // Binds the Cancel text color to the picker's CancelButtonTextColor brush. A
                    // solid brush gives its color; a null or non-solid brush gives a fixed
                    // fallback color.
                    cancelButton.SetBinding(SfButton.TextColorProperty,
                        BindingHelper.CreateBinding("CancelButtonTextColor", (Brush brush) => (brush as SolidColorBrush)?.Color ?? Color.FromArgb("#6750A4"), null, BindingMode.Default, null, null, colorPicker.CancelButtonTextColor));

                    if (!string.IsNullOrEmpty(colorPicker.CancelButtonLabelStyle.FontFamily))
                    {
                        cancelButton.SetBinding(SfButton.FontFamilyProperty,
                            BindingHelper.CreateBinding(nameof(LabelStyle.FontFamily), (LabelStyle s) => s.FontFamily, null, BindingMode.Default, null, null, colorPicker.CancelButtonLabelStyle));
                    }
                    cancelButton.SetBinding(SfButton.FontSizeProperty,
                        BindingHelper.CreateBinding(nameof(LabelStyle.FontSize), (LabelStyle s) => s.FontSize, null, BindingMode.Default, null, null, colorPicker.CancelButtonLabelStyle));
                    cancelButton.SetBinding(SfButton.FontAttributesProperty,
                        BindingHelper.CreateBinding(nameof(LabelStyle.FontAttributes), (LabelStyle s) => s.FontAttributes, null, BindingMode.Default, null, null, colorPicker.CancelButtonLabelStyle));
                }
                AutomationProperties.SetName(applyButton, "Apply Color");
                AutomationProperties.SetName(cancelButton, "Cancel Color");
                actionButtonGrid.Children.Add(buttonStack);
                Microsoft.Maui.Controls.Grid.SetColumn(buttonStack, 1);
                UpdateActionButtonsVisibility();
                // The button widths depend on the stack's measured width, so they are computed
                // again once the stack has loaded.
                buttonStack.Loaded += ButtonStack_Loaded;

                UpdateVisualStateForApplyButton(applyButton);
                UpdateVisualStateForCancelButton(cancelButton);
            }
        }
        private void ButtonStack_Loaded(object sender, EventArgs e)
        {
            ApplyButtonsWidth();
        }
        /// <summary>
        /// Replaces the button's visual state groups on each call, with Background setters that
        /// read the picker's Apply brushes at that moment. UpdateDropDownTapped calls this on every
        /// drop-down press, so changes to those brushes take effect the next time the popup opens.
        /// The disabled state always uses a fixed translucent color.
        /// </summary>
        private void UpdateVisualStateForApplyButton(SfButton button)
        {
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.ApplyButtonBackground });
            var hoveredState = new VisualState { Name = "Hovered" };
            hoveredState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.ApplyButtonBackgroundHovered });
            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.ApplyButtonBackgroundPressed });
            var disabledState = new VisualState { Name = "Disabled" };
            disabledState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = Microsoft.Maui.Graphics.Color.FromRgba("#1C1B1F1F") });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(normalState);
            commonStates.States.Add(hoveredState);
            commonStates.States.Add(pressedState);
            commonStates.States.Add(disabledState);
            // Attach the VisualStateGroup to the button's VisualStateGroups
            VisualStateManager.SetVisualStateGroups(button, new VisualStateGroupList { commonStates });
        }
        /// <summary>
        /// Built the same way as the Apply states, from the picker's Cancel brushes. The disabled
        /// state is fully transparent.
        /// </summary>
        private void UpdateVisualStateForCancelButton(SfButton button)
        {
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.CancelButtonBackground });
            var hoveredState = new VisualState { Name = "Hovered" };
            hoveredState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.CancelButtonBackgroundHovered });
            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = colorPicker.CancelButtonBackgroundHovered });
            var disabledState = new VisualState { Name = "Disabled" };
            disabledState.Setters.Add(new Setter { Property = SfButton.BackgroundProperty, Value = Microsoft.Maui.Graphics.Color.FromRgba("#00000000") });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(normalState);
            commonStates.States.Add(hoveredState);
            commonStates.States.Add(pressedState);
            commonStates.States.Add(disabledState);
            VisualStateManager.SetVisualStateGroups(button, new VisualStateGroupList { commonStates });
        }

        /// <summary>
        /// First makes sure the action grid is in the main stack only when it should be. When the
        /// switcher is visible, it creates a new 30 by 30 border and both switch icons, computes
        /// the button widths again and puts the border in column 0. When the switcher is hidden, it
        /// removes the border. UpdateTemplate then picks the right icon and updates the widths.
        /// </summary>
        private void CreateSwitchMode()
        {
            UpdateActionButtonGridVisibility();
            if (colorPicker.IsColorModeSwitcherVisible && actionButtonGrid != null)
            {
                colorSwitchmodeBorder = new SfBorder();
                colorSwitchmodeBorder.AutomationId = "ColorModeSwitcher";
                colorSwitchmodeBorder.WidthRequest = 30;
                colorSwitchmodeBorder.HeightRequest = 30;
                colorSwitchmodeBorder.StrokeThickness = 0;
                colorSwitchmodeBorder.Padding = 0;
                colorSwitchmodeBorder.StrokeShape = new Microsoft.Maui.Controls.Shapes.Rectangle();
                CreateColorGrid();
                CreateLinearBlueContent();
                ApplyButtonsWidth();
                actionButtonGrid.Children.Add(colorSwitchmodeBorder);
                Microsoft.Maui.Controls.Grid.SetColumn(colorSwitchmodeBorder, 0);
            }
            else if (!colorPicker.IsColorModeSwitcherVisible && colorSwitchmodeBorder != null && actionButtonGrid != null && actionButtonGrid.Children.Contains(colorSwitchmodeBorder))
            {
                actionButtonGrid.Children.Remove(colorSwitchmodeBorder);
            }
            UpdateTemplate();
        }

        /// <summary>
        /// Shares the stack's width between the two buttons. Worked example: a stack 200 wide with
        /// spacing 10 gives a total of 190 and a half of 95. Each label's width is its measured
        /// text width plus 16. If both fit in 95, each keeps its own width. If neither fits, each
        /// gets 95. If only Apply is too wide, Cancel gets its minimum of 76 and Apply gets 190 -
        /// 76 = 114. If only Cancel is too wide, Apply gets 68 and Cancel gets 190 - 68 = 122.
        /// Before layout the width is 0 or less and nothing changes.
        /// </summary>
        private void ApplyButtonsWidth()
        {
            if (buttonStack == null || applyButton == null || cancelButton == null || buttonStack.Width <= 0)
                return;
            var totalWidth = buttonStack.Width - buttonStack.Spacing;
            if (totalWidth <= 0)
                return;
            var halfWidth = totalWidth / 2;
            string applyText = SfColorPickerResources.GetLocalizedString("Apply");
            string cancelText = SfColorPickerResources.GetLocalizedString("Cancel");
            float fontSize = (float)(colorPicker.ApplyButtonLabelStyle?.FontSize ?? 14);
            double padding = 16;
            double applyValidWidth = SfColorPickerResources.MeasureText(applyText, fontSize).Width + padding;
            double cancelValidWidth = SfColorPickerResources.MeasureText(cancelText, fontSize).Width + padding;
            double applyW, cancelW;
            // Decide Apply and Cancel button size based on validation width and width available.
            if (applyValidWidth <= halfWidth && cancelValidWidth <= halfWidth)
            {
                applyW = applyValidWidth;
                cancelW = cancelValidWidth;
            }
            else if (applyValidWidth > halfWidth && cancelValidWidth > halfWidth)
            {
                applyW = halfWidth;
                cancelW = halfWidth;
            }
            else if (applyValidWidth > halfWidth)
            {
                cancelW = cancelButton.MinimumWidthRequest;
                applyW = totalWidth - cancelW;
            }
            else
            {
                applyW = applyButton.MinimumWidthRequest;
                cancelW = totalWidth - applyW;
            }
            applyButton.WidthRequest = applyW;
            cancelButton.WidthRequest = cancelW;
        }

        /// <summary>
        /// The switcher shows the icon of the other mode: in Spectrum mode it shows the palette
        /// grid, and in Palette mode the gradient. Tapping it therefore goes to the mode its icon
        /// shows. When the switcher was never built the border is null, and only the widths are
        /// updated.
        /// </summary>
        private void UpdateTemplate()
        {
            if (colorSwitchmodeBorder != null)
            {
                AutomationProperties.SetName(colorSwitchmodeBorder, "Swith Color Mode");
                if (colorPicker.ColorMode == ColorPickerMode.Spectrum)
                {
                    colorSwitchmodeBorder.Content = colorPaletteSwitchmode;
                    SemanticProperties.SetDescription(colorSwitchmodeBorder, "Spectrum is the selected color mode");
                }
                else
                {
                    colorSwitchmodeBorder.Content = colorSpectrumSwitchmode;
                    SemanticProperties.SetDescription(colorSwitchmodeBorder, "Palette is the selected color mode");
                }
            }
            UpdateLayoutWidth();
        }
        /// <summary>
        /// Palette mode follows the picker's AvailableWidth, while Spectrum mode stays at the fixed
        /// spectrumWidth. The popup gets the same width whenever it exists, so its width matches
        /// its content.
        /// </summary>
        private void UpdateLayoutWidth()
        {
            if (mainVerticalStackLayout is not null)
            {
                if (colorPicker.ColorMode == ColorPickerMode.Palette)
                {
                    mainVerticalStackLayout.WidthRequest = colorPicker.AvailableWidth;
                    if (popup is not null)
                    {
                        popup.WidthRequest = colorPicker.AvailableWidth;
                    }
                }
                else
                {
                    mainVerticalStackLayout.WidthRequest = spectrumWidth;
                    if (popup is not null)
                    {
                        popup.WidthRequest = spectrumWidth;
                    }
                }
            }
        }
        /// <summary>
        /// In popup mode the action grid is shown when action buttons or the switcher are visible.
        /// In inline mode it is shown only for the switcher, because UpdateActionButtonsVisibility
        /// always hides Apply and Cancel there. In every other case it is removed. The Contains
        /// checks keep it from being added twice.
        /// </summary>
        private void UpdateActionButtonGridVisibility()
        {
            if (mainVerticalStackLayout != null && actionButtonGrid != null)
            {
                if ((colorPicker.IsActionButtonsVisible || colorPicker.IsColorModeSwitcherVisible) && !colorPicker.IsInline)
                {
                    if (!mainVerticalStackLayout.Children.Contains(actionButtonGrid))
                    {
                        mainVerticalStackLayout.Children.Add(actionButtonGrid);
                    }
                }
                else if (colorPicker.IsInline && colorPicker.IsColorModeSwitcherVisible)
                {
                    if (!mainVerticalStackLayout.Children.Contains(actionButtonGrid))
                    {
                        mainVerticalStackLayout.Children.Add(actionButtonGrid);
                    }
                }
                else if (mainVerticalStackLayout.Children.Contains(actionButtonGrid))
                {
                    mainVerticalStackLayout.Children.Remove(actionButtonGrid);
                }
            }
        }

        /// <summary>
        /// Sets the picker's ColorMode to the other of Palette and Spectrum.
        /// </summary>
        private void UpdateColorMode()
        {
            colorPicker.ColorMode = colorPicker.ColorMode == ColorPickerMode.Palette ? ColorPickerMode.Spectrum : ColorPickerMode.Palette;
        }
        /// <summary>
        /// Builds the palette-mode switch icon: a 2 by 2 grid of four 14-unit swatches filled row
        /// by row, so index 0 to 3 fill cells (0,0), (0,1), (1,0) and (1,1). The swatches are
        /// input-transparent, so presses reach the pointer recognizer on the surrounding border.
        /// </summary>
        private void CreateColorGrid()
        {
            colorPaletteSwitchmode = new ColorModeSwitchBorder(colorPicker)
            {
                StrokeThickness = 0,
                WidthRequest = 30,
                HeightRequest = 30,
                Padding = 0,
            };
            var innerGrid = new SfGrid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(),
                    new ColumnDefinition()
                },
                RowDefinitions =
                {
                    new RowDefinition(),
                    new RowDefinition()
                },
                ColumnSpacing = 2,
                RowSpacing = 2,
            };
            colorPaletteSwitchmodeTapped = new PointerGestureRecognizer();
            colorPaletteSwitchmodeTapped.PointerPressed += ColorPaletteSwitchMode_PointerPressed;
            colorPaletteSwitchmodeTapped.PointerReleased += ColorPaletteSwitchMode_PointerReleased;
            colorPaletteSwitchmode.GestureRecognizers.Add(colorPaletteSwitchmodeTapped);
            colorPaletteSwitchmode.Content = innerGrid;
            colorPaletteSwitchmode.Margin = new Thickness(0);
            string[] colors =
            {
                "#4596CE",
                "#FBD506",
                "#5CC15B",
                "#EC4E43",
            };

            int index = 0;
            for (int row = 0; row < 2; row++)
            {
                for (int col = 0; col < 2; col++)
                {
                    var hex = colors[index++];
                    var box = new SfBoxView
                    {
                        Color = Microsoft.Maui.Graphics.Color.FromArgb(hex),
                        HeightRequest = 14,
                        WidthRequest = 14,
                        InputTransparent = true
                    };
                    innerGrid.Children.Add(box);
                    Microsoft.Maui.Controls.Grid.SetRow(box, row);
                    Microsoft.Maui.Controls.Grid.SetColumn(box, col);
                }
            }
        }

        /// <summary>
        /// Builds the spectrum-mode switch icon: a 30 by 30 border filled with the picker's
        /// ModeSwitcherGradientBackground, with its own pointer recognizer.
        /// </summary>
        private void CreateLinearBlueContent()
        {
            colorSpectrumSwitchmode = new ColorModeSwitchBorder(colorPicker)
            {
                Background = colorPicker.ModeSwitcherGradientBackground,
                Padding = 0,
            };
            colorSpectrumSwitchmodeTapped = new PointerGestureRecognizer();
            colorSpectrumSwitchmodeTapped.PointerPressed += ColorSpectrumSwitchMode_PointerPressed;
            colorSpectrumSwitchmodeTapped.PointerReleased += ColorSpectrumSwitchMode_PointerReleased;
            colorSpectrumSwitchmode.GestureRecognizers.Add(colorSpectrumSwitchmodeTapped);
            colorSpectrumSwitchmode.HeightRequest = 30;
            colorSpectrumSwitchmode.WidthRequest = 30;
            colorSpectrumSwitchmode.StrokeThickness = 0;
        }

        /// <summary>
        /// The recent-colors row is visible only when ShowRecentColors is on and the collection
        /// holds at least one color. The row's visibility changes only when this method runs.
        /// </summary>
        private void SetupRecentColors()
        {
            if (recentColorsView is not null)
            {
                recentColorsView.IsVisible = colorPicker.ShowRecentColors && recentColors is not null && recentColors.Count > 0;
            }
        }
        /// <summary>
        /// Exactly one of the spectrum and palette sections is visible at a time. The alpha slider
        /// and the input fields get their own visibility on top of that.
        /// </summary>
        private void UpdateLayoutVisibility()
        {
            if (colorSpectrumVerticalStackLayout != null && colorPaletteVerticalStackLayout != null && alphaSlider != null && colorInputView != null)
            {
                bool isSpectrumMode = colorPicker.ColorMode == ColorPickerMode.Spectrum;
                colorSpectrumVerticalStackLayout.IsVisible = isSpectrumMode;
                colorPaletteVerticalStackLayout.IsVisible = !isSpectrumMode;
                alphaSlider.IsVisible = colorPicker.ShowAlphaSlider;
                colorInputView.UpdateVisibility();
            }
        }

        /// <summary>
        /// Adds the recent-colors row and then the no-color view under the palette, and then sets
        /// the row's visibility.
        /// </summary>
        private void UpdateRecentCustomColorsLayout()
        {
            if (colorPaletteVerticalStackLayout != null)
            {
                colorPaletteVerticalStackLayout.Add(recentColorsView);
                colorPaletteVerticalStackLayout.Add(noColorView);
                SetupRecentColors();
            }
        }
        /// <summary>
        /// Uses the column's current width, so a width already set by AttachSizeWatcher is kept.
        /// For example, a 38-wide column with a DropDownWidth of 40 gives 38 + 40 + 1 = 79.
        /// </summary>
        private void UpdateRoundedBorderWidth()
        {
            if (dropDownButtonGrid != null && roundedBorder != null && selectedColorGrid != null)
            {
                dropDownButtonGrid.WidthRequest = colorPicker.DropDownWidth;
                roundedBorder.WidthRequest = selectedColorGrid.WidthRequest + colorPicker.DropDownWidth + dividerWidth;
            }
        }
        /// <summary>
        /// Every handler is removed before it is added, so repeated calls from a rebuild leave
        /// exactly one subscription each. Each style object that exists gets the picker as its
        /// Parent before its handler is attached. For the recent-colors style this happens before
        /// its text color is tied to a dynamic resource key.
        /// </summary>
        private void SubscribeToEvents()
        {
            colorPicker.PropertyChanged -= ColorPicker_PropertyChanged;
            colorPicker.PropertyChanged += ColorPicker_PropertyChanged;
            if (colorPicker.RecentColorsLabelStyle is not null)
            {
                colorPicker.RecentColorsLabelStyle.Parent = colorPicker;
                colorPicker.RecentColorsLabelStyle.PropertyChanged -= RecentColorsLabelStyle_PropertyChanged;
                colorPicker.RecentColorsLabelStyle.PropertyChanged += RecentColorsLabelStyle_PropertyChanged;
                colorPicker.RecentColorsLabelStyle.SetDynamicResource(LabelStyle.TextColorProperty, "SfColorPickerRecentColorsLabelColor");
            }
            if (colorPicker.SpectrumInputViewLabelStyle is not null)
            {
                colorPicker.SpectrumInputViewLabelStyle.Parent = colorPicker;
                colorPicker.SpectrumInputViewLabelStyle.PropertyChanged -= SpectrumInputViewLabelStyle_PropertyChanged;
                colorPicker.SpectrumInputViewLabelStyle.PropertyChanged += SpectrumInputViewLabelStyle_PropertyChanged;
            }
            if (colorPicker.CancelButtonLabelStyle is not null)
            {
                colorPicker.CancelButtonLabelStyle.Parent = colorPicker;
                colorPicker.CancelButtonLabelStyle.PropertyChanged -= CancelButtonLabelStyle_PropertyChanged;
                colorPicker.CancelButtonLabelStyle.PropertyChanged += CancelButtonLabelStyle_PropertyChanged;
            }
            if (colorPicker.ApplyButtonLabelStyle is not null)
            {
                colorPicker.ApplyButtonLabelStyle.Parent = colorPicker;
                colorPicker.ApplyButtonLabelStyle.PropertyChanged -= ApplyButtonLabelStyle_PropertyChanged;
                colorPicker.ApplyButtonLabelStyle.PropertyChanged += ApplyButtonLabelStyle_PropertyChanged;
            }
        }

        /// <summary>
        /// Sends the input view the same notice it would get for a SpectrumInputViewLabelStyle
        /// change, so the view applies the style itself.
        /// </summary>
        private void UpdateSpectrumInputViewLabelStyle()
        {
            if (colorInputView is not null && colorPicker.SpectrumInputViewLabelStyle is not null)
            {
                colorInputView.ColorInputViewPropertyChanged("SpectrumInputViewLabelStyle");
            }
        }
        /// <summary>
        /// Copies the Cancel label style onto the button. It runs when the popup is built, on every
        /// drop-down press and on any change to the style object. The font family is copied only
        /// when it is non-empty.
        /// </summary>
        private void UpdateCancelButtonTextColor()
        {
            if (cancelButton is not null && colorPicker.CancelButtonLabelStyle is not null)
            {
                cancelButton.TextColor = colorPicker.CancelButtonLabelStyle.TextColor;
                cancelButton.FontAttributes = colorPicker.CancelButtonLabelStyle.FontAttributes;
                cancelButton.FontSize = colorPicker.CancelButtonLabelStyle.FontSize;
                if (!string.IsNullOrEmpty(colorPicker.CancelButtonLabelStyle.FontFamily))
                {
                    cancelButton.FontFamily = colorPicker.CancelButtonLabelStyle.FontFamily;
                }
            }
        }

        private void UpdateApplyButtonTextColor()
        {
            if (applyButton is not null && colorPicker.ApplyButtonLabelStyle is not null)
            {
                applyButton.TextColor = colorPicker.ApplyButtonLabelStyle.TextColor;
                applyButton.FontAttributes = colorPicker.ApplyButtonLabelStyle.FontAttributes;
                applyButton.FontSize = colorPicker.ApplyButtonLabelStyle.FontSize;
                if (!string.IsNullOrEmpty(colorPicker.ApplyButtonLabelStyle.FontFamily))
                {
                    applyButton.FontFamily = colorPicker.ApplyButtonLabelStyle.FontFamily;
                }
            }
        }
        /// <summary>
        /// Any property change on the style object applies the whole style again, whichever
        /// property changed.
        /// </summary>
        private void SpectrumInputViewLabelStyle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateSpectrumInputViewLabelStyle();
        }

        private void CancelButtonLabelStyle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateCancelButtonTextColor();
        }

        private void ApplyButtonLabelStyle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateApplyButtonTextColor();
        }
        /// <summary>
        /// Both views draw their labels themselves, so a style change only needs a redraw. Nothing
        /// happens until both views exist.
        /// </summary>
        private void RecentColorsLabelStyle_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (recentColorsView != null && noColorView != null)
            {
                recentColorsView.InvalidateDrawable();
                noColorView.InvalidateDrawable();
            }
        }
        /// <summary>
        /// Sends a made-up PaletteColors change through the normal dispatcher, so the palette is
        /// refreshed by the same code path as a real property change.
        /// </summary>
        internal void RefreshPaletteColors()
        {
            ColorPicker_PropertyChanged(colorPicker, new System.ComponentModel.PropertyChangedEventArgs("PaletteColors"));
        }
        /// <summary>
        /// Chooses what to update by property name. The names are compared as plain strings, so
        /// they must match the picker's property names exactly, and any other name is ignored.
        /// Changes to the working color are not handled here; the views that change it refresh each
        /// other through UpdateSpectrumChanges, UpdateHueSliderChanges and
        /// UpdateAlphaSliderChanges.
        /// </summary>
        private void ColorPicker_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "InternalSelectedColor")
            {
                return; // Ignore internal color changes
            }
            else if (e.PropertyName == "SelectedColor")
            {
                // A new committed color repaints the display preview and also resets the working
                // color to it.
                UpdateSelectedColorInButton();
            }
            else if (e.PropertyName == "IsOpen")
            {
                // Opens the popup only in popup mode. Every other case closes it, including IsOpen
                // being set to true while inline.
                if (colorPicker.IsOpen && !colorPicker.IsInline)
                {
                    OpenColorPicker();
                }
                else
                {
                    CloseColorPicker();
                }
                // Update the displayed text if a SfBorder is used
                if (Content is SfBorder border && border.Content is SfGrid grid)
                {
                    foreach (var child in grid.GetVisualTreeDescendants())
                    {
                        if (child is SfLabel label)
                        {
                            if (label.Text == "\ue701" || label.Text == "\ue702")
                            {
                                label.Text = colorPicker.IsOpen ? "\ue702" : "\ue701";
                                break;
                            }
                        }
                    }
                }
            }
            else if (e.PropertyName == "ColorMode")
            {
                UpdateLayoutVisibility();
                UpdateTemplate();
            }
            else if (e.PropertyName == "ShowAlphaSlider")
            {
                if (alphaSlider is not null)
                {
                    alphaSlider.IsVisible = colorPicker.ShowAlphaSlider;
                }
            }
            else if (e.PropertyName == "ShowInputArea")
            {
                if (colorInputView is not null)
                {
                    colorInputView.UpdateVisibility();
                }
            }
            else if (e.PropertyName == "ShowRecentColors")
            {
                SetupRecentColors();
            }
            else if (e.PropertyName == "IsEnabled")
            {
                // Disabling the picker also closes an open popup. This branch has an effect only
                // once the display button exists.
                if (this.colorButton is not null)
                {
                    colorButton.IsEnabled = colorPicker.IsEnabled;
                    if (!colorPicker.IsEnabled)
                    {
                        if (colorPicker.IsOpen)
                        {
                            colorPicker.IsOpen = false;
                        }
                    }
                }
            }
            else if (e.PropertyName == "RecentColorsLabelStyle")
            {
                // Attaches the handler to the newly assigned style object, so changes to its
                // properties redraw the recent-colors and no-color views.
                if (colorPicker.RecentColorsLabelStyle is not null)
                {
                    colorPicker.RecentColorsLabelStyle.PropertyChanged -= RecentColorsLabelStyle_PropertyChanged;
                    colorPicker.RecentColorsLabelStyle.PropertyChanged += RecentColorsLabelStyle_PropertyChanged;
                }
            }
            else if (e.PropertyName == "ShowNoColor")
            {
                // Shows or hides the no-color view, then has it measure again and redraw, so the
                // palette section takes up the right space.
                if (noColorView is not null)
                {
                    noColorView.IsVisible = colorPicker.ShowNoColor;
                    noColorView.ValidateMeasure();
                    noColorView.InvalidateDrawable();
                }
            }
            else if (e.PropertyName == "PopupBackground")
            {
                // A null PopupBackground is ignored here, and the backgrounds already set stay as
                // they are.
                if (mainVerticalStackLayout is not null && colorPicker.PopupBackground is not null)
                {
                    UpdateInLineViewPopupBackground();
                }
                if (popup is not null && colorPicker.PopupBackground is not null)
                {
                    popup.PopupStyle.MessageBackground = colorPicker.PopupBackground;
                }
            }
            else if (e.PropertyName == "AlphaSliderTrackBackground")
            {
                if (alphaSlider is not null)
                {
                    alphaSlider.UpdateAlphaSliderBackground();
                }
            }
            else if (e.PropertyName == "ApplyButtonBackground" || e.PropertyName == "ApplyButtonLabelStyle")
            {
                // Applies the new background only when it is set, then copies the text settings
                // from the label style. The font family is skipped when it is empty.
                if (applyButton is not null)
                {
                    if (colorPicker.ApplyButtonBackground is not null)
                    {
                        applyButton.Background = colorPicker.ApplyButtonBackground;
                    }
                    if (colorPicker.ApplyButtonLabelStyle is not null)
                    {
                        applyButton.TextColor = colorPicker.ApplyButtonLabelStyle.TextColor;
                        if (!string.IsNullOrEmpty(colorPicker.ApplyButtonLabelStyle.FontFamily))
                        {
                            applyButton.FontFamily = colorPicker.ApplyButtonLabelStyle.FontFamily;
                        }
                        applyButton.FontSize = colorPicker.ApplyButtonLabelStyle.FontSize;
                        applyButton.FontAttributes = colorPicker.ApplyButtonLabelStyle.FontAttributes;
                    }
                }
            }
            else if (e.PropertyName == "CancelButtonBackground" || e.PropertyName == "CancelButtonLabelStyle")
            {
                // Same as the Apply branch, but for the Cancel button.
                if (cancelButton is not null)
                {
                    if (colorPicker.CancelButtonBackground is not null)
                    {
                        cancelButton.Background = colorPicker.CancelButtonBackground;
                    }
                    if (colorPicker.CancelButtonLabelStyle is not null)
                    {
                        cancelButton.TextColor = colorPicker.CancelButtonLabelStyle.TextColor;
                        if (!string.IsNullOrEmpty(colorPicker.CancelButtonLabelStyle.FontFamily))
                        {
                            cancelButton.FontFamily = colorPicker.CancelButtonLabelStyle.FontFamily;
                        }
                        cancelButton.FontSize = colorPicker.CancelButtonLabelStyle.FontSize;
                        cancelButton.FontAttributes = colorPicker.CancelButtonLabelStyle.FontAttributes;
                    }
                }
            }
            else if (e.PropertyName == "SpectrumInputViewLabelStyle")
            {
                if (colorInputView is not null)
                {
                    colorInputView.ApplySpectrumInputViewStyles();
                }
            }
            else if (e.PropertyName == "SelectedColorIconSize")
            {
                if (buttonIconView != null)
                {
                    buttonIconView.WidthRequest = buttonIconView.HeightRequest = colorPicker.SelectedColorIconSize;
                }
            }
            else if (e.PropertyName == "SelectedColorTemplate")
            {
                UpdatePrimaryColorButtonContent();
            }
            else if (e.PropertyName == "IsActionButtonsVisible")
            {
                UpdateActionButtonsVisibility();
                if (colorInputView != null)
                {
                    colorInputView.ColorInputViewPropertyChanged("ShowInputArea");
                }
            }
            else if (e.PropertyName == "DisplayViewHeight")
            {
                if (roundedBorder is not null)
                {
                    roundedBorder.HeightRequest = colorPicker.DisplayViewHeight;
                }
            }
            else if (e.PropertyName == "DisplayViewStroke")
            {
                UpdateDisplayViewBorderStroke();
            }
            else if (e.PropertyName == "DisplayViewStrokeThickness")
            {
                UpdateDisplayViewBorderStroke();
            }
            else if (e.PropertyName == "DisplayViewBackground")
            {
                UpdateRoundedBorderBackground();
            }
            else if (e.PropertyName == "PaletteColumnCount" || e.PropertyName == "PaletteRowCount" || e.PropertyName == "PaletteCellShape" || e.PropertyName == "PaletteCellSize"
                || e.PropertyName == "PaletteRowSpacing" || e.PropertyName == "PaletteColumnSpacing" || e.PropertyName == "PaletteCellCornerRadius")
            {
                // Palette geometry changed, so the cells are generated and drawn again. The
                // palette section is then measured with no size limit and arranged at its desired
                // size right away, so its new size is used at once.
                colorPaletteView?.GenerateColorCells();
                colorPaletteView?.InvalidateDrawable();
                recentColorsView?.InvalidateDrawable();
                colorPaletteVerticalStackLayout?.Measure(double.PositiveInfinity, double.PositiveInfinity);
                colorPaletteVerticalStackLayout?.Arrange(new Microsoft.Maui.Graphics.Rect(0, 0, colorPaletteVerticalStackLayout.DesiredSize.Width, colorPaletteVerticalStackLayout.DesiredSize.Height));
            }
            else if (e.PropertyName == "IsColorModeSwitcherVisible")
            {
                CreateSwitchMode();
            }
            else if (e.PropertyName == "SliderThumbFill" || e.PropertyName == "SliderThumbRadius" || e.PropertyName == "SliderThumbStroke" || e.PropertyName == "SliderThumbStrokeThickness")
            {
                // Updates the thumb style on both sliders, and only once both of them exist.
                if (alphaSlider is not null && hueSlider is not null)
                {
                    alphaSlider!.UpdateSliderProperties();
                    hueSlider!.UpdateSliderProperties();
                }
            }
            else if (e.PropertyName == "SelectionIndicatorRadius" || e.PropertyName == "SelectionIndicatorStroke" || e.PropertyName == "SelectionIndicatorStrokeThickness")
            {
                // Redraws the palette's selection mark and updates the spectrum's indicator
                // together, so the two stay alike.
                if (colorPaletteView is not null && colorSpectrumView is not null)
                {
                    colorPaletteView?.InvalidateDrawable();
                    colorSpectrumView?.UpdateSelectionIndicator();
                }
            }
            else if (e.PropertyName == "DropDownWidth")
            {
                UpdateRoundedBorderWidth();
            }
            else if (e.PropertyName == "AvailableWidth")
            {
                UpdateLayoutWidth();
            }
            else if (e.PropertyName == "ColorSelectedSource")
            {
                // The selection source changed, so the palette, the recent colors and the no-color
                // view all redraw to move the selection highlight.
                if (colorPaletteView != null && recentColorsView != null && noColorView != null)
                {
                    colorPaletteView.InvalidateDrawable();
                    recentColorsView.InvalidateDrawable();
                    noColorView.InvalidateDrawable();
                }
            }
            else if (e.PropertyName == "FlowDirection")
            {
                // A flow direction change rebuilds the display and the layout; see
                // UpdateFlowDirection.
                UpdateFlowDirection();
            }
            else if (e.PropertyName == "SelectedColorButtonHovered")
            {
                if (selectedEffects != null)
                {
                    selectedEffects.HighlightBackground = colorPicker.SelectedColorButtonHovered;
                }
            }
            else if (e.PropertyName == "DropDownButtonHovered")
            {
                if (dropDownEffects != null)
                {
                    dropDownEffects.HighlightBackground = colorPicker.DropDownButtonHovered;
                }
            }
            else if (e.PropertyName == "SelectedColorButtonPressed")
            {
                if (selectedEffects != null && colorButton != null)
                {
                    selectedEffects.RippleBackground = colorPicker.SelectedColorButtonPressed;
                    colorButton.ButtonRippleBackground = colorPicker.SelectedColorButtonPressed;
                }
            }
            else if (e.PropertyName == "DropDownButtonPressed")
            {
                if (dropDownEffects != null)
                {
                    dropDownEffects.RippleBackground = colorPicker.DropDownButtonPressed;
                }
            }
            else if (e.PropertyName == "PaletteColors")
            {
                // Like the geometry branch, but after the immediate layout it also calls
                // InvalidateMeasure, so the parent layout picks up the section's new size.
                colorPaletteView?.GenerateColorCells();
                colorPaletteView?.InvalidateDrawable();

                if (colorPaletteVerticalStackLayout != null)
                {
                    colorPaletteVerticalStackLayout.Measure(double.PositiveInfinity, double.PositiveInfinity);
                    colorPaletteVerticalStackLayout.Arrange(new Microsoft.Maui.Graphics.Rect(0, 0, colorPaletteVerticalStackLayout.DesiredSize.Width, colorPaletteVerticalStackLayout.DesiredSize.Height));
                    colorPaletteVerticalStackLayout.InvalidateMeasure();
                }
            }
        }

        /// <summary>
        /// Works out right-to-left again from the picker and applies it to this view and to the
        /// popup. It then rebuilds both the display button and the editing layout. The order
        /// matters in inline mode: SetupColorButton briefly makes the border the Content, and
        /// SetupColorlayout, which runs second, puts the new layout stack back as Content.
        /// </summary>
        private void UpdateFlowDirection()
        {
            colorPicker.IsRTL = colorPicker.IsRightToLeft();
            FlowDirection = colorPicker.IsRTL ? Microsoft.Maui.FlowDirection.RightToLeft : Microsoft.Maui.FlowDirection.LeftToRight;
            if (popup != null)
            {
                popup.FlowDirection = colorPicker.IsRTL ? Microsoft.Maui.FlowDirection.RightToLeft : Microsoft.Maui.FlowDirection.LeftToRight;
            }
            alphaSlider?.UpdateFlowDirection();
            hueSlider?.CreateCheckerboardPatternForPreview();
            SetupColorButton();
            SetupColorlayout();
        }
        /// <summary>
        /// Apply and Cancel are always hidden inline, whatever IsActionButtonsVisible says.
        /// </summary>
        private void UpdateActionButtonsVisibility()
        {
            if (applyButton is not null && cancelButton is not null)
            {
                applyButton.IsVisible = colorPicker.IsActionButtonsVisible && !colorPicker.IsInline;
                cancelButton.IsVisible = colorPicker.IsActionButtonsVisible && !colorPicker.IsInline;
            }
        }
        /// <summary>
        /// Stroke and thickness are handled together because the divider's width and color depend
        /// on both.
        /// </summary>
        private void UpdateDisplayViewBorderStroke()
        {
            if (roundedBorder != null)
            {
                roundedBorder.Stroke = colorPicker.DisplayViewStroke;
                UpdateRoundedBorderStrokeThickness();
                UpdateRoundedBorderDividerWidth();
            }
        }
        private void DropDownButtonGrid_PointerExited(object? sender, PointerEventArgs e)
        {
        }

        /// <summary>
        /// Releasing the pointer on the drop-down area opens or closes the popup.
        /// </summary>
        private void DropDownButtonGrid_PointerReleased(object? sender, PointerEventArgs e)
        {
            UpdateDropDownTapped();
        }

        private void DropDownButtonGrid_Tapped(object? sender, TappedEventArgs e)
        {
            UpdateDropDownTapped();
        }
        private void DropDownButtonGrid_PointerPressed(object? sender, PointerEventArgs e)
        {
        }
        private void ColorPaletteSwitchMode_PointerPressed(object? sender, PointerEventArgs e)
        {
        }
        /// <summary>
        /// A release on the palette icon sets ColorMode to the other mode and swaps the switcher
        /// icon. The spectrum icon's handler below works the same way.
        /// </summary>
        private void ColorPaletteSwitchMode_PointerReleased(object? sender, PointerEventArgs e)
        {
            UpdateColorMode();
            UpdateTemplate();
        }
        private void ColorPaletteSwitchMode_Tapped(object? sender, TappedEventArgs e)
        {
            UpdateColorMode();
            UpdateTemplate();
        }
        private void ColorSpectrumSwitchMode_PointerPressed(object? sender, PointerEventArgs e)
        {
        }
        private void ColorSpectrumSwitchMode_PointerReleased(object? sender, PointerEventArgs e)
        {
            UpdateColorMode();
            UpdateTemplate();
        }
        private void ColorSpectrumSwitchMode_Tapped(object? sender, TappedEventArgs e)
        {
            UpdateColorMode();
            UpdateTemplate();
        }
        /// <summary>
        /// Handles both the preview button's Clicked event and the tap on an icon image, and leaves
        /// it to the picker what a tap on the preview does.
        /// </summary>
        private void SelectedColorGrid_Tapped(object? sender, EventArgs e)
        {
            colorPicker.OnSelectedColorTapped();
        }
        /// <summary>
        /// After the picker commits the working color, the alpha slider's preview is refreshed to
        /// match it.
        /// </summary>
        private void ApplyButton_Clicked(object sender, EventArgs e)
        {
            colorPicker.ApplyColorSelection();
            UpdateAlphaSliderPreviewColor();
        }
        /// <summary>
        /// Only clears IsOpen. The IsOpen branch of ColorPicker_PropertyChanged then closes the
        /// popup, and Popup_Closed, which takes its roll-back path when action buttons are visible,
        /// puts the working color back to SelectedColor.
        /// </summary>
        private void CancelButton_Clicked(object sender, EventArgs e)
        {
            colorPicker.IsOpen = false;
        }
        /// <summary>
        /// Sets IsOpen through SetValue, so it stays correct even when the popup closed by itself.
        /// In popup mode, with no action buttons and nothing applied yet, closing commits the
        /// working color. In every other case the working color is reset to SelectedColor. The
        /// dependent views refresh on a delay only when the two colors differed, while the spectrum
        /// is refreshed every time. The flag is then cleared for the next opening.
        /// </summary>
        private void Popup_Closed(object sender, EventArgs e)
        {
            colorPicker.SetValue(SfColorPicker.IsOpenProperty, false);
            if (!colorPicker.IsInline && !colorPicker.IsActionButtonsVisible && !isColorApplied)
            {
                colorPicker.ApplyColorSelection();
            }
            else
            {
                if (colorPicker.InternalSelectedColor != colorPicker.SelectedColor)
                {
                    UpdateSpectrumChanges();
                }
                colorPicker.InternalSelectedColor = colorPicker.SelectedColor;
                colorSpectrumView?.OnInternalSelectedColorChanged();
            }
            isColorApplied = false;
        }

        /// <summary>
        /// Does nothing inline. On the first press it builds the popup content if the delayed load
        /// callback has not already done so. It then applies the label styles and button states
        /// again, so current settings appear each time. If the popup is open it closes it directly
        /// and clears IsOpen. If it is closed it sets IsOpen, and the property handler then calls
        /// OpenColorPicker.
        /// </summary>
        private void UpdateDropDownTapped()
        {
            colorPicker.IsRTL = colorPicker.IsRightToLeft();
            if (colorPicker.IsInline) return;
            if (!isPopupInitialized)
            {
                SetupUI();
                isPopupInitialized = true;
            }
            if (colorPicker.IsRTL && popup != null)
            {
                popup.FlowDirection = Microsoft.Maui.FlowDirection.RightToLeft;
            }
            if (popup != null)
            {
                UpdateSpectrumInputViewLabelStyle();
                UpdateCancelButtonTextColor();
                UpdateApplyButtonTextColor();
                if (applyButton != null)
                {
                    UpdateVisualStateForApplyButton(applyButton);
                }
                if (cancelButton != null)
                {
                    UpdateVisualStateForCancelButton(cancelButton);
                }
            }
            if (colorPicker.IsOpen)
            {
                CloseColorPicker();
                colorPicker.IsOpen = false;
            }
            else
            {
                colorPicker.IsOpen = true;
            }
        }

        /// <summary>
        /// Asks the alpha slider, when it exists, to update its preview.
        /// </summary>
        private void UpdateAlphaSliderPreviewColor()
        {
            if (alphaSlider != null)
            {
                alphaSlider.UpdatePreviewColor();
            }
        }
        /// <summary>
        /// Shows the popup anchored to the display border at the picker's PopupRelativePosition
        /// with no offset. The button widths are computed later through the dispatcher, once the
        /// popup content has had a chance to be measured; before that the stack's width is 0 and
        /// ApplyButtonsWidth would do nothing.
        /// </summary>
        private void OpenColorPicker()
        {
            if (popup is not null && roundedBorder is not null)
            {
                popup.ShowRelativeToView(roundedBorder, colorPicker.PopupRelativePosition, 0, 0);
                buttonStack?.Dispatcher.Dispatch(() =>
                {
                    ApplyButtonsWidth();
                });
            }
        }
        /// <summary>
        /// Closes the popup only when it is open, so calling this on a popup that is already
        /// closed, or not yet built, has no effect.
        /// </summary>
        private void CloseColorPicker()
        {
            if (popup is not null && popup.IsOpen)
            {
                popup.IsOpen = false;
            }
        }
        /// <summary>
        /// With a template, the background is painted only when the button has no content;
        /// otherwise the template shows the color itself. Without a template, the overlay gets the
        /// new color and the checkerboard is rebuilt. In both cases the working color is then set
        /// to SelectedColor and the other views are refreshed: the slider and input refresh comes
        /// after a 100 ms delay, the alpha preview at once.
        /// </summary>
        internal void UpdateSelectedColorInButton()
        {
            if (colorPicker.SelectedColorTemplate != null)
            {
                if (colorButton != null && colorButton.Content == null)
                {
                    colorButton.Background = colorPicker.SelectedColor;
                }
            }
            else
            {
                if (colorOverlayBox != null)
                {
                    colorOverlayBox.Background = colorPicker.SelectedColor;
                }
                if (colorButtonPreviewGrid != null)
                {
                    CreateCheckerboardPatternForColorButton();
                }
            }
            colorPicker.InternalSelectedColor = colorPicker.SelectedColor;
            UpdateSpectrumChanges();
            UpdateAlphaSliderPreviewColor();
        }
        /// <summary>
        /// Detaches every handler from the picker, its style objects, the child views and the
        /// gesture recognizers. It then drops the popup and clears isPopupInitialized, so a later
        /// handler attach builds a new popup. Finally it empties and releases the layout sections
        /// and child views. Fields still set are replaced the next time OnHandlerChanged builds the
        /// view.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (colorPicker is not null)
            {
                colorPicker.PropertyChanged -= ColorPicker_PropertyChanged;
                if (colorPicker.RecentColorsLabelStyle is not null)
                {
                    colorPicker.RecentColorsLabelStyle.PropertyChanged -= RecentColorsLabelStyle_PropertyChanged;
                }
                if (colorPicker.SpectrumInputViewLabelStyle is not null)
                {
                    colorPicker.SpectrumInputViewLabelStyle.PropertyChanged -= SpectrumInputViewLabelStyle_PropertyChanged;
                }
                if (colorPicker.CancelButtonLabelStyle is not null)
                {
                    colorPicker.CancelButtonLabelStyle.PropertyChanged -= CancelButtonLabelStyle_PropertyChanged;
                }
                if (colorPicker.ApplyButtonLabelStyle is not null)
                {
                    colorPicker.ApplyButtonLabelStyle.PropertyChanged -= ApplyButtonLabelStyle_PropertyChanged;
                }
                colorInputView?.UnsubscribeEvents();
                alphaSlider?.UnsubscribeEvents();
                hueSlider?.UnsubscribeEvents();
                colorSpectrumView?.UnsubscribeEvents();
                colorPaletteView?.UnsubscribeEvents();
                recentColorsView?.UnsubscribeEvents();
                noColorView?.UnsubscribeEvents();
                colorSpectrumSwitchmode?.UnsubscribeEvents();
                colorPaletteSwitchmode?.UnsubscribeEvents();
                if (colorButton is not null)
                {
                    colorButton.Clicked -= SelectedColorGrid_Tapped;
                }
                if (popup is not null)
                {
                    popup.Closed -= Popup_Closed;
                    popup.ContentTemplate = null;
                    popup = null;
                    isPopupInitialized = false;
                }
                if (applyButton != null)
                {
                    applyButton.Clicked -= ApplyButton_Clicked;
                }
                if (cancelButton != null)
                {
                    cancelButton.Clicked -= CancelButton_Clicked;
                }
                if (buttonIconView != null && buttonIconView.GestureRecognizers.Count > 0)
                {
                    buttonIconView.GestureRecognizers.Clear();
                }
                if (dropDownButtonGrid != null && dropDownButtonGrid.GestureRecognizers.Count > 0)
                {
                    dropDownButtonGrid.GestureRecognizers.Clear();
                }
                if (colorSwitchmodeBorder != null && colorSwitchmodeBorder.GestureRecognizers.Count > 0)
                {
                    colorSwitchmodeBorder.GestureRecognizers.Clear();
                }
                if (colorSpectrumSwitchmodeTapped != null && colorSpectrumSwitchmode != null)
                {
                    colorSpectrumSwitchmodeTapped.PointerPressed -= ColorSpectrumSwitchMode_PointerPressed;
                    colorSpectrumSwitchmodeTapped.PointerReleased -= ColorSpectrumSwitchMode_PointerReleased;
                    colorSpectrumSwitchmode.GestureRecognizers.Remove(colorSpectrumSwitchmodeTapped);
                    colorSpectrumSwitchmodeTapped = null;
                }
                if (colorPaletteSwitchmodeTapped != null && colorPaletteSwitchmode != null)
                {
                    colorPaletteSwitchmodeTapped.PointerPressed -= ColorPaletteSwitchMode_PointerPressed;
                    colorPaletteSwitchmodeTapped.PointerReleased -= ColorPaletteSwitchMode_PointerReleased;
                    colorPaletteSwitchmode.GestureRecognizers.Remove(colorPaletteSwitchmodeTapped);
                    colorPaletteSwitchmodeTapped = null;
                }
                if (dropDownButtonGridTapped != null)
                {
                    dropDownButtonGridTapped.PointerPressed -= DropDownButtonGrid_PointerPressed;
                    dropDownButtonGridTapped.PointerReleased -= DropDownButtonGrid_PointerReleased;
                    dropDownButtonGridTapped.PointerExited -= DropDownButtonGrid_PointerExited;
                    dropDownButtonGridTapped = null;
                }
                Loaded -= OnColorPickerViewLoaded;
                mainVerticalStackLayout?.Children.Clear();
                mainVerticalStackLayout = null;
                colorSpectrumVerticalStackLayout?.Children.Clear();
                colorSpectrumVerticalStackLayout = null;
                colorPaletteVerticalStackLayout?.Children.Clear();
                colorPaletteVerticalStackLayout = null;
                colorSpectrumView?.Children.Clear();
                colorSpectrumView = null;
                colorPaletteView?.Children.Clear();
                colorPaletteView = null;
                hueSlider = null;
                alphaSlider = null;
                colorInputView = null;
                recentColorsView = null;
                noColorView = null;
                applyButton = null;
                cancelButton = null;
            }
        }
        /// <summary>
        /// Runs once, since it removes itself first. It takes the next value of the shared counter
        /// to stagger the delay. After the delay it builds the popup content only if the view is
        /// still loaded and the drop-down has not already built it.
        /// </summary>
        private void OnColorPickerViewLoaded(object? sender, EventArgs e)
        {
            Loaded -= OnColorPickerViewLoaded;
            int currentIndex = Interlocked.Increment(ref initializationIndex);
            var delay = 50 * currentIndex;
            Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(delay), () =>
            {
                if (!IsLoaded)
                {
                    return;
                }
                if (!isPopupInitialized)
                {
                    SetupUI();
                    isPopupInitialized = true;
                }
            });
        }

        /// <summary>
        /// Teardown runs before the base call when the handler goes away, and Content is cleared so
        /// the next attach counts as a fresh start. When a handler arrives and Content is empty, it
        /// sets the flow direction and builds the variant that fits IsInline. Popup mode also
        /// schedules the content to be built in advance after load. A handler change that leaves
        /// Content in place does not rebuild anything.
        /// </summary>
        protected override void OnHandlerChanged()
        {
            if (Handler == null)
            {
                UnsubscribeFromEvents();
                Content = null;
            }
            base.OnHandlerChanged();
            if (Handler != null && Content == null)
            {
                colorPicker.IsRTL = colorPicker.IsRightToLeft();
                FlowDirection = colorPicker.IsRTL ? Microsoft.Maui.FlowDirection.RightToLeft : Microsoft.Maui.FlowDirection.LeftToRight;
                if (!colorPicker.IsInline)
                {
                    SetupColorButton();
                }
                else
                {
                    SetupColorlayout();
                }
                if (!colorPicker.IsInline && !isPopupInitialized)
                {
                    Loaded += OnColorPickerViewLoaded;
                }
            }
        }
    }
}
