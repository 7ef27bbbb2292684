namespace CncView.Controls
{
    /// <summary>
    /// Predefined visual styles
    /// </summary>
    public enum VisualStyles
    {
        /// <summary>
        /// Member order fixes the underlying integer values, so reordering changes any stored or
        /// cast style numbers.
        /// </summary>
        Mozilla,
        XP,
        Win9x,
        DoubleDots,
        Lines,
    }
}
