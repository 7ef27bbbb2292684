namespace ToothDesigner.Utilities
{
    /// <summary>
    /// Where the image box draws its background grid.
    /// </summary>
    public enum ImageBoxGridDisplayMode
    {
        /// <summary>
        /// Background grid isn't rendered at all
        /// </summary>
        None,

        /// <summary>
        /// Background grid is rendered within the client area of the control
        /// </summary>
        Client,

        /// <summary>
        /// Background grid is rendered only within the current image area
        /// </summary>
        Image
    }
}
