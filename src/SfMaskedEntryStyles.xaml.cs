using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Inputs
{
    public partial class SfMaskedEntryStyles : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfMaskedEntryStyles"/> class.
        /// </summary>
        public SfMaskedEntryStyles()
        {
            // Loads the XAML style, whose colours come from DynamicResource keys resolved from the
            // app's theme.
            InitializeComponent();
        }
    }
}
