using System;
using System.Linq;
using Android.Content;
using Android.Views.InputMethods;
using Android.Provider;

namespace Syncfusion.Maui.Inputs
{
	/// <summary>
	/// Provides utilities for detecting the current Android input method (keyboard).
	/// </summary>
	internal static class KeyboardChecker
	{
		/// <summary>
		/// List of known Samsung keyboard package names.
		/// </summary>
		static readonly string[] SamsungKeyboardPackages = new[]
		{
			"com.samsung.android.keyboard",
			"com.sec.android.inputmethod",
			"com.samsung.android.honeyboard"
		};

		/// <summary>
		/// Gets the name of the current input method (keyboard) in use on the device.
		/// </summary>
		/// <param name="context">The Android <see cref="Context"/> used to access system services.</param>
		/// <returns>
		/// A string representing the current keyboard type:
		/// "Samsung Keyboard", "Gboard", "Other Keyboard", or "Unknown Keyboard".
		/// </returns>
		public static string GetCurrentKeyboard(Context context)
		{
			var inputMethodManager = context.GetSystemService(Context.InputMethodService) as InputMethodManager;
			if (inputMethodManager == null)
				return "Unknown Keyboard";

			// The default input method setting holds an input method ID, not a package name, so it
			// is matched against each installed method's Id below rather than compared to the
			// package lists directly.
			string currentInputMethodId = Settings.Secure.GetString(context.ContentResolver, Settings.Secure.DefaultInputMethod);
			if (string.IsNullOrEmpty(currentInputMethodId))
				return "Unknown Keyboard";

			var inputMethodList = inputMethodManager.InputMethodList;
			if (inputMethodList == null)
				return "Unknown Keyboard";
			foreach (var inputMethod in inputMethodList)
			{
				// Null entries and null IDs are skipped rather than treated as errors, so a list
				// with no usable match falls through to "Unknown Keyboard".
				if (inputMethod != null && inputMethod.Id != null && inputMethod.Id.Equals(currentInputMethodId))
				{
					var packageName = inputMethod.PackageName;
					// A match with an empty package name also ends as "Unknown Keyboard", not
					// "Other Keyboard".
					if (!string.IsNullOrEmpty(packageName))
					{
						// The Samsung match is case-sensitive because Contains uses the default
						// string comparer, while the Gboard check below ignores case.
						if (SamsungKeyboardPackages.Contains(packageName))
							return "Samsung Keyboard";
						if (packageName.Equals("com.google.android.inputmethod.latin", StringComparison.OrdinalIgnoreCase))
							return "Gboard";
						return "Other Keyboard";
					}
				}
			}
			return "Unknown Keyboard";
		}
	}
}
