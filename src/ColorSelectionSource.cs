namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Indicates the source of the item that was selected for color.
    /// </summary>
    internal enum ColorSelectionSource
    {
        /// <summary>
        /// The selection source is initial state.
        /// </summary>
        None,

        /// <summary>
        /// The selection source is item(color/no color) in the palette.
        /// </summary>
        Palette,

        /// <summary>
        /// The selection source is item(color) in the recent colors.
        /// </summary>
        Recent,

        /// <summary>
        /// The selection source is no color item.
        /// </summary>
        NoColor
    }
}
