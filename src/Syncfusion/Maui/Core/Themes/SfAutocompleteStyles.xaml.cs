using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Themes
{
	/// <summary>
	/// Class for SfAutocompleteStyles.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SfAutocompleteStyles : ResourceDictionary
	{

        /// <summary>
        /// Initializes a new instance of the <see cref="SfAutocompleteStyles"/> class.
        /// </summary>
        public SfAutocompleteStyles()
        {
            // Loads the compiled XAML style; without it the dictionary stays empty and no theme
            // keys or visual-state setters reach SfAutocomplete.
            InitializeComponent();
        }
    }
}
