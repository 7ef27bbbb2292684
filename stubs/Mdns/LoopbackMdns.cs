// Part of the stand-in for the maker's machine browser library (Mdns): the mDNS socket shared by the browser
// and by stubs/MachineStandIn, which compiles this file too. Loopback only: nothing is sent to or joined on any
// other interface.
using System.Net;
using System.Net.Sockets;

namespace Mdns {
    /// <summary>
    /// The DNS-SD service type of machines and an mDNS socket bound to the loopback interface.
    /// </summary>
    internal static class LoopbackMdns {
        public const string ServiceType = "_mbap._udp.local";

        public static readonly IPEndPoint Group = new IPEndPoint(IPAddress.Parse("224.0.0.251"), 5353);

        /// <summary>
        /// A socket on the mDNS port that joins the group on 127.0.0.1 and sends through 127.0.0.1 with TTL 1.
        /// </summary>
        public static UdpClient Open () {
            UdpClient client = new UdpClient(AddressFamily.InterNetwork);
            Socket socket = client.Client;
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Bind(new IPEndPoint(Group.Address, Group.Port));
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Group.Address, IPAddress.Loopback));
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 1);
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
            return client;
        }
    }
}
