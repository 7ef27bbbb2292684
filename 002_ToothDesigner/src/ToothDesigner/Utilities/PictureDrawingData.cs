using System.Collections.Generic;
using Newtonsoft.Json;

namespace ToothDesigner.Utilities
{
    /// <summary>
    /// Class representing whole drawing that is based on the picture. Serialized as JSON.
    /// </summary>
    [JsonObject]
    internal class PictureDrawingData
    {
        /// <summary>
        /// Pixel coordinates in the picture. They are saved in JSON with the drawn lines.
        /// </summary>
        [JsonProperty]
        public System.Drawing.Point FitEnd { get; set; }

        [JsonProperty]
        public System.Drawing.Point FitStart { get; set; }

        [JsonProperty]
        public IList<PictureLine> DrawnLines { get; } = new List<PictureLine>();
    }
}
