/*
 * Identifies a machine by type and persistent number. Live, serial and software version data are
 * set only when the instance is built from a connected machine. Because of opt-in serialization,
 * only Type and Persistent are written to JSON, so a deserialized instance comes back through the
 * two-argument constructor with Offline set.
 */
using Newtonsoft.Json;
using ToothDesigner.Utilities;

namespace ToothDesigner.Machines
{
    [JsonObject(MemberSerialization.OptIn)]
    class MachineId
    {
        public static uint SupportedModelVersion = 8;

        #region Constructors

        public MachineId() { }

        [JsonConstructor]
        public MachineId(MachineType type, uint persistent)
        {
            Type = type;
            Persistent = persistent;
            Offline = true;
        }

        public MachineId(MachineType type, uint persistent, uint live, uint serialNumber, uint softwareVersion)
        {
            Type = type;
            Persistent = persistent;
            Live = live;
            SerialNumber = serialNumber;
            SoftwareVersion = softwareVersion;
            Offline = false;
        }

        #endregion

        #region Properties

        [JsonProperty]
        public MachineType Type { get; }

        [JsonProperty]
        public uint Persistent { get; }

        public uint Live { get; }

        public uint SerialNumber { get; }

        public uint SoftwareVersion { get; }
        
        public bool Offline { get; }

        public string ModelName => Type.GetLocalizedDescription();

        /// <summary>
        /// Splits the version into hundreds and remainder, padding the remainder to two digits: 812
        /// becomes "8.12" and 305 becomes "3.05".
        /// </summary>
        public string SoftwareVersionString => $"{SoftwareVersion / 100}.{SoftwareVersion % 100:00}";

        #endregion
    }
}
