#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how the value is rounded to the nearest increment.
    /// </summary>
    public enum Precision    
	{	
		/// <summary>
		/// Round the continuous value to the nearest increment.
		/// </summary>
		Standard,

		/// <summary>
		/// Round the continuous value to the nearest half-increment. If the value falls within half of the increment, it will be rounded to the increment value (e.g., if the exact increment value is ­­5 and the value falls within ­­5 to 7, then it will be considered as ­5).
		/// </summary>
		Half,

		/// <summary>
		/// Round the continuous value exactly to the nearest increment.              
		/// </summary>
		Exact
	}
}
