// Stand-in for the maker's machine browser library (Mdns): the machine chosen in the browser.
using System;
using System.Net;

namespace Mdns {
    /// <summary>
    /// A machine found on the network.
    /// </summary>
    public class MachineInfo {
        public MachineInfo (string name, IPAddress address) {
            Name = name;
            Address = address;
        }

        public string Name { get; }

        public IPAddress Address { get; }

        public override string ToString () => $"{Name} ({Address})";
    }

    public class MachineSelectedEventArgs : EventArgs {
        public MachineSelectedEventArgs (MachineInfo machine) {
            Machine = machine;
        }

        public MachineInfo Machine { get; }
    }
}
