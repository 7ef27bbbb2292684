// Stand-in for the machine controller (a device): its DNS-SD announcement over mDNS, on loopback only.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Makaretu.Dns;
using Mdns;

namespace MachineStandIn {
    /// <summary>
    /// Announces the machine once at start and answers PTR queries for the machines' service type.
    /// </summary>
    internal class Announcer : IDisposable {
        private readonly UdpClient _client;
        private readonly byte[] _announcement;

        public Announcer (IPAddress address) {
            DomainName instance = DomainName.Join("MachineStandIn", LoopbackMdns.ServiceType);
            DomainName host = new DomainName("machine-stand-in.local");
            Message message = new Message { QR = true, AA = true };
            message.Answers.Add(new PTRRecord { Name = LoopbackMdns.ServiceType, DomainName = instance });
            message.AdditionalRecords.Add(new SRVRecord { Name = instance, Target = host, Port = MachineController.Port });
            message.AdditionalRecords.Add(new ARecord { Name = host, Address = address });
            _announcement = message.ToByteArray();

            try {
                _client = LoopbackMdns.Open();
                new Thread(Answer) { IsBackground = true, Name = "mDNS" }.Start();
                // This stub announces once and does no probing first, whereas an mDNS responder is
                // meant to probe its names and then send at least two unsolicited announcements
                // about a second apart.
                Send();
            }
            catch (SocketException ex) {
                Console.WriteLine($"No mDNS announcement: {ex.Message}");
            }
        }

        public void Dispose () => _client?.Close();

        private void Send () => _client.Send(_announcement, _announcement.Length, LoopbackMdns.Group);

        private void Answer () {
            DomainName serviceType = new DomainName(LoopbackMdns.ServiceType);
            while (true) {
                try {
                    IPEndPoint from = null;
                    byte[] bytes = _client.Receive(ref from);
                    Message query = new Message();
                    query.Read(bytes);
                    if (query.IsQuery && query.Questions.Exists(q => q.Name == serviceType && ( q.Type == DnsType.PTR || q.Type == DnsType.ANY ))) Send();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException) {
                    return;
                }
                catch (Exception) {
                    // Not a DNS message; ignored.
                }
            }
        }
    }
}
