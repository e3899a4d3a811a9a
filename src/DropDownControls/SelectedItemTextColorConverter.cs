/*
 * Picks a drop-down item's text colour or font size. A match against the current selection returns
 * the value from SelectedDropDownItemTextStyle; otherwise the drop-down's item defaults apply.
 * ConvertBack reverses only the selected-colour case.
 */
using System;
using System.Collections;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Inputs.DropDownControls
{
    /// <summary>
    /// Chooses the text colour of a drop-down item, or its font size when bound to a font size,
    /// from whether it is selected; the converter parameter must be the drop-down.
    /// </summary>
    internal class SelectedItemTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(parameter is DropDownListBase dropDown)
            {
                // The binding target type picks the result: a double target gets a font size, and
                // any other target gets a colour.
                var isFontSize = targetType == typeof(double);
                // In multi-selection SelectedItem is not consulted; the value is matched by Equals
                // against each entry of SelectedItems, and null entries are skipped.
                if(dropDown.IsMultiSelection && dropDown.SelectedItems is IList selectedItems && value != null)
                {
                    foreach(var item in selectedItems)
                    {
                        if (item != null && item.Equals(value))
                        {
                            return isFontSize ? dropDown.SelectedDropDownItemTextStyle.FontSize : dropDown.SelectedDropDownItemTextStyle.TextColor;
                        }
                    }
                }
                else if (dropDown.SelectedItem != null && dropDown.SelectedItem.Equals(value))
                {
                    return isFontSize ? dropDown.SelectedDropDownItemTextStyle.FontSize : dropDown.SelectedDropDownItemTextStyle.TextColor;
                }
                // Unselected items get the default font size or DropDownItemTextColor. Black is
                // returned when that colour is null or when the parameter is not a drop-down.
                if (isFontSize)
                {
                    return dropDown.DropDownItemFontSize;
                }
                if (dropDown.DropDownItemTextColor != null)
                {
                    return dropDown.DropDownItemTextColor;
                }
            }
            return Colors.Black;
        }

        public object? ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(parameter is DropDownListBase dropDown)
            {
                // Only a colour equal to the selected text colour maps back, to the current
                // SelectedItem; every other case returns null.
                var selectedColor= value as Color;
                if (selectedColor != null)
                {
                    var selectedTextColor= dropDown.SelectedDropDownItemTextStyle?.TextColor;
                    var dropDownTextColor= dropDown.DropDownItemTextColor;
                    if(selectedTextColor !=null && selectedColor == selectedTextColor)
                    {
                        return dropDown.SelectedItem;
                    }
                    else if(dropDownTextColor!=null)
                    {
                        return null;
                    }
                }
            }
            return null;
        }
    }
}
