#nullable disable

namespace Syncfusion.Maui.Inputs
{
	/// <summary>
	/// Determines the occurrence mode of highlighted text.
	/// </summary>
	public enum OccurrenceMode
	{
		/// <summary>
		/// This mode will highlight only the first occurrence of matching text.
		/// </summary>
		FirstOccurrence,

		/// <summary>
		/// This mode will highlight all the occurrences of matching text.
		/// </summary>
		MultipleOccurrence,

		/// <summary>
		/// This mode will not highlight the matched text.
		/// </summary>
		None
	}
}
