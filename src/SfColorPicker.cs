#nullable disable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.Themes;
using System.Windows.Input;
using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The SfColorPicker is a user interface control that allows users to select a color from a palette of colors. 
    /// </summary>
    /// <remarks>
    /// <para><strong>Custom Appearance:</strong></para>
    /// <para>SfColorPicker offers flexible options to tailor its visual presentation to your app's design requirements:</para>
    /// <para>- Use <strong>ColorMode</strong> to choose the default display mode, such as Spectrum or Palette, for improved usability on mobile or desktop.</para>
    /// <para>Example - How to set the color mode to Palette:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ColorMode=&quot;Palette&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ColorMode = ColorPickerMode.Palette };
    /// </code>
    /// </para>
    /// <para>- Enable or disable the <strong>ShowAlphaSlider</strong> property to allow users to fine-tune color opacity based on use case.</para>
    /// <para>Example - How to display the alpha slider option in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ShowAlphaSlider=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ShowAlphaSlider = true };
    /// </code>
    /// </para>
    /// <para>- Show or hide the <strong>ShowInputArea</strong> property to support both guided and freeform color entry, depending on your app's UX priorities.</para>
    /// <para>Example - How to display or hide the input area in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ShowInputArea=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ShowInputArea = true };
    /// </code>
    /// </para>
    /// <para>- Display or collapse the <strong>IsColorModeSwitcherVisible</strong> area to provide a toggle view for alternate color models (e.g., HSV, RGB, Hex).</para>
    /// <para>Example - How to display the color mode switcher in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker IsColorModeSwitcherVisible=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { IsColorModeSwitcherVisible = true };
    /// </code>
    /// </para>
    /// <para>- Toggle the <strong>ShowRecentColors</strong> property to let users reuse previously selected colors.</para>
    /// <para>Example - How to show or hide recent colors in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ShowRecentColors=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ShowRecentColors = true };
    /// </code>
    /// </para>
    /// <para>- If enabled, the <strong>ShowNoColor</strong> property lets users select an "empty" or no-color state, useful for tools like annotation, markup, or overlays.</para>
    /// <para>Example - How to enable transparent color option in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ShowNoColor=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ShowNoColor = true };
    /// </code>
    /// </para>
    /// <para>- Display the <strong>IsActionButtonsVisible</strong> property to enable users to apply or cancel color selection explicitly.</para>
    /// <para>Example - How to display or hide the action buttons in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker IsActionButtonsVisible=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { IsActionButtonsVisible = true };
    /// </code>
    /// </para>
    /// <para>- By setting the <strong>IsInline</strong> property to true, the control can be seamlessly integrated into any layout, styled, and customized according to the app's theme or branding guidelines.</para>
    /// <para>Example - How to enable or disable inline view mode in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker IsInline=&quot;True&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { IsInline = true };
    /// </code>
    /// </para>
    /// <para>This allows for a consistent user experience across the app and enables efficient access to essential picker actions.</para>
    /// <para>Customize the appearance of the picker popup while in pop-up mode. Available options include:</para>
    /// <para>- <strong>PopupBackground</strong></para>
    /// <para>Example - How to customize the background color of the popup in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker PopupBackground=&quot;LightGray&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { PopupBackground = new SolidColorBrush(Colors.LightGray) };
    /// </code>
    /// </para>
    /// <para>- <strong>ApplyButtonBackground</strong></para>
    /// <para>Example - How to customize the background color of the apply button in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ApplyButtonBackground=&quot;LightGray&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ApplyButtonBackground = new SolidColorBrush(Colors.LightGray) };
    /// </code>
    /// </para>
    /// <para>- <strong>ApplyButtonLabelStyle</strong></para>
    /// <para>Example - How to customize the text color of the apply button in the SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ApplyButtonLabelStyle=&quot;{LabelStyle TextColor=Blue}&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { ApplyButtonLabelStyle = new LabelStyle { TextColor = Colors.Blue } };
    /// </code>
    /// </para>
    /// <para>- <strong>CancelButtonBackground</strong></para>
    /// <para>Example - How to customize the background color of the cancel button in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker CancelButtonBackground=&quot;LightGreen&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { CancelButtonBackground = new SolidColorBrush(Colors.LightGreen) };
    /// </code>
    /// </para>
    /// <para>- <strong>CancelButtonLabelStyle</strong></para>
    /// <para>Example - How to customize the text color of the cancel button in the SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker CancelButtonLabelStyle=&quot;{LabelStyle TextColor=Blue}&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { CancelButtonLabelStyle = new LabelStyle { TextColor = Colors.Blue } };
    /// </code>
    /// </para>
    /// <para>- <strong>SpectrumInputViewLabelStyle</strong></para>
    /// <para>Example - How to customize the text color of the input view in spectrum mode in the SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SpectrumInputViewLabelStyle=&quot;{LabelStyle TextColor=Blue}&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SpectrumInputViewLabelStyle = new LabelStyle { TextColor = Colors.Blue } };
    /// </code>
    /// </para>
    /// <para>- <strong>SliderThumbFill</strong></para>
    /// <para>Example - How to customize the fill color of the slider thumb in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SliderThumbFill=&quot;LightBlue&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbFill = new SolidColorBrush(Colors.LightBlue) };
    /// </code>
    /// </para>
    /// <para><strong>Functional Customization:</strong></para>
    /// <para>Enhance usability and behavior of the color picker using additional customization options:</para>
    /// <para>- <strong>SliderThumbStroke</strong></para>
    /// <para>Example - How to customize the stroke color of the slider thumb in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SliderThumbStroke=&quot;LightGray&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbStroke = Colors.LightGray };
    /// </code>
    /// </para>
    /// <para>- <strong>SliderThumbStrokeThickness</strong></para>
    /// <para>Example - How to customize the stroke thickness of the slider thumb in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SliderThumbStrokeThickness=&quot;3&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbStrokeThickness = 3 };
    /// </code>
    /// </para>
    /// <para>- <strong>SliderThumbRadius</strong></para>
    /// <para>Example - How to customize the radius of the slider thumb in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SliderThumbRadius=&quot;3&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbRadius = 3 };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectionIndicatorRadius</strong></para>
    /// <para>Example - How to customize the radius of the selection indicator in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectionIndicatorRadius=&quot;3&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorRadius = 3 };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectionIndicatorStroke</strong></para>
    /// <para>Example - How to customize the stroke color of the selection indicator in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectionIndicatorStroke=&quot;LightGray&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorStroke = Colors.LightGray };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectionIndicatorStrokeThickness</strong></para>
    /// <para>Example - How to customize the stroke thickness of the selection indicator in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectionIndicatorStrokeThickness=&quot;3&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorStrokeThickness = 3 };
    /// </code>
    /// </para>
    /// <para>- <strong>RecentColorsLabelStyle</strong></para>
    /// <para>Example - How to customize the appearance of the recent colors label in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker RecentColorsLabelStyle=&quot;{LabelStyle FontSize=14, FontAttributes=Bold, TextColor=Blue}&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker 
    /// {
    ///     RecentColorsLabelStyle = new LabelStyle 
    ///     { 
    ///         FontSize = 14, 
    ///         FontAttributes = FontAttributes.Bold, 
    ///         TextColor = Colors.Blue 
    ///     } 
    /// };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectedColorIcon</strong></para>
    /// <para>Example - How to set an icon for picker as FontImageSource in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectedColorIcon=&quot;{FontImage FontFamily=FontAwesome, Glyph=&quot;&amp;#xf43b;&quot;}&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorIcon = new FontImageSource { FontFamily = &quot;FontAwesome&quot;, Glyph = &quot;&amp;#xf43b;&quot; } };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectedColorIconSize</strong></para>
    /// <para>Example - How to set the size of the SelectedColorIcon in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectedColorIconSize="30" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorIconSize = 30 };
    /// </code>
    /// </para>
    /// <para>- <strong>SelectedColorTemplate</strong></para>
    /// <para>Example - How to customize the selected color template in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker SelectedColorTemplate="CustomSelectedColorTemplate" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorTemplate = customSelectedColorTemplate };
    /// </code>
    /// </para>
    /// <para>- <strong>DropDownButtonTemplate</strong></para>
    /// <para>Example - How to customize the dropdown button template in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker DropDownButtonTemplate="CustomDropDownButtonTemplate" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { DropDownButtonTemplate = customDropDownButtonTemplate };
    /// </code>
    /// </para>
    /// <para>- <strong>DisplayViewHeight</strong></para>
    /// <para>Example - How to customize the height of the selected color box in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker DisplayViewHeight="30" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewHeight = 30 };
    /// </code>
    /// </para>
    /// <para>- <strong>DisplayViewStroke</strong></para>
    /// <para>Example - How to customize the stroke color of the selected color box in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker DisplayViewStroke="LightGray" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewStroke = Colors.LightGray };
    /// </code>
    /// </para>
    /// <para>- <strong>DisplayViewStrokeThickness</strong></para>
    /// <para>Example - How to customize the stroke thickness of the selected color box in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker DisplayViewStrokeThickness="3" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewStrokeThickness = 3 };
    /// </code>
    /// </para>
    /// <para>- <strong>DropDownWidth</strong></para>
    /// <para>Example - How to customize the width of the dropdown arrow in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker DropDownWidth="48" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { DropDownWidth = 48 };
    /// </code>
    /// </para>
    /// <para>- <strong>PopupRelativePosition</strong></para>
    /// <para>Example - How to open the popup above the color picker in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker PopupRelativePosition="AlignTop" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { PopupRelativePosition = PopupRelativePosition.AlignTop };
    /// </code>
    /// </para>
    /// <para>- <strong>FlowDirection</strong></para>
    /// <para>Example - How to set the flow direction to the color picker in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker FlowDirection="RightToLeft" /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker { FlowDirection = FlowDirection.RightToLeft };
    /// </code>
    /// </para>
    /// <para><strong>Event Handling:</strong></para>
    /// <para>Utilize events to manage color changes and user interactions:</para>
    /// <para>- <strong>ColorChanged Event:</strong> Triggered when the selected color changes. Returns significant event arguments.</para>
    /// <para>Example - How to handle the ColorChanged event in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ColorChanged=&quot;OnColorChanged&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker();
    /// colorPicker.ColorChanged += OnColorChanged;
    /// </code>
    /// </para>
    /// <para>- <strong>ColorChanging Event:</strong> Triggered during color changes. Can be used to cancel color modifications.</para>
    /// <para>Example - How to handle the ColorChanging event in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ColorChanging=&quot;OnColorChanging&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker();
    /// colorPicker.ColorChanging += OnColorChanging;
    /// </code>
    /// </para>
    /// <para>- <strong>ColorSelected Event:</strong> Triggered when a new color is selected.</para>
    /// <para>Example - How to handle the ColorSelected event in SfColorPicker:</para>
    /// <para>
    /// <strong>[XAML]</strong>
    /// <code>
    /// &lt;picker:SfColorPicker ColorSelected=&quot;OnColorSelected&quot; /&gt; 
    /// </code>
    /// <strong>[C#]</strong>
    /// <code>
    /// SfColorPicker colorPicker = new SfColorPicker();
    /// colorPicker.ColorSelected += OnColorSelected;
    /// </code>
    /// </para>
    /// </remarks>
    public class SfColorPicker : SfView, IColorPicker, IParentThemeElement, IThemeElement
    {
        #region Bindable property

        /// <summary>
        /// Identifies the <see cref="SelectedColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(SfColorPicker), Colors.Red, BindingMode.TwoWay, propertyChanged: OnSelectedColorChanged);

        /// <summary>
        /// Identifies the <see cref="InternalSelectedColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty InternalSelectedColorProperty = BindableProperty.Create(nameof(InternalSelectedColor), typeof(Color), typeof(SfColorPicker), null, BindingMode.OneWay, propertyChanged: OnInternalSelectedColorChanged, defaultValueCreator: (bindable) => { return Colors.Transparent; });

        /// <summary>
        /// Identifies the <see cref="IsOpen"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfColorPicker), false, BindingMode.TwoWay, propertyChanged: OnIsOpenChanged);

        /// <summary>
        /// Identifies the <see cref="ShowAlphaSlider"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowAlphaSliderProperty = BindableProperty.Create(nameof(ShowAlphaSlider), typeof(bool), typeof(SfColorPicker), true);

        /// <summary>
        /// Identifies the <see cref="ShowInputArea"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowInputAreaProperty = BindableProperty.Create(nameof(ShowInputArea), typeof(bool), typeof(SfColorPicker), true);

        /// <summary>
        /// Identifies the <see cref="IsColorModeSwitcherVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsColorModeSwitcherVisibleProperty = BindableProperty.Create(nameof(IsColorModeSwitcherVisible), typeof(bool), typeof(SfColorPicker), true);

        /// <summary>
        /// Identifies the <see cref="ShowRecentColors"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowRecentColorsProperty = BindableProperty.Create(nameof(ShowRecentColors), typeof(bool), typeof(SfColorPicker), true);

        /// <summary>
        /// Identifies the <see cref="ShowNoColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowNoColorProperty = BindableProperty.Create(nameof(ShowNoColor), typeof(bool), typeof(SfColorPicker), false);

        /// <summary>
        /// Identifies the <see cref="ColorMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorModeProperty = BindableProperty.Create(nameof(ColorMode), typeof(ColorPickerMode), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return ColorPickerMode.Spectrum; });

        /// <summary>
        /// Identifies the <see cref="PaletteCellShape"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteCellShapeProperty = BindableProperty.Create(nameof(PaletteCellShape), typeof(PaletteCellShape), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return Inputs.PaletteCellShape.Default; });

        /// <summary>
        /// Identifies the <see cref="PaletteCellSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteCellSizeProperty = BindableProperty.Create(nameof(PaletteCellSize), typeof(double), typeof(SfColorPicker), 30.0d, validateValue: (bindable, value) => { return (double)value > 0.0d; });

        /// <summary>
        /// Identifies the <see cref="PaletteCellCornerRadius"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteCellCornerRadiusProperty = BindableProperty.Create(nameof(PaletteCellCornerRadius), typeof(CornerRadius), typeof(SfColorPicker), new CornerRadius(0));

        /// <summary>
        /// Identifies the <see cref="PaletteRowSpacing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteRowSpacingProperty = BindableProperty.Create(nameof(PaletteRowSpacing), typeof(double), typeof(SfColorPicker), 0.0d, validateValue: (bindable, value) => { return (double)value >= 0.0d; });

        /// <summary>
        /// Identifies the <see cref="PaletteColumnSpacing"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteColumnSpacingProperty = BindableProperty.Create(nameof(PaletteColumnSpacing), typeof(double), typeof(SfColorPicker), 0.0d, validateValue: (bindable, value) => { return (double)value >= 0.0d; });

        /// <summary>
        /// Identifies the <see cref="PaletteColors"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteColorsProperty = BindableProperty.Create(nameof(PaletteColors), typeof(ObservableCollection<Color>), typeof(SfColorPicker), null,defaultValueCreator: (bindable) =>
        {
            // The default palette has 10 colors. The default row and column counts are each 10.
            return new ObservableCollection<Color>
            {
                Color.FromArgb("#212121"),
                        Color.FromArgb("#ff0000"),
                        Color.FromArgb("#E91E63"),
                        Color.FromArgb("#9C27B0"),
                        Color.FromArgb("#3F51B5"),
                        Color.FromArgb("#0000ff"),
                        Color.FromArgb("#009688"),
                        Color.FromArgb("#00ff00"),
                        Color.FromArgb("#FFEB3B"),
                        Color.FromArgb("#FF9800"),
            };
        },propertyChanged:OnPaletteColorsChanged);

        /// <summary>
        /// Identifies the <see cref="PaletteRowCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteRowCountProperty = BindableProperty.Create(nameof(PaletteRowCount), typeof(int), typeof(SfColorPicker), 10, validateValue: (bindable, value) => { return (int)value > 0; });

        /// <summary>
        /// Identifies the <see cref="PaletteColumnCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PaletteColumnCountProperty = BindableProperty.Create(nameof(PaletteColumnCount), typeof(int), typeof(SfColorPicker), 10, validateValue: (bindable, value) => { return (int)value > 0; });

        /// <summary>
        /// Identifies the <see cref="ColorChangedCommand"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColorChangedCommandProperty = BindableProperty.Create(nameof(ColorChangedCommand), typeof(ICommand), typeof(SfColorPicker));

        /// <summary>
        /// Identifies the <see cref="IsActionButtonsVisible"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsActionButtonsVisibleProperty = BindableProperty.Create(nameof(IsActionButtonsVisible), typeof(bool), typeof(SfColorPicker), true);

        /// <summary>
        /// Identifies the <see cref="IsInline"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsInlineProperty = BindableProperty.Create(nameof(IsInline), typeof(bool), typeof(SfColorPicker), false, propertyChanged: OnIsInlineChanged);

        /// <summary>
        /// Identifies the <see cref="PopupBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PopupBackgroundProperty = BindableProperty.Create(nameof(PopupBackground), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#EEE8F4")); });

        /// <summary>
        /// Identifies the <see cref="ApplyButtonBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ApplyButtonBackgroundProperty = BindableProperty.Create(nameof(ApplyButtonBackground), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#6750A4")); });

        /// <summary>
        /// Identifies the <see cref="ApplyButtonLabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ApplyButtonLabelStyleProperty = BindableProperty.Create(nameof(ApplyButtonLabelStyle), typeof(LabelStyle),  typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new LabelStyle { TextColor = Color.FromArgb("#FFFFFF") }; });

        /// <summary>
        /// Identifies the <see cref="CancelButtonBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CancelButtonBackgroundProperty = BindableProperty.Create(nameof(CancelButtonBackground), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Identifies the <see cref="CancelButtonLabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty CancelButtonLabelStyleProperty = BindableProperty.Create(nameof(CancelButtonLabelStyle), typeof(LabelStyle), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new LabelStyle { TextColor = Color.FromArgb("#6750A4") }; });

        /// <summary>
        /// Identifies the <see cref="SpectrumInputViewLabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SpectrumInputViewLabelStyleProperty = BindableProperty.Create(nameof(SpectrumInputViewLabelStyle), typeof(LabelStyle), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new LabelStyle(); });

        /// <summary>
        /// Identifies the <see cref="SliderThumbFill"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SliderThumbFillProperty = BindableProperty.Create(nameof(SliderThumbFill), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Identifies the <see cref="SliderThumbStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SliderThumbStrokeProperty = BindableProperty.Create(nameof(SliderThumbStroke), typeof(Color), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return Colors.White; });

        /// <summary>
        /// Identifies the <see cref="SliderThumbStrokeThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SliderThumbStrokeThicknessProperty = BindableProperty.Create(nameof(SliderThumbStrokeThickness), typeof(double), typeof(SfColorPicker), 2.0d);

        /// <summary>
        /// Identifies the <see cref="SliderThumbRadius"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SliderThumbRadiusProperty = BindableProperty.Create(nameof(SliderThumbRadius), typeof(double), typeof(SfColorPicker), 8.0d);
        internal static readonly BindableProperty SliderWidthRequestProperty = BindableProperty.Create(nameof(SliderWidthRequest), typeof(double), typeof(SfColorPicker), 274.0d);
        internal static readonly BindableProperty SliderHeightRequestProperty = BindableProperty.Create(nameof(SliderHeightRequest), typeof(double), typeof(SfColorPicker), 10.0d);
        internal static readonly BindableProperty ColorPreviewBorderWidthRequestProperty = BindableProperty.Create(nameof(ColorPreviewBorderWidthRequest), typeof(double), typeof(SfColorPicker), 40.0d);
        internal static readonly BindableProperty ColorPreviewBorderHeightRequestProperty = BindableProperty.Create(nameof(ColorPreviewBorderHeightRequest), typeof(double), typeof(SfColorPicker), 24.0d);

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorRadius"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorRadiusProperty = BindableProperty.Create(nameof(SelectionIndicatorRadius), typeof(double), typeof(SfColorPicker), 8.0d);

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorStrokeProperty = BindableProperty.Create(nameof(SelectionIndicatorStroke), typeof(Color), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return Colors.Black; });

        /// <summary>
        /// Identifies the <see cref="SelectionIndicatorStrokeThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectionIndicatorStrokeThicknessProperty = BindableProperty.Create(nameof(SelectionIndicatorStrokeThickness), typeof(double), typeof(SfColorPicker), 2.0d);

        /// <summary>
        /// A diagonal gradient from the top-left (LightBlue) to the bottom-right (Blue). The points
        /// are relative to the element's bounds.
        /// </summary>
        internal static readonly BindableProperty ModeSwitcherGradientBackgroundProperty = BindableProperty.Create(nameof(ModeSwitcherGradientBackground), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator:(bindable) =>
        {
            var gradientStopCollection = new GradientStopCollection();
            gradientStopCollection.Add(new GradientStop(Colors.LightBlue, 0f));
            gradientStopCollection.Add(new GradientStop(Colors.Blue, 1f));
            return new LinearGradientBrush(gradientStopCollection, new Point(0, 0), new Point(1, 1));
        });

        /// <summary>
        /// Identifies the <see cref="RecentColorsLabelStyle"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RecentColorsLabelStyleProperty = BindableProperty.Create(nameof(RecentColorsLabelStyle), typeof(LabelStyle), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new LabelStyle(); });

        /// <summary>
        /// Identifies the <see cref="SelectedColorIcon"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedColorIconProperty = BindableProperty.Create(nameof(SelectedColorIcon), typeof(FontImageSource), typeof(SfColorPicker));

        /// <summary>
        /// Identifies the <see cref="SelectedColorIconSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedColorIconSizeProperty = BindableProperty.Create(nameof(SelectedColorIconSize), typeof(double), typeof(SfColorPicker), 24.0d);

        /// <summary>
        /// Identifies the <see cref="SelectedColorTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SelectedColorTemplateProperty = BindableProperty.Create(nameof(SelectedColorTemplate), typeof(DataTemplate), typeof(SfColorPicker));

        /// <summary>
        /// Identifies the <see cref="DropDownButtonTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownButtonTemplateProperty = BindableProperty.Create(nameof(DropDownButtonTemplate), typeof(DataTemplate), typeof(SfColorPicker));

        /// <summary>
        /// Identifies the <see cref="DisplayViewHeight"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayViewHeightProperty = BindableProperty.Create(nameof(DisplayViewHeight), typeof(double), typeof(SfColorPicker), 32.0d);

        /// <summary>
        /// Identifies the <see cref="DisplayViewStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayViewStrokeProperty = BindableProperty.Create(nameof(DisplayViewStroke), typeof(Color), typeof(SfColorPicker), Colors.LightGray);

        /// <summary>
        /// Identifies the <see cref="DisplayViewStrokeThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DisplayViewStrokeThicknessProperty = BindableProperty.Create(nameof(DisplayViewStrokeThickness), typeof(double), typeof(SfColorPicker), 1.0d);

        /// <summary>
        /// Identifies the <see cref="DropDownWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DropDownWidthProperty = BindableProperty.Create(nameof(DropDownWidth), typeof(double), typeof(SfColorPicker), 32.0d);

        /// <summary>
        /// Identifies the <see cref="PopupRelativePosition"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PopupRelativePositionProperty = BindableProperty.Create(nameof(PopupRelativePosition), typeof(PopupRelativePosition), typeof(SfColorPicker), PopupRelativePosition.AlignBottom);

        /// <summary>
        /// Identifies the <see cref="FlowDirection"/> bindable property.
        /// </summary>
        public static readonly new BindableProperty FlowDirectionProperty = BindableProperty.Create(nameof(FlowDirection), typeof(Microsoft.Maui.FlowDirection), typeof(SfColorPicker), Microsoft.Maui.FlowDirection.LeftToRight, BindingMode.Default);
        /// <summary>
        /// Identifies the <see cref="EnableLiquidGlassEffect"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableLiquidGlassEffectProperty = BindableProperty.Create(nameof(EnableLiquidGlassEffect), typeof(bool), typeof(SfColorPicker), false, BindingMode.Default, propertyChanged: OnEnableLiquidGlassEffectChanged);
        #endregion Bindable property

        #region Internal bindableProperty

        internal static readonly BindableProperty AvailableWidthProperty = BindableProperty.Create(nameof(AvailableWidth), typeof(double), typeof(SfColorPicker), default(double));
        /// <summary>
        /// Defaults to None until a source is recorded.
        /// </summary>
        internal static readonly BindableProperty ColorSelectedSourceProperty = BindableProperty.Create(nameof(ColorSelectedSource), typeof(ColorSelectionSource), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => ColorSelectionSource.None);
        internal static readonly BindableProperty AlphaSliderTrackBackgroundProperty = BindableProperty.Create(nameof(AlphaSliderTrackBackground), typeof(Color), typeof(SfColorPicker), Colors.White);
        internal static readonly BindableProperty DropDownIconColorProperty = BindableProperty.Create(nameof(DropDownIconColor), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#49454F")); });
        internal static readonly BindableProperty DisplayViewBackgroundProperty = BindableProperty.Create(nameof(DisplayViewBackground), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#F7F2FB")); });
        internal static readonly BindableProperty CancelButtonTextColorProperty = BindableProperty.Create(nameof(CancelButtonTextColor), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#6750A4")); });
        internal static readonly BindableProperty SpectrumInputViewTextColorProperty = BindableProperty.Create(nameof(SpectrumInputViewTextColor), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#1C1B1F")); });
        internal static readonly BindableProperty CancelButtonBackgroundHoveredProperty = BindableProperty.Create(nameof(CancelButtonBackgroundHovered), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#146750A4")); });
        internal static readonly BindableProperty ApplyButtonBackgroundHoveredProperty = BindableProperty.Create(nameof(ApplyButtonBackgroundHovered), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#735EAB")); });
        internal static readonly BindableProperty ApplyButtonBackgroundPressedProperty = BindableProperty.Create(nameof(ApplyButtonBackgroundPressed), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#7965AF")); });
        internal static readonly BindableProperty ColorSwitchBorderHoveredProperty = BindableProperty.Create(nameof(ColorSwitchBorderHovered), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#79747E")); });
        internal static readonly BindableProperty ColorSwitchBorderPressedProperty = BindableProperty.Create(nameof(ColorSwitchBorderPressed), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#49454F")); });
        internal static readonly BindableProperty SelectedColorButtonHoveredProperty = BindableProperty.Create(nameof(SelectedColorButtonHovered), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#1C1B1F")); });
        internal static readonly BindableProperty DropDownButtonHoveredProperty = BindableProperty.Create(nameof(DropDownButtonHovered), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#1C1B1F")); });
        internal static readonly BindableProperty SelectedColorButtonPressedProperty = BindableProperty.Create(nameof(SelectedColorButtonPressed), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#1C1B1F")); });
        internal static readonly BindableProperty DropDownButtonPressedProperty = BindableProperty.Create(nameof(DropDownButtonPressed), typeof(Brush), typeof(SfColorPicker), null, defaultValueCreator: (bindable) => { return new SolidColorBrush(Color.FromArgb("#1C1B1F")); });
        #endregion

        #region fields
        private ColorPickerView colorPickerView;
        private bool isHandlingColorChange;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfColorPicker"/> class.
        /// </summary>
        public SfColorPicker()
        {
            InitializeThemeResources();
            Initialize();
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Gets or sets the value that indicates the selected colors of the SfColorPicker.
        /// </summary>
        internal Color InternalSelectedColor
        {
            get { return (Color)GetValue(InternalSelectedColorProperty); }
            set { SetValue(InternalSelectedColorProperty, value); }
        }

        internal double SliderWidthRequest
        {
            get { return (double)GetValue(SliderWidthRequestProperty); }
            set { SetValue(SliderWidthRequestProperty, value); }
        }
        internal double SliderHeightRequest
        {
            get { return (double)GetValue(SliderHeightRequestProperty); }
            set { SetValue(SliderHeightRequestProperty, value); }
        }
        internal double ColorPreviewBorderWidthRequest
        {
            get { return (double)GetValue(ColorPreviewBorderWidthRequestProperty); }
            set { SetValue(ColorPreviewBorderWidthRequestProperty, value); }
        }
        internal double ColorPreviewBorderHeightRequest
        {
            get { return (double)GetValue(ColorPreviewBorderHeightRequestProperty); }
            set { SetValue(ColorPreviewBorderHeightRequestProperty, value); }
        }
        internal Brush ModeSwitcherGradientBackground
        {
            get { return (Brush)GetValue(ModeSwitcherGradientBackgroundProperty); }
            set { SetValue(ModeSwitcherGradientBackgroundProperty, value); }
        }
        internal double AvailableWidth
        {
            get { return (double)GetValue(AvailableWidthProperty); }
            set { SetValue(AvailableWidthProperty, value); }
        }
        internal ColorSelectionSource ColorSelectedSource
        {
            get { return (ColorSelectionSource)GetValue(ColorSelectedSourceProperty); }
            set { SetValue(ColorSelectedSourceProperty, value); }
        }
        internal Color AlphaSliderTrackBackground
        {
            get { return (Color)GetValue(AlphaSliderTrackBackgroundProperty); }
            set { SetValue(AlphaSliderTrackBackgroundProperty, value); }
        }
        internal Brush DropDownIconColor
        {
            get { return (Brush)GetValue(DropDownIconColorProperty); }
            set { SetValue(DropDownIconColorProperty, value); }
        }
        internal Brush DisplayViewBackground
        {
            get { return (Brush)GetValue(DisplayViewBackgroundProperty); }
            set { SetValue(DisplayViewBackgroundProperty, value); }
        }
        internal Brush CancelButtonTextColor
        {
            get { return (Brush)GetValue(CancelButtonTextColorProperty); }
            set { SetValue(CancelButtonTextColorProperty, value); }
        }
        internal Brush SpectrumInputViewTextColor
        {
            get { return (Brush)GetValue(SpectrumInputViewTextColorProperty); }
            set { SetValue(SpectrumInputViewTextColorProperty, value); }
        }
        internal Brush CancelButtonBackgroundHovered
        {
            get { return (Brush)GetValue(CancelButtonBackgroundHoveredProperty); }
            set { SetValue(CancelButtonBackgroundHoveredProperty, value); }
        }
        internal Brush ApplyButtonBackgroundHovered
        {
            get { return (Brush)GetValue(ApplyButtonBackgroundHoveredProperty); }
            set { SetValue(ApplyButtonBackgroundHoveredProperty, value); }
        }
        internal Brush ApplyButtonBackgroundPressed
        {
            get { return (Brush)GetValue(ApplyButtonBackgroundPressedProperty); }
            set { SetValue(ApplyButtonBackgroundPressedProperty, value); }
        }
        internal Brush ColorSwitchBorderHovered
        {
            get { return (Brush)GetValue(ColorSwitchBorderHoveredProperty); }
            set { SetValue(ColorSwitchBorderHoveredProperty, value); }
        }
        internal Brush ColorSwitchBorderPressed
        {
            get { return (Brush)GetValue(ColorSwitchBorderPressedProperty); }
            set { SetValue(ColorSwitchBorderPressedProperty, value); }
        }
        internal Brush SelectedColorButtonHovered
        {
            get { return (Brush)GetValue(SelectedColorButtonHoveredProperty); }
            set { SetValue(SelectedColorButtonHoveredProperty, value); }
        }
        internal Brush DropDownButtonHovered
        {
            get { return (Brush)GetValue(DropDownButtonHoveredProperty); }
            set { SetValue(DropDownButtonHoveredProperty, value); }
        }
        internal Brush SelectedColorButtonPressed
        {
            get { return (Brush)GetValue(SelectedColorButtonPressedProperty); }
            set { SetValue(SelectedColorButtonPressedProperty, value); }
        }
        internal Brush DropDownButtonPressed
        {
            get { return (Brush)GetValue(DropDownButtonPressedProperty); }
            set { SetValue(DropDownButtonPressedProperty, value); }
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the value that indicates the selected colors of the <see cref="SfColorPicker" />.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property indicates the default color of the picker. This property supports both one-way and two-way bindings.
        /// </para>
        /// <para>
        /// Example - How to set the selected color in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;syncfusion:SfColorPicker SelectedColor="Aqua" /&gt;
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectedColor = Colors.Aqua };
        /// </code>
        /// </para>
        /// </remarks>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }



        /// <summary>
        /// Gets or sets a value indicating whether the color picker popup is currently open.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property controls the visibility of the color picker popup when the control is in non-inline mode.
        /// When set to <c>true</c>, the popup is displayed. When set to <c>false</c>, the popup is hidden.
        /// This property supports two-way binding using <see cref="BindingMode.TwoWay" />.
        /// </para>
        /// <para>
        /// Example - How to open the IsOpen popup view during view loading:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker IsOpen="True" /&gt;
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { IsOpen = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicates whether to display alpha slider in the <see cref="SfColorPicker"/>.
        /// </summary>
        /// <remarks>
        /// <para>This property Gets or sets a value indicating whether to include the alpha component in the color. When this property is set to <c>true</c>, the alpha component is included in the color.</para>
        /// <para>
        /// Example - How to display or hide alpha slider in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ShowAlphaSlider=&quot;True&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ShowAlphaSlider = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool ShowAlphaSlider
        {
            get { return (bool)GetValue(ShowAlphaSliderProperty); }
            set { SetValue(ShowAlphaSliderProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicates whether to display input area in the <see cref="SfColorPicker"/>.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property allows for both guided and freeform color entry.
        /// </para>
        /// <para>
        /// Example - How to display or hide input area in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ShowInputArea=&quot;True&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ShowInputArea = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool ShowInputArea
        {
            get { return (bool)GetValue(ShowInputAreaProperty); }
            set { SetValue(ShowInputAreaProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicates whether to display color mode switcher in the <see cref="SfColorPicker"/>.
        /// </summary>
        /// <remarks>
        /// <para>This property provides a toggle view for alternate color models like HSV, RGB, and Hex.</para>
        /// <para>
        /// Example - How to display or hide color mode switcher view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker IsColorModeSwitcherVisible=&quot;True&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { IsColorModeSwitcherVisible = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool IsColorModeSwitcherVisible
        {
            get { return (bool)GetValue(IsColorModeSwitcherVisibleProperty); }
            set { SetValue(IsColorModeSwitcherVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether recently used colors are available for quick access.
        /// </summary>
        /// <remarks>
        /// This property provides a list of recently selected colors, allowing users to quickly choose previously used colors without navigating through the full color picker interface.
        /// <para>This property gets or sets a boolean value indicating whether to display recent colors in the <see cref="SfColorPicker"/>.</para>
        /// <para>
        /// Example - How to display or hide recent color in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ShowRecentColors=&quot;True&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ShowRecentColors = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool ShowRecentColors
        {
            get { return (bool)GetValue(ShowRecentColorsProperty); }
            set { SetValue(ShowRecentColorsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display no color mode in the <see cref="SfColorPicker"/>.
        /// </summary>
        /// <remarks>
        /// <para>This property enables users to select an "empty" state, indicating no color. This property gets or sets a value whether to display empty in the <see cref="SfColorPicker"/>.
        /// This feature is useful for workflows requiring tools like annotation or markup.</para>
        /// <para>
        /// Example - How to display or hide transparent color in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ShowNoColor=&quot;True&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ShowNoColor = true };
        /// </code>
        /// </para>
        /// </remarks>
        public bool ShowNoColor
        {
            get { return (bool)GetValue(ShowNoColorProperty); }
            set { SetValue(ShowNoColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color picker mode for the <see cref="SfColorPicker" />.
        /// </summary>
        /// <remarks>
        /// This property supports two modes: <see cref="ColorPickerMode.Spectrum"/> for advanced selection and
        /// <see cref="ColorPickerMode.Palette"/> for a predefined set of colors.
        /// <para>
        /// Example - How to set the color mode to palette:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ColorMode=&quot;Palette&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ColorMode = ColorPickerMode.Palette };
        /// </code>
        /// </para>
        /// </remarks>
        public ColorPickerMode ColorMode
        {
            get { return (ColorPickerMode)GetValue(ColorModeProperty); }
            set { SetValue(ColorModeProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value that indicates the shape used for swatches in the color picker.
        /// </summary>
        /// <remarks>
        /// This property defines the visual shape of color swatches within the color picker, allowing customization of their appearance.
        /// <para>
        /// Example - How to set the shape of the palette cells in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteCellShape=&quot;Ellipse&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteCellShape = PaletteCellShape.Ellipse };
        /// </code>
        /// </para>
        /// </remarks>
        public PaletteCellShape PaletteCellShape
        {
            get { return (PaletteCellShape)GetValue(PaletteCellShapeProperty); }
            set { SetValue(PaletteCellShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the side length of each colored square in the color picker.
        /// </summary>
        /// <remarks>
        /// This property defines the width and height of each square representing a color in the color picker, allowing customization of the size of the color swatches.
        /// <para>
        /// Example - How to set the size of the palette cells in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteCellSize=&quot;30&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteCellSize = 30 };
        /// </code>
        /// </para>
        /// </remarks>
        public double PaletteCellSize
        {
            get { return (double)GetValue(PaletteCellSizeProperty); }
            set { SetValue(PaletteCellSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the corner radius of the palette cells in the color picker.
        /// </summary>
        /// <remarks>
        /// This property allows you to customize the corner radius of each color square in the picker, applicable when <see cref="PaletteCellShape"/> is set to Square or Rectangle.
        /// <para>
        /// Example - How to customize the corner radius of the palette cells in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteCellCornerRadius=&quot;8,8,8,8&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteCellCornerRadius = new CornerRadius(8) };
        /// </code>
        /// </para>
        /// </remarks>
        public CornerRadius PaletteCellCornerRadius
        {
            get { return (CornerRadius)GetValue(PaletteCellCornerRadiusProperty); }
            set { SetValue(PaletteCellCornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the spacing between palette rows in the color picker. Default value is 0.
        /// </summary>
        /// <remarks>
        /// This property controls the vertical spacing (in pixels) between rows of color swatches. A value of 0 means no spacing, and the palette is laid out tightly.
        /// <para>
        /// Example - How to set the spacing between palette rows in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteRowSpacing=&quot;10&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteRowSpacing = 10 };
        /// </code>
        /// </para>
        /// </remarks>
        public double PaletteRowSpacing
        {
            get { return (double)GetValue(PaletteRowSpacingProperty); }
            set { SetValue(PaletteRowSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the spacing between palette columns in the color picker. Default value is 0.
        /// </summary>
        /// <remarks>
        /// This property controls the horizontal spacing (in pixels) between columns of color swatches. A value of 0 means no spacing, and the palette is laid out tightly.
        /// <para>
        /// Example - How to set the spacing between palette columns in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteColumnSpacing=&quot;15&quot; /&gt;
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteColumnSpacing = 15 };
        /// </code>
        /// </para>
        /// </remarks>
        public double PaletteColumnSpacing
        {
            get { return (double)GetValue(PaletteColumnSpacingProperty); }
            set { SetValue(PaletteColumnSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the collection of color values for regular palette cells displayed in the color picker.
        /// </summary>
        /// <remarks>
        /// This property defines the colors shown in the palette view, allowing users to select from a predefined set of colors.
        /// <para>
        /// Example - How to set the collection of color values for regular palette cells in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker
        /// {
        ///     PaletteColors = new ObservableCollection&lt;Color&gt;
        ///     {
        ///         Colors.Green,
        ///         Colors.BlueViolet,
        ///         Colors.DarkOrange,
        ///         Colors.OrangeRed,
        ///         Colors.FloralWhite,
        ///         Colors.PaleGreen,
        ///         Colors.RosyBrown,
        ///         Color.FromArgb("#5FADDF"),
        ///         Color.FromArgb("#7CB342"),
        ///         Color.FromArgb("#5D4037"),
        ///         Color.FromArgb("#BDBDBD"),
        ///         Color.FromArgb("#FFF59D"),
        ///         Color.FromArgb("#FFAB91"),
        ///         Color.FromArgb("#81C784"),
        ///         Color.FromArgb("#64B5F6"),
        ///         Color.FromArgb("#7286DE"),
        ///         Color.FromArgb("#607D8B"),
        ///         Color.FromArgb("#1976D2"),
        ///         Color.FromArgb("#673AB7"),
        ///         Color.FromArgb("#E64A19"),
        ///         Color.FromArgb("#FFC107"),
        ///         Color.FromArgb("#0288D1"),
        ///         Color.FromArgb("#4DD0E1"),
        ///         Color.FromArgb("#E91E63"),
        ///         Color.FromArgb("#3F51B5"),
        ///         Color.FromArgb("#00796B"),
        ///         Color.FromArgb("#CDDC39"),
        ///         Color.FromArgb("#00B0FF"),
        ///         Color.FromArgb("#009688"),
        ///         Color.FromArgb("#029702"),
        ///         Color.FromArgb("#4FC3F7"),
        ///         Color.FromArgb("#DCE775"),
        ///         Color.FromArgb("#F06292"),
        ///         Color.FromArgb("#FF5722"),
        ///         Color.FromArgb("#FFA000"),
        ///         Color.FromArgb("#C62828"),
        ///         Color.FromArgb("#FFEB3B"),
        ///         Color.FromArgb("#DDE775"),
        ///         Color.FromArgb("#03A9F4"),
        ///         Color.FromArgb("#E1BEE7"),
        ///         Color.FromArgb("#FF5252"),
        ///         Color.FromArgb("#FFA726"),
        ///         Color.FromArgb("#FF7043"),
        ///         Color.FromArgb("#D500F9"),
        ///         Color.FromArgb("#8BC34A"),
        ///         Color.FromArgb("#F3E5F5"),
        ///         Color.FromArgb("#00BCD4"),
        ///         Color.FromArgb("#D81B60"),
        ///         Color.FromArgb("#F57C00"),
        ///         Color.FromArgb("#FF5722"),
        ///         Color.FromArgb("#FFF176"),
        ///         Color.FromArgb("#BA68C8"),
        ///         Color.FromArgb("#3F51B5"),
        ///         Color.FromArgb("#3949AB"),
        ///         Color.FromArgb("#039BE5"),
        ///         Color.FromArgb("#FB8C00"),
        ///         Color.FromArgb("#FFE082"),
        ///         Color.FromArgb("#B2EBF2"),
        ///         Color.FromArgb("#80CBC4"),
        ///         Color.FromArgb("#26C6DA"),
        ///         Color.FromArgb("#FF9100"),
        ///         Color.FromArgb("#FFA726"),
        ///         Color.FromArgb("#FFAB40"),
        ///         Color.FromArgb("#FF8A65"),
        ///         Color.FromArgb("#FF80AB"),
        ///         Color.FromArgb("#F44336"),
        ///         Color.FromArgb("#689F38"),
        ///         Color.FromArgb("#8BC34A"),
        ///         Color.FromArgb("#795548"),
        ///         Color.FromArgb("#616161"),
        ///         Color.FromArgb("#E65100"),
        ///         Color.FromArgb("#F4511E"),
        ///         Color.FromArgb("#BF360C"),
        ///         Color.FromArgb("#1976D2"),
        ///         Color.FromArgb("#039BE5"),
        ///         Color.FromArgb("#BF360C"),
        ///         Color.FromArgb("#C51162"),
        ///         Color.FromArgb("#FFFF8D"),
        ///         Color.FromArgb("#FFD54F"),
        ///         Color.FromArgb("#FFFF00"),
        ///         Color.FromArgb("#FF9100"),
        ///         Color.FromArgb("#2196F3"),
        ///         Color.FromArgb("#80DEEA"),
        ///         Color.FromArgb("#00B0FF"),
        ///         Color.FromArgb("#FAFAFA"),
        ///         Color.FromArgb("#8C9EFF"),
        ///         Color.FromArgb("#FF1744"),
        ///         Color.FromArgb("#00E676"),
        ///         Color.FromArgb("#607D8B"),
        ///         Color.FromArgb("#F5F5F5"),
        ///         Color.FromArgb("#B0BEC5"),
        ///         Color.FromArgb("#EEFF41"),
        ///         Color.FromArgb("#9E9E9E"),
        ///         Color.FromArgb("#4DB6AC"),
        ///         Color.FromArgb("#FFF176"),
        ///         Color.FromArgb("#FF8F00"),
        ///         Color.FromArgb("#20B2AA"),
        ///         Color.FromArgb("#80DEEA"),
        ///         Color.FromArgb("#E65100"),
        ///         Color.FromArgb("#FF80AB"),
        ///         Color.FromArgb("#EA80FC"),
        ///         Color.FromArgb("#F9A825"),
        ///         Color.FromArgb("#64DD17"),
        ///         Color.FromArgb("#FFFF00"),
        ///         Color.FromArgb("#40C4FF"),
        ///         Color.FromArgb("#FFA726"),
        ///         Color.FromArgb("#29B6F6"),
        ///         Color.FromArgb("#FF9800"),
        ///         Color.FromArgb("#1DE9B6"),
        ///         Color.FromArgb("#1DE9B6"),
        ///         Color.FromArgb("#3F51B5"),
        ///         Color.FromArgb("#7C4DFF"),
        ///         Color.FromArgb("#00C853"),
        ///         Color.FromArgb("#009688"),
        ///         Color.FromArgb("#FF4081"),
        ///         Color.FromArgb("#FFD54F"),
        ///         Color.FromArgb("#F8BBD0"),
        ///         Color.FromArgb("#FFFF00"),
        ///         Color.FromArgb("#191970"),
        ///         Color.FromArgb("#F50057"),
        ///         Color.FromArgb("#4CAF50"),
        ///         Color.FromArgb("#80D8FF"),
        ///         Color.FromArgb("#EA80FC"),
        ///         Color.FromArgb("#EF5350"),
        ///         Color.FromArgb("#E91E63"),
        ///         Color.FromArgb("#FB8C00"),
        ///         Color.FromArgb("#E53935"),
        ///         Color.FromArgb("#330033"),
        ///         Color.FromArgb("#00BFA5"),
        ///         Color.FromArgb("#FDD835"),
        ///         Color.FromArgb("#FF9800"),
        ///         Color.FromArgb("#E040FB"),
        ///         Color.FromArgb("#DD2C00"),
        ///         Color.FromArgb("#FFB74D"),
        ///         Color.FromArgb("#DD2C00"),
        ///         Color.FromArgb("#FF6E40"),
        ///         Color.FromArgb("#1DE9B6"),
        ///         Color.FromArgb("#8F00FF"),
        ///         Color.FromArgb("#C6FF00"),
        ///         Color.FromArgb("#FF8A80"),
        ///         Color.FromArgb("#FFFF8D"),
        ///         Color.FromArgb("#FF8F00"),
        ///         Color.FromArgb("#0288D1"),
        ///         Color.FromArgb("#B388FF"),
        ///         Color.FromArgb("#1B5E20"),
        ///         Color.FromArgb("#FFAB40"),
        ///         Color.FromArgb("#FFF59D")
        ///      },PaletteRowCount=10, PaletteColumnCount=10
        /// };
        /// </code>
        /// </para>
        /// </remarks>
        public ObservableCollection<Color> PaletteColors
        {
            get { return (ObservableCollection<Color>)GetValue(PaletteColorsProperty); }
            set { SetValue(PaletteColorsProperty, value); }
        }
        /// <summary>
        /// Gets or sets the number of palette rows visible in the palette view of the color picker.
        /// </summary>
        /// <remarks>
        /// Controls the number of rows of colors displayed in the palette view, useful for responsive layouts and adaptive designs that need to fit colors in dynamically changing display spaces.
        ///<para>
        /// Example - How to set the number of color value rows to view within the palette view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteRowCount=&quot;10&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteRowCount = 10 };
        /// </code>
        /// </para>
        /// </remarks>
        public int PaletteRowCount
        {
            get { return (int)GetValue(PaletteRowCountProperty); }
            set { SetValue(PaletteRowCountProperty, value); }
        }
        /// <summary>
        /// Gets or sets the number of palette columns visible in the palette view of the color picker.
        /// </summary>
        /// <remarks>
        /// Controls the number of columns of colors displayed in the palette view, useful for responsive layouts and adaptive designs that need to fit colors in dynamically changing display spaces.
        ///<para>
        /// Example - How to set the number of color value columns to view within the palette view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PaletteColumnCount=&quot;10&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PaletteColumnCount = 10 };
        /// </code>
        /// </para>
        /// </remarks>
        public int PaletteColumnCount
        {
            get { return (int)GetValue(PaletteColumnCountProperty); }
            set { SetValue(PaletteColumnCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command to be executed when the color changes in the <see cref="SfColorPicker" />.
        /// </summary>
        /// <remarks>
        /// This command is executed with the selected color as its parameter whenever a color selection is applied, allowing you to handle color updates in MVVM patterns by binding a <see cref="ICommand"/>.
        ///<para>
        /// Example - How to attach the command to SfColorPicker
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ColorChangedCommand=&quot;{Binding ColorChangedCommand}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ColorChangedCommand = new Command&lt;Color&gt;(color =&gt; { }) };
        /// </code>
        /// </para>
        /// </remarks>
        ///
        public ICommand ColorChangedCommand
        {
            get { return (ICommand)GetValue(ColorChangedCommandProperty); }
            set { SetValue(ColorChangedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the action buttons (OK and Cancel) should be visible in the color picker interface.
        /// </summary>
        /// <remarks>
        /// This property controls the visibility of OK and Cancel buttons in the color picker popup or view, allowing for more compact configurations when set to false.
        ///<para>
        /// Example - How to show or not to show the action buttons in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker IsActionButtonsVisible=&quot;False&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { IsActionButtonsVisible = false };
        /// </code>
        /// </para>
        /// </remarks>
        public bool IsActionButtonsVisible
        {
            get { return (bool)GetValue(IsActionButtonsVisibleProperty); }
            set { SetValue(IsActionButtonsVisibleProperty, value); }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the color picker is displayed inline within the document or page.
        /// </summary>
        /// <remarks>
        /// This property controls the layout and positioning of the color picker within the UI. When set to true, the color picker integrates directly into the page content, rather than appearing as a standalone popup or modal. Use this setting to match the flow and design of your app’s UI.
        ///<para>
        /// Example - How to enable or disable the inline view mode in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker IsInline=&quot;False&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { IsInline = false };
        /// </code>
        /// </para>
        /// </remarks>
        public bool IsInline
        {
            get { return (bool)GetValue(IsInlineProperty); }
            set { SetValue(IsInlineProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background color of the popup view in the color picker.
        /// </summary>
        /// <remarks>
        /// This property applies when the color picker is shown as a popup, enabling visual customization of the popup area.
        /// Supports solid colors as well as <see cref="LinearGradientBrush"/> and
        /// <see cref="RadialGradientBrush"/> for richer, multi-stop styling options in
        /// modern, customized user interfaces.
        ///<para>
        /// Example - How to customize the background color of the popup view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PopupBackground=&quot;#EEE8F4&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PopupBackground = new SolidColorBrush(Color.FromArgb("#EEE8F4")) };
        /// </code>
        /// </para>
        /// </remarks>
        public Brush PopupBackground
        {
            get { return (Brush)GetValue(PopupBackgroundProperty); }
            set { SetValue(PopupBackgroundProperty, value); }
        }
        /// <summary>
        /// Gets or sets the background color of the apply button located at the bottom of the popup in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the color of the Apply button, which appears in the footer section when the color picker is displayed as a popup. Supports solid colors as well as <see cref="LinearGradientBrush"/> and
        /// <see cref="RadialGradientBrush"/> for richer, multi-stop styling options in
        /// modern, customized user interfaces.
        ///<para>
        /// Example - How to customize the background color of the apply button at bottom of the popup view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ApplyButtonBackground=&quot;#6750A4&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ApplyButtonBackground = new SolidColorBrush(Color.FromArgb("#6750A4")) };
        /// </code>
        /// </para>
        /// </remarks>
        public Brush ApplyButtonBackground
        {
            get { return (Brush)GetValue(ApplyButtonBackgroundProperty); }
            set { SetValue(ApplyButtonBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style for the apply button text in the color picker popup.
        /// </summary>
        /// <remarks>This property controls the appearance of the text on the apply button, including font size, color, style, and other visual attributes, allowing customization of the apply button's appearance.
        ///<para>
        /// Example - How to customize the text color of the apply button in bottom of the popup view:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker ApplyButtonLabelStyle=&quot;{picker:LabelStyle TextColor=White}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { ApplyButtonLabelStyle = new LabelStyle { TextColor = Color.FromArgb("#FFFFFF")}
        /// };
        /// </code>
        /// </para>
        /// </remarks>
      
        public LabelStyle ApplyButtonLabelStyle
        {
            get { return (LabelStyle)GetValue(ApplyButtonLabelStyleProperty); }
            set { SetValue(ApplyButtonLabelStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background color of the cancel button located at the bottom of the popup in the color picker.
        /// </summary>
        /// <remarks>This property is used to change the color of the Cancel button, which appears in the footer section when the color picker is displayed as a popup. Supports solid colors as well as <see cref="LinearGradientBrush"/> and
        /// <see cref="RadialGradientBrush"/> for richer, multi-stop styling options in
        /// modern, customized user interfaces.
        ///<para>
        /// Example - How to customize the background color of the cancel button at bottom of the popup view in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker CancelButtonBackground=&quot;LightGray&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { CancelButtonBackground = new SolidColorBrush(Colors.LightGray) };
        /// </code>
        /// </para>
        /// </remarks>
        public Brush CancelButtonBackground
        {
            get { return (Brush)GetValue(CancelButtonBackgroundProperty); }
            set { SetValue(CancelButtonBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style for the cancel button text in the color picker popup.
        /// </summary>
        /// <remarks>This property controls the appearance of the text on the cancel button, including font size, color, style, and other visual attributes, allowing customization of the cancel button's appearance.
        ///<para>
        /// Example - How to customize the text color of the cancel button in bottom of the popup view:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker CancelButtonLabelStyle=&quot;{picker:LabelStyle TextColor=Blue}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { CancelButtonLabelStyle = new LabelStyle { TextColor = Color.FromArgb("#6750A4")}
        /// };
        /// </code>
        /// </para>
        /// </remarks>
     
        public LabelStyle CancelButtonLabelStyle
        {
            get { return (LabelStyle)GetValue(CancelButtonLabelStyleProperty); }
            set { SetValue(CancelButtonLabelStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style for the input view text color in the color picker when it's in the spectrum mode.
        /// </summary>
        /// <remarks>This property controls the appearance of the text on the spectrum view, including font size, color, style, and other visual attributes, allowing customization of the spectrum view's appearance.
        ///<para>
        /// Example - How to customize the text color of the input view text when it is in the spectrum mode:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SpectrumInputViewLabelStyle=&quot;{picker:LabelStyle TextColor=Blue}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SpectrumInputViewLabelStyle = new LabelStyle { TextColor = Color.FromArgb("#6750A4")}
        /// };
        /// </code>
        /// </para>
        /// </remarks>
        
        public LabelStyle SpectrumInputViewLabelStyle
        {
            get { return (LabelStyle)GetValue(SpectrumInputViewLabelStyleProperty); }
            set { SetValue(SpectrumInputViewLabelStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background color for the thumb of the slider in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the background color of the slider thumb. The thumb is the circle the user presses to determine the current value. Supports solid colors as well as
        /// <see cref="LinearGradientBrush"/> and
        /// <see cref="RadialGradientBrush"/> for richer, multi-stop styling options in
        /// modern, customized user interfaces.
        ///<para>
        /// Example - How to customize the background color of the slider thumb in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SliderThumbFill=&quot;LightBlue&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbFill = new SolidColorBrush(Colors.LightBlue) };
        /// </code>
        /// </para>
        /// </remarks>
        public Brush SliderThumbFill
        {
            get { return (Brush)GetValue(SliderThumbFillProperty); }
            set { SetValue(SliderThumbFillProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the thumb stroke of the slider in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the background color of the stroke surrounding the slider thumb. Supports colors only.
        /// <para>
        /// Example - How to customize the stroke color of the slider thumb in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SliderThumbStroke=&quot;LightGray&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbStroke = Colors.LightGray };
        /// </code>
        /// </para>
        /// </remarks>
        public Color SliderThumbStroke
        {
            get { return (Color)GetValue(SliderThumbStrokeProperty); }
            set { SetValue(SliderThumbStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the thumb stroke of the slider in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the stroke thickness, which is the outline thickness surrounding the slider thumb.
        /// <para>
        /// Example - How to customize the stroke thickness of the slider thumb in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SliderThumbStrokeThickness=&quot;3&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbStrokeThickness = 3 };
        /// </code>
        /// </para>
        /// </remarks>
        public double SliderThumbStrokeThickness
        {
            get { return (double)GetValue(SliderThumbStrokeThicknessProperty); }
            set { SetValue(SliderThumbStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the radius of the thumb of the slider in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the size of the circle slider thumb. The thumb is the circle the user presses to determine the current value.
        /// <para>
        /// Example - How to customize the radius of the slider thumb in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SliderThumbRadius=&quot;3&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SliderThumbRadius = 3 };
        /// </code>
        /// </para>
        /// </remarks>
        public double SliderThumbRadius
        {
            get { return (double)GetValue(SliderThumbRadiusProperty); }
            set { SetValue(SliderThumbRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the radius of the selection indicator for the "ColorView" in spectrum mode and the "RecentColorView" in palette mode or the color view in scroll view in both modes.
        /// </summary>
        /// <remarks>
        /// This property is used to change the size of the selection indicator circle.
        /// <para>
        /// Example - How to customize the radius of the selection indicator in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectionIndicatorRadius=&quot;3&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorRadius = 3 };
        /// </code>
        /// </para>
        /// </remarks>
        public double SelectionIndicatorRadius
        {
            get { return (double)GetValue(SelectionIndicatorRadiusProperty); }
            set { SetValue(SelectionIndicatorRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke color for the selection indicator in spectrum mode and the "ColorView" or "RecentColorView" in both modes.
        /// </summary>
        /// <remarks>
        /// This property is used to change the stroke indicator, which appears as a highlighted border or overlay on swatches and color areas to show what color is currently selected by the user.
        /// <para>
        /// Example - How to customize the stroke color of the selection indicator in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectionIndicatorStroke=&quot;LightGray&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorStroke = Colors.LightGray };
        /// </code>
        /// </para>
        /// </remarks>
        public Color SelectionIndicatorStroke
        {
            get { return (Color)GetValue(SelectionIndicatorStrokeProperty); }
            set { SetValue(SelectionIndicatorStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke thickness for the selection indicator in spectrum mode and the "ColorView" or "RecentColorView" in both modes.
        /// </summary>
        /// <remarks>
        /// This property is used to change the stroke indicator, which appears as a highlighted border or overlay on swatches and color areas to show what color is currently selected by the user.
        /// <para>
        /// Example - How to customize the stroke thickness of the selection indicator in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectionIndicatorStrokeThickness=&quot;3&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectionIndicatorStrokeThickness = 3 };
        /// </code>
        /// </para>
        /// </remarks>
        public double SelectionIndicatorStrokeThickness
        {
            get { return (double)GetValue(SelectionIndicatorStrokeThicknessProperty); }
            set { SetValue(SelectionIndicatorStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets a style for the recent colors label in the color picker popup or view.
        /// </summary>
        /// <remarks>This property controls the appearance of the text for the recent colors title label, including font size, color, style, and other visual attributes, allowing customization of the recent colors label's appearance.
        ///<para>
        /// Example - How to customize the text appearance of the recent colors title in view:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker RecentColorsLabelStyle=&quot;{LabelStyle FontSize=14, FontAttributes=Bold, TextColor=Blue}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker 
        /// {
        ///     RecentColorsLabelStyle = new LabelStyle 
        ///     { 
        ///         FontSize = 14, 
        ///         FontAttributes = FontAttributes.Bold, 
        ///         TextColor = Colors.Blue 
        ///     } 
        /// };
        /// </code>
        /// </para>
        /// </remarks>
        
        public LabelStyle RecentColorsLabelStyle
        {
            get { return (LabelStyle)GetValue(RecentColorsLabelStyleProperty); }
            set { SetValue(RecentColorsLabelStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon to be displayed for the selected color in the color picker.
        /// </summary>
        /// <remarks>
        /// This property allows you to set a custom icon that will be shown in the selected color view of the color picker to represent the currently selected color.
        /// <para>
        /// Example - How to display the icon for selected color view as FontImageSource in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectedColorIcon=&quot;{FontImage FontFamily=FontAwesome, Glyph=&quot;&amp;#xf43b;&quot;}&quot; /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorIcon = new FontImageSource { FontFamily = &quot;FontAwesome&quot;, Glyph = &quot;&amp;#xf43b;&quot; } };
        /// </code>
        /// </para>
        /// </remarks>
        public FontImageSource SelectedColorIcon
        {
            get { return (FontImageSource)GetValue(SelectedColorIconProperty); }
            set { SetValue(SelectedColorIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the selected color icon in the color picker.
        /// </summary>
        /// <remarks>
        /// This property allows you to adjust the size of the selected color icon, which represents the currently selected color in the color picker. The size can be specified in pixels.
        /// <para>
        /// Example - How to set the size of the SelectedColorIcon in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectedColorIconSize="30" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorIconSize = 30 };
        /// </code>
        /// </para>
        /// </remarks>
        public double SelectedColorIconSize
        {
            get { return (double)GetValue(SelectedColorIconSizeProperty); }
            set { SetValue(SelectedColorIconSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for the icon that appears in the selected color view of the <see cref="SfColorPicker" /> control.
        /// </summary>
        /// <remarks>
        /// This property is used to change the icon displayed in the selected color view area. To display dynamic color changes, the binding path should be set to <see cref="SelectedColor"/>.
        ///<para>
        /// Example - How to customize the selected color template in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker SelectedColorTemplate="CustomSelectedColorTemplate" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { SelectedColorTemplate = customSelectedColorTemplate };
        /// </code>
        /// </para>
        /// </remarks>
        public DataTemplate SelectedColorTemplate
        {
            get { return (DataTemplate)GetValue(SelectedColorTemplateProperty); }
            set { SetValue(SelectedColorTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template for the icon that appears in the dropdown view of the <see cref="SfColorPicker"/> control.
        /// </summary>
        /// <remarks>
        /// This property is used to change the icon displayed in the DropDown view area. Data binding changes can only be seen in the selected color view of the color picker control. As a result, <see cref="BindingContext"/> should be used in the DropDown icon template so that the DropDownButton updates dynamically when the selected color changes.
        /// <para>You can customize the dropdown view using any valid UI element—Text, FontImage, Image, etc.</para>
        ///<para>
        /// Example - How to customize the dropdown button template in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker DropDownButtonTemplate="CustomDropDownButtonTemplate" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { DropDownButtonTemplate = customDropDownButtonTemplate };
        /// </code>
        /// </para>
        /// </remarks>
        ///
        public DataTemplate DropDownButtonTemplate
        {
            get { return (DataTemplate)GetValue(DropDownButtonTemplateProperty); }
            set { SetValue(DropDownButtonTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the selected color box in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the height of the SelectedColorView.
        /// <para>
        /// Example - How to customize the height of the selected color box in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker DisplayViewHeight="30" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewHeight = 30 };
        /// </code>
        /// </para>
        /// </remarks>
        public double DisplayViewHeight
        {
            get { return (double)GetValue(DisplayViewHeightProperty); }
            set { SetValue(DisplayViewHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke color for the selected color box in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the stroke indicator, which appears as a highlighted border or overlay on the selected color area to show what color is currently selected by the user.
        /// <para>
        /// Example - How to customize the stroke color of the selected color box in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker DisplayViewStroke="LightGray" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewStroke = Colors.LightGray };
        /// </code>
        /// </para>
        /// </remarks>
        public Color DisplayViewStroke
        {
            get { return (Color)GetValue(DisplayViewStrokeProperty); }
            set { SetValue(DisplayViewStrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stroke thickness for the selected color box in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the stroke thickness, which is the outline thickness surrounding the selected color area.
        /// <para>
        /// Example - How to customize the stroke thickness of the selected color box in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker DisplayViewStrokeThickness="3" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { DisplayViewStrokeThickness = 3 };
        /// </code>
        /// </para>
        /// </remarks>
        public double DisplayViewStrokeThickness
        {
            get { return (double)GetValue(DisplayViewStrokeThicknessProperty); }
            set { SetValue(DisplayViewStrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the dropdown arrow in the color picker.
        /// </summary>
        /// <remarks>
        /// This property is used to change the width of the drop-down arrow view.
        /// <para>
        /// Example - How to customize the width of the dropdown arrow in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker DropDownWidth="48" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { DropDownWidth = 48 };
        /// </code>
        /// </para>
        /// </remarks>
        public double DropDownWidth
        {
            get { return (double)GetValue(DropDownWidthProperty); }
            set { SetValue(DropDownWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the position of the popup relative to the color picker.
        /// This allows control over where the PopupView appears relative to other views in the control.
        /// </summary>
        /// <remarks>
        /// This property is used to change where the PopupView opens relative to the color picker.
        /// <para>
        /// Example - How to open the popup above the color picker in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker PopupRelativePosition="AlignTop" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { PopupRelativePosition = PopupRelativePosition.AlignTop };
        /// </code>
        /// </para>
        /// </remarks>
        public PopupRelativePosition PopupRelativePosition
        {
            get { return (PopupRelativePosition)GetValue(PopupRelativePositionProperty); }
            set { SetValue(PopupRelativePositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the layout flow direction of the color picker.
        /// This property determines how content elements are laid out within the color picker.
        /// </summary>
        /// <remarks>
        /// Use this property to change the layout orientation of the color picker, which is useful for designing UI in an application with multiple cultural support or RTL languages.
        /// <para>
        /// Example - How to set the flow direction to the color picker in SfColorPicker:
        /// </para>
        /// <para>
        /// <b>[XAML]</b>
        /// <code>
        /// &lt;picker:SfColorPicker FlowDirection="RightToLeft" /&gt; 
        /// </code>
        /// </para>
        /// <para>
        /// <b>[C#]</b>
        /// <code>
        /// SfColorPicker colorPicker = new SfColorPicker { FlowDirection = FlowDirection.RightToLeft };
        /// </code>
        /// </para>
        /// </remarks>
        public new Microsoft.Maui.FlowDirection FlowDirection
        {
            get { return (Microsoft.Maui.FlowDirection)GetValue(FlowDirectionProperty); }
            set { SetValue(FlowDirectionProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the Liquid Glass visual effect is enabled.
        /// </summary>
        /// <value>
        /// <see langword="true"/> to request the Liquid Glass surface for the color picker; otherwise, <see langword="false"/> (default).
        /// </value>
        /// <remarks>
        /// <para>
        /// On platforms without Liquid Glass support the setting is ignored and the control renders with its standard appearance.
        /// </para>
        /// </remarks>
        public bool EnableLiquidGlassEffect
        {
            get { return (bool)GetValue(EnableLiquidGlassEffectProperty); }
            set { SetValue(EnableLiquidGlassEffectProperty, value); }
        }

        #endregion

        #region IColorPicker implementation

        /// <summary>
        /// Explicit interface members let the view read and write the pending color and RTL state
        /// without exposing them publicly.
        /// </summary>
        Color IColorPicker.InternalSelectedColor
        {
            get { return InternalSelectedColor; }
            set { InternalSelectedColor = value; }
        }

        /// <summary>
        /// Read through IColorPicker.IsRTL. This class does not assign it itself; IsRightToLeft
        /// computes the value.
        /// </summary>
        internal bool IsRTL { get; set;}
        bool IColorPicker.IsRTL => IsRTL;
        public event EventHandler<ColorChangedEventArgs> ColorChanged;
        public event EventHandler<ColorChangingEventArgs> ColorChanging;
        public event EventHandler<ColorSelectedEventArgs> ColorSelected;
        /// <summary>
        /// These flags are set from outside this class. OnInternalSelectedColorChanged reads them
        /// to decide whether a change is applied at once.
        /// </summary>
        internal bool isUpdatingFromSlider;
        internal bool isDragging;
        internal bool isPaletteSelected;
        #endregion

        #region Style

        /// <summary>
        /// Loads the picker's theme dictionary, then binds each internal brush or color to its
        /// theme key. Theme changes then restyle the parts through dynamic resources. The
        /// selected-color and drop-down buttons share the same hovered and pressed keys.
        /// </summary>
        void InitializeThemeResources()

        {
            ThemeElement.InitializeThemeResources(
                this, "SfColorPickerTheme");
            SetDynamicResource(AlphaSliderTrackBackgroundProperty, "SfColorPickerAlphaSliderBackground");
            SetDynamicResource(DropDownIconColorProperty, "SfColorPickerDropDownIconColor");
            SetDynamicResource(DisplayViewBackgroundProperty, "SfColorPickerDisplayViewBackground");
            SetDynamicResource(CancelButtonBackgroundHoveredProperty, "SfColorPickerCancelButtonHovered");
            SetDynamicResource(ApplyButtonBackgroundHoveredProperty, "SfColorPickerApplyButtonHovered");
            SetDynamicResource(ApplyButtonBackgroundPressedProperty, "SfColorPickerApplyButtonPressed");
            SetDynamicResource(CancelButtonTextColorProperty, "SfColorPickerCancelButtonTextColor");
            SetDynamicResource(ColorSwitchBorderHoveredProperty, "SfColorPickerColorSwitchBorderHovered");
            SetDynamicResource(ColorSwitchBorderPressedProperty, "SfColorPickerColorSwitchBorderPressed");
            SetDynamicResource(SpectrumInputViewTextColorProperty, "SfColorPickerSpectrumInputViewTextColor");
            SetDynamicResource(SelectedColorButtonHoveredProperty, "SfColorPickerDropDownIconHovered");
            SetDynamicResource(DropDownButtonHoveredProperty, "SfColorPickerDropDownIconHovered");
            SetDynamicResource(SelectedColorButtonPressedProperty, "SfColorPickerDropDownIconPressed");
            SetDynamicResource(DropDownButtonPressedProperty, "SfColorPickerDropDownIconPressed");
        }

        #endregion
        #region Events

        /// <summary>
        /// Does nothing until the view exists.
        /// </summary>
        public void ClearRecentColors()
        {
            colorPickerView?.ClearRecentColors();
        }
        /// <summary>
        /// InternalSelectedColor is seeded from SelectedColor before the view is built, so the view
        /// starts from the current color and not from the Transparent default. The view is then
        /// added as this control's child.
        /// </summary>
        private void Initialize()
        {
            // This assignment runs OnInternalSelectedColorChanged, which can raise ColorChanging.
            // At this point colorPickerView is still null, so the view calls inside that handler
            // are skipped.
            this.InternalSelectedColor = this.SelectedColor;
            colorPickerView = new ColorPickerView(this);
            this.Add(colorPickerView);
        }

        /// <summary>
        /// Every SelectedColor change raises ColorChanged, whether it comes from code, a binding or
        /// an applied selection. After that, the selected-color button is refreshed.
        /// </summary>
        static void OnSelectedColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var colorPicker = bindable as SfColorPicker;
            if (colorPicker != null)
            {
                // oldValue and newValue are cast to Color. SelectedColor defaults to Red.
                colorPicker.OnColorChanged((Color)oldValue, (Color)newValue);
                // The null check covers changes made before the view exists or after the handler
                // is removed.
                colorPicker.colorPickerView?.UpdateSelectedColorInButton();                
            }
        }
        static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }
        /// <summary>
        /// Runs on every change to InternalSelectedColor, which holds the pending color while the
        /// user edits. SelectedColor is set only when a selection is applied. This handler decides
        /// whether to raise ColorChanging, revert, or apply right away.
        /// </summary>
        static void OnInternalSelectedColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var colorPicker = bindable as SfColorPicker;
            if (colorPicker != null)
            {
                // This flag is set just before the revert below. The revert sets
                // InternalSelectedColor again and re-enters this handler. The flag makes that
                // second call clear itself and return, so ColorChanging is not raised for the
                // revert and the revert is not applied as a new selection.
                if (colorPicker.isHandlingColorChange)
                {
                    colorPicker.isHandlingColorChange = false; 
                    return;
                }
                // The third argument is passed as false here. A handler may set Cancel to reject
                // the pending color.
                ColorChangingEventArgs args = new ColorChangingEventArgs((Color)oldValue, (Color)newValue, false);
                colorPicker.OnColorChanging(args);
                if (args.Cancel)
                {
                    // Set the flag before assigning, because the assignment re-enters this handler
                    // at once. If the order were swapped, the revert would raise ColorChanging
                    // again and could loop. A pending color equal to SelectedColor needs no
                    // revert: the assignment changes nothing and does not re-enter, so the flag
                    // stays clear.
                    colorPicker.isHandlingColorChange = !Equals(colorPicker.SelectedColor, newValue);
                    // A cancelled change falls back to the last applied color, SelectedColor, not
                    // to oldValue.
                    colorPicker.InternalSelectedColor = colorPicker.SelectedColor;
                    return;
                }

                // The change is applied at once in three cases: the picker is inline; there are no
                // action buttons and no drag is in progress; or there are no action buttons and a
                // palette cell was picked. In every other case the pending color waits for the
                // apply button.
                if (colorPicker.IsInline || (!colorPicker.IsActionButtonsVisible && !colorPicker.isDragging) || (!colorPicker.IsActionButtonsVisible && colorPicker.isPaletteSelected))
                {
                    // Slider updates never apply from here, even when the condition above holds.
                    if (!colorPicker.isUpdatingFromSlider)
                    {
                        // ApplyColorSelection writes SelectedColor, updates recent colors, runs
                        // the command and closes the popup. The spectrum refresh follows so the
                        // view matches the applied color.
                        colorPicker.ApplyColorSelection();
                        colorPicker.colorPickerView?.UpdateSpectrumChanges(false);                        
                    }                    
                }
            }
        }

        /// <summary>
        /// Switches the view between inline and popup layouts. Before the view is created, the
        /// value only takes effect when the view first reads it.
        /// </summary>
        static void OnIsInlineChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var colorPicker = bindable as SfColorPicker;
            if (colorPicker != null)
            {
                colorPicker.colorPickerView?.UpdateInlineMode();
            }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old palette collection to the new one.
        /// Adding, removing or replacing an item then refreshes the palette. A null on either side
        /// is skipped by the pattern checks.
        /// </summary>
        static void OnPaletteColorsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var colorPicker = bindable as SfColorPicker;
            if (colorPicker == null)
            {
                return;
            }

            // Unsubscribe from old collection
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= colorPicker.OnPaletteCollectionChanged;
            }

            // Subscribe to new collection
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += colorPicker.OnPaletteCollectionChanged;
            }
        }

        // Handle individual items added/removed/changed
        private void OnPaletteCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Does nothing while the view is absent, for example after the handler is removed.
            colorPickerView?.RefreshPaletteColors();
        }
        void OnColorChanged(Color oldColor,Color newColor)
        {
            ColorChanged?.Invoke(this, new ColorChangedEventArgs(oldColor,newColor));
        }

        void OnColorChanging(ColorChangingEventArgs args)
        {
            ColorChanging?.Invoke(this, args);
        }

        /// <summary>
        /// ColorSelected carries the applied SelectedColor, not the pending InternalSelectedColor.
        /// </summary>
        internal void OnSelectedColorTapped()
        {
            ColorSelected?.Invoke(this, new ColorSelectedEventArgs(SelectedColor));
        }

        void IColorPicker.UpdateAlphaSliderChanges()
        {
            colorPickerView?.UpdateAlphaSliderChanges();
        }

        void IColorPicker.UpdateHueSliderChanges()
        {
            colorPickerView?.UpdateHueSliderChanges();            
        }

        void IColorPicker.UpdateSpectrumChanges(bool isDrag)
        {
            colorPickerView?.UpdateSpectrumChanges(isDrag);
        }

        void IColorPicker.OnColorSelectionChanged()
        {
            this.ApplyColorSelection();
        }

        /// <summary>
        /// Commits InternalSelectedColor to SelectedColor. Order matters here: SelectedColor must
        /// be set before the recent-colors check and the command, because both read it.
        /// </summary>
        internal void ApplyColorSelection()
        {
            // isColorApplied is set before SelectedColor changes, so the view already sees the
            // flag while OnSelectedColorChanged runs.
            if (colorPickerView != null)
            {
                colorPickerView.isColorApplied = true;
            }
            // Transparent is kept exactly as it is. Any other color has each component rounded to
            // two decimals. For example, (0.123, 0.456, 0.789, 1.0) becomes (0.12, 0.46, 0.79,
            // 1.0). Without rounding, colors from the spectrum and sliders would differ by tiny
            // float amounts, which would fill recent colors with near-duplicates.
            this.SelectedColor = (InternalSelectedColor != Colors.Transparent) ? NormalizeColor(InternalSelectedColor) : Colors.Transparent;
            
            // The recent list changes only when ShowRecentColors is true. Transparent and any
            // color with zero alpha are never added, and neither is a color already in the list
            // within the comparison tolerance.
            if (ShowRecentColors)
            {
                if (colorPickerView?.recentColors != null && !ColorExistsInRecent(SelectedColor) && SelectedColor != Colors.Transparent && SelectedColor.Alpha != 0)
                {
                    // The recent list holds at most PaletteColumnCount entries, which fits it to
                    // one palette row. When it is full, the last (oldest) entry is dropped. For
                    // example, with 10 columns and 10 entries, the tenth is removed before the new
                    // one goes in. The Count > 0 check keeps RemoveAt away from an empty list.
                    if (colorPickerView.recentColors.Count >= PaletteColumnCount && colorPickerView.recentColors.Count > 0)
                    {
                        colorPickerView.recentColors.RemoveAt(colorPickerView.recentColors.Count - 1);
                    }
                    // The newest color always goes to index 0, so the list runs from newest to
                    // oldest.
                    colorPickerView.recentColors.Insert(0, this.SelectedColor);
                }
                
            }
            // A null command, or one whose CanExecute returns false, is skipped without error. The
            // command receives the rounded SelectedColor, not the raw pending color.
            if (this.ColorChangedCommand?.CanExecute(this.SelectedColor) ?? false)
            {
                this.ColorChangedCommand.Execute(this.SelectedColor);
            }
            // Every applied selection closes the popup, including the inline case that applies
            // from the handler above.
            IsOpen = false;
        }
        /// <summary>
        /// Builds a new Color with all four components rounded by RoundComponent. The input color
        /// is left unchanged.
        /// </summary>
        private Color NormalizeColor(Color color)
        {
            return new Color(RoundComponent(color.Red), RoundComponent(color.Green), RoundComponent(color.Blue), RoundComponent(color.Alpha));
        }

        // Check if color already exists in recent colors
        private bool ColorExistsInRecent(Color color)
        {
            // Both sides are rounded before comparing. This lets a freshly applied color match an
            // older entry stored with slightly different float values.
            var targetColor = NormalizeColor(color);

            foreach (var recentColor in this.colorPickerView.recentColors)
            {
                var normalizedRecent = NormalizeColor(recentColor);
                if (AreColorsEqual(targetColor, normalizedRecent))
                {
                    return true;
                }
            }
            return false;
        }

        // Helper method for proper floating-point color comparison
        private bool AreColorsEqual(Color a, Color b, double epsilon = 0.01)
        {
            // Two colors count as equal only if every component, alpha included, differs by less
            // than epsilon. With the default of 0.01, components of 0.50 and 0.505 match.
            return System.Math.Abs(a.Red - b.Red) < epsilon &&
                   System.Math.Abs(a.Green - b.Green) < epsilon &&
                   System.Math.Abs(a.Blue - b.Blue) < epsilon &&
                   System.Math.Abs(a.Alpha - b.Alpha) < epsilon;
        }

        /// <summary>
        /// Determines whether the color picker should use right-to-left (RTL) layout.
        /// </summary>
        /// <remarks>
        /// This method checks the <see cref="FlowDirection"/> property of the instance or its parents
        /// to determine the flow direction. If the flow direction is <see cref="Microsoft.Maui.FlowDirection.MatchParent"/>,
        /// it navigates through the parent hierarchy to find an explicitly set flow direction.
        /// </remarks>
        /// <returns>
        /// <c>true</c> if the flow direction is <see cref="Microsoft.Maui.FlowDirection.RightToLeft"/>;
        /// otherwise, <c>false</c> if it is <see cref="Microsoft.Maui.FlowDirection.LeftToRight"/>.
        /// </returns>
        internal bool IsRightToLeft()
        {
            // Walks up from this control to the first element whose FlowDirection is not
            // MatchParent, and reports whether that element is RightToLeft. If the whole chain is
            // MatchParent, or the root is reached, the result is left-to-right.
            Element currentElement = this;
            while (currentElement != null)
            {
                // SfColorPicker hides the base FlowDirection with its own bindable property. That
                // is why the picker is read through its own property here, not through
                // VisualElement.
                if (currentElement is SfColorPicker picker)
                {
                    if (picker.FlowDirection != Microsoft.Maui.FlowDirection.MatchParent)
                    {
                        return picker.FlowDirection == Microsoft.Maui.FlowDirection.RightToLeft;
                    }
                }
                else if (currentElement is VisualElement visualElement)
                {
                    if (visualElement.FlowDirection != Microsoft.Maui.FlowDirection.MatchParent)
                    {
                        return visualElement.FlowDirection == Microsoft.Maui.FlowDirection.RightToLeft;
                    }
                }
                // Elements that are neither an SfColorPicker nor a VisualElement are skipped, and
                // the walk goes on to their parent.
                currentElement = currentElement.Parent;
            }
            return false;
        }

        // Rounds a color component to two decimal places
        internal static float RoundComponent(float value)
        {
            // Math.Round with two digits and no MidpointRounding argument rounds halves to even.
            // So 0.125 becomes 0.12 and 0.135 becomes 0.14. The value is widened to double for
            // rounding and cast back to float.
            return (float)System.Math.Round(value, 2);
        }
        #endregion

        #region Property changed

        private static void OnEnableLiquidGlassEffectChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfColorPicker)?.UpdateEnableLiquidGlassEffect();
        }

        private void UpdateEnableLiquidGlassEffect()
        {
            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the theme resource dictionary of the current element.
        /// </summary>
        public ResourceDictionary GetThemeDictionary()
        {
            // Returns a new dictionary on every call.
            return new SfColorPickerStyles();
        }

        /// <summary>
        /// Method is called when control theme is changed.
        /// </summary>
        /// <param name="oldTheme">Old value of control theme</param>
        /// <param name="newTheme">New value of control theme</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }


        /// <summary>
        /// Method is called when common theme is changed.
        /// </summary>
        /// <param name="oldTheme">Old value of common theme</param>
        /// <param name="newTheme">New value of common theme</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Called when the handler of the control changes.
        /// </summary>
        protected override void OnHandlerChanged()
        {
            // With a null Handler, the control is disconnected, for example when its page is left.
            // The palette listener is removed so the collection no longer refers to this control.
            // The child view stays, and rebuilds its content when a handler is attached again.
            base.OnHandlerChanged();
            if (this.Handler == null && this.colorPickerView != null)
            {
                DetachPaletteCollectionListener(PaletteColors);
            }
            else
            {
                // This branch runs on every handler change where the teardown branch does not,
                // including when the handler is first set. Each run adds the palette listener
                // once, as it removes any earlier subscription first.
                AttachPaletteCollectionListener(PaletteColors);
            }
        }
        private void AttachPaletteCollectionListener(ObservableCollection<Color> collection)
        {
            // PaletteColors holds a collection by default, through its default value creator.
            // When it is set to null, there is nothing to listen to.
            if (collection != null)
            {
                collection.CollectionChanged -= OnPaletteCollectionChanged;
                collection.CollectionChanged += OnPaletteCollectionChanged;
            }
        }

        private void DetachPaletteCollectionListener(ObservableCollection<Color> collection)
        {
            // Removes only this control's handler. Other subscribers to the same collection keep
            // theirs.
            if (collection != null)
            {
                collection.CollectionChanged -= OnPaletteCollectionChanged;
            }
        }
        #endregion
    }
}
