using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner
{
    /// <summary>
    /// Common part of the grinding wheel layers: the wheel profile (radii R1 and R2 at the tip,
    /// flanks at InAngle and OutAngle, thickness W, tilted by StoneAngle), the path points of the
    /// wheel centre and the layer bitmap. Angles are in degrees.
    /// </summary>
    internal abstract class GrindWheelLayerBase : ILayer
    {
        private readonly int _bitmapMargin;
        private Bitmap _bitmap = new Bitmap(1, 1, PixelFormat.Format32bppPArgb);
        private bool _dirty;
        private bool _visible = true;
        private double _r1;
        private double _r2;
        private double _angleR1R2;
        private double _w;
        private double _inAngle;
        private double _outAngle;
        private double _stoneAngle;

        protected GrindWheelLayerBase(Transformations transformations, int bitmapMargin)
        {
            Transformations = transformations;
            _bitmapMargin = bitmapMargin;
        }

        public event EventHandler<EventArgs> Invalidated;

        /// <summary>
        /// Invalidated fires on every true assignment, as in the other layers.
        /// </summary>
        public bool Dirty
        {
            get => _dirty;
            protected set
            {
                if (value) Invalidated?.Invoke(this, EventArgs.Empty);
                _dirty = value;
            }
        }

        public Image LayerBitmap => _bitmap;

        /// <summary>
        /// Positions of the wheel centre along the tool path.
        /// </summary>
        protected List<Point2D> Points { get; } = new List<Point2D>();

        protected Transformations Transformations { get; }

        public bool Visible
        {
            get => _visible;
            set => Set(ref _visible, value);
        }

        /// <summary>Radius of the tip on the face side; its centre is the wheel position.</summary>
        public double R1
        {
            get => _r1;
            set => Set(ref _r1, value);
        }

        /// <summary>Radius of the tip on the back side.</summary>
        public double R2
        {
            get => _r2;
            set => Set(ref _r2, value);
        }

        /// <summary>Angle from the wheel axis at which the R1 arc joins the R2 arc.</summary>
        public double AngleR1R2
        {
            get => _angleR1R2;
            set => Set(ref _angleR1R2, value);
        }

        /// <summary>Wheel thickness.</summary>
        public double W
        {
            get => _w;
            set => Set(ref _w, value);
        }

        /// <summary>Flank angle on the face side, from the wheel axis.</summary>
        public double InAngle
        {
            get => _inAngle;
            set => Set(ref _inAngle, value);
        }

        /// <summary>Flank angle on the back side, from the wheel axis.</summary>
        public double OutAngle
        {
            get => _outAngle;
            set => Set(ref _outAngle, value);
        }

        /// <summary>Tilt of the whole wheel.</summary>
        public double StoneAngle
        {
            get => _stoneAngle;
            set => Set(ref _stoneAngle, value);
        }

        /// <summary>
        /// Outline of the wheel relative to its position: 0 and 7 the shoulders, 1 and 5 the flank
        /// tops, 2, 3 and 4 the tangent and joint points of the tip arcs, 6 and 8 the top corners.
        /// T1 and T2 are the centres of the R1 and R2 arcs.
        /// </summary>
        public class GrindingWheelPoints
        {
            public GrindingWheelPoints(Point2D[] points, Point2D t1, Point2D t2)
            {
                Points = points;
                T1 = t1;
                T2 = t2;
            }

            public Point2D[] Points { get; }
            public Point2D T1 { get; }
            public Point2D T2 { get; }
        }

        /// <summary>
        /// The wheel with its axis upright: the R1 arc runs from the face flank down to the joint
        /// at AngleR1R2, the R2 arc (its centre on the same normal, so the tip stays smooth) on to
        /// the back flank. The flanks rise to the height W, where the body, at least W wide, starts
        /// and is drawn up to 3 W.
        /// </summary>
        public GrindingWheelPoints ComputeStonePoints()
        {
            double inAngle = ToRad(InAngle);
            double outAngle = ToRad(OutAngle);
            double joint = 1.5 * Math.PI + ToRad(AngleR1R2);
            var t1 = new Point2D(0, 0);
            Point2D t2 = Point2D.Move(t1, joint, R1 - R2);

            var p = new Point2D[9];
            p[2] = Point2D.Move(t1, Math.PI + inAngle, R1);
            p[3] = Point2D.Move(t1, joint, R1);
            p[4] = Point2D.Move(t2, -outAngle, R2);
            p[1] = new Point2D(p[2].X - (W - p[2].Y) * Math.Tan(inAngle), W);
            p[5] = new Point2D(p[4].X + (W - p[4].Y) * Math.Tan(outAngle), W);
            double pad = Math.Max(0, (W - (p[5].X - p[1].X)) / 2);
            p[0] = new Point2D(p[1].X - pad, W);
            p[7] = new Point2D(p[5].X + pad, W);
            p[6] = new Point2D(p[0].X, 3 * W);
            p[8] = new Point2D(p[7].X, 3 * W);

            double tilt = ToRad(StoneAngle);
            return new GrindingWheelPoints(p.Select(x => Rotate(x, tilt)).ToArray(), Rotate(t1, tilt), Rotate(t2, tilt));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Invalidate()
        {
            Dirty = true;
        }

        public abstract void Paint(IPainter painter, bool force);

        public void UpdateSize(Size size)
        {
            Dirty = true;
            _bitmap.Dispose();
            _bitmap = new Bitmap(size.Width + 2 * _bitmapMargin, size.Height + 2 * _bitmapMargin, PixelFormat.Format32bppPArgb);
        }

        /// <summary>
        /// Adds the arc with centre position + t from the point from to the point to (both
        /// relative to position), counter-clockwise, as a polyline in drawing coordinates.
        /// </summary>
        protected void DrawArc(GraphicsPath path, Point3D position, Point2D t, double r, Point2D from, Point2D to)
        {
            double start = Math.Atan2(from.Y - t.Y, from.X - t.X);
            double sweep = Math.Atan2(to.Y - t.Y, to.X - t.X) - start;
            if (sweep < 0) sweep += 2 * Math.PI;
            int n = Math.Max(2, (int)(sweep * 18 / Math.PI));
            var pts = new Point[n + 1];
            for (int i = 0; i <= n; i++)
            {
                pts[i] = ToTransformed(Point2D.Move(t, start + sweep * i / n, r), position);
            }
            path.AddLines(pts);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing) _bitmap.Dispose();
        }

        /// <summary>
        /// Maps a point given relative to position to drawing coordinates.
        /// </summary>
        protected Point ToTransformed(Point2D p, Point3D position)
        {
            var mcs = new Point3D(position.X + p.X, position.Y + p.Y, position.Z);
            return Transformations.PhysToDraw(in mcs);
        }

        private static Point2D Rotate(Point2D p, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            return new Point2D(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos);
        }

        private void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            Dirty = true;
        }

        private static double ToRad(double degrees) => degrees * Math.PI / 180.0;
    }
}
