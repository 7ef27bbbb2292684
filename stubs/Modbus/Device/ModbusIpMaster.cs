// Stand-in for the Modbus library's Modbus.Device.ModbusIpMaster (NModbus4 shape): a Modbus master over a
// connected UdpClient, one MBAP frame (transaction id, protocol 0, length, unit id 0) per datagram.
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Modbus.IO;

namespace Modbus.Device {
    /// <summary>
    /// Modbus master over UDP. Calls on one master are serialised; a reply with another
    /// transaction id is dropped; no reply after the retries raises SocketException (TimedOut), and
    /// a socket error (e.g. nothing listening) surfaces as the socket's own SocketException.
    /// </summary>
    public class ModbusIpMaster : IDisposable {
        private const byte ReadHoldingRegistersFunction = 3;
        private const byte WriteMultipleRegistersFunction = 16;

        private readonly UdpClient _client;
        private readonly Socket _socket;
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private ushort _transactionId;

        private ModbusIpMaster (UdpClient client) {
            _client = client;
            _socket = client.Client;
        }

        public ModbusTransport Transport { get; } = new ModbusTransport();

        /// <summary>
        /// The client must already be connected to the slave's endpoint.
        /// </summary>
        public static ModbusIpMaster CreateIp (UdpClient client) => new ModbusIpMaster(client);

        public ushort[] ReadHoldingRegisters (ushort startAddress, ushort numberOfPoints) {
            _lock.Wait();
            try {
                return ParseRegisters(Transact(ReadRequest(startAddress, numberOfPoints)), numberOfPoints);
            }
            finally {
                _lock.Release();
            }
        }

        public Task<ushort[]> ReadHoldingRegistersAsync (ushort startAddress, ushort numberOfPoints) =>
            Task.Run(() => ReadHoldingRegisters(startAddress, numberOfPoints));

        public Task WriteMultipleRegistersAsync (ushort startAddress, ushort[] data) =>
            Task.Run(() => {
                _lock.Wait();
                try {
                    Transact(WriteRequest(startAddress, data));
                }
                finally {
                    _lock.Release();
                }
            });

        public void Dispose () => _client.Close();

        private static byte[] ReadRequest (ushort startAddress, ushort count) =>
            new[] { ReadHoldingRegistersFunction, Hi(startAddress), Lo(startAddress), Hi(count), Lo(count) };

        private static byte[] WriteRequest (ushort startAddress, ushort[] data) {
            byte[] pdu = new byte[6 + data.Length * 2];
            pdu[0] = WriteMultipleRegistersFunction;
            pdu[1] = Hi(startAddress);
            pdu[2] = Lo(startAddress);
            pdu[3] = Hi((ushort) data.Length);
            pdu[4] = Lo((ushort) data.Length);
            pdu[5] = (byte) (data.Length * 2);
            for (int i = 0; i < data.Length; i++) {
                pdu[6 + i * 2] = Hi(data[i]);
                pdu[7 + i * 2] = Lo(data[i]);
            }
            return pdu;
        }

        private static ushort[] ParseRegisters (byte[] pdu, ushort count) {
            if (pdu.Length < 2 + count * 2 || pdu[1] != count * 2) throw new System.IO.IOException("Malformed read reply.");
            ushort[] regs = new ushort[count];
            for (int i = 0; i < count; i++) regs[i] = (ushort) ((pdu[2 + i * 2] << 8) | pdu[3 + i * 2]);
            return regs;
        }

        /// <summary>
        /// Sends the request PDU in an MBAP frame and returns the reply PDU (function code first).
        /// </summary>
        private byte[] Transact (byte[] pdu) {
            ushort id = ++_transactionId;
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = Hi(id);
            frame[1] = Lo(id);
            frame[4] = Hi((ushort) (pdu.Length + 1));
            frame[5] = Lo((ushort) (pdu.Length + 1));
            Buffer.BlockCopy(pdu, 0, frame, 7, pdu.Length);

            try {
                _socket.SendTimeout = Transport.WriteTimeout;
                byte[] reply = new byte[7 + 253];
                for (int attempt = 0; attempt <= Transport.Retries; attempt++) {
                    _socket.Send(frame);
                    DateTime deadline = DateTime.UtcNow.AddMilliseconds(Transport.ReadTimeout);
                    while (true) {
                        int left = (int) (deadline - DateTime.UtcNow).TotalMilliseconds;
                        if (left <= 0 || !_socket.Poll(left * 1000, SelectMode.SelectRead)) break;
                        int length = _socket.Receive(reply);
                        if (length < 9 || reply[0] != frame[0] || reply[1] != frame[1]) continue;
                        byte[] replyPdu = new byte[length - 7];
                        Buffer.BlockCopy(reply, 7, replyPdu, 0, replyPdu.Length);
                        if (replyPdu[0] == (pdu[0] | 0x80)) throw new SlaveException(pdu[0], replyPdu[1]);
                        return replyPdu;
                    }
                }
            }
            catch (ObjectDisposedException) {
                // The master was disposed while a call was waiting.
                throw new SocketException((int) SocketError.OperationAborted);
            }
            throw new SocketException((int) SocketError.TimedOut);
        }

        private static byte Hi (ushort value) => (byte) (value >> 8);

        private static byte Lo (ushort value) => (byte) value;
    }
}
