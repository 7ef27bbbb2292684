/*
 * Polls the machine for its position on a timer and shows it on a display layer. Start opens a
 * connection from the manager and arms the timer. Each tick then reads two registers on a
 * thread-pool thread and posts the values to the synchronization context captured at construction,
 * where SetPosition applies them to the layer. Stop, or a status change to disconnected, disarms
 * the timer and disposes the connection; only Stop also hides the layer and clears Enabled.
 */
using System;
using System.Threading;
using ToothDesigner.Communication;
using CncView.Geometry;

namespace ToothDesigner
{
    internal class MachinePositionReader : IDisposable
    {
        /// <summary>
        /// Milliseconds between reads once Start arms the timer.
        /// </summary>
        private const int PollPeriod = 100;

        private readonly ConnectionManager _connectionManager;
        private readonly SynchronizationContext _ctx;
        private readonly MachinePositionLayer _display;
        private readonly Timer _timer;
        private IConnection _connection;

        public MachinePositionReader(MachinePositionLayer display, ConnectionManager connectionManager)
        {
            // Ticks run on thread-pool threads, so results are posted back to this context.
            // Construct the reader on the thread that owns the layer.
            _ctx = SynchronizationContext.Current;

            _display = display;
            _connectionManager = connectionManager;
            _connectionManager.StatusChanged += OnConnectionStatusChanged;
            // A due time and period of -1 ms create the timer disarmed; Start arms it.
            _timer = new Timer(RefreshData, this, TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
        }

        public bool Enabled { get; private set; }

        public void Dispose()
        {
            _connectionManager.StatusChanged -= OnConnectionStatusChanged;
            _timer?.Dispose();
            _connection?.Dispose();
        }

        public bool Start()
        {
            // Drops any connection from an earlier Start first, so a Start that fails while
            // disconnected leaves no connection open.
            _connection?.Dispose();
            if (!_connectionManager.Connected)
            {
                return false;
            }

            _connection = _connectionManager.Open();

            Enabled = true;
            // A due time of 0 fires the first read at once, then one every PollPeriod ms.
            _timer.Change(TimeSpan.FromMilliseconds(0), TimeSpan.FromMilliseconds(PollPeriod));
            _display.Visible = true;
            return true;
        }

        public void Stop()
        {
            Enabled = false;
            _timer.Change(TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
            _display.Visible = false;
            _connection?.Dispose();
        }

        private void OnConnectionStatusChanged(object sender, EventArgs e)
        {
            // Only a change to disconnected acts here, and Enabled and the layer's visibility are
            // left unchanged.
            if (_connectionManager.Connected)
            {
                return;
            }

            _timer.Change(TimeSpan.FromMilliseconds(-1), TimeSpan.FromMilliseconds(-1));
            _connection?.Dispose();
        }

        private void RefreshData(object state)
        {
            // Drops ticks that were already queued when the timer was disarmed or the link
            // dropped.
            if (!_connectionManager.Connected || !Enabled)
            {
                return;
            }

            // A failed read only skips this tick; the next tick tries again.
            try
            {
                var pos = _connection.ReadRegisters(0x1100, 2);

                _ctx.Post(_ => { SetPosition(pos); }, null);
            }
            catch (ConnectionException)
            {
                // ignored
            }
        }

        private void SetPosition(float[] points)
        {
            // The first two register values become the point's X and Y.
            _display.Position = new Point3D(points[0], points[1]);
        }
    }
}
