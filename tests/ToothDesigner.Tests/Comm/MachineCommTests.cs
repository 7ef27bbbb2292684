/*
 * Runs ConnectionManager, its connection object and MainFormCommHelper against a MachineController
 * from MachineStandIn that is started on the loopback address with a text of values. Each test
 * starts its own controller and disposes it through using, so no state carries over between tests.
 * The tests cover identification, tooth parameter write and read, and the command sequence
 * CmdIsEnabled, CmdSet, CmdData, CmdStatus. Some tests also search the text the controller writes
 * to its output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using MachineStandIn;
using ToothDesigner.Communication;
using ToothDesigner.Machines;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Comm
{
    /// <summary>
    /// The program's Modbus connection against the machine stand-in on 127.0.0.1:502.
    /// </summary>
    public class MachineCommTests
    {
        /// <summary>
        /// Values for an Nbs300 machine. IdentityIsReadAndConnects expects serial 30017 and
        /// software version 3.12 to be read from them.
        /// </summary>
        private const string Nbs300 = "262 4\n264 1\n265 30017\n266 312\n268 8\n512 1\n";

        /// <summary>
        /// Collects the controller's text output, which the command tests search for the received
        /// program and the logged command.
        /// </summary>
        private readonly StringWriter _output = new StringWriter();

        private MachineController StartMachine(string values) =>
            new MachineController(IPAddress.Loopback, new StringReader(values), _output);

        [Fact]
        public async Task IdentityIsReadAndConnects()
        {
            using var machine = StartMachine(Nbs300);
            var manager = new ConnectionManager("127.0.0.1");
            using var conn = manager.Open();

            // Connected becomes true only when the model is supported. An unsupported model throws
            // ConnectionException and leaves it false, as UnsupportedModelIsRefused checks.
            var id = await manager.Connect(conn);

            Assert.Equal(MachineType.Nbs300, id.Type);
            Assert.Equal(30017u, id.SerialNumber);
            Assert.Equal("3.12", id.SoftwareVersionString);
            Assert.True(manager.Connected);
        }

        [Fact]
        public async Task HelperReadsTheActiveToothIntoTheWorkspace()
        {
            // machine.txt is read from the test assembly's folder. The appended teeth line
            // supplies the 11.5 that the helper must bring into Roztec of the active tooth.
            using var machine = StartMachine(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.txt")) + "\nteeth * 11.5\n");
            using var workspace = new Workspace(new Size(400, 300));
            workspace.Connection.Hostname = "127.0.0.1";
            var steps = "";

            // Both callbacks append to steps, so the final assert shows that pre ran before post
            // and that each ran once.
            await new MainFormCommHelper(workspace, null).CommGetToothParams(() => steps += "pre ", () => steps += "post");

            Assert.Equal(11.5, workspace.ActiveParameters[ToothParameter.Roztec]);
            Assert.Equal("pre post", steps);
        }

        [Fact]
        public async Task UnsupportedModelIsRefused()
        {
            // Only two values are given, and Connect must refuse the model they describe.
            using var machine = StartMachine("262 4\n264 0\n");
            var manager = new ConnectionManager("127.0.0.1");
            using var conn = manager.Open();

            await Assert.ThrowsAsync<ConnectionException>(() => manager.Connect(conn));
            Assert.False(manager.Connected);
        }

        [Fact]
        public async Task ToothBlockIsWrittenAndReadBack()
        {
            using var machine = StartMachine(Nbs300);
            var nbs = new Nbs(MachineType.Nbs300, 8);
            var written = new TeethParametersSet(nbs)[ShapeType.Shape2][3];
            written[ToothParameter.Roztec] = 12.5;
            written[ToothParameter.UhelVybehu] = 17;
            // The read target is a fresh set built for the same Nbs300 at model version 8. Its
            // values can only come back from the controller.
            var read = new TeethParametersSet(nbs)[ShapeType.Shape2][3];
            using var conn = new ConnectionManager("127.0.0.1").Open();

            await conn.ToothParamsWriteAsync(2, 3, written);
            await conn.ToothParamsReadAsync(2, 3, read);

            Assert.Equal(12.5, read[ToothParameter.Roztec]);
            Assert.Equal(17, read[ToothParameter.UhelVybehu]);
        }

        [Fact]
        public async Task CncTextArrivesWhole()
        {
            using var machine = StartMachine(Nbs300);
            // A program of 62 lines: %, sixty numbered G1 moves, and M30. It is compared whole
            // against the output after CRLF is turned into LF.
            var program = "%\n" + string.Concat(Enumerable.Range(0, 60).Select(i => $"N{i} G1 X{i}.5 Z-{i}.25\n")) + "M30\n";
            using var conn = new ConnectionManager("127.0.0.1").Open();

            // The command order is: check that commands are enabled, set the code, send its data,
            // then ask CmdStatus for the result and any error code.
            Assert.True(await conn.CmdIsEnabled());
            await conn.CmdSet(ExtCmdCode.LoadProgram);
            await conn.CmdData(program);
            var (status, error) = await conn.CmdStatus();

            Assert.Equal(ExtCmdStatus.DoneOk, status);
            Assert.Null(error);
            Assert.Contains(program, _output.ToString().Replace("\r\n", "\n"));
        }

        [Fact]
        public async Task CommandErrorStatusBecomesErrorCode()
        {
            // With the extra value, the controller must answer the next command with DoneErr and
            // error code 4.
            using var machine = StartMachine(Nbs300 + "command-error 4\n");
            using var conn = new ConnectionManager("127.0.0.1").Open();

            await conn.CmdSet(ExtCmdCode.GenerateTooth);
            await conn.CmdData(2);
            await conn.CmdData(3);
            var (status, error) = await conn.CmdStatus();

            Assert.Equal(ExtCmdStatus.DoneErr, status);
            Assert.Equal(4, error);
            // The output shows the controller received both data values, 2 and 3, in order.
            Assert.Contains("GenerateTooth: shape 2, tooth 3", _output.ToString());
        }

        [Fact]
        public async Task ReadWithNoMachineRaisesConnectionException()
        {
            // No controller is started here, so the first read fails and must surface as
            // ConnectionException.
            var manager = new ConnectionManager("127.0.0.1");
            using var conn = manager.Open();

            await Assert.ThrowsAsync<ConnectionException>(() => conn.ReadUintAsync(262));
        }
    }
}
