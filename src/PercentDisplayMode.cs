#nullable disable

namespace Syncfusion.Maui.Inputs
{	
	/// <summary>
	/// Specifies whether the Value or Compute is displayed in the value text box of <see cref="SfPercent"/>.
	/// </summary>
	public enum PercentDisplayMode
	{	
		/// <summary>
		/// Displays the current value in the Percent text format.
		/// </summary>
		Value,

		/// <summary>
		/// Displays the computed Percent value in the Percent text format.
		/// </summary>
		Compute
	}
}
