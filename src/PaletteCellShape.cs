#nullable disable

namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the shape of the item cell in the palette view.
    /// </summary>
    public enum PaletteCellShape
    {
        /// <summary>
        /// Specifies the default shape applied at runtime based on the target platform.
        /// </summary>
        Default,

        /// <summary>
        /// Denotes the shape of the item cell as a circle.   
        /// </summary>
        Circle,

        /// <summary>
        /// Denotes the shape of the item cell as a square.                
        /// </summary>
        Square
    }
}
