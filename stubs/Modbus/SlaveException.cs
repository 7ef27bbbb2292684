// Stand-in for the Modbus library's Modbus.SlaveException (NModbus4 shape): an exception reply from the slave.
using System;

namespace Modbus {
    /// <summary>
    /// Raised when the slave answers with a Modbus exception reply.
    /// </summary>
    public class SlaveException : Exception {
        public SlaveException (byte functionCode, byte exceptionCode)
            : base($"Function code: {functionCode}, exception code: {exceptionCode}.") {
            FunctionCode = functionCode;
            SlaveExceptionCode = exceptionCode;
        }

        public byte FunctionCode { get; }

        public byte SlaveExceptionCode { get; }
    }
}
