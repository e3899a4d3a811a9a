/*
 * MAUI resource dictionary populated from its paired XAML.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Inputs
{
    public partial class SfColorPickerStyles : ResourceDictionary
    {
        public SfColorPickerStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
