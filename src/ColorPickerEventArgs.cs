using System.ComponentModel;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Provides data for the <see cref="SfColorPicker.ColorChanged"/> event.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        internal ColorChangedEventArgs(Color oldColor, Color newColor)
        {
            OldColor = oldColor;
            NewColor = newColor;
        }

        /// <summary>
        /// Gets the color before the change.
        /// </summary>
        public Color OldColor { get; }

        /// <summary>
        /// Gets the color after the change.
        /// </summary>
        public Color NewColor { get; }
    }

    /// <summary>
    /// Provides data for the <see cref="SfColorPicker.ColorChanging"/> event. Setting Cancel rejects the pending color.
    /// </summary>
    public class ColorChangingEventArgs : CancelEventArgs
    {
        internal ColorChangingEventArgs(Color oldColor, Color newColor, bool cancel) : base(cancel)
        {
            OldColor = oldColor;
            NewColor = newColor;
        }

        /// <summary>
        /// Gets the pending color before the change.
        /// </summary>
        public Color OldColor { get; }

        /// <summary>
        /// Gets the pending color that is about to be set.
        /// </summary>
        public Color NewColor { get; }
    }

    /// <summary>
    /// Provides data for the <see cref="SfColorPicker.ColorSelected"/> event.
    /// </summary>
    public class ColorSelectedEventArgs : EventArgs
    {
        internal ColorSelectedEventArgs(Color selectedColor)
        {
            SelectedColor = selectedColor;
        }

        /// <summary>
        /// Gets the selected color of the picker.
        /// </summary>
        public Color SelectedColor { get; }
    }
}
