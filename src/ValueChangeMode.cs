#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the behavior of SfNumericEntry changes the value when the text changes
    /// </summary>
    public enum  ValueChangeMode
    {
        /// <summary>
        /// Change values when text is changed
        /// </summary>
        OnKeyFocus,

        /// <summary>
        /// Change values when lost focus
        /// </summary>
        OnLostFocus

    }
}
