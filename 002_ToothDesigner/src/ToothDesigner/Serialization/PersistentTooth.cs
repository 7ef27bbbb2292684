/*
 * Holds one tooth's parameters for JSON storage as a flat list of doubles, with its shape level
 * and its index within that level. Each value's slot is the field's app index. Building from
 * ToothParameters fills a 64-slot zeroed list with the enabled fields only. CopyTo writes values
 * back into the target's enabled fields using the same slot mapping.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Serialization
{
    /// <summary>
    /// Serializable structure for tooth parameters
    /// </summary>
    [JsonObject]
    class PersistentTooth
    {
        #region Constructors

        [JsonConstructor]
        public PersistentTooth(ShapeType level, int index, IEnumerable<double> values)
        {
            Level = level;
            Index = index;
            Values = new List<double>(values);
        }

        public PersistentTooth(ShapeType level, int index, ToothParameters parameters)
        {
            Level = level;
            Index = index;
            // Disabled fields leave their slot at 0.0. Any app index of 64 or more would fall
            // outside this list and throw.
            Values = Enumerable.Repeat(0.0, Params).ToList();
            ProgramName = parameters.ProgramName;

            foreach (var field in parameters.Fields)
            {
                if (parameters.Enabled[field])
                {
                    var appIndex = parameters.GetAppIndex(field);
                    Values[appIndex] = parameters[field];
                }
            }
        }

        #endregion Constructors

        #region Public properties

        public int Index { get; }
        public ShapeType Level { get; }
        public string ProgramName { get; set; }
        public IList<double> Values { get; }

        #endregion Public properties

        #region Public methods

        public void CopyTo(ToothParameters parameters)
        {
            // A null or empty stored name leaves the target's current program name unchanged.
            if (!string.IsNullOrEmpty(ProgramName)) parameters.ProgramName = ProgramName;

            foreach (var field in parameters.Fields)
            {
                if (parameters.Enabled[field])
                {
                    var appIndex = parameters.GetAppIndex(field);
                    // Requires Values to be long enough for every enabled field's app index. A
                    // shorter list loaded from JSON throws here.
                    parameters[field] = Values[appIndex];
                }
            }
        }

        #endregion Public methods

        private const int Params = 64;
    }
}
