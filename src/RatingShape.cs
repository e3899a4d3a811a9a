namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Specifies the shape of the Rating item.
    /// </summary>
    public enum RatingShape
    {
        /// <summary>
        /// Specifies the shape of the item is custom, you can specify the path in <see cref="SfRating.ItemPath"/> property.
        /// </summary>
        Custom,
        /// <summary>
        /// Specifies the shape of the item is circle.
        /// </summary>
        Circle,
        /// <summary>
        /// Specifies the shape of the item is diamond.
        /// </summary>
        Diamond,
        /// <summary>
        /// Specifies the shape of the item is heart.
        /// </summary>
        Heart,
        /// <summary>
        /// Specifies the shape of the item is star. 
        /// </summary>
        Star
    }
}
