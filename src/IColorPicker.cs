using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Inputs.Localization;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.Inputs
{
	/// <summary>
	/// Contract between the colour picker and its sliders and spectrum, which call back into it
	/// when their values change.
	/// </summary>
	internal interface IColorPicker
	{
		/// <summary>
		/// Gets or sets the internal property to SelectedColor.
		/// </summary>
		Color InternalSelectedColor { get; set; }

		/// <summary>
		/// The method called when the alpha slider's value is changed.
		/// </summary>
		void UpdateAlphaSliderChanges();

		/// <summary>
		/// The method called when the hue slider's value is changed.
		/// </summary>
		void UpdateHueSliderChanges();

		/// <summary>
		/// The method called when the spectrum thumb's position is changed.
		/// </summary>
		/// <param name="isDrag">Value for mouse state.</param>
		void UpdateSpectrumChanges(bool isDrag = default);

		/// <summary>
		/// The method called when the selected color is changed.
		/// </summary>
		void OnColorSelectionChanged();

		/// <summary>
		/// The method to return the RTL property value
		/// </summary>
		bool IsRTL { get; }
	}
}
