/*
 * Tests the XyzDrawing view's mouse handling by calling its protected OnMouseDown, OnMouseMove and
 * OnMouseUp directly through a subclass, with no window shown. Every test shares one
 * Transformations fitted to the 0..100 square on a 400×200 canvas, and one Parts manager whose
 * FindNearbyPart always returns the preset Found part. Both are linked to the view through a
 * Workspace before any event is sent. Results are checked against the Transformations' ViewArea,
 * scale and pixel conversions, or against a part's Offset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using CncView.Geometry;
using CncView.XyzDrawing;
using Xunit;
using View = CncView.XyzDrawing.XyzDrawing;

namespace ToothDesigner.Tests.CncView
{
    public class XyzDrawingMouseTests : IDisposable
    {
        private readonly Parts _parts = new Parts();
        /// <summary>
        /// Built by Fitted, so a second Fitted() inside a test starts from the same view area and
        /// can replay the zoom the view is expected to make.
        /// </summary>
        private readonly Transformations _t = Fitted();
        private readonly TestView _view = new TestView { Size = new Size(400, 200) };

        public XyzDrawingMouseTests()
        {
            // This must run before any simulated mouse event, because the handlers reach Parts and
            // Transformations through the linked workspace.
            _view.LinkWorkspace(new Workspace { Parts = _parts, Transformations = _t });
        }

        public void Dispose() => _view.Dispose();

        private static Transformations Fitted()
        {
            var t = new Transformations(new Size(400, 200));
            t.CenterAndSetViewArea(new Area(0, 100, 0, 100));
            t.UpdateCoordinateSystem();
            return t;
        }

        [Fact]
        public void DragRectangleZoomsAndClickDoesNot()
        {
            var before = _t.ViewArea;
            // A press and release on the same pixel is a click, and the view area must stay as it
            // was.
            _view.Drag(MouseButtons.Left, new Point(50, 50), new Point(50, 50));
            Assert.Equal(before, _t.ViewArea);

            // This drag runs up and to the left, from (150,120) to (50,40), while the expected
            // zoom below gets the corners the other way round, so the result must not depend on
            // drag direction.
            _view.Drag(MouseButtons.Left, new Point(150, 120), new Point(50, 40));

            var expected = Fitted();
            expected.ZoomView(new Point(50, 40), new Point(150, 120));
            Assert.Equal(expected.ViewArea, _t.ViewArea);
            // One undo has to bring back the fitted area from before both the click and the drag.
            _view.UndoZoom(null, EventArgs.Empty);
            Assert.Equal(before, _t.ViewArea);
        }

        [Fact]
        public void MiddleDragPansByTheDraggedDistance()
        {
            var before = _t.ViewArea;
            // The drag is 30 px right and 20 px up on screen. At MScale pixels per unit, XMin must
            // fall by 30/MScale and YMin by 20/MScale, so the view moves opposite to the drag on
            // both axes. Values are compared to 6 decimal places.
            _view.Drag(MouseButtons.Middle, new Point(100, 100), new Point(130, 80));

            Assert.Equal(before.XMin - 30 / _t.MScale, _t.ViewArea.XMin, 6);
            Assert.Equal(before.YMin - 20 / _t.MScale, _t.ViewArea.YMin, 6);
        }

        [Fact]
        public void PointerMovedReportsTheMachinePosition()
        {
            PointerPositionEventArgs args = null;
            // This keeps the last event args. If the event is never raised it stays null, and the
            // asserts below throw.
            _view.PointerMoved += (s, e) => args = e;

            // A move with no button held only reports the pointer position.
            _view.MoveTo(new Point(120, 70));

            Assert.Equal(new Point(120, 70), args.Position);
            // DrawToPhysX and DrawToPhysY applied to the same pixel give the expected machine
            // coordinates, compared to 9 decimal places.
            Assert.Equal(_t.DrawToPhysX(120), args.PositionMcs.X, 9);
            Assert.Equal(_t.DrawToPhysY(70), args.PositionMcs.Y, 9);
        }

        [Fact]
        public void ShiftDragMovesTheActivePart()
        {
            // FindNearbyPart returns this part for any point, so the press at (100,100) hits it.
            // It starts at Offset (1,2).
            _parts.Found = new XyzPart(null, "p") { Offset = new Point3D(1, 2) };
            // The overridden ModifierKeys returns this value, so the view sees Shift held for the
            // whole drag.
            _view.Keys = Keys.Shift;

            // The move is 40 px right and 10 px up, so the Offset must grow by 40/MScale in X and
            // 10/MScale in Y, and the part must become ActivePart.
            _view.Drag(MouseButtons.Left, new Point(100, 100), new Point(140, 90));

            Assert.Same(_parts.Found, _parts.ActivePart);
            Assert.Equal(1 + 40 / _t.MScale, _parts.Found.Offset.X, 6);
            Assert.Equal(2 + 10 / _t.MScale, _parts.Found.Offset.Y, 6);
        }

        [Fact]
        public void InvalidPartsAreaIsNotFitted()
        {
            var before = _t.ViewArea;
            // BoundingRect in the Parts class below returns Area.Invalid, so fitting to the parts
            // must leave the view area unchanged.
            _view.FitToParts(null, EventArgs.Empty);
            Assert.Equal(before, _t.ViewArea);
        }

        private class TestView : View
        {
            /// <summary>
            /// Returned from the ModifierKeys override so that tests can simulate held modifier
            /// keys.
            /// </summary>
            public Keys Keys;

            protected override Keys ModifierKeys => Keys;

            /// <summary>
            /// Sends one press, one move and one release with the same button, in the order that
            /// makes up a drag. Equal from and to points make a click.
            /// </summary>
            public void Drag(MouseButtons button, Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(button, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(button, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, to.X, to.Y, 0));
            }

            public void MoveTo(Point to) => OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, to.X, to.Y, 0));
        }

        private class Workspace : IWorkspace
        {
            /// <summary>
            /// There are no layers, so the view has nothing to paint, and Palette is null.
            /// </summary>
            public IEnumerable<ILayer> Layers { get; } = new ILayer[0];
            public IPartsManager Parts { get; set; }
            public Transformations Transformations { get; set; }
            public IPalette Palette => null;
        }

        private class Parts : IPartsManager
        {
            /// <summary>
            /// Returned by FindNearbyPart whatever point or tolerance is given. When it is null,
            /// nothing is hit.
            /// </summary>
            public XyzPart Found;
            public XyzPart ActivePart { get; set; }
            public ReadOnlyCollection<XyzPart> List => null;
            public event EventHandler<EventArgs> Changed;
            public event EventHandler<EventArgs> SelectionChanged;
            public void Add(XyzPart part) { }
            public Area BoundingRect() => Area.Invalid;
            public void Clear() { }
            public ICollection<string> GetNearbyPointsDescription(Point point, double tolerance) => null;
            public void NotifyDataChanged() { }
            public void Remove(XyzPart part) { }

            public XyzPart FindNearbyPart(Point point, double tolerance, out bool nullTouched, out bool rotCTouched)
            {
                nullTouched = rotCTouched = false;
                return Found;
            }
        }
    }
}
