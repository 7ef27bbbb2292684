using System.Drawing;
using Newtonsoft.Json;

namespace ToothDesigner.Utilities
{
    /// <summary>
    /// Private properties are serialized through JsonProperty and restored through the constructor.
    /// JSON parameter names must match the property names.
    /// </summary>
    [JsonObject]
    internal class PictureLine
    {
        /// <summary>
        /// Width of the line when marked, for example, when saving picture to the file.
        /// </summary>
        private const float HighlightWidth = 10.0f;

        /// <summary>
        /// Width of the line when not marked.
        /// </summary>
        private const float RegularWidth = 2.0f;

        /// <summary>
        /// Consturctor.
        /// </summary>
        /// <param name="stroke">Line color.</param>
        /// <param name="startPoint">Start point of the line in the x,y coordinates, point is relative to
        /// the left, upper edge of the picture.</param>
        /// <param name="endPoint">End point of the line in the x,y coordinates, point is relative to
        /// the left, upper edge of the picture,</param>
        [JsonConstructor]
        public PictureLine(Color stroke, Point startPoint, Point endPoint)
        {
            Stroke = stroke;
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// End point of the line in x,y coordinates, point is relative to the left, upper edge of the
        /// picture.
        /// </summary>
        [JsonProperty]
        private Point EndPoint { get; }

        /// <summary>
        /// Start point of the line in x,y coordinates, point is relative to the left, upper edge of the
        /// picture.
        /// </summary>
        [JsonProperty]
        private Point StartPoint { get; }

        /// <summary>
        /// Color of the line.
        /// </summary>
        [JsonProperty]
        private Color Stroke { get; }

        /// <summary>
        /// The wider highlight pen is used for saving. The pen is disposed after each line.
        /// </summary>
        public void Draw(Graphics g, bool highVisibility)
        {
            using (var p = new Pen(Stroke, highVisibility ? HighlightWidth : RegularWidth))
                g.DrawLine(p, StartPoint, EndPoint);
        }
    }
}
