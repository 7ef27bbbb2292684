/*
 * Tracks one host's connection flag and raises StatusChanged only when the flag flips. Open checks
 * that a host is set, Connect reads the machine id and only then sets the flag, and Close or a new
 * host name clears it.
 */
using System;
using System.Threading.Tasks;
using ToothDesigner.Machines;

namespace ToothDesigner.Communication {
	class ConnectionManager {
		bool _connected;
		string _hostname;

		public ConnectionManager(string hostname) {
			this._hostname = hostname;
		}

		public bool Connected {
			get { return _connected; }
			private set {
				if (_connected != value) {
					_connected = value;
					StatusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public string Hostname {
			get { return this._hostname; }
			set {
				// The comparison ignores case, so a change in letter case alone keeps the
				// connection state.
				if (string.Compare(_hostname, value, StringComparison.CurrentCultureIgnoreCase) != 0) {
					Connected = false;
					this._hostname = value;
				}
			}
		}

		public event EventHandler<EventArgs> StatusChanged;

		public void Close() {
			Connected = false;
		}

		public async Task<MachineId> Connect(IConnection connection) {
			// If ReadId throws, the flag is not set.
			MachineId result = await connection.ReadId();
			Connected = true;
			return result;
		}

		public IConnection Open() {
			if (string.IsNullOrEmpty(_hostname)) throw new ConnectionException("Connection not configured.");
			return new ModbusAcpuConnection(this);
		}
	}
}
