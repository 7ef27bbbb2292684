namespace ToothDesigner.Utilities
{
    /// <summary>
    /// Class used as a tag for a Bitmap (not serializable) that is shown in PictureForm.Picture.
    /// It allows to save meta information about the drawing in the form of JSON strings and
    /// restore it when reopened to continue the design.
    /// </summary>
    internal class PictureTag
    {
        /// <summary>
        /// Data needed for drawing part of the picture. The picture cannot be changed (not serializable), only
        /// new lines can be added.
        /// </summary>
        public PictureDrawingData DrawingData { get; set; }

        /// <summary>
        /// Link to the tooth shape type and index from the teeth queue.
        /// </summary>
        public PictureToothLink ToothLink { get; set; }

        /// <summary>
        /// Source file from where this picture was read. This property is used to add new library files with
        /// the same file name (and if there is already a file like this in the output path, with suffix.
        /// </summary>
        public string SourceFile { get; set; }
    }
}
