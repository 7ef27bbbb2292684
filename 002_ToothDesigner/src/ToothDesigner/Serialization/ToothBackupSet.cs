/*
 * JSON backup of one tooth program: its shape, tooth index, program name and parameter values
 * keyed by a 1-based index. The constructor captures every field of a ToothParameters. CopyTo
 * writes back only enabled fields whose index has a stored value and leaves the rest unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Serialization;

internal class ToothBackupSet
{
    public ToothBackupSet()
    {
        Values = new List<ToothBackupValue>();
    }

    public ToothBackupSet(ShapeType shape, int toothIndex, ToothParameters parameters)
    {
        Values = new List<ToothBackupValue>();
        Shape = (int)shape;
        Tooth = toothIndex;
        Name = parameters.ProgramName;

        foreach (var par in parameters.Fields)
        {
            // The stored index is the app index plus 1, and CopyTo applies the same offset when
            // matching.
            Values.Add(new ToothBackupValue(parameters.GetAppIndex(par) + 1, parameters[par]));
        }
    }

    [JsonProperty(PropertyName = "level", Required = Required.Always)]
    public int Shape { get; set; }

    [JsonProperty(PropertyName = "name", Required = Required.Default)]
    public string Name { get; set; }

    [JsonProperty(PropertyName = "tooth", Required = Required.Always)]
    public int Tooth { get; set; }

    /// <summary>
    /// The property has no setter, so deserialization adds items to the list the constructor
    /// created.
    /// </summary>
    [JsonProperty(PropertyName = "params", Required = Required.Always)]
    public List<ToothBackupValue> Values { get; }

    public void CopyTo(ToothParameters parameters)
    {
        // A missing or empty name keeps the current program name.
        if (!string.IsNullOrEmpty(Name))
            parameters.ProgramName = Name;

        foreach (var field in parameters.Fields)
        {
            // If an index appears more than once, the first value wins.
            if (parameters.Enabled[field] && Values.Any(x => x.Index == parameters.GetAppIndex(field) + 1))
                parameters[field] = Values.First(x => x.Index == parameters.GetAppIndex(field) + 1).Value;
        }
    }
}
