/*
 * Draws one arc move of a part. Paint maps the stored start point and Pos into machine coordinates
 * and drawing points, then picks a rendering from the painter's active view. CircleRc turns the
 * two end points, the signed radius and the direction into a circle center, a start angle and a
 * sweep in the arc's plane. Circ_DrawArc hands these to the painter's DrawArc. Circ_DrawLin
 * instead walks the circle in angular steps and moves the third axis along, giving a helix. Both
 * drawing paths chain from painter.OldP and end on painter.NewP, so Paint must set both first.
 */
using System;
using CncView.Geometry;
using Point = System.Drawing.Point;

namespace CncView.XyzDrawing.Elements
{
    /// <summary>
    /// Arc move from the previous end point to Pos, drawn as a true arc in its own plane view, as a
    /// polyline stepped along its third axis in 3D, and as a plain line in other planes.
    /// </summary>
    public class ArcElement : DrawingElement
    {
        public enum ArcPlane
        {
            Xy,
            Xz,
            Yz,
            /// <summary>
            /// The machine's Z-X plane, computed and drawn in the view's XY plane.
            /// </summary>
            Zx
        }

        public enum ArcDir
        {
            Cw,
            Ccw
        }

        private readonly ArcDir _dir;
        /// <summary>
        /// Start point of the move in workpiece coordinates; the end point is the base class Pos,
        /// and Paint maps both with WcsToMcs.
        /// </summary>
        private readonly Point3D _from;
        private readonly ArcPlane _plane;
        /// <summary>
        /// Signed radius: its magnitude is the circle radius, and a negative value makes CircleRc
        /// take the arc longer than a half circle.
        /// </summary>
        private readonly double _radius;

        public ArcElement(XyzPart part, Point3D p1, Point3D p2, double rad, ArcPlane pl, ArcDir dir, int inx) : base(part,
            p2, inx)
        {
            _from = p1;
            _plane = pl;
            _radius = rad;
            _dir = dir;
        }

		/// <summary>
		/// Outputs the center (sx, sy) on the plane's two axes, u1 as the negated angle of the
		/// start point and u2 as the signed sweep, so arc points lie at angle -u1 - t for t running
		/// from 0 to u2. The center is first built in a frame whose first axis runs along the chord
		/// from oldPos to pos, then rotated by the chord angle and moved to oldPos.
		/// </summary>
		private static void CircleRc(in Point3D oldPos, in Point3D pos, double radius, ArcPlane ap, ArcDir dir, out double sx, out double sy, out double u1, out double u2)

		{
			sx = sy = u1 = u2 = 0;
			double cxA = 0;
			double cyA = 0;

			int p1;
			int p2;

			switch (ap)
			{
				case ArcPlane.Xy:
				case ArcPlane.Zx:
					p1 = 0;
					p2 = 1;
					break;

				case ArcPlane.Xz:
					p1 = 0;
					p2 = 2;
					break;

				case ArcPlane.Yz:
					p1 = 1;
					p2 = 2;
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(ap), ap, null);
			}

			// d and e are the chord components and ab is its length; for a start (0,0) and an end
			// (6,0), d = 6, e = 0 and ab = 6.
			var d = pos[p1] - oldPos[p1];

			var e = pos[p2] - oldPos[p2];

			var ab = Math.Sqrt(d * d + e * e);

			var radA = Math.Abs(radius);

			// A zero radius returns the start point as the center with no sweep, and Paint then
			// draws no arc at all.
			if (radA == 0)
			{
				sx = oldPos[p1];
				sy = oldPos[p2];
				u1 = 0;
				u2 = 0;
				return;
			}

			// x is the squared distance from the chord midpoint to the center: with radius 5 and
			// ab = 6, x = 25 - 9 = 16, so c = 4.
			var x = radA * radA - ab * ab / 4;

			// A chord longer than the diameter fits no circle of this radius, so within this
			// method the radius is widened to half the chord; the center then sits on the chord
			// midpoint and the sweep is exactly pi.
			if (x < 0)
			{
				radA = ab / 2;
				x = 0;
			}

			var c = Math.Sqrt(x);

			// Central angle of the shorter arc, between 0 and pi: 2·asin(6/10) ≈ 1.287 rad for the
			// example.
			var angle = 2 * Math.Asin(ab / (2 * radA));

			// A negative radius takes the longer arc: the center moves to the other side of the
			// chord and the sweep becomes 2·pi minus the short angle, 4.996 rad for the example;
			// Cw sweeps stay positive and Ccw sweeps negative.
			if (radius < 0)
			{
				switch (dir)
				{
					case ArcDir.Cw:
						cxA = ab / 2;
						cyA = c;
						u1 = Math.PI / 2 + angle / 2;
						angle = 2 * Math.PI - angle;
						break;

					case ArcDir.Ccw:
						cxA = ab / 2;
						cyA = -c;
						u1 = 3 * Math.PI / 2 - angle / 2;
						angle = angle - 2 * Math.PI;
						break;
				}
			}
			else
			{
				// With a positive radius, Cw puts the center at (ab/2, -c) in the chord frame, (3,
				// -4) in the example, and Ccw puts it at (3, 4) with the sweep negated.
				switch (dir)
				{
					case ArcDir.Cw:
						cxA = ab / 2;
						cyA = -c;
						u1 = 3 * Math.PI / 2 - angle / 2;
						break;

					case ArcDir.Ccw:
						cxA = ab / 2;
						cyA = c;
						u1 = Math.PI / 2 + angle / 2;
						angle = angle * -1;
						break;
				}
			}


			// f is the chord's angle; rotating the chord-frame center by f and adding oldPos gives
			// the real center, and subtracting f carries u1 to the same axes.
			var f = Math.Atan2(e, d);
			sx = cxA * Math.Cos(f) - cyA * Math.Sin(f) + oldPos[p1];

			sy = cxA * Math.Sin(f) + cyA * Math.Cos(f) + oldPos[p2];
			u1 = u1 - f;
			u2 = angle;

		}


		public override void Paint(IPainter painter)
        {
            // Both ends go to machine coordinates before anything else, so CircleRc and the
            // polyline work in machine axes.
            var from = painter.Transformator.WcsToMcs(Part, _from);

            var to = painter.Transformator.WcsToMcs(Part, Pos);

            // OldP and NewP are shared painter state: the drawing helpers start lines at OldP,
            // advance it, and finish on NewP.
            painter.OldP = painter.Transformator.PhysToDraw(in from);

            painter.NewP = painter.Transformator.PhysToDraw(in to);

            // A curve is drawn only in the view of the arc's own plane and in 3D; every other view
            // gets the straight move from DrawNextLine.
            if (((_plane == ArcPlane.Xy || _plane == ArcPlane.Zx) && painter.ActivePlane == ViewMode.vXY)
                || (_plane == ArcPlane.Xz && painter.ActivePlane == ViewMode.vXZ)
                || (_plane == ArcPlane.Yz && painter.ActivePlane == ViewMode.vYZ) || painter.ActivePlane == ViewMode.v3D)
            {
	            CircleRc(in from, in to, _radius, _plane, _dir, out var cx, out var cy, out var u1, out var u2);
                if (_radius != 0)
                {
                    if (painter.ActivePlane == ViewMode.v3D)
                    {
	                    Circ_DrawLin(painter, in from, in to, _radius, _plane, _dir, cx, cy, u1, u2);
                    }
                    else
                    {
                        Circ_DrawArc(painter, _radius, cx, cy, u1, u2);
                    }
                }
            }
            else
            {
                DrawNextLine(painter);
            }

            // A 6-pixel circle centered on the drawn end point marks the position, with the part
            // pen set and restored around it.
            if (Part.PositionsVisible && !painter.ReducedQuality)
            {
                painter.SetPen(NamedPen.Part);
                painter.DrawEllipse(painter.NewP.X - 3, painter.NewP.Y - 3, 6, 6);
                painter.RestorePen();
            }
        }

        /// <summary>
        /// The bounding square takes its origin from the physical corner (cx - rd, cy + rd) and has
        /// a side of MScale·2·rd pixels, so radius 5 at MScale 10 gives 100; the angles reach
        /// DrawArc in degrees.
        /// </summary>
        private void Circ_DrawArc(IPainter painter, double rad, double cx, double cy, double u1, double u2)
        {
            var r = new System.Drawing.Rectangle(0, 0, 100, 100);
            var rd = Math.Abs(rad);
            var x = cx - rd;
            var y = cy + rd;
            r.X = painter.Transformator.PhysToDrawX(x);
            r.Y = painter.Transformator.PhysToDrawY(y);
            r.Height = r.Width = (int) (painter.MScale * 2 * rd);

            // A square under 4 pixels across is drawn as the chord from OldP to NewP instead of an
            // arc.
            if (r.Height < 4)
            {
                painter.DrawLine(painter.OldP, painter.NewP);
            }
            else
            {
                painter.DrawArc(r, (float) (180 * u1 / Math.PI), (float) (180 * u2 / Math.PI));
            }

            // Arrow for code direction
            if (Part.VectorsVisible && !painter.ReducedQuality)
            {
                var arl = 10;
                Point arc = default;
                Point artip = default;
                var arwi = 0.32;
                // The arrow sits at the middle of the sweep, at angle -u1 - u2/2. Its two 10-pixel
                // strokes spread 0.32 rad either side of the reversed chord direction OldP to NewP
                // in drawing space.
                var u = -u1 - u2 / 2;
                arc.X = painter.Transformator.PhysToDrawX(cx + rd * Math.Cos(u));
                arc.Y = painter.Transformator.PhysToDrawY(cy + rd * Math.Sin(u));
                var dx = painter.NewP.X - painter.OldP.X;
                var dy = painter.NewP.Y - painter.OldP.Y;
                u = Math.Atan2(dy, dx);
                artip.X = arc.X + (int) (arl * Math.Cos(u + Math.PI - arwi));
                artip.Y = arc.Y + (int) (arl * Math.Sin(u + Math.PI - arwi));
                painter.DrawLine(arc, artip);
                artip.X = arc.X + (int) (arl * Math.Cos(u + Math.PI + arwi));
                artip.Y = arc.Y + (int) (arl * Math.Sin(u + Math.PI + arwi));
                painter.DrawLine(arc, artip);
            }
        }

        // v3,lin
        private void Circ_DrawLin(IPainter painter, in Point3D oldPos, in Point3D pos, double radius,
	        ArcPlane ap, ArcDir dir, double cx, double cy, double u1, double u2)
        {
            var arp = new double[3];
            Point artip = default;
            // a1 and a2 are the plane's axis indices and a3 is the remaining one: Xy and Zx give
            // 0, 1, 2; Xz gives 0, 2, 1; Yz gives 1, 2, 0.
            int a1 = ap == ArcPlane.Yz ? 1 : 0, a2 = ap == ArcPlane.Xz || ap == ArcPlane.Yz ? 2 : 1, a3 = 3 - a1 - a2;

            radius = Math.Abs(radius);

            // The step angle w gives roughly one unit of drawn arc length per step, but never less
            // than 2 degrees: MScale 10 and radius 5 give atan(1/50) ≈ 0.02 rad, which is raised
            // to 0.0349.
            var w = Math.Atan(1 / painter.MScale / radius);
            if (w < 2 * Math.PI / 180)
                w = 2 * Math.PI / 180;
            // The third axis rises evenly per step so the helix spans its start-to-end difference.
            var az = (pos[a3] - oldPos[a3]) / Math.Abs(u2 / w);
            // For a non-zero chord, CircleRc gives Ccw arcs a negative sweep and Cw arcs a
            // positive one. This branch walks wi down from 0 to u2, and the else branch walks it
            // up; the direction test sets where the third axis starts and the sign of its step.
            if (u2 < 0)
            {
                if (dir == ArcDir.Ccw)
                    arp[a3] = oldPos[a3];
                if (dir == ArcDir.Cw)
                {
                    arp[a3] = pos[a3];
                    az *= -1;
                }

                var wi = 0.0;
                // Each step joins OldP to the next point and makes that point the new OldP; the
                // walk pauses at half the sweep so the arrow can be drawn at the point reached
                // there.
                for (; wi >= u2 / 2; wi -= w)
                {
                    arp[a1] = cx + radius * Math.Cos(-wi - u1);
                    arp[a2] = cy + radius * Math.Sin(-wi - u1);
                    arp[a3] += az;
                    artip = painter.Transformator.PhysToDraw(arp);
                    painter.DrawLine(painter.OldP, artip);
                    painter.OldP = artip;
                }

                if (Part.VectorsVisible && !painter.ReducedQuality)
                {
					Point arc = artip;
                    var artip2 = default(Point);
                    // The stroke angles come from the loop parameter wi: each stroke is 10 pixels
                    // long and lies 0.32 rad either side of wi + pi.
                    artip2.X = arc.X + (int) (10 * Math.Cos(wi + Math.PI - 0.32));
                    artip2.Y = arc.Y + (int) (10 * Math.Sin(wi + Math.PI - 0.32));
                    painter.DrawLine(arc, artip2);
                    artip2.X = arc.X + (int) (10 * Math.Cos(wi + Math.PI + 0.32));
                    artip2.Y = arc.Y + (int) (10 * Math.Sin(wi + Math.PI + 0.32));
                    painter.DrawLine(arc, artip2);
                }

                // Resumes from the wi the first loop left and finishes the sweep.
                while (wi >= u2)
                {
                    arp[a1] = cx + radius * Math.Cos(-wi - u1);
                    arp[a2] = cy + radius * Math.Sin(-wi - u1);
                    arp[a3] += az;
                    artip = painter.Transformator.PhysToDraw(arp);
                    painter.DrawLine(painter.OldP, artip);
                    painter.OldP = artip;
                    wi -= w;
                }
            }
            else
            {
                if (dir == ArcDir.Cw)
                {
                    arp[a3] = oldPos[a3];
                }

                if (dir == ArcDir.Ccw)
                {
                    arp[a3] = pos[a3];
                    az *= -1;
                }

                var wi = 0.0;
                for (; wi <= u2 / 2; wi += w)
                {
                    arp[a1] = cx + radius * Math.Cos(-wi - u1);
                    arp[a2] = cy + radius * Math.Sin(-wi - u1);
                    arp[a3] += az;
                    artip = painter.Transformator.PhysToDraw(arp);
                    painter.DrawLine(painter.OldP, artip);
                    painter.OldP = artip;
                }

                if (Part.VectorsVisible && !painter.ReducedQuality)
                {
                    // Arrow
                    var wa = 0.32;
                    var arl = 10;
                    var arc = artip;
                    var artip2 = default(Point);
                    artip2.X = arc.X + (int) (arl * Math.Cos(wi + Math.PI - wa));
                    artip2.Y = arc.Y + (int) (arl * Math.Sin(wi + Math.PI - wa));
                    painter.DrawLine(arc, artip2);
                    artip2.X = arc.X + (int) (arl * Math.Cos(wi + Math.PI + wa));
                    artip2.Y = arc.Y + (int) (arl * Math.Sin(wi + Math.PI + wa));
                    painter.DrawLine(arc, artip2);
                }

                while (wi <= u2)
                {

                    arp[a1] = cx + radius * Math.Cos(-wi - u1);
                    arp[a2] = cy + radius * Math.Sin(-wi - u1);
                    arp[a3] += az;
                    artip = painter.Transformator.PhysToDraw(arp);
                    painter.DrawLine(painter.OldP, artip);
                    painter.OldP = artip;
                    wi += w;
                }
            }

            // Closes the polyline on the exact end point, because the stepped angles rarely land
            // on u2.
            painter.DrawLine(painter.OldP, painter.NewP);
        }
    }
}
