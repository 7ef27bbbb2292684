// Stand-in for the maker's machine browser window (Mdns.MachineBrowser): lists machines that announce
// themselves over mDNS (DNS-SD, LoopbackMdns.ServiceType) on the loopback interface.
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Makaretu.Dns;
using Message = Makaretu.Dns.Message;

namespace Mdns {
    /// <summary>
    /// Window listing the machines found; a double click or Select raises MachineSelected.
    /// </summary>
    public class MachineBrowser : Form {
        private const int QueryPeriod = 3000;

        private readonly ListBox _machines = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button _select = new Button { Text = "Select", Dock = DockStyle.Bottom };
        private readonly System.Windows.Forms.Timer _queryTimer = new System.Windows.Forms.Timer { Interval = QueryPeriod };
        private UdpClient _client;
        private Form _owner;

        public MachineBrowser () {
            Text = "Machines";
            ClientSize = new Size(260, 220);
            ShowInTaskbar = false;
            Controls.Add(_machines);
            Controls.Add(_select);
            _machines.DoubleClick += OnSelect;
            _select.Click += OnSelect;
            _queryTimer.Tick += (s, e) => SendQuery();
        }

        public event EventHandler<MachineSelectedEventArgs> MachineSelected;

        /// <summary>
        /// Places the window at the right edge of the owner and keeps it there when the owner moves.
        /// </summary>
        public void StickTo (Form owner) {
            if (_owner != null) _owner.LocationChanged -= OnOwnerMoved;
            _owner = owner;
            _owner.LocationChanged += OnOwnerMoved;
            OnOwnerMoved(owner, EventArgs.Empty);
        }

        protected override void OnLoad (EventArgs e) {
            base.OnLoad(e);
            _client = LoopbackMdns.Open();
            new Thread(Receive) { IsBackground = true, Name = "mDNS browser" }.Start(_client);
            SendQuery();
            _queryTimer.Start();
        }

        protected override void OnFormClosed (FormClosedEventArgs e) {
            _queryTimer.Stop();
            if (_owner != null) _owner.LocationChanged -= OnOwnerMoved;
            _client?.Close();
            base.OnFormClosed(e);
        }

        protected override void Dispose (bool disposing) {
            if (disposing) _queryTimer.Dispose();
            base.Dispose(disposing);
        }

        private void OnOwnerMoved (object sender, EventArgs e) => Location = new Point(_owner.Right, _owner.Top);

        private void OnSelect (object sender, EventArgs e) {
            if (_machines.SelectedItem is MachineInfo machine) MachineSelected?.Invoke(this, new MachineSelectedEventArgs(machine));
        }

        private void SendQuery () {
            Message query = new Message();
            query.Questions.Add(new Question { Name = LoopbackMdns.ServiceType, Type = DnsType.PTR });
            byte[] bytes = query.ToByteArray();
            try {
                _client.Send(bytes, bytes.Length, LoopbackMdns.Group);
            }
            catch (SocketException) {
                // Tried again on the next tick.
            }
        }

        private void Receive (object state) {
            UdpClient client = (UdpClient) state;
            while (true) {
                byte[] bytes;
                try {
                    IPEndPoint from = null;
                    bytes = client.Receive(ref from);
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException) {
                    return;
                }

                MachineInfo machine;
                try {
                    machine = FindMachine(bytes);
                }
                catch (Exception) {
                    // Not a DNS message this browser understands.
                    continue;
                }

                if (machine != null && IsHandleCreated) BeginInvoke((Action) (() => AddMachine(machine)));
            }
        }

        /// <summary>
        /// The machine a response announces: PTR of the service type, then SRV of the instance, then A of the host.
        /// </summary>
        private static MachineInfo FindMachine (byte[] bytes) {
            Message message = new Message();
            message.Read(bytes);
            if (!message.IsResponse) return null;
            var records = message.Answers.Concat(message.AdditionalRecords).ToList();
            PTRRecord ptr = records.OfType<PTRRecord>().FirstOrDefault(r => r.Name == new DomainName(LoopbackMdns.ServiceType));
            SRVRecord srv = records.OfType<SRVRecord>().FirstOrDefault(r => ptr != null && r.Name == ptr.DomainName);
            ARecord a = records.OfType<ARecord>().FirstOrDefault(r => srv != null && r.Name == srv.Target);
            if (a == null) return null;
            string name = ptr.DomainName.Labels[0];
            return new MachineInfo(name, a.Address);
        }

        private void AddMachine (MachineInfo machine) {
            if (_machines.Items.Cast<MachineInfo>().Any(m => m.Name == machine.Name && m.Address.Equals(machine.Address))) return;
            _machines.Items.Add(machine);
        }
    }
}
