using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Themes;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.Inputs.DropDownControls;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.ListView.Helpers;
using Syncfusion.Maui.Themes;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// This <see cref="SfComboBox"/> control provides an interface that combines a single-selection ListBox control and a text box, creating a control that can display a list of connections that can be selected by the user. In addition, with the SfComboBox, users can filter the content, sort alphabetically, and so on.
    /// </summary>
    /// <example>
    /// # [MainPage.xaml](#tab/tabid-1)
    /// 
    /// ```xml
    /// <Window 
    ///    xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
    /// 
    ///    <comboBox:SfComboBox />  
    /// 
    /// <Window>
    /// 
    /// ```
    /// 
    /// # [MainPage.cs](#tab/tabid-1)
    /// ```C#
    /// using Syncfusion.Maui.Inputs;
    /// using System.Collections.Generic;
    /// public class MainPage : ContentPage
    /// {
    ///      public MainPage()
    ///      {
    ///         SfComboBox comboBox = new SfComboBox();  
    ///         this.Content = comboBox;
    ///      }
    /// }
    /// ```
    /// ***
    /// </example>
    public class SfComboBox : DropDownListBase, IParentThemeElement, IThemeElement
    {
        /// <summary>
        /// Stores the count of items to be filtered.
        /// </summary>
        private int filterItemsCount;

        /// <summary>
        /// Indicates whether the filtered items reached less than the maximum suggestion count.
        /// </summary>
        private bool isDelimiterMaxReached;

        /// <summary>
        /// Backing property for the <see cref="IsEditable"/> property.
        /// </summary>
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(SfComboBox), default(bool), BindingMode.OneWay, propertyChanged: OnIsEditablePropertyChanged);

        /// <summary>
        /// Backing property for the <see cref="EnableAutoSize"/> property.
        /// </summary>
        public static readonly BindableProperty EnableAutoSizeProperty = BindableProperty.Create(nameof(EnableAutoSize), typeof(bool), typeof(SfComboBox), default(bool), BindingMode.OneWay, propertyChanged: OnEnableAutoSizePropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the editing is enabled for ComboBox.
        /// If true, it is with editing; otherwise no editing.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the popup width should adjust according to the content width or not.
        /// </summary>
        /// <value>The default value is <c>false</c>.</value>
        public bool EnableAutoSize
        {
            get { return (bool)GetValue(EnableAutoSizeProperty); }
            set { SetValue(EnableAutoSizeProperty, value); }
        }

        private static void OnIsEditablePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                comboBox.IsEditableMode = (bool)newValue;
                comboBox.PlaceholderUpdate();
            }
        }

        private static void OnEnableAutoSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                comboBox.IsEnabledAutoSize = (bool)newValue;
                comboBox.UpdateSelectionMode();
                comboBox.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Backing property for the <see cref="IsFilteringEnabled"/> property.
        /// </summary>
        public static readonly BindableProperty IsFilteringEnabledProperty = BindableProperty.Create(nameof(IsFilteringEnabled), typeof(bool), typeof(SfComboBox), default(bool), BindingMode.TwoWay, propertyChanged: OnIsFilteringEnabledPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the filtering is enabled for ComboBox.
        /// This can also be used get filtering is enabled for <see cref="SfComboBox"/>
        /// </summary>
        ///<value>
        /// <c>false</c> by default.
        /// </value>
        public bool IsFilteringEnabled
        {
            get { return (bool)GetValue(IsFilteringEnabledProperty); }
            set { SetValue(IsFilteringEnabledProperty, value); }
        }

        private static void OnIsFilteringEnabledPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                comboBox.IsFilteringEnabled = (bool)newValue;
            }
        }

        #region ShowBorder
        /// <summary>
        /// Backing property for the <see cref="ShowBorder"/> property.
        /// </summary>
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfComboBox), true, BindingMode.OneWay, propertyChanged: OnShowBorderPropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the border to input view of the control is visible or not.
        /// </summary>
        /// <value>The default value is <c>True</c>.</value>
        /// <example>
        /// # [Xaml](#tab/tabid-3)
        /// Initialize the <see cref="SfComboBox"/> with border to input view enabled and visible.
        ///
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///     <combobox:SfComboBox ShowBorder="True"/>
        /// </Window>
        /// # [C#](#tab/tabid-4)
        /// Initialize the <see cref="SfComboBox"/>  with border to input view enabled and visible.
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.ShowBorder = true;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ***
        /// </example>
        public bool ShowBorder
        {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }

        private static void OnShowBorderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                if (bindable is SfDropdownEntry dropdownEntry)
                    dropdownEntry.UpdateBorderVisibility(comboBox.ShowBorder);
                comboBox.InvalidateDrawable();
            }
        }
        #endregion

        #region ISfPickerDropdown
        /// <summary>
        /// Backing property for the <see cref="DropDownIconColor"/> property.
        /// </summary>
        public static readonly BindableProperty DropDownIconColorProperty = BindableProperty.Create(nameof(DropDownIconColor), typeof(Color), typeof(SfComboBox), Color.FromArgb("#49454F"), BindingMode.OneWay, propertyChanged: OnDropDownIconColorPropertyChanged);

        /// <summary>
        /// Gets or sets the color of the drop down icon.
        /// </summary>
        /// <value>The default value is #49454F.</value>
        /// <example>
        /// # [MainPage.xaml](#tab/tabid-5)
        /// <code>
        /// <Window 
        ///    xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///    <comboBox:SfComboBox DropDownIconColor="Red" />
        /// <Window>
        /// </code>
        /// # [MainPage.cs](#tab/tabid-6)
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.DropDownIconColor = Color.Red;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ***
        /// </example>
        public Color DropDownIconColor
        {
            get { return (Color)GetValue(DropDownIconColorProperty); }
            set { SetValue(DropDownIconColorProperty, value); }
        }

        private static void OnDropDownIconColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.OnDropDownIconPropertyChanged(bindable, oldValue, newValue);
        }

        private void OnDropDownIconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (InputView != null)
            {
                DropDownArrowColor = (Color)newValue;
                InvalidateDrawable();
            }
        }

        /// <summary>
        /// Backing property for the <see cref="DropDownButtonSettings"/> property.
        /// </summary>
        public static readonly BindableProperty DropDownButtonSettingsProperty = BindableProperty.Create(nameof(DropDownButtonSettings), typeof(DropDownButtonSettings), typeof(SfComboBox), new DropDownButtonSettings(), BindingMode.OneWay, propertyChanged: OnDropDownButtonSettingsPropertyChanged);

        /// <summary>
        /// Gets or sets the dropdown button settings.
        /// </summary>
        /// <value>It represents the class <see cref="DropDownButtonSettings"/>/></value>
        public DropDownButtonSettings DropDownButtonSettings
        {
            get { return (DropDownButtonSettings)GetValue(DropDownButtonSettingsProperty); }
            set { SetValue(DropDownButtonSettingsProperty, value); }
        }

        private static void OnDropDownButtonSettingsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.UpdateDropDownButtonSettingsPropertyChanged(bindable, oldValue, newValue);
        }

        /// <summary>
        /// Backing property for the <see cref="SelectedIndex"/> property.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexPropertyChanged);

        /// <summary>
        /// Gets or sets the selected item's index in the ComboBox.
        /// </summary>
        /// <value>The default value is <c>-1</c>.</value>
        /// <example>
        /// <para>By setting this property, SfComboBox selects item saved with particular index value in it.</para>
        /// # [Xaml](#tab/tabid-6)
        /// <para> Here, SfComboBox will have first item in its data source as SelectedItem.</para>
        /// <code>
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///     <comboBox:SfComboBox SelectedIndex="2"  />
        /// <Window>
        /// </code>
        /// # [C#](#tab/tabid-5)
        /// <para> Here, SfComboBox will have first item in its data source as SelectedItem.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.SelectedIndex = 2
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// <para>You can get selected item's index in your application using this property.</para>
        /// # [Xaml](#tab/tabid-6)
        /// <para>Using our filtering, called <see cref="RenderRelativeSearchFilter"/> is implemented here, so items which are starting with typed text will be filtered; for detailed information about filtering, refer to the link.</para>
        /// <para></para>
        /// <code>
        /// <Window xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <Window.Resources>
        /// <ResourceDictionary>
        /// <local:CustomFilter x:Key="RenderRelativeSearchFilter" />
        /// </ResourceDictionary>
        /// </Window.Resources>
        /// <comboBox:SfComboBox x:Name="comboBox"
        /// FilterBehavior="{StaticResource customFilter}"  
        /// TextSearchMode="StartsWith"
        /// IsEditable="True"
        /// IsFilteringEnabled="True"/>
        /// </Window>
        /// </code>
        /// <code>
        /// public class CustomFilter : IComboBoxFilterBehavior
        /// {
        ///     public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///     {
        ///         return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///     }
        /// 
        ///     private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///     {
        ///         var searchText = filterInfo.Text?.ToLower();
        ///         var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///         int index = dataSource.IndexOf(dataSource
        ///                 .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///        return index;
        ///     }
        /// }
        /// </code>
        /// # [C#](#tab/tabid-5)
        /// <para>Check the pre-defined filtering options, called <see cref="ComboBoxTextSearchMode"/> to filter this list, as shown in the following C# code snippet.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage 
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.TextSearchMode = ComboBoxTextSearchMode.StartsWith; 
        ///         comboBox.FilterBehavior = new CustomFilter();
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// public class CustomFilter : IComboBoxFilterBehavior
        /// {
        ///     public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///     {
        ///         return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///     }
        /// 
        ///     private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///     {
        ///         var searchText = filterInfo.Text?.ToLower();
        ///         var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///         int index = dataSource.IndexOf(dataSource
        ///                 .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///        return index;
        ///     }
        /// }
        /// </code>
        /// 
        /// 
        /// 
        /// 
        /// </example>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        private static void OnSelectedIndexPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.UpdateSelectedIndex((int)newValue);
        }

        /// <summary>
        /// Backing property for the <see cref="TextSearchMode"/> property.
        /// </summary>
        public static readonly BindableProperty TextSearchModeProperty = BindableProperty.Create(nameof(TextSearchMode), typeof(ComboBoxTextSearchMode), typeof(SfComboBox), ComboBoxTextSearchMode.StartsWith, BindingMode.OneWay, propertyChanged: OnTextSearchModePropertyChanged);

        /// <summary>
        /// Gets or sets the text that is used to search within the ComboBox control.
        /// </summary>
        /// <value>
        /// <see cref="ComboBoxTextSearchMode.StartsWith"/> by default.
        /// </value>
        /// # [Xaml](#tab/tabid-7)
        /// <para>Check the pre-defined filtering options, called <see cref="ComboBoxTextSearchMode"/> to filter this list, as shown in the following XAML code snippet.</para>
        /// <code>
        /// <Window xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// 
        /// <comboBox:SfComboBox x:Name="comboBox"
        ///                      IsEditable="True"
        ///                      TextSearchMode="Contains"
        /// />
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-8)
        /// <para>Check the pre-defined filtering options, called <see cref="ComboBoxTextSearchMode"/> to filter this list, as shown in the following C# code snippet.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage 
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.IsEditable = true;
        ///         comboBox.TextSearchMode = ComboBoxTextSearchMode.Contains;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// # [Xaml](#tab/tabid-7)
        /// <para>Using our filtering, called <see cref="RenderRelativeSearchFilter"/> is implemented here, so items which are starting with typed text will be filtered; for detailed information about filtering, refer to the link.</para>
        /// <para></para>
        /// <code>
        /// <Window xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <Window.Resources>
        /// <ResourceDictionary>
        /// <local:CustomFilter x:Key="RenderRelativeSearchFilter" />
        /// </ResourceDictionary>
        /// </Window.Resources>
        /// <comboBox:SfComboBox x:Name="comboBox"
        /// FilterBehavior="{StaticResource customFilter}"  
        /// TextSearchMode="StartsWith"
        /// IsEditable="True"
        /// IsFilteringEnabled="True"/>
        /// </Window>
        /// </code>
        /// <code>
        /// public class CustomFilter : IComboBoxFilterBehavior
        /// {
        ///     public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///     {
        ///         return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///     }
        /// 
        ///     private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///     {
        ///         var searchText = filterInfo.Text?.ToLower();
        ///         var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///         int index = dataSource.IndexOf(dataSource
        ///                 .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///        return index;
        ///     }
        /// }
        /// </code>
        /// # [C#](#tab/tabid-8)
        /// <para>Check the pre-defined filtering options, called <see cref="ComboBoxTextSearchMode"/> to filter this list, as shown in the following C# code snippet.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage 
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.TextSearchMode = ComboBoxTextSearchMode.StartsWith; 
        ///         comboBox.FilterBehavior = new CustomFilter();
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// public class CustomFilter : IComboBoxFilterBehavior
        /// {
        ///     public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///     {
        ///         return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///     }
        /// 
        ///     private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///     {
        ///         var searchText = filterInfo.Text?.ToLower();
        ///         var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///         int index = dataSource.IndexOf(dataSource
        ///                 .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///        return index;
        ///     }
        /// }
        /// </code>
        /// </example>
        public ComboBoxTextSearchMode TextSearchMode
        {
            get { return (ComboBoxTextSearchMode)GetValue(TextSearchModeProperty); }
            set { SetValue(TextSearchModeProperty, value); }
        }

        private static void OnTextSearchModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        /// <summary>
        /// Backing property for the <see cref="SelectionMode"/> property.
        /// </summary>
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(ComboBoxSelectionMode), typeof(SfComboBox), ComboBoxSelectionMode.Single, BindingMode.OneWay, propertyChanged: OnSelectionModePropertyChanged);

        /// <summary>
        /// Gets or sets the selection mode that specifies whether the user can select multiple items in the ComboBox and their prerequisites.
        /// </summary>
        /// <value>
        /// <see cref="ComboBoxSelectionMode.Single"/> by default.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-9)
        /// <code>
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///         <comboBox:SfComboBox 
        ///          SelectionMode="Multiple" 
        ///          MultiSelectionDisplayMode="Token" 
        ///          TokensWrapMode="Wrap" />
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-10)
        /// <para>SfComboBox allows you to select multiple item also.By setting the <see cref="SelectionMode"/>
        /// property to <see cref="ComboBoxSelectionMode.Multiple"/>,
        /// you may change the SfComboBox to be a multi selection list. In defaultly, the <see cref="ComboBoxMultiSelectionDisplayMode.Token"/>
        /// chip is used to show selected items and <see cref="ComboBoxTokensWrapMode.None"/> is defined for the <see cref="TokensWrapMode"/>
        /// property in SfComboBox.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// </code>
        /// <para><see cref="ComboBoxMultiSelectionDisplayMode"/> and wrap mode are properties used to show the multi selection item. By default,
        /// <see cref="ComboBoxMultiSelectionDisplayMode.Token"/> is used to show selected items and <see cref="ComboBoxTokensWrapMode.None"/>
        /// is defined for the <see cref="TokensWrapMode"/> property.Now, you can show all the selected items in a token by changing the
        /// <see cref="TokensWrapMode"/> property to <see cref="ComboBoxTokensWrapMode.Wrap"/></para>
        /// <code>
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// using Syncfusion.Maui.Inputs;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.SelectionMode = ComboBoxSelectionMode.Multiple;
        ///         comboBox.MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Token;
        ///         comboBox.TokensWrapMode = ComboBoxTokensWrapMode.Wrap;
        ///          this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// <para>Similarly, <see cref="ComboBoxMultiSelectionDisplayMode.Delimiter"/>
        /// and this mode are setting to <see cref="MultiSelectionDisplayMode"/>
        /// and <see cref="TokensWrapMode"/> properties will display the selected items in delimiter separated string.</para>
        /// # [Xaml](#tab/tabid-9)
        /// <code>
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <comboBox:SfComboBox MultiSelectionDisplayMode="Delimiter"
        ///       SelectionMode="Multiple" 
        ///                      TokensWrapMode="Wrap"
        ///                     />
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-10)
        /// <code>
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// using Syncfusion.Maui.Inputs;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.SelectionMode = ComboBoxSelectionMode.Multiple;
        ///         comboBox.MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Delimiter;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="MultiSelectionDisplayMode"/>
        /// <seealso cref="TokensWrapMode"/>
        public ComboBoxSelectionMode SelectionMode
        {
            get { return (ComboBoxSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        private static void OnSelectionModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.UpdateSelectionMode();
        }

        /// <summary>
        /// Backing property for the <see cref="TokensWrapMode"/> property.
        /// </summary>
        public static readonly BindableProperty TokensWrapModeProperty = BindableProperty.Create(nameof(TokensWrapMode), typeof(ComboBoxTokensWrapMode), typeof(SfComboBox), ComboBoxTokensWrapMode.None, BindingMode.OneWay, propertyChanged: OnTokensWrapModePropertyChanged);

        /// <summary>
        /// Gets or sets the mode that wraps the selected items in the ComboBox.
        /// Each item of the SfComboBox will be shown in the next row if wrap mode is enabled.
        /// </summary>
        /// <value>
        /// <see cref="ComboBoxTokensWrapMode.None"/> by default.
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-11)
        /// <code>
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///     <comboBox:SfComboBox SelectionMode="Multiple" MultiSelectionDisplayMode="Token" TokensWrapMode="Wrap"  />
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-12)
        /// <para>Here, once TokensWrapMode is set as Wrap, Tokens View will be wrapped to next row when it does not fit in available width.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.SelectionMode = CimboBoxSelectionMode.Multiple;
        ///         comboBox.MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Token;
        ///         comboBox.TokensWrapMode = ComboBoxTokensWrapMode.Wrap;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// </example>
        public ComboBoxTokensWrapMode TokensWrapMode
        {
            get { return (ComboBoxTokensWrapMode)GetValue(TokensWrapModeProperty); }
            set { SetValue(TokensWrapModeProperty, value); }
        }

        private static void OnTokensWrapModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.UpdateSelectionMode();
        }
        #endregion

        #region IComboBoxSearchBehavior property
        /// <summary>
        /// Backing property for the <see cref="SearchBehavior"/> property.
        /// </summary>
        internal static readonly BindableProperty SearchBehaviorProperty = BindableProperty.Create(nameof(SearchBehavior), typeof(IComboBoxSearchBehavior), typeof(SfComboBox), default(IComboBoxSearchBehavior), BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the search behavior for the ComboBox control.
        /// </summary>
        /// <value>
        /// null
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-13)
        /// Assign the IComboBoxSearchBehavior (SearchBeahviorProperty) to the ComboBox.
        ///<code>
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///     <comboBox:SfComboBox SearchBeahviorProperty="Multiple" MultiSelectionDisplayMode="Token" TokensWrapMode="Wrap"  />
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-14)
        /// The search behavior is for highlighting the item in the dropdown that matches the entered text; the first item that matches the entered text is highlighted when IComboBoxSearchBehavior is set to the ComboBox.
        ///<code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///          SfComboBox comboBox = new SfComboBox();
        ///          ComboBoxSearchBehavior searchBehavior = new ComboBoxSearchBehavior();
        ///          comboBox.SearchBehavior = searchBehavior;
        ///          this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// </example>
        internal IComboBoxSearchBehavior SearchBehavior
        {
            get { return (IComboBoxSearchBehavior)GetValue(SearchBehaviorProperty); }
            set { SetValue(SearchBehaviorProperty, value); }
        }
        #endregion

        #region Dropdown Button Icon Visibility
        /// <summary>
        /// Backing property for the <see cref="IsDropdownButtonVisible"/> property.
        /// </summary>
        public static readonly BindableProperty IsDropdownButtonVisibleProperty = BindableProperty.Create(nameof(IsDropdownButtonVisible), typeof(bool), typeof(SfComboBox), true, BindingMode.OneWay, propertyChanged: OnIsDropdownButtonVisiblePropertyChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the dropdown button is visible or not when touching the combo box.
        /// The dropdown button is visible when the value is <c>true</c>, otherwise <c>false</c>.
        /// </summary>
        /// <value>The default value is <c>true</c>.</value>
        /// <example>
        /// # [Xaml](#tab/tabid-15)
        /// Initialize the <see cref="SfComboBox"/>  with the <see cref="IsDropdownButtonVisible"/> 
        /// property enabled.
        ///
        /// <Window
        ///     xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///      <comboBox:SfComboBox IsDropdownButtonVisible="True"/>
        /// </Window>
        /// # [C#](#tab/tabid-16)
        /// Initialize the <see cref="SfComboBox"/> with the <see cref="IsDropdownButtonVisible"/> 
        /// property enabled.
        ///
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.IsDropdownButtonVisible = true;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ***
        /// </example>
        public bool IsDropdownButtonVisible
        {
            get { return (bool)GetValue(IsDropdownButtonVisibleProperty); }
            set { SetValue(IsDropdownButtonVisibleProperty, value); }
        }

        private static void OnIsDropdownButtonVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                comboBox.IsDropdownIconVisible = (bool)newValue;
                comboBox.UpdateElementsBounds(comboBox.Bounds);
            }
        }
        #endregion

        #region ComboBoxFilterBehavior
        /// <summary>
        /// Backing property for the <see cref="FilterBehavior"/> property.
        /// </summary>
        public static readonly BindableProperty FilterBehaviorProperty = BindableProperty.Create(nameof(FilterBehavior), typeof(IComboBoxFilterBehavior), typeof(SfComboBox), default(IComboBoxFilterBehavior), BindingMode.OneWay);

        /// <summary>
        /// Gets or sets the custom filter behavior for the ComboBox control.
        /// </summary>
        /// <value>
        ///  null
        /// </value>
        /// <example>
        /// # [Xaml](#tab/tabid-17)
        /// <para>The ComboBoxFilterBehavior property enables you to implement the custom filtering behavior for ComboBox control. To achieve custom filtering, you must inherit the <see cref="IComboBoxFilterBehavior"/> interface and implement it.</para>
        /// Assigning to FilterBehavior property of the ComboBox.
        /// <para></para>
        /// <code>
        /// <Window xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <Window.Resources>
        /// <ResourceDictionary>
        /// <local:CustomFilter x:Key="RenderRelativeSearchFilter" />
        /// </ResourceDictionary>
        /// </Window.Resources>
        /// <comboBox:SfComboBox x:Name="comboBox"
        /// FilterBehavior="{StaticResource customFilter}"
        /// TextSearchMode="StartsWith"
        /// IsEditable="True"
        /// IsFilteringEnabled="True"/>
        /// </Window>
        /// </code>
        /// <code>
        /// using System;
        /// using System.Collections.Generic;
        /// using System.Linq;
        /// using System.Text;
        /// using System.Threading.Tasks;
        /// 
        /// namespace GettingStarted
        /// {
        ///     public class CustomFilter : IComboBoxFilterBehavior
        ///     {
        ///         public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///         {
        ///             return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///         }

        ///         private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///         {
        ///             var searchText = filterInfo.Text?.ToLower();
        ///             var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///             int index = dataSource.IndexOf(dataSource
        ///                     .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///            return index;
        ///         }
        ///     }
        /// }
        /// </code>
        /// # [C#](#tab/tabid-18)
        /// The filter behavior is for filtering the items in the dropdown list that matches the entered text, when any key is pressed in the text box of the ComboBox control.
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.TextInputMode = ComboBoxTextSearchMode.StartsWith;
        ///         comboBox.IsEditable = true;
        ///         comboBox.IsFilteringEnabled = true;
        ///         comboBox.FilterBehavior = new CustomFilter();
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// 
        /// public class CustomFilter : IComboBoxFilterBehavior
        /// {
        ///     public Task&lt;object&gt; GetMatchingIndexes(SfComboBox comboBox, ComboBoxFilterInfo comboBoxFilterInfo)
        ///     {
        ///         return Task.Run(()=&gt; Filter(comboBox, comboBoxFilterInfo));
        ///     }
        /// 
        ///     private object? Filter(SfComboBox sender, ComboBoxFilterInfo filterInfo)
        ///     {
        ///         var searchText = filterInfo.Text?.ToLower();
        ///         var dataSource = (List&lt;string&gt;)sender.ItemsSource;
        ///         int index = dataSource.IndexOf(dataSource
        ///                 .FirstOrDefault(item=&gt; item.ToLower().StartsWith(searchText)));
        ///        return index;
        ///     }
        /// }
        /// </code>
        /// ***
        /// </example>

        public IComboBoxFilterBehavior FilterBehavior
        {
            get { return (IComboBoxFilterBehavior)GetValue(FilterBehaviorProperty); }
            set { SetValue(FilterBehaviorProperty, value); }
        }
        #endregion

        #region HorizontalTextAlignment
        /// <summary>
        /// Backing property for the <see cref="HorizontalTextAlignment"/> property.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(SfComboBox), default(TextAlignment), BindingMode.Default, null, OnHorizontalTextAlignmentPropertyChanged);

        /// <summary>
        /// Gets or sets a value that determines how text should be aligned horizontally in the edit area portion of ComboBox.
        /// </summary>
        /// <value>The default value is <see cref="TextAlignment.Start"/>.</value>
        /// <example>
        /// # [Xaml](#tab/tabid-19)
        /// Initialize the <see cref="SfComboBox"/>  with text alignment set to the control.
        /// <code>
        /// <Window
        ///     xmlns:combobox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///      <combobox:SfComboBox 
        ///      HorizontalTextAlignment="Center"
        ///      VerticalTextAlignment="Center"/>
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-20)
        /// <para>Initialize the <see cref="SfComboBox"/>  with text alignment set to the control.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.HorizontalTextAlignment = TextAlignment.Center;
        ///         comboBox.VerticalTextAlignment = TextAlignment.Center;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ***
        /// </example>

        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }

        private static void OnHorizontalTextAlignmentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.SetHorizontalTextAlignment();
        }

        #endregion

        #region VerticalTextAlignment
        /// <summary>
        /// Backing property for the <see cref="VerticalTextAlignment"/> property.
        /// </summary>
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(SfComboBox), TextAlignment.Center, BindingMode.Default, null, OnVerticalTextAlignmentPropertyChanged);

        /// <summary>
        /// Gets or sets a value that determines how text should be aligned vertically in the edit area portion of ComboBox.
        /// </summary>
        /// <value>The default value is <see cref="TextAlignment.Center"/>.</value>
        /// <example>
        /// # [Xaml](#tab/tabid-19)
        /// Initialize the <see cref="SfComboBox"/>  with vertical text alignment set to the control.
        /// <code>
        /// <Window
        ///     xmlns:combobox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///      <combobox:SfComboBox 
        ///      HorizontalTextAlignment="Center"
        ///      VerticalTextAlignment="Center"/>
        /// </Window>
        /// </code>
        /// # [C#](#tab/tabid-20)
        /// <para>Initialize the <see cref="SfComboBox"/>  with text alignment set to the control.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// using Microsoft.Maui.Controls;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.HorizontalTextAlignment = TextAlignment.Center;
        ///         comboBox.VerticalTextAlignment = TextAlignment.Center;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ***
        /// </example>

        public TextAlignment VerticalTextAlignment
        {
            get { return (TextAlignment)GetValue(VerticalTextAlignmentProperty); }
            set { SetValue(VerticalTextAlignmentProperty, value); }
        }

        private static void OnVerticalTextAlignmentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.SetVerticalTextAlignment();
        }
        #endregion

        #region CustomView
        /// <summary>
        /// Backing property for the <see cref="CustomView"/> property.
        /// </summary>
        public static readonly BindableProperty CustomViewProperty = BindableProperty.Create(nameof(CustomView), typeof(View), typeof(SfComboBox), default(View), BindingMode.OneWay, propertyChanged: OnCustomViewPropertyChanged);

        /// <summary>
        /// Gets or sets the view which is used to replace the text view content.
        /// </summary>
        /// <example>
        /// <para>The following code snippet explains how to set the text as a bold highlighted when the user starts typing in the SfComboBox.</para>
        /// <para># [Xaml](#tab/tabid-17)</para>
        /// <para>Here, setting the custom view to the SfComboBox</para>
        /// <code>
        /// <Window
        ///    xmlns:comboBox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///    <comboBox:SfComboBox x:Name="combobox" HighlightTextSpan="{Binding HighlightTextSpanStyle}" SelectedItem="{Binding SelectedItem, Mode=TwoWay}" />
        /// </Window>
        /// </code>
        /// <para># [C#](#tab/tabid-18)</para>
        /// <para>Here, highlighting style is applied and custom view is set to the SfComboBox</para>
        /// <code>
        /// using System;
        /// using System.Collections.Generic;
        /// using System.ComponentModel;
        /// using Microsoft.Maui.Controls;
        /// 
        /// namespace GettingStartedWithComboBox
        /// {
        ///     public class MBindingModel : INotifyPropertyChanged
        ///     {
        /// #region NotifyPropertyChanged
        ///         public event PropertyChangedEventHandler? PropertyChanged;
        /// 
        ///         public void OnPropertyChanged(PropertyChangedEventArgs args)
        ///         {
        ///             if(PropertyChanged != null)
        ///             {
        ///                 PropertyChanged(this, args);
        ///             }
        ///         }
        /// #endregion
        /// 
        /// 
        /// #region Fields
        /// 	private Style? highlightTextSpanStyle;
        /// #endregion
        /// 
        /// #region Constructor
        /// 	public MBindingModel()
        /// 	{
        /// 		highlightTextSpanStyle = new Style(typeof(Span));
        /// 		highlightTextSpanStyle.Setters.Add(new Setter{ Property = Span.FontSizeProperty, Value = 18 });
        /// 		highlightTextSpanStyle.Setters.Add(new Setter{ Property = Span.TextColorProperty, Value = Colors.Red });
        /// 		highlightTextSpanStyle.Setters.Add(new Setter{ Property = Span.FontFamilyProperty, Value = "Semibold"});
        /// 	}
        /// #endregion
        /// 
        /// #region Property
        /// 	public Style? HighlightTextSpanStyle
        /// 	{
        /// 		get 
        /// 		{ 
        /// 			return highlightTextSpanStyle; 
        /// 		}
        /// 		set
        /// 		{
        /// 			if(highlightTextSpanStyle != value)
        /// 			{
        /// 				highlightTextSpanStyle = value;
        /// 				OnPropertyChanged( new PropertyChangedEventArgs("HighlightTextSpanStyle"));
        /// 			}
        /// 		}
        /// 	}
        /// #endregion
        ///     }
        /// }
        /// 
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.CustomView = styleSpan;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// </example>
        /// <value>The default value is <c>null</c>.</value>
        public View CustomView
        {
            get { return (View)GetValue(CustomViewProperty); }
            set { SetValue(CustomViewProperty, value); }
        }

        private static void OnCustomViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfComboBox comboBox)
            {
                if (bindable is SfDropdownEntry dropdownEntry)
                    dropdownEntry.CustomView = (View)newValue;

                comboBox.ChipGroupItemSourceChanged();
            }
        }
        #endregion

        #region MultiSelectionDisplayMode
        /// <summary>
        /// Backing property for the <see cref="MultiSelectionDisplayMode"/> property.
        /// </summary>
        public static readonly BindableProperty MultiSelectionDisplayModeProperty = BindableProperty.Create(nameof(MultiSelectionDisplayMode), typeof(ComboBoxMultiSelectionDisplayMode), typeof(SfComboBox), ComboBoxMultiSelectionDisplayMode.Token, BindingMode.Default, null, OnMultiSelectionDisplayModePropertyChanged);

        /// <summary>
        /// Gets or sets the display mode that specifies how the selected items are shown in the ComboBox.
        /// </summary>
        /// <value>The default value is <c>token</c>.</value>
        /// <remarks>
        /// <para>Token and Delimiter modes are supported.</para>
        /// <para>Token mode is display the selected item with Chip.</para>
        /// <para>Delimiter mode is display the selected item with comma separated string.</para>
        /// </remarks>
        /// <example>
        /// <para>The following code snippet explains how to set the multi selection display mode of the <see cref="SfComboBox"/> in the control.</para>
        /// <para># [MainPage.xaml](#tab/tabid-15)</para>
        /// <para>Here, display mode is set to Delimiter.</para>
        /// <code>
        /// <Window
        ///       xmlns:combobox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">        
        ///      <combobox:SfComboBox MultiSelectionDisplayMode="Delimiter" SelectionMode="Multiple" />
        /// </Window>
        /// </code>
        /// <para># [MainPage.cs](#tab/tabid-16)</para>
        /// <para>Here, display mode is set to Delimiter.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.DisplayMemberPath = "items";
        ///         List&lt;Object&gt; items = new List&lt;Object&gt;();
        ///         items.Add("Testing");
        ///         items.Add("Sample");
        ///         comboBox.ItemsSource = items;
        ///         comboBox.SelectionMode = ComboBoxSelectionMode.Multiple;
        ///         comboBox.MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Delimiter;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ![Image](Delimiter.png)
        /// <para># [MainPage.xaml](#tab/tabid-17)</para>
        /// <para>Here, display mode is set to Token.</para>
        /// <code>
        /// <Window
        ///       xmlns:combobox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        ///      <combobox:SfComboBox MultiSelectionDisplayMode="Token" SelectionMode="Multiple" />
        /// </Window>
        /// </code>
        /// <para># [MainPage.cs](#tab/tabid-18)</para>
        /// <para>Here, display mode is set to Token.</para>
        /// <code>
        /// using Syncfusion.Maui.Inputs;
        /// using System.Collections.Generic;
        /// public class MainPage : ContentPage
        /// {
        ///      public MainPage()
        ///      {
        ///         SfComboBox comboBox = new SfComboBox();
        ///         comboBox.SelectionMode = ComboBoxSelectionMode.Multiple;
        ///         comboBox.MultiSelectionDisplayMode = ComboBoxMultiSelectionDisplayMode.Token;
        ///         this.Content = comboBox;
        ///      }
        /// }
        /// </code>
        /// ![Image](Token.png)
        /// </example>
        public ComboBoxMultiSelectionDisplayMode MultiSelectionDisplayMode
        {
            get { return (ComboBoxMultiSelectionDisplayMode)GetValue(MultiSelectionDisplayModeProperty); }
            set { SetValue(MultiSelectionDisplayModeProperty, value); }
        }

        private static void OnMultiSelectionDisplayModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfComboBox)?.UpdateSelectionMode();
        }

        #endregion

        internal readonly ComboBoxValueChangedEventArgs comboBoxValueChangedEventArgs = new ComboBoxValueChangedEventArgs();

        /// <summary>
        /// Occurs when the value of Value property is changed.
        /// </summary>
        /// <example>
        /// <para>This sample demonstrates how a listener can be attached to <see cref="SfComboBox"/> to act when value is changed in the app.</para>
        /// <para># [Xaml](#tab/tabid-29)</para>
        /// <para>This code snippet explains how to wire the <see cref="ValueChanged"/> event handler in a <see cref="SfComboBox"/> declaratively.</para>
        /// <code>
        /// <Window x:Name="root"
        ///             xmlns:cmbbox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <cmbbox:SfComboBox ItemsSource="{Binding cricketers}" ValueMemberPath="FirstName" ValueChanged="ValueChanged">
        /// </cmbbox:SfComboBox>
        /// </Window>
        /// </code>
        /// <para># [C#](#tab/tabid-30)</para>
        /// <para>And, this code snippet explains how the <see cref="ValueChanged"/> event is handled in .xaml.cs file.</para>
        /// <code>
        /// using Syncfusion.Maui.GridCommon.ScrollAxis;
        /// using Microsoft.Maui.Controls;
        /// using System.ComponentModel;
        /// using System.Collections.ObjectModel;
        /// using Syncfusion.Maui.Inputs;
        /// namespace GettingStarted
        /// {
        ///     public partial class MainPage : ContentPage
        ///     {
        ///         public MainPage()
        ///         {
        ///             InitializeComponent();
        ///         }
        ///         private void ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        ///         {
        ///            this.label.Text = "ValueChanged event fired :" + "OldValue" + "-" + e.OldValue.ToString() + " " + "And " + "NewValue" + "-" + e.NewValue.ToString();
        ///         }
        ///     }
        /// }
        /// </code>
        /// ![Image](ValueChanged.jpg)
        /// </example>
        public event EventHandler<ComboBoxValueChangedEventArgs>? ValueChanged;

        /// <summary>
        /// Occurs when the Clear button is clicked.
        /// </summary>
        /// <example>
        /// <para>This sample demonstrates how a listener can be attached to <see cref="SfComboBox"/> to act when cleared by user.</para>
        /// <para># [Xaml](#tab/tabid-31)</para>
        /// <para>This code snippet explains how to wire the <see cref="ClearButtonClicked"/> event handler in a <see cref="SfComboBox"/> declaratively.</para>
        /// <code>
        /// <Window x:Name="root"
        ///             xmlns:cmbbox="clr-namespace:Syncfusion.Maui.Inputs;assembly=Syncfusion.Maui.Inputs">
        /// <cmbbox:SfComboBox x:Name="comboBox" Watermark="Select Cricketer" ShowClearButton="True" ItemsSource="{Binding Cricketers}" ClearButtonClicked="OnClearButtonClicked">
        /// </cmbbox:SfComboBox>
        /// </Window>
        /// </code>
        /// <para># [C#](#tab/tabid-32)</para>
        /// <para>And, this code snippet explains how the <see cref="ClearButtonClicked"/> event is handled in .xaml.cs file.</para>
        /// <code>
        /// using System;
        /// using System.Collections.Generic;
        /// using System.Collections.ObjectModel;
        /// using System.Linq;
        /// using Syncfusion.Maui.Inputs;
        /// using Microsoft.Maui.Controls;
        /// using Microsoft.Maui.Graphics;
        /// using Syncfusion.Maui.GridCommon.ScrollAxis;
        /// 
        /// namespace GettingStartedWithComboBox
        /// {
        ///     public partial class MainPage : ContentPage
        ///     {
        ///         public MainPage()
        ///         {
        ///             InitializeComponent();
        ///             new ViewModel(comboBox);
        ///         }
        ///     }
        /// 
        ///     public class ViewModel
        ///     {
        ///         private bool isClearButtonClicked = false;
        /// #region Constructor
        /// 
        ///         public ViewModel(SfComboBox comboBox)
        ///         {
        ///             comboBox.ClearButtonClicked += ComboBox_ClearButtonClicked;
        ///         }
        /// 
        ///         private void ComboBox_ClearButtonClicked(object sender, EventArgs e)
        ///         {
        ///             this._comboBox.SelectedItem = this.tempItems.Last();
        ///             this.isClearButtonClicked = true;
        ///         }
        /// 
        /// #endregion
        ///     }
        /// }
        /// </code>
        /// </example>
        public event EventHandler? ClearButtonClicked;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfComboBox"/> class.
        /// </summary>
        public SfComboBox()
        {
            ThemeElement.InitializeThemeResources(this, "SfComboBoxTheme");
            TelemetryHelper.LogTelemetry(this, typeof(SfComboBox), TelemetryComponentName.ComboBox, false, "", "ESUISDK");
            IsDropdownIconVisible = IsDropdownButtonVisible;
            IsEditableMode = IsEditable;
            IsAutocomplete = false;
            UpdateBorderVisibility(ShowBorder);

            if (InputView != null)
            {
                InputView.TextChanged += InputView_TextChanged;
                InputView.HorizontalTextAlignment = HorizontalTextAlignment;
                InputView.VerticalTextAlignment = VerticalTextAlignment;
            }

            Focused += SfComboBox_Focused;
            Unfocused += SfComboBox_Unfocused;
        }

        /// <summary>
        /// Event handlers are removed in the finalizer as well.
        /// </summary>
        ~SfComboBox()
        {
            if (InputView != null)
                InputView.TextChanged -= InputView_TextChanged;
            Focused -= SfComboBox_Focused;
            Unfocused -= SfComboBox_Unfocused;
        }

        private void SfComboBox_Unfocused(object? sender, FocusEventArgs e)
        {
            // A combo box inside a template closes its popup on focus loss, if the closing event
            // does not cancel it.
            if (isWithinTemplate && IsDropDownOpen && RaisePopupClosingEvent(false))
            {
                this.IsDropDownOpen = false;
            }
        }

        void InputView_TextChanged(object? sender, TextChangedEventArgs e)
        {
            if (sender is InputView inputView)
            {
                if (inputView.Text != Text)
                {
                    Text = inputView.Text;
                }

                if (previousTextBoxValue != inputView.Text)
                {
                    // ValueChanged is not raised for text written by suggestion completion, unless
                    // a duplicate item was just removed.
                    if (!IsTextChangedFromAppend || isDuplicateItemRemoved)
                    {
                        // For multiple token selection, text set from a selected item raises no
                        // event, because chips show the selection; delimiter and single mode still
                        // raise it.
                        if ((IsMultiSelectionDelimiter || !IsTextChangedFromSelectedItem) || (!IsMultiSelection && IsTextChangedFromSelectedItem))
                            OnValueChanged(previousTextBoxValue, inputView.Text);
                    }
                }

                if (string.IsNullOrEmpty(inputView.Text))
                {
                    IsClearIconVisible = false;
                    dropDownControlsSemanticsNodes!.Clear();
                    this.InvalidateSemantics();

                    // In delimiter mode, clearing the text clears all selected items. When
                    // SelectedItems is the bound list, only the last item is also removed through
                    // RemoveSelectedItems.
                    if (this.IsMultiSelectionDelimiter && SelectedItems != null && SelectedItems.Count > 0)
                    {
                        var lastSelectedItem = SelectedItems[SelectedItems.Count - 1];
                        SelectedItems.Clear();
                        if (isSelectedItemsAsList)
                        {
                            this.RemoveSelectedItems(lastSelectedItem);
                        }
                        
                        this.SelectedDelimiterText = inputView.Text;
                    }

                    if (InputView != null)
                        InputView.IsDeletedButtonPressed = false;

                    SelectedItem = null;
                }
                else if ((IsClearButtonVisible && !IsEditable) || (IsFocused && IsEditable && IsClearButtonVisible))
                {
                    this.IsClearIconVisible = true;
                    dropDownControlsSemanticsNodes!.Clear();
                    this.InvalidateSemantics();
                }

                // With tokens, the text stays empty while chips exist, so the clear icon is kept
                // for the chips.
                if (IsClearButtonVisible && string.IsNullOrEmpty(inputView.Text) && !this.IsMultiSelectionDelimiter && IsMultiSelection && SelectedItems != null)
                {
                    if (this.SelectedItems?.Count > 0)
                    {
                        this.IsClearIconVisible = true;
                    }
                }

                // Completion text written by AppendSuggestedText must not start another filter
                // pass, so the flag is reset and the handler stops here.
                if (IsTextChangedFromAppend)
                {
                    IsTextChangedFromAppend = false;
                    return;
                }

                if (IsEditable && !IsTextChangedFromSelectedItem)
                {
                    enteredText = this.UpdateEnteredText(inputView.Text);
                    if ((!this.IsMultiSelectionDelimiter && !IsTextUpdated && !IsMultiSelectionText && !IsDownOrUpButtonClickEnabled)
                        || (IsMultiSelectionDelimiter && !isFilterDisabled))
                    {
                        // A clear-button click must not open the dropdown through a highlight
                        // pass.
                        if (!isClearButtonClicked)
                        {
                            this.UpdateHighlightedItem(enteredText, string.Empty);
                        }
                    }
                }

                // Empty text with filtering shows the no-results state, so the dropdown is closed
                // if the closing event allows it.
                if (string.IsNullOrEmpty(this.Text) && this.IsNoResultsFoundTextVisible && this.IsFilteringEnabled && this.IsEditable && this.IsDropDownOpen && RaisePopupClosingEvent(false))
                {
                    this.IsDropDownOpen = false;
                }

                // These one-shot flags cover a single text change and are reset at its end.
                IsMultiSelectionText = false;
                IsTextUpdated = false;
                isFilterDisabled = false;
            }
        }

        private void SfComboBox_Focused(object? sender, FocusEventArgs e)
        {
            if (IsDescriptionNotSetByUser)
            {
                SemanticProperties.SetDescription(this, Placeholder + "ComboBox");
            }
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            // The handler is removed first so that repeated handler changes do not attach
            // TextChanged twice.
            if (InputView != null)
                InputView.TextChanged -= InputView_TextChanged;
            if (Handler != null)
            {
                if (InputView != null)
                    InputView.TextChanged += InputView_TextChanged;
                if (ItemsSource != null)
                {
                    UpdateEditTextFromSelectedItem();
                }
                if (IsMultiSelection)
                {
                    ChipGroupDisplayMemberPathChanged();
                }

                // A SelectedIndex set before ItemsSource is applied here, once the handler exists.
                UpdateSelectedIndexAtInitialLoading();
            }
        }

        /// <summary>
        /// Updates the item template for the drop down list view.
        /// </summary>
        internal override void UpdateDropDownListViewItemTemplate()
        {
            // Contains mode uses the template for custom filtering; StartsWith does not.
            var isCustomFilteringApplied = this.TextSearchMode == ComboBoxTextSearchMode.Contains;
            UpdateDropDownListViewItemTemplate(isCustomFilteringApplied);
        }

        /// <inheritdoc/>
        internal override async void UpdateHighlightedItem(string searchText, string previousSearchText)
        {
            // With no typed text and paging on, the paged list is restored instead of filtering,
            // unless this run comes from the load-more button; the two flags make FilterSuggestion
            // return the paged items.
            if (string.IsNullOrEmpty(enteredText) && MaximumSuggestion > 0 && !isLoadMoreButtonClicked)
            {
                isBackButtonPressed = true;
                isDropDownButtonClicked = true;
                UpdateLoadMoreList();
                return;
            }

            if (MaximumSuggestion > 0 && Text?.Length == 1)
            {
                UpdateMaximumSuggestionList();
            }

            if (MaximumSuggestion > 0 && !IsFilteringEnabled && this.ListView != null && !isLoadMoreButtonClicked)
            {
                SetLoadMoreNonFiltering();
                if (IsEditable)
                {
                    UpdateEditableLoadmore();
                }

                UpdateHighlightBasedOnFilteredItems(searchText, previousSearchText);
                UpdateListViewSelectedItems(searchText);
                CalculateListViewHeight();
                return;
            }

            IList<object>? newList;
            if ((IsFilteringEnabled && this.IsEditable) || MaximumSuggestion > 0)
            {
                newList = new List<object>();
                var itemFilterInfo = new ComboBoxFilterInfo { Text = searchText };
                // With paging in delimiter mode, only the first typed character is sent to the
                // filter, so the filter does not see the whole delimited text.
                if (MaximumSuggestion > 0 && IsMultiSelectionDelimiter && searchText != string.Empty)
                {
                    var firstCharacter = char.ToString(searchText[0]);
                    itemFilterInfo = new ComboBoxFilterInfo { Text = firstCharacter };
                }

                // A ComboBoxFilterBehavior is used when none is set; its result is always
                // enumerable, and the cast below relies on that.
                var behavior = FilterBehavior ?? new ComboBoxFilterBehavior();
                if (FilterBehavior != null)
                    TelemetryHelper.LogTelemetry(this, typeof(SfComboBox), TelemetryComponentName.ComboBox, true, "Custom filtering", "ESUISDK");

                var filterItemsTask = behavior.GetMatchingIndexes(this, itemFilterInfo);
                object? filterItems = null;
                if (filterItemsTask != null)
                {
                    try
                    {
                        // A faulted or cancelled filter task ends the update and leaves the list
                        // as it was; a task that did not run to completion leaves filterItems
                        // null, which gives an empty list.
                        await filterItemsTask;
                        if (filterItemsTask.Status == TaskStatus.RanToCompletion)
                        {
                            filterItems = filterItemsTask.Result;
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }

                if (this.ListView != null)
                {
                    // Paging is turned off when the limit exceeds the source or match count, or
                    // when the last filter did not return exactly one more than the page size
                    // (filterItemsCount + 1). An extra item means more matches exist.
                    if (MaximumSuggestion > 0 && (MaximumSuggestion > this.itemsSourceListCount || MaximumSuggestion > this.loadMoreSuggestionListCount || this.loadMoreSuggestionListCount != this.filterItemsCount + 1) && !this.isDropDownButtonClicked)
                    {
                        this.isLessThanMaxDropDownHeight = true;
                        this.ListView.LoadMoreOption = LoadMoreOption.None;
                    }
                    else if (MaximumSuggestion != 0)
                    {
                        this.ListView.LoadMoreOption = LoadMoreOption.Auto;
                    }
                }

                // If `FilterBehavior` is null, ComboBoxFilterBehavior's returned filterItems will always be of type IEnumerable
                if (ItemsSourceList != null)
                    newList = filterItems != null ? ((IEnumerable)filterItems).Cast<object>().ToList() : new List<object>();

                if (this.ListView != null)
                {
                    // An empty result is set as null so that the list view shows no rows.
                    this.ListView.ItemsSource = (newList.Any() ? newList : null);
                    if (newList.Count == 0 && !string.IsNullOrEmpty(this.NoResultsFoundText))
                    {
                        // The no-results text is shown only when FilterSuggestion has reached
                        // MinimumPrefixCharacters or a custom filter is set; otherwise the
                        // dropdown closes below.
                        if (this.showNoResultsFound || this.FilterBehavior != null)
                        {
                            if (MaximumSuggestion > 0)
                            {
                                this.ListView.LoadMoreOption = LoadMoreOption.None;
                            }
                            this.UpdateNoResultsFoundVisibility();
                            return;
                        }
                    }
                    this.IsNoResultsFoundTextVisible = false;
                    this.UpdateDropDownListViewItemTemplate();
                }
                this.IsNoResultsFoundTextVisible = false;

                if (newList.Count == 0)
                {
                    this.IsDropDownOpen = false;
                    return;
                }

                // In delimiter mode, once delimiter text has been entered, the list view items are
                // not replaced.
                if (this.ListView != null && (!this.IsMultiSelectionDelimiter || !isDelimiterTextEntered))
                {
                    this.ListView.ItemsSource = newList;
                    this.CalculateListViewHeight();
                    this.IsDropDownOpen = true;
                }
                this.UpdateHighlightBasedOnFilteredItems(searchText, previousSearchText);
            }
            else
            {
                if (this.ItemsSource == null)
                {
                    this.IsDropDownOpen = false;
                    return;
                }

                if (!IsFilteringEnabled)
                {
                    if (this.InputView?.Text != null && this.ListView != null)
                    {
                        this.ListView.ItemsSource = ItemsSourceList;
                        if (MaximumSuggestion > 0)
                        {
                            this.ListView.ItemsSource = loadMoreItemsSource;
                        }
                        this.IsDropDownOpen = true;
                        this.UpdateHighlightBasedOnFilteredItems(searchText, previousSearchText);
                        this.UpdateListViewSelectedItems(searchText);
                        return;
                    }
                }
                this.IsDropDownOpen = false;
                return;
            }

            this.UpdateListViewSelectedItems(searchText);
            // Paging is restored in delimiter mode only while the last filter has not reached the
            // end of the matches.
            if (MaximumSuggestion > 0 && this.IsMultiSelectionDelimiter && !isDelimiterMaxReached)
            {
                this.ListView!.LoadMoreOption = LoadMoreOption.Auto;
            }
            if (this.IsDropDownOpen && this.ListView != null)
            {
                var scrollView = SfListViewHelper.GetScrollView(this.ListView);
                // The scroll goes back to the top so that the first of the new results is visible.
                scrollView.ScrollToAsync(0, 0, false);
            }
        }

        internal void UpdateEditableLoadmore()
        {
            int count = 0;
            var newList = new List<object?>();
            if (this.LoadMoreTemplate == null && ItemsSource != null)
            {
                if (this.LoadMoreTemplate == null && this.ListView != null)
                {
                    this.ListView.LoadMoreTemplate = this.loadMoreTemplate;
                }

                newList.Clear();
                if (this.ListView != null)
                {
                    this.ListView.LoadMoreOption = LoadMoreOption.Auto;
                }

                foreach (object? item in (IEnumerable)this.ItemsSource)
                {
                    // Only the first MaximumSuggestion items are shown before load-more is used.
                    if (count >= MaximumSuggestion)
                    {
                        break;
                    }
                    newList.Add(item);
                    count++;
                }

                if (this.ListView != null)
                {
                    this.ListView.ItemsSource = newList;
                    // More suggestions allowed than there are items means there is nothing more to
                    // load.
                    if (MaximumSuggestion > this.itemsSourceListCount)
                    {
                        this.ListView!.LoadMoreOption = LoadMoreOption.None;
                    }
                    else
                    {
                        this.ListView!.LoadMoreOption = LoadMoreOption.Auto;
                    }
                }

                this.CalculateListViewHeight();
            }
        }

        /// <inheritdoc/>
        internal override async void SelectedItemsCollectionChanged()
        {
            if (IsMultiSelection)
            {
                if (SelectedItem != null && SelectedItems != null)
                {
                    // Setting SelectedItem in multiple mode toggles it: it is added if missing and
                    // removed if present.
                    if (!SelectedItems.Contains(SelectedItem))
                    {
                        SelectedItems.Add(SelectedItem);
                        if (isSelectedItemsAsList)
                        {
                            this.AddSelectedItems(SelectedItem);
                        }
                    }
                    else if (SelectedItems.Contains(SelectedItem))
                    {
                        SelectedItems.Remove(SelectedItem);
                        if (isSelectedItemsAsList)
                        {
                            this.RemoveSelectedItems(SelectedItem);
                        }
                    }
                    IsMultiSelectionText = true;
                    // Tokens need empty text after a pick. Delimiter mode clears SelectedItem
                    // instead, so picking the same item again toggles it.
                    if (!IsMultiSelectionDelimiter)
                        Text = string.Empty;
                    else
                        SelectedItem = null;
                    if (string.IsNullOrEmpty(this.Text) || this.IsMultiSelectionDelimiter)
                    {
                        IsSelectedItemUpdated = true;
                        InputView?.Focus();
                    }
                }

                if(this.scrollView != null)
                {
                    if (this.ChipGroup?.ChipLayout?.Children.Count > 1 && !this.IsEditableMode)
                    {
                        int itemIndex = this.ChipGroup.ChipLayout.Children.Count - 2;
                        // The short delay gives the chip layout time to add the new chip before
                        // scrolling to it; the second-to-last child is the last chip.
                        await Task.Delay(10);
                        if(this.scrollView != null)
                        {
                            this.scrollView.ScrollToAsync(this.ChipGroup.ChipLayout.Children[itemIndex] as Element, ScrollToPosition.End, true);

                        }
                    }
                }
                this.ChipGroupItemSourceChanged();
                if (isSelectedItemsAsList)
                {
                    this.UpdateSelectedDelimiterText();
                }

                if(IsEditableMode)
                {
                    this.UpdateScrollView();
                }
            }
        }

        /// <summary>
        /// Update Chip group display member path.
        /// </summary>
        internal void ChipGroupDisplayMemberPathChanged()
        {
            if (IsMultiSelection)
            {
                var displayMemberPath = !string.IsNullOrEmpty(TextMemberPath) ? TextMemberPath : DisplayMemberPath;
                if (ChipGroup != null && InputView != null)
                {
                    ChipGroup.DisplayMemberPath = displayMemberPath;
                    if (IsMultiSelectionText)
                    {
                        if (!string.IsNullOrEmpty(InputView?.Text) && IsEditableMode)
                        {
                            InputView.Text = string.Empty;
                            return;
                        }
                    }

                    if (!string.IsNullOrEmpty(InputView?.Text) && !IsEditableMode)
                        InputView.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Update the chip group on selected item collection changed.
        /// </summary>
        internal override void ChipGroupItemSourceChanged()
        {
            if (ChipGroup != null && SelectedItems != null)
            {
                // Duplicates are removed from the chips; if that gives null, the raw SelectedItems
                // are shown.
                System.Collections.IList? items = this.RemoveDuplicates(SelectedItems);
                if (items != null)
                    ChipGroup.ItemsSource = items;
                else
                    ChipGroup.ItemsSource = SelectedItems;
            }
            if (IsClearButtonVisible && !IsEditable)
            {
                if (string.IsNullOrEmpty(InputView?.Text) && IsMultiSelection && SelectedItems != null)
                {
                    IsClearIconVisible = SelectedItems.Count > 0;
                }
            }
            this.PlaceholderUpdate();
        }

        /// <inheritdoc/>
        internal override void ClearIconClicked()
        {
            if (IsMultiSelection && SelectedItems != null)
            {
                // A copy is taken before clearing, so that the changing event and RemovedItems
                // still hold the removed items.
                var selectedItems = new List<object>();
                foreach (var selectedItem in SelectedItems)
                {
                    selectedItems.Add(selectedItem);
                }
                
                // A cancelled selection-changing event leaves the selection as it is.
                if (!RaiseSelectionChangingEvent(selectedItems))
                {
                    return;
                }

                selectionChangedEventArgs.RemovedItems = selectedItems.AsReadOnly();
                if (SelectedItems.Count > 0)
                {
                    SelectedItems?.Clear();
                    if (isSelectedItemsAsList)
                    {
                        this.RemoveSelectedItems(SelectedItem);
                    }
                }
                this.ListView?.SelectedItems?.Clear();
                IsClearIconVisible = false;
                if (!isClearMethodInvoked)
                {
                    InputView?.Focus();
                }
            }
        }

        /// <summary>
        /// Need to handle while multiple selection item is removed.
        /// </summary>
        /// <param name="sender">sender as a object.</param>
        /// <param name="e">Selection change event argument.</param>
        private async void ChipGroup_ItemRemoved(object? sender, Syncfusion.Maui.Core.Chips.SelectionChangedEventArgs e)
        {
            IsTokenCloseButtonClicked = true;
            IsControlTapped = false;
            if (e.RemovedItem != null)
            {
                // When removal is cancelled, the chip source is reset so that the removed chip
                // shows again.
                if (!RaiseSelectionChangingEvent(e.RemovedItem))
                {
                    if (ChipGroup != null && SelectedItems != null)
                    {
                        ChipGroup.ItemsSource = this.RemoveDuplicates(SelectedItems);
                    }
                    return;
                }

                SelectedItems?.Remove(e.RemovedItem);
                if (isSelectedItemsAsList)
                {
                    this.RemoveSelectedItems(e.RemovedItem);
                }
                this.UpdateListViewSelectedItems("");
            }
            if (string.IsNullOrEmpty(InputView?.Text))
            {
                if (this.SelectedItems?.Count == 0)
                {
                    IsClearIconVisible = false;
                }
            }

            if (this.scrollView != null)
            {
                if (this.ChipGroup?.ChipLayout?.Children.Count > 1 && !this.IsEditableMode)
                {
                    int itemIndex = this.ChipGroup.ChipLayout.Children.Count - 2;
                    await Task.Delay(10);
                    if (this.scrollView != null)
                    {
                        this.scrollView.ScrollToAsync(this.ChipGroup.ChipLayout.Children[itemIndex] as Element, ScrollToPosition.End, true);

                    }
                }
            }
            this.PlaceholderUpdate();
        }

        /// <summary>
        /// Update the multiple item selection behavior.
        /// </summary>
        internal override void UpdateSelectionMode()
        {
            if (SelectionMode == ComboBoxSelectionMode.Multiple)
            {
                TelemetryHelper.LogTelemetry(this, typeof(SfComboBox), TelemetryComponentName.ComboBox, true, "Multi selection", "ESUISDK");
                if (this.ListView != null)
                {
                    this.ListView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.Multiple;
                }

                IsMultiSelection = true;

                if (MultiSelectionDisplayMode == ComboBoxMultiSelectionDisplayMode.Delimiter)
                {
                    IsMultiSelectionToken = false;
                    IsWrapMode = false;
                    IsMultiSelectionDelimiter = true;
                }
                else if (MultiSelectionDisplayMode == ComboBoxMultiSelectionDisplayMode.Token && TokensWrapMode == ComboBoxTokensWrapMode.Wrap)
                {
                    // If the display mode changes from Delimiter to Token, clear the selected items and the list view selected items.
                    if (this.IsMultiSelectionDelimiter)
                    {
                        SelectedItems?.Clear();
                        SelectedDelimiterText = string.Empty;
                        this.ListView?.SelectedItems?.Clear();
                        this.IsMultiSelectionDelimiter = false;
                    }

                    IsMultiSelectionToken = true;
                    IsWrapMode = true;
                }
                else if (MultiSelectionDisplayMode == ComboBoxMultiSelectionDisplayMode.Token && TokensWrapMode == ComboBoxTokensWrapMode.None)
                {
                    // If the display mode changes from Delimiter to Token, clear the selected items and the list view selected items.
                    if (this.IsMultiSelectionDelimiter)
                    {
                        SelectedItems?.Clear();
                        SelectedDelimiterText = string.Empty;
                        this.ListView?.SelectedItems?.Clear();
                        this.IsMultiSelectionDelimiter = false;
                    }
                    IsWrapMode = false;
                    IsMultiSelectionToken = true;
                }

                if (ChipGroup != null)
                {
                    if (IsEditable && InputView != null)
                    {
                        Text = string.Empty;
                    }

                    else
                        SelectedItem = null;

                    // The handler is removed before it is added, so that repeated mode changes
                    // attach it only once.
                    ChipGroup.ItemRemoved -= ChipGroup_ItemRemoved;
                    ChipGroup.ItemRemoved += ChipGroup_ItemRemoved;
                    this.ChipGroupDisplayMemberPathChanged();
                    this.ChipGroupItemSourceChanged();

                    if (TokenItemStyle != null)
                    {
                        ChipGroup.Style = TokenItemStyle;
                    }
                }
            }
            else
            {
                if (this.ListView != null)
                {
                    this.ListView.SelectionMode = Syncfusion.Maui.ListView.SelectionMode.Single;
                }
                var wasMultiSelection = IsMultiSelection;
                IsMultiSelection = false;
                IsMultiSelectionToken = false;

                this.ListView?.SelectedItems?.Clear();
                if (this.SelectedItems != null && this.SelectedItems.Count > 0)
                {
                    SelectedItems?.Clear();
                }

                // Leaving multiple selection clears its state and the text, so that no delimiter
                // or chip text stays behind. A change that keeps single mode keeps the text and
                // the selected item.
                if (InputView != null && wasMultiSelection)
                    InputView.Text = string.Empty;
            }
        }

        /// <summary>
        /// Update highlighted item in drop down list view.
        /// </summary>
        /// <param name="searchText">searchText as a current editor text.</param>
        /// <param name="previousSearchText">previousSearchText as a previous editor text.</param>
        void UpdateHighlightBasedOnFilteredItems(string searchText, string previousSearchText)
        {
            int highlightIndex;
            IList<object>? filterItems = null;

            // Update highlight with filtered items.
            if (ListView != null && ListView.ItemsSource is IList<object>)
            {
                filterItems = (IList<object>)ListView.ItemsSource;
            }
            else if (ItemsSourceList != null)
            {
                filterItems = ItemsSourceList;
            }

            if (filterItems != null)
            {
                if (SearchBehavior == null)
                {
                    // Find the full matched item based on the search text.
                    highlightIndex = new ComboBoxSearchBehavior().FindFullMatchIndex(this, filterItems, searchText, previousSearchText);
                }
                else if (SearchBehavior is ComboBoxSearchBehavior)
                {
                    highlightIndex = ((ComboBoxSearchBehavior)SearchBehavior).FindFullMatchIndex(this, filterItems, searchText, previousSearchText);
                }
                else
                {
                    var comboBoxSearchInfo = new ComboBoxSearchInfo
                    {
                        FilteredItems = new ReadOnlyCollection<object>(filterItems),
                        Text = searchText,
                    };

                    highlightIndex = SearchBehavior.GetHighlightIndex(this, comboBoxSearchInfo);
                }

                // Empty search text never highlights an item, whatever the search behavior
                // returns.
                if (string.IsNullOrEmpty(searchText))
                {
                    highlightIndex = -1;
                }

                object? highlightedItem = null;
                // An index outside the filtered list, such as -1, clears the list view selection.
                if (highlightIndex >= 0 && highlightIndex < filterItems.Count)
                {
                    highlightedItem = filterItems[highlightIndex];
                    // Completion applies only to StartsWith, because typed text must be a prefix
                    // of the suggestion.
                    if (IsEditable && TextSearchMode == ComboBoxTextSearchMode.StartsWith)
                        AppendSuggestedText(highlightedItem, searchText);
                }

                if (ListView != null)
                {
                    ListView.SelectedItem = highlightedItem;
                    ListView.ItemsLayout?.ScrollToRowIndex(highlightIndex, Microsoft.Maui.Controls.ScrollToPosition.Center, true);
                }
            }
        }

        /// <summary>
        /// Appending the suggested text while changing the combo box text.
        /// </summary>
        async void AppendSuggestedText(object? firstFilterItem, string searchText)
        {
            var fullMatchDropDownValue = !string.IsNullOrEmpty(TextMemberPath) ? TextMemberPath : DisplayMemberPath;
            var firstFilterItemString = firstFilterItem != null ? GetStringFromMemberPath(firstFilterItem, fullMatchDropDownValue) : string.Empty;
            searchText = GetUndiacriticsString(searchText);
            // The item must begin with the typed text (culture, case and diacritics ignored);
            // otherwise nothing is appended.
            if (!firstFilterItemString.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
            {
                if (InputView != null)
                    InputView.IsDeletedButtonPressed = false;

                return;
            }

            // After a delete key no completion is done, so that the deleted characters are not put
            // back at once.
            if (InputView != null && !InputView.IsDeletedButtonPressed)
            {
                IsTextChangedFromAppend = true;

                // The old text length marks where the completed part starts; that part is selected
                // so the next keystroke overwrites it.
                this.selectionStart = InputView.Text.Length;
                if (!this.IsMultiSelectionDelimiter)
                {
                    InputView.Text = this.GetMemberValue(firstFilterItem, true);
                }
                else
                {
                    UpdateAppendText(firstFilterItem, searchText, this.IsFilteringEnabled);
                }

                // The one-tick delay lets the TextChanged from the append run while
                // IsTextChangedFromAppend is still true.
                await Task.Delay(1);

                IsTextChangedFromAppend = false;

                if (this.InputView.Text != null && !this.InputView.IsReadOnly)
                {
                    // Example: typing "ap" completed to "apple" selects from 2 to the end; when
                    // there is nothing new to select, the selection length is set to the text
                    // length.
                    if (this.selectionStart != this.InputView.Text.Length && this.selectionStart <= this.InputView.Text.Length)
                    {
                        this.InputView.SelectText(this.selectionStart);
                    }
                    else
                    {
                        this.InputView.SelectionLength = this.InputView.Text.Length;
                    }

                }
            }

            if (InputView != null)
                InputView.IsDeletedButtonPressed = false;
        }

        /// <summary>
        /// Update the selected index of combo box.
        /// </summary>
        /// <param name="index">New selected item index.</param>
        void UpdateSelectedIndex(int index)
        {
            if (index == -1)
            {
                if (SelectedItem != null)
                    SelectedItem = null;
            }
            else if (ItemsSourceList != null && ItemsSourceList.Count > SelectedIndex && index != -1)
            {
                int actualSelectedIndex = ItemsSourceList.IndexOf(SelectedItem!);
                if (index != actualSelectedIndex)
                    SelectedItem = ItemsSourceList.ElementAt(index);
            }
        }

        /// <summary>
        /// Update the selected index of combo box.
        /// </summary>
        void UpdateSelectedIndexAtInitialLoading()
        {
            if (SelectedItem == null && SelectedIndex != -1)
            {
                if (ItemsSourceList != null && ItemsSourceList.Count > 0 && ItemsSourceList.Count > SelectedIndex)
                    SelectedItem = ItemsSourceList.ElementAt(SelectedIndex);
            }
        }

        /// <inheritdoc/>
        internal override void UpdateSelectIndex()
        {
            if (ItemsSource == null)
            {
                return;
            }

            if (ItemsSourceList != null && ItemsSourceList?.Count == 0)
            {
                return;
            }

            if (ItemsSourceList != null && ItemsSourceList.Count > 0 && SelectedItem != null)
            {
                int actualSelectedIndex = ItemsSourceList.IndexOf(SelectedItem);
                if (SelectedIndex != actualSelectedIndex)
                {
                    SelectedIndex = actualSelectedIndex;
                }
            }
            else
            {
                // With no selected item, or one no longer in the source, the index becomes -1.
                SelectedIndex = -1;
            }
        }

        internal override void UpdateSelectedItemText()
        {
            this.UpdateTextFromSelectedItem();
        }

        void UpdateTextFromSelectedItem()
        {
            if (InputView == null)
                return;

            // While filtering, the typed text is kept as the submitted text instead of being
            // replaced by the selected item's text.
            if (!IsFiltering)
            {
                submittedText = (SelectedItem == null ? string.Empty : GetMemberValue(SelectedItem, true))!;
                if (InputView.Text != submittedText)
                {
                    // This flag keeps the TextChanged handler from treating this write as typing
                    // and starting a filter pass.
                    IsTextChangedFromSelectedItem = true;
                    if (!this.IsMultiSelectionDelimiter)
                    {
                        InputView.Text = submittedText;

                        if (!IsMultiSelection)
                        {
                            MoveSelectionToStart();
                        }
                        if (!this.IsDownOrUpButtonClickEnabled)
                        {
                            InputView.Unfocus();
                        }
                    }
                    if (!this.InputView.IsReadOnly)
                    {
                        this.InputView.SelectionLength = InputView.MaxLength;
                    }
                    IsTextChangedFromSelectedItem = false;
                }
                else if (!IsMultiSelection && IsEditable)
                {
                    MoveSelectionToStart();
                }
            }
            // If user types and selects the suggestion item on dropdown list, need to clear the searched item list and set full item source to dropdown in case of editable mode.
            else if (InputView.Text != submittedText)
            {
                submittedText = InputView.Text;
            }

            if (!IsTextChangedFromAppend && !isClearMethodInvoked && previousTextBoxValue != InputView.Text)
            {
                // With delimiters, ValueChanged is skipped during an item pick; with tokens, it is
                // raised only while the text is empty; in single mode it is always raised on a
                // real change.
                if ((IsMultiSelection && IsMultiSelectionDelimiter && !isMultiSelectionItemSelected) || (IsMultiSelection && IsMultiSelectionToken && string.IsNullOrEmpty(InputView.Text)) || !IsMultiSelection)
                    OnValueChanged(previousTextBoxValue, InputView.Text ?? string.Empty);
            }

            this.ChipGroupDisplayMemberPathChanged();
        }

        protected void OnValueChanged(string? oldValue, string? newValue)
        {
            this.comboBoxValueChangedEventArgs.OldValue = oldValue;
            this.comboBoxValueChangedEventArgs.NewValue = newValue;
            this.ValueChanged?.Invoke(this, this.comboBoxValueChangedEventArgs);
            // The new value becomes the baseline, so an unchanged text does not raise the event
            // again.
            previousTextBoxValue = newValue;
        }

        internal override void OnKeyPressCheckAndRaiseValueChanged()
        {
            if (InputView != null && ValueChanged != null && previousTextBoxValue != InputView.Text)
                OnValueChanged(previousTextBoxValue, InputView.Text);
        }

        internal void UpdateEditTextFromSelectedItem()
        {
            if (InputView == null)
                return;

            if (!IsFiltering)
            {
                submittedText = SelectedItem != null ? this.GetMemberValue(SelectedItem, true) : this.Text;
                if (InputView.Text != submittedText)
                {
                    IsTextChangedFromSelectedItem = true;
                    InputView.Unfocus();
                    if (!this.IsMultiSelectionDelimiter)
                    {
                        InputView.Text = submittedText;
                    }
                    if (!this.InputView.IsReadOnly)
                    {
                        this.InputView.SelectionLength = InputView.MaxLength;
                    }
                    IsTextChangedFromSelectedItem = false;
                }
            }
            // If user types and selects the suggestion item on dropdown list, need to clear the searched item list and set full item source to dropdown in case of editable mode.
            else if (InputView.Text != submittedText)
            {
                submittedText = InputView.Text;
            }
        }

        /// <summary>
        ///  Filter and returns the filter suggestion in the dropdown when user type text in SfComboBox.
        /// </summary>
        /// <param name="searchText">Search text as a string.</param>
        /// <returns>IList as a suggestion list.</returns>
        internal override IList<object>? FilterSuggestion(string searchText)
        {
            // Dropdown-button, back or focus paths with paging on return the paged items instead
            // of a filter result.
            if (((isDropDownButtonClicked || isBackButtonPressed || this.isLoadMoreShowSuggestionOnFocus) && MaximumSuggestion > 0) ||
                (this.MaximumSuggestion > 0 && this.IsTextInputLayout && this.IsLoadMoreDropDownClicked))
            {
                return UpdateLoadMoreItems();
            }

            // Empty search text returns the whole source; with paging, this happens only while no
            // delimiter text has been entered.
            if (this.ListView != null && string.IsNullOrEmpty(searchText))
            {
                if (this.MaximumSuggestion == 0 || (this.MaximumSuggestion > 0 && !this.isDelimiterTextEntered))
                    return this.ItemsSourceList;
            }

            if (MaximumSuggestion > 0)
            {
                // Example: MaximumSuggestion 5 after 3 load-more clicks allows 15 items; without a
                // click, 5.
                this.filterItemsCount = this.isLoadMoreButtonClicked ? this.buttonClickedCount * MaximumSuggestion : MaximumSuggestion;
            }

            List<object?> suggestionList = new List<object?>();
            string searchPath = !string.IsNullOrEmpty(this.TextMemberPath) ? this.TextMemberPath : this.DisplayMemberPath;

            if (this.IsDropDownOpen && !this.IsEditableMode)
            {
                searchPath = this.DisplayMemberPath;
            }

            searchText = GetUndiacriticsString(searchText);

            if (ItemsSourceList != null)
            {
                // Below MinimumPrefixCharacters no filtering is done and the result is empty, with
                // showNoResultsFound cleared so no message appears.
                if (TextSearchMode == ComboBoxTextSearchMode.Contains && searchText.Length >= this.MinimumPrefixCharacters)
                {
                    showNoResultsFound = true;
                    // The filter takes one item past the limit (filterItemsCount + 1) so that more
                    // matches can be detected; the check reads suggestionList.Count while AddRange
                    // enumerates, which is what stops the query at that point.
                    suggestionList.AddRange(ItemsSourceList.Cast<object?>().Where(item => item != null)
                            .Select(item => new { item, filterItem = GetStringFromMemberPath(item ?? string.Empty, searchPath) })
                            .Where(a => this.MaximumSuggestion == 0 ? a.filterItem.Contains(searchText, StringComparison.CurrentCultureIgnoreCase) : (suggestionList.Count < this.filterItemsCount + 1 && a.filterItem.Contains(searchText, StringComparison.CurrentCultureIgnoreCase)))
                                .Select(a => a.item));
                }
                else if (searchText.Length >= this.MinimumPrefixCharacters)
                {
                    showNoResultsFound = true;
                    suggestionList.AddRange(ItemsSourceList.Cast<object?>().Where(item => item != null)
                            .Select(item => new { item, filterItem = GetStringFromMemberPath(item ?? string.Empty, searchPath) })
                                .Where(a => this.MaximumSuggestion == 0 ? a.filterItem.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase) : (suggestionList.Count < this.filterItemsCount + 1 && a.filterItem.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase)))
                                    .Select(a => a.item));
                }
                else
                {
                    showNoResultsFound = false;
                }
                if (MaximumSuggestion > 0)
                {
                    loadMoreSuggestionListCount = suggestionList.Count;
                    isDropDownButtonClicked = false;
                    // With 6 matches for a limit of 5, the extra sixth item is dropped and only
                    // serves as proof that load-more has more to show.
                    if (suggestionList.Count == this.filterItemsCount + 1)
                    {
                        suggestionList.Remove(suggestionList[suggestionList.Count - 1]);
                    }
                    else if (this.ListView != null)
                    {
                        if (MaximumSuggestion > this.itemsSourceListCount || MaximumSuggestion > suggestionList.Count || suggestionList.Count != this.filterItemsCount + 1)
                        {
                            isLessThanMaxDropDownHeight = true;
                            isDelimiterMaxReached = true;
                        }
                    }
                }
            }
            return suggestionList;
        }

        /// <summary>
        /// Updating the item in items source collection of drop down list view.
        /// </summary>
        void OnItemsSourceCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (ItemsSourceList == null)
            {
                return;
            }

            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    if (e.NewItems != null && e.NewItems.Count > 0)
                    {
                        // Items inserted inside the list are placed at their own index; items
                        // added at the end are appended, with null stored as an empty string.
                        if (ItemsSourceList.Count > e.NewStartingIndex)
                        {
                            for (int i = 0; i < e.NewItems.Count; i++)
                            {
                                ItemsSourceList.Insert(e.NewStartingIndex + i, e.NewItems[i]!);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < e.NewItems.Count; i++)
                            {
                                ItemsSourceList.Add(e.NewItems[i] != null ? e.NewItems[i] : string.Empty);
                            }
                        }
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    // Without a start index, each removed item is looked up and removed by value.
                    if (e.OldStartingIndex != -1)
                    {
                        ItemsSourceList.RemoveAt(e.OldStartingIndex);
                    }
                    else if (e.OldItems != null && e.OldItems.Count > 0)
                    {
                        for (int i = 0; i < e.OldItems.Count; i++)
                        {
                            ItemsSourceList.Remove(e.OldItems[i]!);
                        }
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:

                    IEnumerable tempList = (IEnumerable)ItemsSource!;
                    if (ItemsSourceList != null)
                    {
                        ItemsSourceList.Clear();
                        foreach (var item in tempList)
                        {
                            ItemsSourceList.Add(item);
                        }
                    }

                    break;
            }

            UpdateListViewItemsSource();
        }

        /// <inheritdoc/>
        internal override void ItemsSourceChanged(BindableObject bindable, object? oldValue, object? newValue)
        {
            base.ItemsSourceChanged(bindable, oldValue, newValue);
            // The old collection is unhooked so that it no longer updates this control.
            if (oldValue != null)
            {
                if (oldValue is System.Collections.Specialized.INotifyCollectionChanged observableCollection)
                {
                    observableCollection.CollectionChanged -= OnItemsSourceCollectionChanged;
                }
            }

            if (ItemsSource != null)
            {
                IEnumerable tempList = Enumerable.Empty<object>();

                if (ItemsSource is System.Collections.Specialized.INotifyCollectionChanged observableCollection)
                {
                    observableCollection.CollectionChanged += OnItemsSourceCollectionChanged;
                }

                tempList = (IEnumerable)ItemsSource;
                if (ItemsSourceList != null)
                {
                    ItemsSourceList.Clear();

                    foreach (object? item in tempList)
                    {
                        ItemsSourceList.Add(item);
                        // loadMoreItemsSource is never cleared here, so every new source is added
                        // after the old items.
                        loadMoreItemsSource.Add(item);
                    }

                    this.itemsSourceListCount = ItemsSourceList.Count;

                }
            }

            UpdateListViewItemsSource();
        }
        void UpdateListViewItemsSource()
        {
            if (ListView != null)
            {
                ListView.ItemsSource = ItemsSource as IEnumerable;
                CalculateListViewHeight();
            }
        }

        /// <summary>
        /// SfComboBox clear button clicked
        /// </summary>
        internal override void OnClearButtonTouchUp()
        {
            base.OnClearButtonTouchUp();

            this.ClearButtonClicked?.Invoke(this, EventArgs.Empty);

            if (ItemsSourceList != null && this.ListView != null)
            {
                this.ListView.ItemsSource = ItemsSourceList;
                CalculateListViewHeight();
                this.IsDropDownOpen = false;
                // The flag is cleared only after the list is reset, so that the text change from
                // clearing started no highlight pass.
                isClearButtonClicked = false;
            }
        }

        /// <summary>
        /// Updates the item source with load more item source in the dropdown list view when the maximum suggestion is applied.
        /// </summary>
        internal override void UpdateMaximumSuggestionList()
        {
            TelemetryHelper.LogTelemetry(this, typeof(SfComboBox), TelemetryComponentName.ComboBox, true, "Load more", "ESUISDK");
            if (ItemsSourceList != null)
            {
                if (this.ListView != null && this.LoadMoreTemplate == null)
                {
                    this.ListView.LoadMoreTemplate = this.loadMoreTemplate;
                }
                // The full source is rebuilt before paging starts again from the first page.
                ItemsSourceList.Clear();

                foreach (object? item in (IEnumerable)this.ItemsSource!)
                {
                    ItemsSourceList.Add(item);
                }
            }
            if (this.ListView != null && MaximumSuggestion > 0 && IsFiltering)
            {
                this.ListView.LoadMoreOption = LoadMoreOption.Auto;
            }
            this.isDropDownButtonClicked = false;
            this.isLessThanMaxDropDownHeight = false;
            this.isNoResultsFoundVisible = false;
            IsLoadMoreDropDownClicked = false;
            if (this.isBackButtonPressed)
            {
                this.isBackButtonPressed = false;
            }
            if (this.isLoadMoreShowSuggestionOnFocus)
            {
                this.isLoadMoreShowSuggestionOnFocus = false;
            }
        }

        private void SetLoadMoreNonFiltering()
        {
            if (this.ListView != null)
            {
                this.ListView.ItemsSource = loadMoreItemsSource;
                this.IsDropDownOpen = true;
                this.ListView.LoadMoreOption = LoadMoreOption.None;
                this.isLessThanMaxDropDownHeight = true;
            }
        }

        private void SetHorizontalTextAlignment()
        {
            if (InputView != null)
            {
                switch (this.HorizontalTextAlignment)
                {
                    case TextAlignment.Start:
                        this.InputView.HorizontalTextAlignment = TextAlignment.Start;
                        break;
                    case TextAlignment.Center:
                        this.InputView.HorizontalTextAlignment = TextAlignment.Center;
                        break;
                    case TextAlignment.End:
                        this.InputView.HorizontalTextAlignment = TextAlignment.End;
                        break;
                    default:
                        break;
                }
            }
        }

        private void SetVerticalTextAlignment()
        {
            if (InputView != null)
            {
                switch (this.VerticalTextAlignment)
                {
                    case TextAlignment.Start:
                        this.InputView.VerticalTextAlignment = TextAlignment.Start;
                        break;
                    case TextAlignment.Center:
                        this.InputView.VerticalTextAlignment = TextAlignment.Center;
                        break;
                    case TextAlignment.End:
                        this.InputView.VerticalTextAlignment = TextAlignment.End;
                        break;
                    default:
                        break;
                }
            }
        }

        private void UpdateDropDownButtonSettingsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The settings are applied only when this control is an SfDropdownEntry; the old
            // settings are unhooked so they no longer change it.
            if (bindable is SfDropdownEntry dropDownEntry)
            {
                if (oldValue is DropDownButtonSettings oldDropDownButtonSettings)
                {
                    oldDropDownButtonSettings.PropertyChanged -= this.DropDownButtonSettings_PropertyChanged;
                }

                if (newValue is DropDownButtonSettings newDropDownButtonSettings)
                {
                    newDropDownButtonSettings.PropertyChanged += this.DropDownButtonSettings_PropertyChanged;
                    dropDownEntry.DropDownButtonView = newDropDownButtonSettings.View;
                    dropDownEntry.DropDownButtonHeight = newDropDownButtonSettings.Height;
                    dropDownEntry.DropDownButtonWidth = newDropDownButtonSettings.Width;
                }

                dropDownEntry.InvalidateDrawable();
            }
        }

        private void DropDownButtonSettings_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is DropDownButtonSettings settings)
            {
                if (e.PropertyName == nameof(DropDownButtonSettings.View))
                {
                    base.DropDownButtonView = settings.View;
                    return;
                }
                else if (e.PropertyName == nameof(DropDownButtonSettings.Width))
                {
                    base.DropDownButtonWidth = settings.Width;
                    return;
                }
                else if (e.PropertyName == nameof(DropDownButtonSettings.Height))
                {
                    base.DropDownButtonHeight = settings.Height;
                    return;
                }
            }
        }

        /// <summary>
        /// Retrieves the parent theme dictionary for the ComboBox control.
        /// </summary>
        /// <returns>Returns <see cref="SfComboBoxStyles"/>.</returns>
        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfComboBoxStyles();
        }

        /// <inheritdoc />
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme) { }

        /// <inheritdoc />
        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme) { }

        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            // The list is rebuilt on each call; the text handler clears it to force a refresh when
            // the clear icon shows or hides.
            dropDownControlsSemanticsNodes = new List<SemanticsNode>();
            SemanticsNode clearButton = new SemanticsNode();
            clearButton.Id = 1;
            clearButton.Bounds = new Rect(clearButtonRectF.X, clearButtonRectF.Y, clearButtonRectF.Width, clearButtonRectF.Height);
      
            // The clear button is announced only while its icon is visible; the dropdown button is
            // always announced.
            if (this.IsClearIconVisible)
            {
                clearButton.Text = "Clear button " + "double tap to activate";
                dropDownControlsSemanticsNodes.Add(clearButton);
            }

            SemanticsNode dropDownButton = new SemanticsNode();
            dropDownButton.Id = 2;
            dropDownButton.Bounds = new Rect(dropdownButtonRectF.X, dropdownButtonRectF.Y, dropdownButtonRectF.Width, dropdownButtonRectF.Height);
            dropDownButton.Text = "Drop down button " + "double tap to activate";
            dropDownControlsSemanticsNodes.Add(dropDownButton);

            return dropDownControlsSemanticsNodes;
        }
    }
}
