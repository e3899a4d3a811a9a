/*
 * Defines a resource dictionary whose entries come from its linked, compiled XAML file when an
 * instance is constructed.
 */
using Microsoft.Maui.Controls.Xaml;
namespace Syncfusion.Maui.Inputs
{
	[Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Rating\\SfRatingStyles.xaml")]
	[Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
	public partial class SfRatingStyles : global::Microsoft.Maui.Controls.ResourceDictionary
	{
		public SfRatingStyles()
		{
			// Loads the XAML entries; without this call, none of them are added.
			InitializeComponent();
		}
	}
}
