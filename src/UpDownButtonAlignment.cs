namespace Syncfusion.Maui.Inputs;

/// <summary>
/// Represents the alignment of the up down button in the color picker view.
/// </summary>
public enum UpDownButtonAlignment
{
    /// <summary>
    /// Specifies the left alignment of the up down buttons.
    /// </summary>
    Left,

    /// <summary>
    /// Specifies the right alignment of the up down buttons.
    /// </summary>
    Right,

    /// <summary>
    /// Specifies the both alignment of the up down buttons.
    /// </summary>
    Both,
}
