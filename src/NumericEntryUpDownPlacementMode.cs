#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies how Up and Down Buttons should be placed.
    /// </summary>
    public enum NumericEntryUpDownPlacementMode
    {
        /// <summary>
        /// Hides the Up and Down buttons.
        /// </summary>
        Hidden,

        /// <summary>
        /// The Up and Down buttons are displayed inline next to the control.
        /// </summary>
        Inline,

        /// <summary>
        /// Displays both the up-down buttons vertically on end side of the SfNumericEntry.
        /// </summary>
        InlineVertical
    }

    /// <summary>
    /// Specifies whether DownButton or UpButton is given priority when changing the text.
    /// </summary>
    public enum UpDownOrder
    {
        /// <summary>
        /// UpButton is given priority when changing the text.
        /// </summary>
        UpThenDown,

        /// <summary>
        /// DownButton is given priority when changing text.
        /// </summary>
        DownThenUp
    }

}
