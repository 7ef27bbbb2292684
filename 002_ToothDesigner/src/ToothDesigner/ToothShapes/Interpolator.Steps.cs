using System;
using CncView.Geometry;
using CncView.XyzDrawing.Elements;

namespace ToothDesigner.ToothShapes
{
    internal partial class Interpolator
    {
        /// <summary>
        /// Straight move from the last point to b. A feed move is split into equal steps no longer
        /// than the step length, each added to the list; a rapid move (rapid true) adds b alone.
        /// </summary>
        public void AddLineSF(in Point2D b, bool rapid)
        {
            var distance = Point2D.Distance(_last, b);
            var n = rapid ? Math.Sign(distance) : (int)Math.Ceiling(distance / _step);
            var a = _last;
            for (var i = 1; i < n; i++)
                _points.Add(new Point2D(a.X + (b.X - a.X) * i / n, a.Y + (b.Y - a.Y) * i / n));
            if (n > 0)
                _points.Add(b);
            _last = b;
        } //AddLineSF

        /// <summary>
        /// Shorter arc of radius r from the last point to b, in equal angle steps whose arc length
        /// is at most the step length. The centre lies left of the chord for Ccw and right for Cw;
        /// a radius below half the chord is raised to half the chord.
        /// </summary>
        public void AddArc(in Point2D b, double r, ArcElement.ArcDir dir)
        {
            var a = _last;
            var chord = Point2D.Distance(a, b);
            if (chord == 0)
                return;

            r = Math.Max(r, chord / 2);
            var side = dir == ArcElement.ArcDir.Ccw ? 1 : -1;
            var chordAngle = Math.Atan2(b.Y - a.Y, b.X - a.X);
            var mid = new Point2D((a.X + b.X) / 2, (a.Y + b.Y) / 2);
            var centre = Point2D.Move(mid, chordAngle + side * Math.PI / 2, Math.Sqrt(r * r - chord * chord / 4));
            var start = Math.Atan2(a.Y - centre.Y, a.X - centre.X);
            var sweep = side * 2 * Math.Asin(Math.Min(1, chord / (2 * r)));
            var n = (int)Math.Ceiling(Math.Abs(sweep) * r / _step);
            for (var i = 1; i < n; i++)
                _points.Add(Point2D.Move(centre, start + sweep * i / n, r));
            _points.Add(b);
            _last = b;
        } //AddArc
    } //class Interpolator
} //ToothDesigner.ToothShapes
