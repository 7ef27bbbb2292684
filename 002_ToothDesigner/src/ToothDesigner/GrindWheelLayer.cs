/*
 * Renders a grinding-wheel outline at a position and can animate that position along a stored list
 * of 2D points using a WinForms timer. SetPoints and ClearPoints replace the path, stop any
 * animation and move the wheel back to the first point. On each tick the wheel advances
 * AnimationStep points until it passes the end, then it rests on the last point and the timer
 * stops. Setting Position marks the layer dirty, so Paint redraws only after a change unless
 * forced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.Utilities;
using Timer=System.Windows.Forms.Timer;

namespace ToothDesigner
{
    internal class GrindWheelLayer : GrindWheelLayerBase
    {
        /// <summary>
        /// Index into Points; it advances by AnimationStep and can step past the last index.
        /// </summary>
        private int _animationPosition;
        private readonly Timer _timer = new Timer();
        private Point3D _position = Point3D.Zero;

        public GrindWheelLayer(Transformations transformations, int bitmapMargin) : base(transformations, bitmapMargin)
        {
            _timer.Tick += Animate;
            _timer.Interval = Constants.AnimationSpeed;
        }

        public bool Animating => _timer.Enabled;
        public Point2D InitialPosition { get; private set; }

        public Point3D Position
        {
            get { return _position; }
            private set
            {
                _position = value;
                Dirty = true;
            }
        }

        public double DistanceFromStart
        {
            // Example with a step of 0.5: setting 1.2 gives index 2, so reading back returns 1.0.
            // Negative input clamps to 0 and large input to the last point.
            get { return (_animationPosition * Constants.InterpolationStep); }
            set
            {
                if (value < 0) value = 0;
                _animationPosition = (int) (value / Constants.InterpolationStep);
                if (_animationPosition > (Points.Count - 1)) _animationPosition = Points.Count - 1;
                Position = new Point3D(Points[_animationPosition]);
            }
        }

        public void Animate()
        {
            // A finished animation restarts from the first point; a paused one resumes where it
            // stopped.
            if (_animationPosition >= Points.Count) _animationPosition = 0;
            _timer.Start();
        }

        public void ClearPoints()
        {
            _timer.Stop();
            Points.Clear();
            InitialPosition = default;
            ResetPosition();
        }

        public override void Paint(IPainter painter, bool force)
        {
            // An invisible layer returns without clearing Dirty, so it redraws once it becomes
            // visible.
            if (!force && !Dirty) return;

            if (!Visible) return;

            GrindingWheelPoints points = ComputeStonePoints();
            // The outline joins points 0–2, arcs from 2 to 3 and 3 to 4, then goes 4, 5, 7, 8, 6
            // and back to 0; this order sets the shape.
            Point[] pts = points.Points.Select(p => ToTransformed(p, Position)).ToArray();
            using (var drawPath = new GraphicsPath(FillMode.Winding))
            {
                drawPath.AddLine(pts[0], pts[1]);
                drawPath.AddLine(pts[1], pts[2]);
                DrawArc(drawPath, Position, points.T1, R1, points.Points[2], points.Points[3]);
                DrawArc(drawPath, Position, points.T2, R2, points.Points[3], points.Points[4]);
                drawPath.AddLine(pts[4], pts[5]);
                drawPath.AddLine(pts[5], pts[7]);
                drawPath.AddLine(pts[7], pts[8]);
                drawPath.AddLine(pts[8], pts[6]);
                drawPath.AddLine(pts[6], pts[0]);
                painter.DrawPath(NamedPen.StoneOutline, NamedBrush.Stone, drawPath);
            }

            // Draw the CNC position...
            Point3D position = Position;
            // Marks the wheel position itself with a 6-pixel filled circle.
            Point p = Transformations.PhysToDraw(ref position);
            painter.SetPen(NamedPen.WheelCenter);
            painter.FillEllipse(NamedBrush.WheelCenter, p.X - 3, p.Y - 3, 6, 6);
            painter.DrawEllipse(p.X - 3, p.Y - 3, 6, 6);
            painter.RestorePen();
            Dirty = false;
        }

        public void ResetPosition()
        {
            _timer.Stop();
            _animationPosition = 0;
            Position = new Point3D(InitialPosition);
        }

        public void SetPoints(IEnumerable<Point2D> points)
        {
            _timer.Stop();
            Points.Clear();
            Points.AddRange(points);
            // An empty list leaves the initial position at the default point.
            InitialPosition = Points.Count > 0 ? Points[0] : default(Point2D);
            ResetPosition();
        }

        public void StopAnimation()
        {
            _timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        private void Animate(object sender, EventArgs e)
        {
            if (_animationPosition < Points.Count)
            {
                Position = new Point3D(Points[_animationPosition]);
                _animationPosition += Constants.AnimationStep;
            }
            else
            {
                // The index may have jumped past the end in one step, so the wheel settles on the
                // last point before the timer stops.
                Position = new Point3D(Points.LastOrDefault());
                _timer.Stop();
            }
        }
    }
}
