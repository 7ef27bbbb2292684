/*
 * One backed-up parameter: its 1-based index and value, both required in JSON.
 */
using Newtonsoft.Json;

namespace ToothDesigner.Serialization;

internal class ToothBackupValue
{
    public ToothBackupValue(int index, double value)
    {
        Index = index;
        Value = value;
    }

    [JsonProperty(PropertyName = "index", Required = Required.Always)]
    public int Index { get; set; }

    [JsonProperty(PropertyName = "value", Required = Required.Always)]
    public double Value { get; set; }
}
