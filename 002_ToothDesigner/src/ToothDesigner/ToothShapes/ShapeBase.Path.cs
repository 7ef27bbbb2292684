using System;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner.ToothShapes
{
    internal abstract partial class ShapeBase
    {
        /// <summary>
        /// Kind of one step of an outline or a tool path: a start (a rapid move in a tool path),
        /// a rapid or feed line, or a clockwise (G2) or counter-clockwise (G3) arc.
        /// </summary>
        protected enum PathMove
        {
            Start,
            G0,
            G1,
            G2,
            G3
        }

        protected const double Grad90 = Math.PI / 2;

        /// <summary>
        /// Direction of the face line in radians; the face angle is measured from 90 degrees.
        /// </summary>
        protected double FaceAngle => Math.PI * (90 - Parameters.UhelCela) / 180.0;

        protected double BackAngle => Math.PI * Parameters.UhelTylu / 180.0;

        /// <summary>
        /// Lists the tooth outline once as moves through PtsS indices, with the arc radii of the
        /// outline.
        /// </summary>
        protected abstract void Outline(Action<PathMove, int, double> move);

        /// <summary>
        /// Lists one pass of the wheel-centre path once as moves through PtsT indices, with the arc
        /// radii of the wheel-centre path, setting FeedAct before the feed moves. The drawing, the
        /// interpolation and the CNC program all replay it.
        /// </summary>
        protected abstract void ToolPath(Action<PathMove, int, double> move);

        /// <remarks>
        /// Corresponds to GenToothShapeXyz in the older versions.
        /// </remarks>
        public void DrawToothShape(XyzPart part, Point2D offset)
        {
            Outline((move, i, r) => Draw(part, move, offset + PtsS[i], r, i.ToString()));
        }

        /// <summary>
        /// Draws the winter tooth outline from WinterP when a winter width and depth are set.
        /// </summary>
        public void DrawWinterToothPoints(XyzPart part, Point2D offset)
        {
            if (Parameters.ZimniSirka == 0 || Parameters.ZimniHloubka == 0)
                return;

            DrawToStartMove(part, offset + WinterP[4], "W4");
            DrawZxLineG1(part, offset + WinterP[1], "W1");
            DrawZxCircG3(part, offset + WinterP[2], Parameters.PolomerBrusu, "W2");
            DrawZxLineG1(part, offset + WinterP[3], "W3");
        }

        /// <summary>
        /// Draws the first pass and, with visibleCycles, every further pass shifted by the
        /// accumulated Z and X increments.
        /// </summary>
        /// <remarks>
        /// Corresponds to GenerateToolTrajectory in the older versions.
        /// </remarks>
        public XyzPart DrawToolTrajectoryFull(bool visibleCycles)
        {
            var part = new XyzPart(new ToothElementManager(), "ToolTrajectory");
            DrawToStartMove(part, ToolTrajectoryStart, "0C");
            var offset = new Point2D();
            for (var pass = 0; pass < Parameters.PocetPrujezdu; ++pass)
            {
                var passOffset = offset;
                ToolPath((move, i, r) => Draw(part, move == PathMove.Start ? PathMove.G0 : move,
                    passOffset + PtsT[i], r, move == PathMove.Start ? "" : i + "C"));
                if (!visibleCycles)
                    break;
                offset = new Point2D(offset.X - Parameters.InkrementZ, offset.Y - Parameters.InkrementX);
            }

            part.AddFunc(ToolTrajectoryStart, 0);
            part.AddFunc(ToolTrajectoryEnd, 1);
            return part;
        }

        /// <summary>
        /// The moves after the tool path: the deburr pass when Odjehleni is set, then above the
        /// next tooth and back to the path start.
        /// </summary>
        /// <remarks>
        /// Corresponds to GenerateTrajectoryEnd in the older versions.
        /// </remarks>
        public XyzPart DrawHelpTrajectory()
        {
            var part = new XyzPart(new ToothElementManager(), "HelpTrajectory");
            DrawToStartMove(part, ToolTrajectoryEnd, "");
            if (Parameters.Odjehleni != 0)
            {
                DrawZxLineG0(part, GrotStart, "");
                DrawZxLineG1(part, GrotEnd, "");
                DrawZxLineG0(part, new Point2D(GrotEnd.X, GrotStart.Y), "");
            }

            DrawZxLineG0(part, new Point2D(Parameters.Roztec + 5, 5), "");
            DrawZxLineG0(part, new Point2D(4, 5), "");
            DrawZxLineG0(part, ToolTrajectoryStart, "");
            return part;
        }

        /// <summary>
        /// Adds one pass of the tool path and the deburr pass to the interpolator, which must
        /// already stand at ToolTrajectoryStart.
        /// </summary>
        public void InterpolateToolTrajectory(Interpolator interpolator)
        {
            ToolPath((move, i, r) =>
            {
                switch (move)
                {
                case PathMove.Start:
                    InterpolateToStartMove(interpolator, PtsT[i]);
                    break;
                case PathMove.G0:
                    InterpolateZxLineG0(interpolator, PtsT[i]);
                    break;
                case PathMove.G1:
                    InterpolateZxLineG1(interpolator, PtsT[i]);
                    break;
                case PathMove.G2:
                    InterpolateZxCircG2(interpolator, PtsT[i], r);
                    break;
                case PathMove.G3:
                    InterpolateZxCircG3(interpolator, PtsT[i], r);
                    break;
                }
            });
            InterpolateOdjehleni(interpolator);
        }

        /// <remarks>
        /// Corresponds to Gen_CncToolTrajectory in the older versions.
        /// </remarks>
        public void CncGenerateToolTrajectory(CncLines program, Point2D posun)
        {
            ToolPath((move, i, r) =>
            {
                var pos = PtsT[i] + posun;
                switch (move)
                {
                case PathMove.Start:
                    CncToStartMove(program, pos);
                    break;
                case PathMove.G0:
                    CncZxLineG0(program, pos);
                    break;
                case PathMove.G1:
                    CncZxLineG1(program, pos);
                    break;
                case PathMove.G2:
                    CncZxCircG2(program, pos, r);
                    break;
                case PathMove.G3:
                    CncZxCircG3(program, pos, r);
                    break;
                }
            });
        }

        /// <summary>
        /// Grinds the winter tooth ZimniCyklu times: down the face line moved back by the winter
        /// width, along the winter bottom to the face line, and back up to the start.
        /// </summary>
        public void CncGenerateWinterTooth(CncLines program, Point2D posun)
        {
            program.Komentar("Winter tooth");
            for (var cycle = 0; cycle < Parameters.ZimniCyklu; cycle++)
            {
                CncToStartMove(program, NajizdeniStartW + posun);
                FeedAct = FeedNormal;
                CncZxLineG1(program, NajizdeniEndW + posun);
                CncZxLineG1(program, ZimniEnd + posun);
                CncZxLineG0(program, ZimniStart + posun);
            }
        }

        private void Draw(XyzPart part, PathMove move, Point2D pos, double r, string str)
        {
            switch (move)
            {
            case PathMove.Start:
                DrawToStartMove(part, pos, str);
                break;
            case PathMove.G0:
                DrawZxLineG0(part, pos, str);
                break;
            case PathMove.G1:
                DrawZxLineG1(part, pos, str);
                break;
            case PathMove.G2:
                DrawZxCircG2(part, pos, r, str);
                break;
            case PathMove.G3:
                DrawZxCircG3(part, pos, r, str);
                break;
            }
        }

        /// <summary>
        /// Clears the points and messages of an earlier calculation.
        /// </summary>
        protected void StartPoints()
        {
            Array.Clear(PtsS, 0, PtsS.Length);
            Array.Clear(PtsT, 0, PtsT.Length);
            PtsGenMessages.Clear();
        }

        /// <summary>
        /// Derives the face, back, grot, approach and winter points from PtsT, and ToothZMin, the
        /// point of the tool path with the lowest Z.
        /// </summary>
        protected void FinishPoints()
        {
            GenWinterAndGrot();
            var zMin = PtsT[0];
            ToolPath((move, i, r) =>
            {
                if (PtsT[i].X < zMin.X)
                    zMin = PtsT[i];
            });
            ToothZMin = zMin;
        }

        /// <summary>
        /// True when the back start, point 9, lies beyond and above the end of the bottom, point 4.
        /// </summary>
        protected bool BackStartsAfterBottom => PtsS[9].X > PtsS[4].X && PtsS[9].Y > PtsS[4].Y;

        protected void Check(bool failed, PtsGeneratorMessage message)
        {
            if (failed)
                PtsGenMessages.Add(message);
        }

        /// <summary>
        /// Sets the wheel-centre point of PtsS[index], one wheel radius away at the given angle.
        /// </summary>
        protected void Offset(int index, double angle, double wheelRadius)
        {
            PtsT[index] = Point2D.Move(PtsS[index], angle, wheelRadius);
        }

        /// <remarks>
        /// Corresponds to Gen_Bod01: the tip at the origin and the approach point on the face line.
        /// </remarks>
        protected void CalculateFacePoints()
        {
            PtsS[1] = new Point2D();
            PtsS[0] = Point2D.Move(PtsS[1], FaceAngle, Parameters.Najezd);
            Offset(0, FaceAngle - Grad90, Parameters.PolomerBrusu);
            Offset(1, FaceAngle - Grad90, Parameters.PolomerBrusu);
        }

        /// <remarks>
        /// Corresponds to Gen_Bod23: the fillet of radius r1 between the face and the bottom at the
        /// given depth, with its tangent points 2 and 3. Returns the fillet centre.
        /// </remarks>
        protected Point2D CalculateFilletPoints(double r1, double depth)
        {
            var face = new Line(Point2D.Move(PtsS[1], FaceAngle - Grad90, r1), FaceAngle - Math.PI);
            var bottom = new Line(new Point2D(0, -depth + r1), 0);
            var centre = Line.Intersection(face, bottom);
            PtsS[2] = Point2D.Move(centre, FaceAngle + Grad90, r1);
            PtsS[3] = Point2D.Move(centre, -Grad90, r1);
            Offset(2, FaceAngle - Grad90, Parameters.PolomerBrusu);
            Offset(3, Grad90, Parameters.PolomerBrusu);
            return centre;
        }

        /// <summary>
        /// The back of the next tooth at angle b: point 9 the given length before its tip 10, and
        /// point 11 the exit beyond the tip, with their wheel-centre points.
        /// </summary>
        protected void CalculateBackPoints(double b, double length)
        {
            PtsS[10] = new Point2D(Parameters.Roztec, 0);
            PtsS[11] = Point2D.Move(PtsS[10], b, Parameters.Vyjezd);
            PtsS[9] = Point2D.Move(PtsS[10], b, -length);
            for (var i = 9; i <= 11; i++)
                Offset(i, b + Grad90, Parameters.PolomerBrusu2);
        }

        /// <remarks>
        /// Corresponds to Gen_UhelTecnyR3: the convex arc ending at the back point pt and the
        /// concave arc (centre2, r2) share a tangent. r3 is replaced by the largest radius that
        /// fits, less 0.01, when it is larger or not positive. Returns the tangent direction.
        /// </remarks>
        protected double TangentAngleR3(Point2D pt, Point2D centre2, double r2, double r3,
            out Point2D centre3, out double r3c)
        {
            var b = BackAngle;
            var e = centre2.X - pt.X;
            var p = centre2.Y - pt.Y;
            var k = 0.5 * (r2 * r2 - e * e - p * p) / (p * Math.Cos(b) - e * Math.Sin(b) - r2) - 0.01;
            r3c = (r3 > k || r3 <= 0) ? k : r3;
            centre3 = Point2D.Move(pt, b - Grad90, r3c);
            var c = Point2D.Distance(centre2, centre3);
            return Math.Asin((centre3.Y - centre2.Y) / c) + Math.Asin((r2 + r3c) / c);
        }

        /// <summary>
        /// Back points 9, 10 and 11 of a back that starts on a convex arc of radius r3 after the
        /// concave arc (centre2, r2) ending at point 5; point 6 ends the convex arc. Returns the
        /// radius used for the convex arc.
        /// </summary>
        protected double CalculateConvexBack(Point2D centre2, double r2, double r3)
        {
            var a5 = TangentAngleR3(PtsS[9], centre2, r2, r3, out var centre3, out var r3c);
            PtsS[5] = Point2D.Move(centre2, a5 - Grad90, r2);
            PtsS[6] = Point2D.Move(centre3, a5 + Grad90, r3c);
            Offset(5, a5 + Grad90, Parameters.PolomerBrusu2);
            Offset(6, a5 + Grad90, Parameters.PolomerBrusu2);
            return r3c;
        }
    }
}
