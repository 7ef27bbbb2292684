/*
 * Defines the machine connection contract: a command channel (enable check, command code, data,
 * status), an identity read, float register reads and per-tooth parameter transfer.
 * ModbusAcpuConnection implements it over Modbus.
 */
using System;
using System.Threading.Tasks;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Communication
{
    enum ExtCmdCode
    {
        NoCmd,
        Break,
        LoadProgram,
        DeleteProgram,
        ActivateProgram,
        GenerateTooth,
    }

    enum ExtCmdStatus
    {
        None,
        Working,
        DoneOk,
        DoneErr,
    }

    interface IConnection : IDisposable
    {
        Task CmdData(int data);
        Task CmdData(string data);
        Task<bool> CmdIsEnabled();
        Task CmdSet(ExtCmdCode code);
        /// <summary>
        /// The int is an error code, and the Modbus implementation fills it only together with
        /// DoneErr.
        /// </summary>
        Task<(ExtCmdStatus, int?)> CmdStatus();
        Task<MachineId> ReadId();
        float[] ReadRegisters(int index, int count);
        Task<float[]> ReadRegistersAsync(int index, int count);
        Task<uint> ReadUintAsync(int index);
        Task ToothParamsReadAsync(int shape, int tooth, ToothParameters parameters);
        Task ToothParamsWriteAsync(int shape, int tooth, ToothParameters parameters);
    }
}
