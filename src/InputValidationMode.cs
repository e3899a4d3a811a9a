#nullable disable

namespace Syncfusion.Maui.Inputs
{
	/// <summary>
	/// Specifies which key event should be used while validating the Input control.
	/// </summary>
	public enum InputValidationMode 
	{
		/// <summary>
		/// Specifies that input controls will validate the entered value on lost focus.
		/// </summary>
		LostFocus,
		/// <summary>
		/// Restricts character input on key down, preventing invalid characters from being entered.
		/// </summary>
		KeyPress
	}
}
