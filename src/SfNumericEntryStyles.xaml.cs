/*
 * A resource dictionary whose entries come from its paired XAML, loaded when constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
namespace Syncfusion.Maui.Inputs
{
    public partial class SfNumericEntryStyles : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        public SfNumericEntryStyles()
        {
            // Fills this dictionary from the XAML markup.
            InitializeComponent();
        }
    }
}
