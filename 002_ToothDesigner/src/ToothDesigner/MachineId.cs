/*
 * Immutable identity of a connected machine: its family, model code, data level, serial number and
 * software version. Newtonsoft.Json fills it through the five-argument constructor. The private
 * SoftwareVersion is still serialized, but callers see it only through the formatted major.minor
 * string. The model name comes from the family's machine class.
 */
using Newtonsoft.Json;
using System;
using ToothDesigner.Machines;

namespace ToothDesigner;

internal readonly struct MachineId
{
    /// <summary>
    /// Serial number and software version stay 0, so SoftwareVersionString reads "0.00".
    /// </summary>
    public MachineId(MachineType type, uint machineModel, uint dataLevel)
    {
        Type = type;
        MachineModel = machineModel;
        DataLevel = dataLevel;
        SerialNumber = 0;
        SoftwareVersion = 0;
    }

    [JsonConstructor]
    public MachineId(MachineType type, uint machineModel, uint dataLevel, uint serialNumber, uint softwareVersion)
    {
        Type = type;
        MachineModel = machineModel;
        DataLevel = dataLevel;
        SerialNumber = serialNumber;
        SoftwareVersion = softwareVersion;
    }

    public MachineType Type { get; }

    public uint MachineModel { get; }

    public uint DataLevel { get; }

    public uint SerialNumber { get; }

    [JsonProperty]
    private uint SoftwareVersion { get; }

    [JsonIgnore]
    public string SoftwareVersionString => $"{SoftwareVersion / 100}.{SoftwareVersion % 100:00}";

    [JsonIgnore]
    public string ModelName
    {
        get
        {
            // Any other Type, including the default value 0, throws.
            switch (Type)
            {
                case MachineType.Cnbs:
                    return Cnbs8x.ModelName(MachineModel);
                case MachineType.Nbs:
                    return Nbs300.ModelName(MachineModel);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
