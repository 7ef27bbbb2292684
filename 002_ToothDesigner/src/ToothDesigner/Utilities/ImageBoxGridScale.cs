namespace ToothDesigner.Utilities
{
    /// <summary>
    /// Spacing of the image box background grid.
    /// </summary>
    public enum ImageBoxGridScale
    {
        /// <summary>
        /// Background grid lines are spaced at 10 pixel increments
        /// </summary>
        Small,

        /// <summary>
        /// Background grid lines are spaced at 50 pixel increments
        /// </summary>
        Medium,

        /// <summary>
        /// Background grid lines are spaced at 100 pixel increments
        /// </summary>
        Large,
    }
}
