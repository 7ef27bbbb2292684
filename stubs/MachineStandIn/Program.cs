// Stand-in for the machine controller (a device): starts the Modbus/UDP slave and its mDNS announcement.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace MachineStandIn {
    internal static class Program {
        /// <summary>
        /// Arguments: [address (default 127.0.0.1)] [values file (default machine.txt beside the program)].
        /// </summary>
        private static int Main (string[] args) {
            IPAddress address = args.Length > 0 ? IPAddress.Parse(args[0]) : IPAddress.Loopback;
            string valuesPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.txt");

            using (StreamReader values = File.OpenText(valuesPath))
            using (new MachineController(address, values, Console.Out))
            using (new Announcer(address)) {
                Console.WriteLine($"Machine stand-in on {address}:{MachineController.Port} with values from {valuesPath}; Ctrl+C stops it.");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
