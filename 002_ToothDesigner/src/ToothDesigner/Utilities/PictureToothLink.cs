/*
 * Serializable link from a picture to a tooth, holding its shape type and parameter index;
 * Json.NET builds it through the constructor, since both properties are read-only.
 */
using System;
using Newtonsoft.Json;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Utilities
{
    [JsonObject]
    internal class PictureToothLink
    {
        [JsonConstructor]
        public PictureToothLink(ShapeType shape, int index)
        {
            Shape = shape;
            Index = index;
        }

        public int Index { get; }

        /// <summary>
        /// Type of the shape.
        /// </summary>
        public ShapeType Shape { get; }
    }
}
