/*
 * Builds a real MainForm for each test, drives its controls and handlers directly, and then checks
 * the Workspace the form created. Every message the form would show goes through Ask, which is
 * replaced to record the text and icon and answer No, so no dialog blocks a test. Where a result
 * arrives later, the tests wait either by pumping the message loop with Pump or by sleeping until
 * a message is recorded, up to a fixed limit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ToothDesigner.Properties;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;
using Xunit;

namespace ToothDesigner.Tests.MainWindow
{
    /// <summary>
    /// Drives the main window's own handlers and checks the workspace it created.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one class instance per test, so each test gets a new form, and Dispose
        /// closes it.
        /// </summary>
        private readonly MainForm _form = new MainForm();
        private readonly List<string> _messages = new List<string>();
        private MessageBoxIcon _icon;

        public MainFormTests()
        {
            // Because the answer is always No, every question the form asks is declined.
            _form.Ask = (text, buttons, icon) =>
            {
                _messages.Add(text);
                _icon = icon;
                return DialogResult.No;
            };
        }

        private Workspace Workspace => _form.Workspace;

        public void Dispose() => _form.Dispose();

        /// <summary>
        /// Runs queued window messages every 10 ms until done returns true or 500 rounds have
        /// passed, which is about five seconds. On a timeout it returns quietly, and the caller's
        /// asserts report the failure.
        /// </summary>
        internal static void Pump(Func<bool> done)
        {
            for (var i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Finds the grid row whose Tag metadata names the parameter. Single throws if no row or
        /// more than one row matches. The value sits in cell 1.
        /// </summary>
        private DataGridViewRow Row(ToothParameter parameter) =>
            _form.parameterGrid.Rows.Cast<DataGridViewRow>().Single(r => ((ToothParameterMeta)r.Tag).Parameter == parameter);

        /// <summary>
        /// Serialises a tooth the same way a clipboard copy does, which gives text that
        /// PasteParameters accepts.
        /// </summary>
        private string Values(ToothParameters tooth) => new ClipboardParameters(tooth).Serialize();

        [Fact]
        public void ShapeAndToothSelectionRecomputesTheParts()
        {
            var before = Workspace.Parts.BoundingRect();

            // Setting the shape box and the tooth index runs the form's selection handlers, which
            // update the workspace and recompute the parts.
            _form.shapeBox.SelectedItem = new ShapeName(ShapeType.Shape3);
            _form.toothBox.SelectedIndex = 3;

            Assert.Equal(ShapeType.Shape3, Workspace.ActiveShape);
            Assert.Equal(3, Workspace.ActiveTooth);
            Assert.NotEqual(before, Workspace.Parts.BoundingRect());
            // The grid shows Hloubka with two decimals in the current culture.
            Assert.Equal(Workspace.ActiveParameters.Hloubka.ToString("F2", CultureInfo.CurrentCulture),
                Row(ToothParameter.HloubkaZubu).Cells[1].Value);
        }

        [Fact]
        public void ParameterEditReachesTheToothAndRedraws()
        {
            // Reading Handle creates the window handle, so the messages that Pump processes can
            // reach the form.
            _ = _form.Handle;
            var before = Workspace.Parts.BoundingRect();
            var pitch = Workspace.ActiveParameters.Roztec * 2;

            // Doubling Roztec, written as text in the current culture the way a user would type
            // it, must widen the parts' bounding box.
            Row(ToothParameter.Roztec).Cells[1].Value = pitch.ToString(CultureInfo.CurrentCulture);
            Pump(() => Workspace.Parts.BoundingRect() != before);

            Assert.Equal(pitch, Workspace.ActiveParameters.Roztec);
            Assert.True(Workspace.Parts.BoundingRect().XMax - Workspace.Parts.BoundingRect().XMin > before.XMax - before.XMin);
        }

        [Fact]
        public void PasteBetweenShapesKeepsTheProgramNumberAndTheValuesNotInTheText()
        {
            _form.shapeBox.SelectedItem = new ShapeName(ShapeType.Shape8);
            _form.toothBox.SelectedIndex = 3;
            var copied = Values(Workspace.ActiveParameters);
            var pitch = Workspace.ActiveParameters.Roztec;
            _form.shapeBox.SelectedItem = new ShapeName(ShapeType.Shape3);
            _form.toothBox.SelectedIndex = 1;
            var number = Workspace.ActiveParameters.PrgNum;
            Workspace.ActiveParameters.Roztec = 33;

            // Broken JSON and an empty object must both be refused. Only one message is recorded
            // for the two, and Roztec keeps the 33 set above.
            _form.PasteParameters("{ not parameters");
            _form.PasteParameters("{}");

            Assert.Single(_messages);
            Assert.Equal(33, Workspace.ActiveParameters.Roztec);

            // Text copied from Shape8 tooth 3 and pasted into Shape3 tooth 1 brings in its Roztec,
            // but this tooth's PrgNum stays.
            _form.PasteParameters(copied);

            Assert.Equal(pitch, Workspace.ActiveParameters.Roztec);
            Assert.Equal(number, Workspace.ActiveParameters.PrgNum);
        }

        [Fact]
        public void EmptyVarioReportIsRefused()
        {
            // Closes the print preview if it is shown anyway, so the test cannot wait on an open
            // window.
            _form.printPreviewDialog.Shown += (s, e) => ((Form)s).Close();

            _form.PreviewVarioReport(null, EventArgs.Empty);

            Assert.Equal(Resources.CancelEmptyVario, Assert.Single(_messages));
        }

        [Fact]
        public void VarioTeethAreAddedMovedAndRemoved()
        {
            // The first add uses the tooth selected at startup, index 0, and the second add uses
            // the newly selected index 4.
            _form.VarioAdd(null, EventArgs.Empty);
            _form.toothBox.SelectedIndex = 4;
            _form.VarioAdd(null, EventArgs.Empty);
            Assert.Equal(new[] { 0, 4 }, Workspace.Vario.Teeth.Select(t => t.Index));
            Assert.Equal(2, _form.varioList.Items.Count);
            Assert.All(Workspace.Vario.Parts, p => Assert.Contains(p, Workspace.Parts.List));

            _form.varioList.SelectedIndex = 1;
            // Moving the selected second tooth up swaps it with the first one and keeps it
            // selected, now at index 0.
            _form.VarioMoveUp(null, EventArgs.Empty);
            Assert.Equal(new[] { 4, 0 }, Workspace.Vario.Teeth.Select(t => t.Index));
            Assert.Equal(0, _form.varioList.SelectedIndex);

            // Remove takes the selected entry, which is now tooth 4 at index 0.
            _form.VarioRemove(null, EventArgs.Empty);
            Assert.Equal(new[] { 0 }, Workspace.Vario.Teeth.Select(t => t.Index));
            Assert.Single(_form.varioList.Items);
        }

        [Theory]
        [InlineData("99.0.0.0", MessageBoxIcon.Question)]
        [InlineData("25.03.27.0", MessageBoxIcon.Information)]
        [InlineData(null, MessageBoxIcon.Warning)]
        [InlineData("next", MessageBoxIcon.Warning)]
        public void UpdateCheckResultIsReported(string served, MessageBoxIcon expected)
        {
            // A free loopback port for the listener. When no value is served, nothing listens
            // there and the check cannot connect.
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                if (served != null)
                {
                    listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                    listener.Start();
                    // Answers a single request with a JSON body that carries the served version as
                    // latest-version.
                    listener.BeginGetContext(r =>
                    {
                        var context = listener.EndGetContext(r);
                        var body = Encoding.UTF8.GetBytes("{\"updates\":{\"windows\":{\"latest-version\":\"" + served +
                            "\",\"download-url\":\"http://127.0.0.1/d\",\"open-url\":\"http://127.0.0.1/o\"}}}");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }, null);
                }

                // With no context current at the start, the result arrives on a pool thread.
                var context = SynchronizationContext.Current;
                // The caller's context is cleared only for the start call and is put back right
                // after it.
                SynchronizationContext.SetSynchronizationContext(null);
                _form.StartUpdateCheck($"http://127.0.0.1:{port}/appcast.json");
                SynchronizationContext.SetSynchronizationContext(context);
                // Waits up to about ten seconds for Ask to record the reported result.
                for (var i = 0; i < 1000 && _messages.Count == 0; i++) Thread.Sleep(10);
            }

            var message = Assert.Single(_messages);
            Assert.Equal(expected, _icon);
            // For a Warning, the test only checks that one message was shown. Any other result
            // must name the served version.
            Assert.Contains(expected == MessageBoxIcon.Warning ? string.Empty : served, message);
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, and stopping the socket releases that
            // port for the HTTP listener.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
