/*
 * Passes one tooth's parameters through text as compact JSON: the shape, the circular-blade flag
 * and a map from parameter to value. Serialize walks Parameters into that map. Deserialize writes
 * each stored pair back through the indexer, so parameters absent from the JSON keep their current
 * values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Utilities
{
    class ClipboardParameters: ToothParametersBase
    {
        /// <summary>
        /// Tooth shape.
        /// </summary>
        public ShapeType Shape { get; private set; }

        #region Constructors
        public ClipboardParameters()
        { }

        public ClipboardParameters(ToothParameters source)
        {
            Shape = source.Shape;
            CircularBlade = source.CircularBlade;
            CloneFrom(source);
        }

        #endregion Constructors

        #region Public methods

        public string Serialize()
        {
            var pairs = new Serializer()
            {
                Shape = Shape,
                CircularBlade = CircularBlade
            };

            foreach (var param in Parameters)
            {
                // Dictionary.Add throws if Parameters lists the same parameter twice.
                pairs.Values.Add(param, this[param]);
            }
            // Formatting.None keeps the output on a single line.
            return JsonConvert.SerializeObject(pairs, Formatting.None);
        }

        public void Deserialize(string json)
        {
            var pairs = JsonConvert.DeserializeObject<Serializer>(json);
            Shape = pairs.Shape;
            CircularBlade = pairs.CircularBlade;
            foreach (var pair in pairs.Values)
            {
                this[pair.Key] = pair.Value;
            }
        }

        #endregion Public methods

        [JsonObject]
        private class Serializer
        {
            public ShapeType Shape { get; set; }
            public bool CircularBlade { get; set; }
            /// <summary>
            /// Json.NET writes the enum keys as JSON property names and parses them back into
            /// ToothParameter on read.
            /// </summary>
            public Dictionary<ToothParameter, double> Values { get; set; } = new Dictionary<ToothParameter, double>();
        }
    }
}
