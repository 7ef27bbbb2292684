// Stand-in for the Modbus library's Modbus.IO.ModbusTransport (NModbus4 shape): timeouts and retries of a master.
namespace Modbus.IO {
    /// <summary>
    /// Timing settings of a master's transport.
    /// </summary>
    public class ModbusTransport {
        /// <summary>
        /// Milliseconds to wait for a reply per attempt.
        /// </summary>
        public int ReadTimeout { get; set; } = 1000;

        /// <summary>
        /// Milliseconds allowed for sending a request.
        /// </summary>
        public int WriteTimeout { get; set; } = 1000;

        /// <summary>
        /// Attempts after the first one before a timeout is reported.
        /// </summary>
        public int Retries { get; set; } = 3;
    }
}
