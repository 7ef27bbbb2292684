using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MachineStandIn;
using Xunit;
using static ToothDesigner.Tests.MainWindow.MainFormTests;

namespace ToothDesigner.Tests.MainWindow
{
    /// <summary>
    /// Drives the main window on a thread of its own, as the program's UI thread is, so that the
    /// test holds no pool thread while the connection's work and the position polling need the pool.
    /// </summary>
    public class PositionDisplayTests
    {
        /// <summary>
        /// Runs posted work on the thread that created it, from that thread's message loop. Mono's
        /// WindowsFormsSynchronizationContext can't: it posts to the first thread in the process
        /// that used it, which in a test run is an earlier test's pool thread.
        /// </summary>
        private sealed class UiThreadContext : SynchronizationContext
        {
            private readonly Control _control = new Control();

            public UiThreadContext() => _control.CreateControl();

            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);
        }

        private static Task OnUiThread(Action body)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var thread = new Thread(() =>
            {
                // Controls made here would otherwise install Mono's context in place of this one.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try
                {
                    SynchronizationContext.SetSynchronizationContext(new UiThreadContext());
                    body();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = true;
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return done.Task;
        }

        [Fact]
        public Task PositionDisplayPollsAgainAfterAReconnect() => OnUiThread(() =>
        {
            using var machine = new MachineController(IPAddress.Loopback,
                new StringReader("262 4\n264 1\n265 30017\n266 312\n268 8\n4352 6.0 1.0\n"), TextWriter.Null);
            using var form = new MainForm();
            var workspace = form.Workspace;
            var display = workspace.Layers.OfType<MachinePositionLayer>().Single();
            workspace.Connection.Hostname = "127.0.0.1";
            void Connect()
            {
                var connecting = workspace.Connection.Connect(workspace.Connection.Open());
                Pump(() => connecting.IsCompleted);
            }

            Connect();
            Assert.True(workspace.PositionReader.Start());
            workspace.Connection.Close();
            var waited = 0;
            Pump(() => ++waited > 20);
            Connect();
            var position = display.Position;
            Pump(() => display.Position != position);

            Assert.NotEqual(position, display.Position);
        });
    }
}
