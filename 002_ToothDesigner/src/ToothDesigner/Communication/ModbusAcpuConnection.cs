/*
 * Talks to the machine controller with Modbus over UDP port 502. Most values are 32-bit ints,
 * uints or floats spread over two 16-bit holding registers, with the low word in the first
 * register. A variable index is doubled to get its register address. The command block starts at
 * index 512 and the tooth parameter blocks start at index 8192. Large transfers are split into
 * segments of at most 120 registers. Most failures close the owning ConnectionManager before being
 * rethrown as ConnectionException, and ModbusConvertor packs and unpacks the words.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Modbus;
using Modbus.Device;
using Modbus.IO;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;
using Resources = ToothDesigner.Properties.Resources;

namespace ToothDesigner.Communication {
    internal class ModbusAcpuConnection : IConnection {
        /// <summary>
        /// Start of the command block: +0 is the enabled flag, +1 the command code, +2 the status
        /// and +3 the data. Each index is one 32-bit value, so 512 maps to register address 1024.
        /// </summary>
        private const int CmdVarInxFirst = 512;

        /// <summary>
        /// The maximum number of 16-bit registers that can be read or written at one Modbus transaction.
        /// </summary>
        private const ushort MaxSegmentLength = 120;

        private const int ModbusPort = 502;
        /// <summary>
        /// The constructor applies this retry count and timeout to the Modbus transport for every
        /// request.
        /// </summary>
        private const int ModbusRetries = 2;
        private const int ModbusTimeout = 500;

        /// <summary>
        /// Most methods close it when a Modbus or socket error occurs, before throwing, so the
        /// owner sees the connection as dropped.
        /// </summary>
        private readonly ConnectionManager _manager;
        /// <summary>
        /// Built on the UDP socket in the constructor and released by Dispose.
        /// </summary>
        private readonly ModbusIpMaster _modbusMaster;

        /// <summary>
        /// Connects a UDP client to the manager's host and builds the Modbus master on it. On a
        /// SocketException the socket and the manager are closed and ConnectionException is thrown,
        /// so no instance is returned.
        /// </summary>
        public ModbusAcpuConnection (ConnectionManager manager) {
            UdpClient socket = null;
            try {
                this._manager = manager;

                socket = new UdpClient();
                // For UDP this only fixes the default remote endpoint, and a host name that cannot
                // be resolved surfaces here as a SocketException.
                socket.Connect(manager.Hostname, ModbusPort);

                this._modbusMaster = ModbusIpMaster.CreateIp(socket);
                this._modbusMaster.Transport.ReadTimeout = ModbusTimeout;
                this._modbusMaster.Transport.WriteTimeout = ModbusTimeout;
                this._modbusMaster.Transport.Retries = ModbusRetries;
            }
            catch (SocketException ex) {
                socket?.Close();
                this._manager?.Close();
                throw new ConnectionException(Resources.ErrorConnectionOpen, ex);
            }
        }

        /// <summary>
        /// Writes an integer argument to the data slot at index 515, which is register address
        /// 1030.
        /// </summary>
        public async Task CmdData (int data) => await this.WriteIntAsync(CmdVarInxFirst + 3, data);

        /// <summary>
        /// Sends text to the data slot as ASCII bytes packed into registers, in chunks of at most
        /// 240 bytes.
        /// </summary>
        public async Task CmdData (string data) {
            // 240 bytes are 60 values of 4 bytes, which is 120 registers, the per-request maximum.
            const ushort DataRegistersCountLimit = MaxSegmentLength * 2; // Max. value for Modbus

            ushort address = IndexToAddress(CmdVarInxFirst + 3);

            // Null or empty data writes nothing.
            if (!string.IsNullOrEmpty(data)) {
                // ASCIIEncoding replaces characters outside ASCII with '?'.
                byte[] dataBytes = Encoding.ASCII.GetBytes(data);
                int pos = 0;

                while (pos < dataBytes.Length) {
                    int bytesCnt = Math.Min(dataBytes.Length - pos, DataRegistersCountLimit);
                    // Rounds up to whole 32-bit values and then doubles to registers. For example,
                    // 5 bytes give 2 values and 4 registers, and the last 3 bytes stay zero.
                    int regCnt = bytesCnt / 4;

                    if (bytesCnt % 4 != 0) regCnt++;
                    regCnt *= 2; // 16-bit registers per 32-bit value

                    ushort[] regs = new ushort[regCnt];
                    // Raw byte copy, so the characters land in register memory in host byte order
                    // and any padding stays zero.
                    Buffer.BlockCopy(dataBytes, pos, regs, 0, bytesCnt);

                    try {
                        await this._modbusMaster.WriteMultipleRegistersAsync(address, regs).ConfigureAwait(true);
                    }
                    catch (SlaveException ex) {
                        this._manager.Close();
                        throw new ConnectionException(Resources.ErrorWritingValues, ex);
                    }
                    catch (SocketException ex) {
                        this._manager.Close();
                        throw new ConnectionException(Resources.ErrorWritingValues, ex);
                    }

                    pos += bytesCnt;
                }
            }
        }

        /// <summary>
        /// Any nonzero value at index 512 counts as enabled.
        /// </summary>
        public async Task<bool> CmdIsEnabled () => await this.ReadIntAsync(CmdVarInxFirst) != 0;

        /// <summary>
        /// Writes the enum's number to index 513: NoCmd is 0 and GenerateTooth is 5.
        /// </summary>
        public async Task CmdSet (ExtCmdCode code) => await this.WriteIntAsync(CmdVarInxFirst + 1, (int) code);

        public async Task<(ExtCmdStatus, int?)> CmdStatus () {
            int stat = await this.ReadIntAsync(CmdVarInxFirst + 2);
            // Raw values 0 to 2 map to None, Working and DoneOk. A value of 3 or more means
            // DoneErr with code stat - 3, so 3 gives code 0 and 7 gives code 4. A negative value
            // casts to an enum value with no name.
            if (stat >= 3) return (ExtCmdStatus.DoneErr, stat - 3);
            return ((ExtCmdStatus) stat, null);
        }

        /// <summary>
        /// Reads the identity fields, two registers each. The model is checked first, so an
        /// unsupported machine closes the manager and throws before the serial number and versions
        /// are read. That ConnectionException is not one of the caught types and passes out
        /// unchanged.
        /// </summary>
        public async Task<MachineId> ReadId () {
            try {
                ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(262), 2).ConfigureAwait(true);
                // regs[0] is the low word and regs[1] the high word, as in every read here.
                uint appType = ModbusConvertor.GetUInt32(regs[1], regs[0]);
                regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(264), 2).ConfigureAwait(true);
                uint machType = ModbusConvertor.GetUInt32(regs[1], regs[0]);

                MachineType model = MachineTypeInfo.FromData(appType, machType);

                if (!MachineTypeInfo.IsSupported(model)) {
                    this._manager.Close();
                    throw new ConnectionException(string.Format(Resources.ErrorInvalidMachineType, model.GetLocalizedDescription()));
                }

                regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(265), 2).ConfigureAwait(true);
                uint serialNumber = ModbusConvertor.GetUInt32(regs[1], regs[0]);
                regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(266), 2).ConfigureAwait(true);
                uint swVersion = ModbusConvertor.GetUInt32(regs[1], regs[0]);
                regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(268), 2).ConfigureAwait(true);
                uint dataLevel = ModbusConvertor.GetUInt32(regs[1], regs[0]);
                regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(269), 2).ConfigureAwait(true);
                uint vario = ModbusConvertor.GetUInt32(regs[1], regs[0]);

                return new MachineId(model, dataLevel, vario, serialNumber, swVersion);
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
        }

        /// <summary>
        /// Synchronous variant that reads count * 4 bytes, which is count * 2 registers, in a
        /// single request with no segmenting. Unlike the async methods, it does not close the
        /// manager on error.
        /// </summary>
        public float[] ReadRegisters (int index, int count) {
            try {
                ushort[] regs = this._modbusMaster.ReadHoldingRegisters(IndexToAddress(index), (ushort) (count * 4 / 2));

                float[] values = new float[count];
                // Copies register bytes in memory order, so on a little-endian host regs[0]
                // becomes the low half of each float, the same order ModbusConvertor uses.
                Buffer.BlockCopy(regs, 0, values, 0, count * 4);

                return values;
            }
            catch (SlaveException ex) {
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
        }

        /// <summary>
        /// Reads count floats in segments of up to 120 registers and advances the address after
        /// each one. For example, count 100 means 200 registers, read as 120 and then 80.
        /// </summary>
        public async Task<float[]> ReadRegistersAsync (int index, int count) {
            // A count above 32767 wraps in the ushort cast.
            ushort regCount = (ushort) (count * 2); // 16-bit registers per 32-bit value

            System.Collections.Generic.List<ushort> registers = new System.Collections.Generic.List<ushort>(regCount);
            ushort address = IndexToAddress(index);

            try {
                while (regCount > 0) {
                    ushort segmentLen = Math.Min(MaxSegmentLength, regCount);

                    ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(address, segmentLen).ConfigureAwait(true);
                    registers.AddRange(regs);

                    regCount -= segmentLen;
                    address += segmentLen;
                }
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }

            float[] values = new float[count];
            Buffer.BlockCopy(registers.ToArray(), 0, values, 0, count * 4);

            return values;
        }

        /// <summary>
        /// Reads one unsigned 32-bit value at the given index, low word first.
        /// </summary>
        public async Task<uint> ReadUintAsync (int index) {
            try {
                ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(IndexToAddress(index), 2).ConfigureAwait(true);
                return ModbusConvertor.GetUInt32(regs[1], regs[0]);
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
        }

        /// <summary>
        /// Reads the whole parameter block of one tooth, then decodes each field whose GetAppIndex
        /// is non-negative. Fields with a negative index keep their current value. Decoding starts
        /// only after the full block has arrived, so a failed read leaves parameters unchanged.
        /// </summary>
        public async Task ToothParamsReadAsync (int shape, int tooth, ToothParameters parameters) {
            int index = ToothParIndex(shape, tooth, 0, parameters);
            // ParamBlockLength counts 32-bit values, so the register count is twice that.
            ushort regCount = (ushort) (parameters.MetaProvider.ParamBlockLength * 2); // 16-bit registers per 32-bit value

            System.Collections.Generic.List<ushort> registers = new System.Collections.Generic.List<ushort>(regCount);
            ushort address = IndexToAddress(index);

            try {
                while (regCount > 0) {
                    ushort segmentLen = Math.Min(MaxSegmentLength, regCount);

                    ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(address, segmentLen).ConfigureAwait(true);
                    registers.AddRange(regs);

                    regCount -= segmentLen;
                    address += segmentLen;
                }
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }

            foreach (ToothParameter field in parameters.Fields) {
                int appIndex = parameters.GetAppIndex(field);
                if (appIndex >= 0) {
                    // appIndex 5 takes register 10 as the low word and register 11 as the high
                    // word.
                    parameters[field] = ModbusConvertor.GetSingle(registers[appIndex * 2 + 1], registers[appIndex * 2]);
                }
            }
        }

        /// <summary>
        /// Read-modify-write: reads the tooth's block, overwrites only the fields the app can map
        /// and writes the whole block back, so slots without an app field keep the machine's
        /// values.
        /// </summary>
        public async Task ToothParamsWriteAsync (int shape, int tooth, ToothParameters parameters) {
            int index = ToothParIndex(shape, tooth, 0, parameters);
            ushort regCount = (ushort) (parameters.MetaProvider.ParamBlockLength * 2); // 16-bit registers per 32-bit value

            System.Collections.Generic.List<ushort> registers = new System.Collections.Generic.List<ushort>(regCount);
            ushort address = IndexToAddress(index);

            try {
                // Read the existing values so that we don't overwrite values that are not supported by this app
                while (regCount > 0) {
                    ushort segmentLen = Math.Min(MaxSegmentLength, regCount);

                    ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(address, segmentLen).ConfigureAwait(true);
                    registers.AddRange(regs);

                    regCount -= segmentLen;
                    address += segmentLen;
                }

                // Set values of those parameters we are able to write
                foreach (ToothParameter field in parameters.Fields) {
                    int appIndex = parameters.GetAppIndex(field);
                    if (appIndex >= 0) {
                        // Values are narrowed to float, the 32-bit format the registers hold.
                        ushort[] regs = ModbusConvertor.GetWords((float) parameters[field]);
                        registers[appIndex * 2] = regs[0];
                        registers[appIndex * 2 + 1] = regs[1];
                    }
                }

                // Write registers
                regCount = (ushort) (parameters.MetaProvider.ParamBlockLength * 2);
                // The read loop consumed the count and the address, so both are recomputed before
                // writing.
                address = IndexToAddress(index);

                while (regCount > 0) {
                    ushort segmentLen = Math.Min(MaxSegmentLength, regCount);

                    // Each segment takes the head of the list and then removes it, so the list
                    // always starts at the next unsent register. A failure partway through leaves
                    // the earlier segments already written.
                    await this._modbusMaster.WriteMultipleRegistersAsync(address, registers.Take(segmentLen).ToArray()).ConfigureAwait(true);
                    registers.RemoveRange(0, segmentLen);

                    regCount -= segmentLen;
                    address += segmentLen;
                }
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorWritingValues, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorWritingValues, ex);
            }
        }

        /// <summary>
        /// Disposes only the Modbus master; the manager is not closed here.
        /// </summary>
        public void Dispose () => this._modbusMaster.Dispose();

        /// <summary>
        /// One index is one 32-bit value, which is two 16-bit registers, so index 515 becomes
        /// address 1030. Indexes above 32767 wrap in the cast.
        /// </summary>
        private static ushort IndexToAddress (int index) => (ushort)(index * 2);

        /// <summary>
        /// Blocks start at index 8192, and each shape spans parameters.Parent.Count tooth blocks of
        /// ParamBlockLength values. Shape counts from 1, and tooth 0 is the first block of a shape.
        /// For example, Parent.Count 10, ParamBlockLength 50, shape 2, tooth 3 and param 0 give 500
        /// + 150 + 8192 = 8842.
        /// </summary>
        private static int ToothParIndex (int shape, int tooth, int param, ToothParameters parameters) => ( shape - 1 ) * parameters.Parent.Count
                                                                                                           * parameters.MetaProvider.ParamBlockLength + tooth * parameters.MetaProvider.ParamBlockLength +
                                                                                                           param + 8192;

        /// <summary>
        /// Reads a signed 32-bit value; the command flag and the status use it.
        /// </summary>
        private async Task<int> ReadIntAsync (int index) {
            ushort address = IndexToAddress(index);

            try {
                ushort[] regs = await this._modbusMaster.ReadHoldingRegistersAsync(address, 2).ConfigureAwait(true);
                return ModbusConvertor.GetInt32(regs[1], regs[0]);
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorReadingValue, ex);
            }
        }

        /// <summary>
        /// GetWords puts the low word first, matching how the reads put values back together.
        /// </summary>
        private async Task WriteIntAsync (int index, int value) {
            ushort address = IndexToAddress(index);

            try {
                ushort[] regs = ModbusConvertor.GetWords(value);
                await this._modbusMaster.WriteMultipleRegistersAsync(address, regs);
            }
            catch (SlaveException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorWritingValues, ex);
            }
            catch (SocketException ex) {
                this._manager.Close();
                throw new ConnectionException(Resources.ErrorWritingValues, ex);
            }
        }
    }

    /// <summary>
    /// Converts between 32-bit values and pairs of 16-bit registers. The Get methods take the high
    /// word as their first argument, so callers pass regs[1] and then regs[0].
    /// </summary>
    static class ModbusConvertor {

        /// <summary>
        /// Concatenates the low word's bytes and then the high word's, and reads them in host
        /// order.
        /// </summary>
        public static int GetInt32 (ushort highOrderValue, ushort lowOrderValue) =>
            BitConverter.ToInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);

        public static float GetSingle (ushort highOrderValue, ushort lowOrderValue) =>
            BitConverter.ToSingle(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);

        /// <summary>
        /// On a little-endian host, GetUInt32(0x0001, 0x0002) gives 0x00010002, which is 65538.
        /// </summary>
        public static uint GetUInt32 (ushort highOrderValue, ushort lowOrderValue) =>
            BitConverter.ToUInt32(BitConverter.GetBytes(lowOrderValue).Concat(BitConverter.GetBytes(highOrderValue)).ToArray(), 0);

        /// <summary>
        /// Inverse of GetSingle: on a little-endian host element 0 is the low word and element 1
        /// the high word.
        /// </summary>
        public static ushort[] GetWords (float value) {
            byte[] bytes = BitConverter.GetBytes(value);
            return new ushort[] { BitConverter.ToUInt16(bytes, 0), BitConverter.ToUInt16(bytes, 2) };
        }

        public static ushort[] GetWords (int value) {
            byte[] bytes = BitConverter.GetBytes(value);
            return new ushort[] { BitConverter.ToUInt16(bytes, 0), BitConverter.ToUInt16(bytes, 2) };
        }
    }
}
