using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core.Themes
{
    /// <summary>
    /// Represents the styles for the SfComboBox.
    /// </summary>
    public partial class SfComboBoxStyles : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfComboBoxStyles"/> class.
        /// </summary>
        public SfComboBoxStyles()
        {
            // Loads the XAML style whose setters resolve theme keys dynamically, so theme changes
            // restyle existing combo boxes.
            InitializeComponent();
        }
    }
}
