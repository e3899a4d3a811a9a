/*
 * Makes the border's stroke follow the pointer, setting it to the picker's hovered color on
 * entering, its pressed color on pressing, and nothing on leaving, until UnsubscribeEvents
 * detaches all three handlers.
 */
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// The border of the color mode switcher. Its stroke shows the picker's hovered and pressed
    /// colors while a pointer is over it or pressed on it.
    /// </summary>
    internal class ColorModeSwitchBorder : SfBorder
    {
        /// <summary>
        /// The colors are read from the picker at each pointer event, so a changed hovered or
        /// pressed color shows on the next event.
        /// </summary>
        private readonly SfColorPicker colorPicker;
        private readonly PointerGestureRecognizer pointerGestureRecognizer = new PointerGestureRecognizer();

        public ColorModeSwitchBorder(SfColorPicker colorPicker)
        {
            this.colorPicker = colorPicker;
            pointerGestureRecognizer.PointerEntered += OnPointerEntered;
            pointerGestureRecognizer.PointerPressed += OnPointerPressed;
            pointerGestureRecognizer.PointerExited += OnPointerExited;
            GestureRecognizers.Add(pointerGestureRecognizer);
        }

        private void OnPointerEntered(object? sender, PointerEventArgs e)
        {
            Stroke = colorPicker.ColorSwitchBorderHovered;
        }

        private void OnPointerPressed(object? sender, PointerEventArgs e)
        {
            // With no release handler, the pressed stroke stays until the pointer leaves.
            Stroke = colorPicker.ColorSwitchBorderPressed;
        }

        private void OnPointerExited(object? sender, PointerEventArgs e)
        {
            // Leaving removes the stroke entirely rather than restoring an earlier one.
            Stroke = null;
        }

        internal void UnsubscribeEvents()
        {
            pointerGestureRecognizer.PointerEntered -= OnPointerEntered;
            pointerGestureRecognizer.PointerPressed -= OnPointerPressed;
            pointerGestureRecognizer.PointerExited -= OnPointerExited;
            // Afterwards the stroke no longer changes with the pointer.
            GestureRecognizers.Remove(pointerGestureRecognizer);
        }
    }
}
