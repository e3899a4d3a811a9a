namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the placement of the tooltip.
    /// </summary>
    internal enum TooltipPlacement
    {
        /// <summary>
        /// Places the tooltip at the top-left corner of the parent container.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Places the tooltip at the bottom-right corner of the parent container.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Tooltip will not be shown.
        /// </summary>
        None
    }
}
