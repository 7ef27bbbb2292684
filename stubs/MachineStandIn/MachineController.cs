// Stand-in for the machine controller (a device): a Modbus/UDP slave holding 32-bit indexes (index i is
// registers 2i low word and 2i+1 high word) with the external command block of the grinding machine.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MachineStandIn {
    /// <summary>
    /// Answers Modbus requests (function 3 read holding registers, 16 write multiple registers) on port
    /// 502 of one address from its own thread and prints what the external commands receive.
    /// </summary>
    public class MachineController : IDisposable {
        public const int Port = 502;

        private const int CmdIndex = 512;
        private const int PositionIndex = 4352;
        private const int ToothIndex = 8192;
        private const int ToothBlockLength = 64;
        private const int TeethPerShape = 10;
        private const int StatusWorking = 1;
        private const int StatusDone = 2;
        private const int StatusError = 3;
        private const int LoadProgram = 2;
        private const int GenerateTooth = 5;

        private readonly ushort[] _registers = new ushort[65536];
        private readonly List<byte[]> _cmdData = new List<byte[]>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private readonly UdpClient _server;
        private readonly TextWriter _output;
        private readonly float _positionZ;
        private readonly float _positionX;
        private int? _commandError;

        /// <summary>
        /// Loads the starting values (see machine.txt for the format) and starts answering.
        /// </summary>
        public MachineController (IPAddress address, TextReader values, TextWriter output) {
            _output = TextWriter.Synchronized(output);
            Load(values);
            _positionZ = GetFloat(PositionIndex);
            _positionX = GetFloat(PositionIndex + 1);
            _server = new UdpClient(new IPEndPoint(address, Port));
            new Thread(Serve) { IsBackground = true, Name = "Modbus slave" }.Start();
        }

        public void Dispose () => _server.Close();

        private void Load (TextReader values) {
            string line;
            while (( line = values.ReadLine() ) != null) {
                string[] parts = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2) continue;
                if (parts[0] == "command-error") {
                    _commandError = (int) ParseValue(parts[1]);
                }
                else if (parts[0] == "teeth") {
                    int first = parts[1] == "*" ? 0 : int.Parse(parts[1]);
                    int last = parts[1] == "*" ? 8 : first;
                    for (int shape = first; shape <= last; shape++)
                        for (int tooth = 0; tooth < TeethPerShape; tooth++)
                            SetValues(ToothIndex + ( shape - 1 ) * TeethPerShape * ToothBlockLength + tooth * ToothBlockLength, parts, 2);
                }
                else {
                    SetValues(int.Parse(parts[0]), parts, 1);
                }
            }
        }

        private void SetValues (int index, string[] parts, int from) {
            for (int i = from; i < parts.Length; i++) {
                SetUInt(index + i - from, ParseValue(parts[i]));
            }
        }

        /// <summary>
        /// The bits of the value: a float when the text has a decimal point, else an integer (0x for hex).
        /// </summary>
        private static uint ParseValue (string text) {
            if (text.StartsWith("0x")) return uint.Parse(text.Substring(2), NumberStyles.HexNumber);
            if (text.Contains(".")) return BitConverter.ToUInt32(BitConverter.GetBytes(float.Parse(text, CultureInfo.InvariantCulture)), 0);
            return unchecked((uint) int.Parse(text, CultureInfo.InvariantCulture));
        }

        private uint GetUInt (int index) => (uint) ( _registers[index * 2] | ( _registers[index * 2 + 1] << 16 ) );

        private float GetFloat (int index) => BitConverter.ToSingle(BitConverter.GetBytes(GetUInt(index)), 0);

        private void SetUInt (int index, uint value) {
            _registers[index * 2] = (ushort) value;
            _registers[index * 2 + 1] = (ushort) ( value >> 16 );
        }

        private void SetFloat (int index, float value) => SetUInt(index, BitConverter.ToUInt32(BitConverter.GetBytes(value), 0));

        private void Serve () {
            while (true) {
                IPEndPoint client = null;
                byte[] request;
                try {
                    request = _server.Receive(ref client);
                }
                catch (SocketException ex) when (ex.SocketErrorCode == SocketError.ConnectionReset) {
                    continue;
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException) {
                    return;
                }

                // MBAP header: transaction id, protocol 0, length, unit id; then the PDU.
                if (request.Length < 8 || request[2] != 0 || request[3] != 0) continue;
                // The MBAP length field is never compared with the datagram size in this stub; the
                // PDU is taken as every byte after the seventh, and the length in the reply is
                // worked out again from the reply PDU.
                byte[] pdu = new byte[request.Length - 7];
                Buffer.BlockCopy(request, 7, pdu, 0, pdu.Length);
                byte[] replyPdu = Answer(pdu);
                byte[] reply = new byte[7 + replyPdu.Length];
                Buffer.BlockCopy(request, 0, reply, 0, 4);
                reply[4] = (byte) ( ( replyPdu.Length + 1 ) >> 8 );
                reply[5] = (byte) ( replyPdu.Length + 1 );
                reply[6] = request[6];
                Buffer.BlockCopy(replyPdu, 0, reply, 7, replyPdu.Length);
                try {
                    _server.Send(reply, reply.Length, client);
                }
                catch (SocketException) {
                    // The master has gone; nothing to answer.
                }
                catch (ObjectDisposedException) {
                    return;
                }
            }
        }

        /// <summary>
        /// The reply PDU: the registers read, the echo of a write, or an exception reply (1 illegal function,
        /// 2 illegal address, 3 illegal value).
        /// </summary>
        private byte[] Answer (byte[] pdu) {
            byte function = pdu[0];
            if (function != 3 && function != 16) return new[] { (byte) ( function | 0x80 ), (byte) 1 };
            if (pdu.Length < 5) return new[] { (byte) ( function | 0x80 ), (byte) 3 };
            int address = ( pdu[1] << 8 ) | pdu[2];
            int count = ( pdu[3] << 8 ) | pdu[4];

            if (function == 3) {
                if (count < 1 || count > 125) return new[] { (byte) 0x83, (byte) 3 };
                if (address + count > _registers.Length) return new[] { (byte) 0x83, (byte) 2 };
                BeforeRead(address, count);
                byte[] reply = new byte[2 + count * 2];
                reply[0] = 3;
                reply[1] = (byte) ( count * 2 );
                for (int i = 0; i < count; i++) {
                    reply[2 + i * 2] = (byte) ( _registers[address + i] >> 8 );
                    reply[3 + i * 2] = (byte) _registers[address + i];
                }
                return reply;
            }

            if (count < 1 || count > 123 || pdu.Length < 6 || pdu[5] != count * 2 || pdu.Length < 6 + count * 2) return new[] { (byte) 0x90, (byte) 3 };
            if (address + count > _registers.Length) return new[] { (byte) 0x90, (byte) 2 };
            for (int i = 0; i < count; i++) _registers[address + i] = (ushort) ( ( pdu[6 + i * 2] << 8 ) | pdu[7 + i * 2] );
            AfterWrite(address, pdu, count);
            return new[] { pdu[0], pdu[1], pdu[2], pdu[3], pdu[4] };
        }

        private static bool Covers (int address, int count, int index) => address <= index * 2 + 1 && index * 2 < address + count;

        /// <summary>
        /// Moves the position along a circle and finishes a pending command when its status is read.
        /// </summary>
        private void BeforeRead (int address, int count) {
            if (Covers(address, count, PositionIndex) || Covers(address, count, PositionIndex + 1)) {
                double angle = _clock.Elapsed.TotalSeconds;
                SetFloat(PositionIndex, (float) ( _positionZ + 2 * Math.Cos(angle) ));
                SetFloat(PositionIndex + 1, (float) ( _positionX + 2 * Math.Sin(angle) ));
            }
            if (Covers(address, count, CmdIndex + 2) && GetUInt(CmdIndex + 2) == StatusWorking) FinishCommand();
        }

        /// <summary>
        /// A command code starts a command; each write at the data index adds one data item.
        /// </summary>
        private void AfterWrite (int address, byte[] pdu, int count) {
            if (address == ( CmdIndex + 1 ) * 2) {
                _cmdData.Clear();
                SetUInt(CmdIndex + 2, StatusWorking);
            }
            else if (address == ( CmdIndex + 3 ) * 2) {
                byte[] data = new byte[count * 2];
                for (int i = 0; i < count; i++) {
                    data[i * 2] = pdu[7 + i * 2];
                    data[i * 2 + 1] = pdu[6 + i * 2];
                }
                _cmdData.Add(data);
            }
        }

        private void FinishCommand () {
            uint code = GetUInt(CmdIndex + 1);
            if (code == LoadProgram) {
                StringBuilder text = new StringBuilder();
                foreach (byte[] chunk in _cmdData) text.Append(Encoding.ASCII.GetString(chunk).TrimEnd('\0'));
                _output.WriteLine($"LoadProgram: {text.Length} characters");
                _output.WriteLine(text);
            }
            else if (code == GenerateTooth && _cmdData.Count == 2) {
                _output.WriteLine($"GenerateTooth: shape {BitConverter.ToInt32(_cmdData[0], 0)}, tooth {BitConverter.ToInt32(_cmdData[1], 0)}");
            }
            else {
                _output.WriteLine($"Command {code} with {_cmdData.Count} data items not understood");
                SetUInt(CmdIndex + 2, StatusError);
                return;
            }

            SetUInt(CmdIndex + 2, (uint) ( _commandError.HasValue ? StatusError + _commandError.Value : StatusDone ));
            if (_commandError.HasValue) _output.WriteLine($"Command ends with error {_commandError}");
            _output.Flush();
        }
    }
}
