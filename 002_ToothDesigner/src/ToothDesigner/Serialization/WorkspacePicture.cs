/*
 * Serializable copy of a drawing picture's display settings and of the ToothLink and DrawingData
 * held in its tag. The DrawingPicture constructor reads these values out, and Apply writes them
 * back onto a picture, usually a newly added one. File and FileHint are not read from the picture;
 * the caller sets them. Both directions cast picture.Tag to PictureTag and throw if the tag holds
 * another type.
 */
using System.ComponentModel;
using CncView.Geometry;
using CncView.XyzDrawing;
using Newtonsoft.Json;
using ToothDesigner.Utilities;

namespace ToothDesigner.Serialization
{
    using ToothDesigner.Utilities;

    [JsonObject]
    class WorkspacePicture
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor for Json.NET deserialization.
        /// </summary>
        public WorkspacePicture()
        {
        }

        public WorkspacePicture(DrawingPicture picture)
        {
            Description = picture.Description;
            Gamma = picture.Gamma;
            Position = picture.Position;
            Rotation = picture.Rotation;
            RotationCenter = picture.RotationCenter;
            Transparency = picture.Transparency;
            Zoom = picture.Zoom;
            PictureTag tag = (PictureTag)picture.Tag;
            ToothLink = tag.ToothLink;
            DrawingData = tag.DrawingData;
        }

        #endregion Constructors

        #region Public properties

        public string Description { get; set; }
        public PictureDrawingData DrawingData { get; set; }
        public string File { get; set; }
        public string FileHint { get; set; }
        public float Gamma { get; set; }
        public Point3D Position { get; set; }
        public float Rotation { get; set; }
        public Point3D RotationCenter { get; set; }
        public PictureToothLink ToothLink { get; set; }
        public int Transparency { get; set; }
        public double Zoom { get; set; }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Writes everything except File and FileHint. The caller has already used those to locate
        /// and load the image.
        /// </summary>
        public void Apply(DrawingPicture picture)
        {
            picture.Description = Description;
            picture.Gamma = Gamma;
            picture.Position = Position;
            picture.Rotation = Rotation;
            picture.RotationCenter = RotationCenter;
            picture.Transparency = Transparency;
            picture.Zoom = Zoom;
            PictureTag tag = (PictureTag)picture.Tag;
            tag.ToothLink = ToothLink;
            tag.DrawingData = DrawingData;
        }
        #endregion Public methods
    }
}
