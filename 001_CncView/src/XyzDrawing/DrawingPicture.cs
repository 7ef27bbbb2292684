/*
 * Places a raster image on the physical plane in millimetres, with zoom, rotation, gamma and
 * transparency, and paints it through an IPainter. Paint converts pixels and DPI into mm, rotates
 * three corners about RotationCenter (scaled by Zoom), shifts them by Position and maps them to
 * drawing pixels. Position is the point where the rotation center lands. Dispose releases the
 * image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using CncView.Geometry;
using CncView.Utilities;
using Newtonsoft.Json;

namespace CncView.XyzDrawing {

    [JsonObject]
    public class DrawingPicture : IDisposable {
        private const float InchToMm = 25.4f;

        public DrawingPicture(Image image, Point3D position, string description) {
            Image = image;
            Position = position;
            Description = description;
        }

        public float Gamma { get; set; } = 1.0f;
        
        public bool IsVisible { get; set; } = true;

        public double Zoom { get; set; } = 1.0;

        public string Description { get; set; }
        
        [JsonConverter(typeof(ImageJsonConverter))]
        public Image Image { get; }

        public Point3D Position { get; set; }

        /// <summary>
        /// The caller's own data; it is not serialized.
        /// </summary>
        [JsonIgnore]
        public object Tag { get; set; }

        public float Rotation { get; set; }

        public Point3D RotationCenter { get; set; }
        
        public int Transparency { get; set; }

        public void Dispose() {
            Image?.Dispose();
        }

        public void Paint(IPainter painter, int globalOpacity) {
            if (!IsVisible) {
                return;
            }

            if (Image == null) {
                return;
            }

            var cm = new ColorMatrix();
            using var ia = new ImageAttributes();

            // Matrix33 scales alpha; e.g. globalOpacity 20 and Transparency 50 give 0.8 × 0.5 =
            // 0.4.
            cm.Matrix33 = (100 - globalOpacity) / 100f * (100 - Transparency) / 100f;
            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            ia.SetGamma(Gamma, ColorAdjustType.Bitmap);

            // Image size in mm.
            var w = Zoom * InchToMm * Image.Width / Image.HorizontalResolution;
            var h = Zoom * InchToMm * Image.Height / Image.VerticalResolution;

            // Rotation
            var radianAngle = Rotation * Math.PI / 180.0;
            var rotationCenter = new Point2D(RotationCenter.X * Zoom, RotationCenter.Y * Zoom);
            // Each corner's offset from the rotation center is rotated and then added to Position;
            // e.g. with Rotation 0, a zero center and Position (10, 20), the bottom-left corner
            // lands on (10, 20).
            var x0 = Position.X + (-rotationCenter.X + 0) * Math.Cos(radianAngle) - (-rotationCenter.Y + h) * Math.Sin(radianAngle);
            var y0 = Position.Y + (-rotationCenter.X + 0) * Math.Sin(radianAngle) + (-rotationCenter.Y + h) * Math.Cos(radianAngle);
            var x1 = Position.X + (-rotationCenter.X + w) * Math.Cos(radianAngle) - (-rotationCenter.Y + h) * Math.Sin(radianAngle);
            var y1 = Position.Y + (-rotationCenter.X + w) * Math.Sin(radianAngle) + (-rotationCenter.Y + h) * Math.Cos(radianAngle);
            var x2 = Position.X + (-rotationCenter.X + 0) * Math.Cos(radianAngle) - (-rotationCenter.Y + 0) * Math.Sin(radianAngle);
            var y2 = Position.Y + (-rotationCenter.X + 0) * Math.Sin(radianAngle) + (-rotationCenter.Y + 0) * Math.Cos(radianAngle);

            // GDI+ maps these three points to the source's upper-left, upper-right and lower-left
            // corners, so the source's top row sits at offset h and its bottom row at 0.
            var destPoints = new[] {
                new System.Drawing.Point(painter.Transformator.PhysToDrawX(x0), painter.Transformator.PhysToDrawY(y0)),
                new System.Drawing.Point(painter.Transformator.PhysToDrawX(x1), painter.Transformator.PhysToDrawY(y1)),
                new System.Drawing.Point(painter.Transformator.PhysToDrawX(x2), painter.Transformator.PhysToDrawY(y2))
            };

            var sourceRect = new System.Drawing.Rectangle(0, 0, Image.Width, Image.Height);
            painter.DrawImage(Image, destPoints, sourceRect, GraphicsUnit.Pixel, ia);
        }

        /// <summary>
        /// Converts a pixel to mm measured from the image's bottom-left corner at Zoom 1, without
        /// rotation or Position X/Y, and takes Z from Position; e.g. at 96 DPI with height 192,
        /// pixel (96, 0) gives (25.4, 50.8).
        /// </summary>
        public Point3D PixelToWorld(System.Drawing.Point pixel) {
            return new Point3D(
                InchToMm * pixel.X / Image.HorizontalResolution, 
                InchToMm * (Image.Height - pixel.Y) / Image.VerticalResolution, 
                Position.Z);
        }

        public void ResetRotationCenter() {
            var radianAngle = Rotation * Math.PI / 180.0;
            var rotationCenter = new Point2D(RotationCenter.X * Zoom, RotationCenter.Y * Zoom);
            // This is Paint's bottom-left corner (x2, y2), so the picture stays in place once the
            // center is zeroed; e.g. Rotation 0, Zoom 1, center (5, 5) and Position (10, 10) give
            // Position (5, 5).
            var x = Position.X - (rotationCenter.X * Math.Cos(radianAngle) - rotationCenter.Y * Math.Sin(radianAngle));
            var y = Position.Y - (rotationCenter.X * Math.Sin(radianAngle) + rotationCenter.Y * Math.Cos(radianAngle));

            RotationCenter = Point3D.Zero;
            Position = new Point3D(x, y, Position.Z);
        }
    }
}
