/*
 * Tooth shape L8 runs from a front flank of length DelkaCela at UhelCela, with an optional tool
 * fillet, into an arc of Radius1, a flat bottom of length DelkaDna, and an arc of Radius2. A
 * straight tangent then leads to a CW arc of Radius3 and a back flank of length DelkaTylu at
 * UhelTylu. GenToothPoints first corrects the inputs and writes the corrected DelkaTylu, DelkaDna,
 * Radius1, DelkaCela, Radius2 and Radius3 back to the fields, so later output methods and Magnify
 * see those values. It fills BodyN/BodyC plus BodyN2_2 and BodyC2_2, which the output methods read
 * only when DelkaCela is nonzero.
 */
using System;
using Geometry2D;
using XyzDrawingNs;

namespace RenraFen
{
    public class RenraFenL8 : RenraFen
    {
        public RenraFenL8()
        {
            Shape = ToothShapes.Mivatix_L8;
            Name = "Tooth L8";
            ToolNum = 9;
            SetDefaultShape();
        }
        /// <summary>
        /// Every ParEn entry from 0 to 9 is enabled, one for each input.
        /// </summary>
        public override void SetDefaultShape()
        {
            Roztec = 10;
            ParEn[0] = true;
            Hloubka = 3.5;
            ParEn[1] = true;
            UhelCela = 10;
            ParEn[2] = true;
            DelkaCela = 1.5;
            ParEn[3] = true;
            Radius1 = 2.5;
            ParEn[4] = true;
            DelkaDna = 0;
            ParEn[5] = true;
            Radius2 = 5;
            ParEn[6] = true;
            Radius3 = 0;
            ParEn[7] = true;
            DelkaTylu = 0.6;
            ParEn[8] = true;
            UhelTylu = 15;
            ParEn[9] = true;
            Metoda = 0;
        }
        /// <summary>
        /// Scales every length, including DelkaTylu and Radius3, and leaves the angles alone.
        /// </summary>
        public override void Magnify(double k)
        {
            Roztec *= k;
            Hloubka *= k;
            DelkaCela *= k;
            Radius1 *= k;
            DelkaDna *= k;
            Radius2 *= k;
            Radius3 *= k;
            DelkaTylu *= k;
            Update();
        }

        /// <summary>
        /// These carry the fillet end points from GenToothPoints to the output methods; ss, pr and
        /// pp are intermediate points kept as fields.
        /// </summary>
        Point2D BodyN2_2 = null;
        Point2D BodyC2_2 = null;
        Point2D ss, pr, pp;

        protected override void GenToothPoints()
        {
            double RadUhelCela = Math.PI * (90 - UhelCela) / 180;
            double RadUhelTylu = Math.PI * UhelTylu / 180;
            double sinus = Math.Sin(RadUhelCela);
            double kosinus = Math.Cos(RadUhelCela);

            // если заданный радиус дна меньше чем поломер фрезы* то изменяем
            double PolomerNastroje = PolomerBrusu + Pridavek;
            // A non-positive DelkaTylu becomes 2 and a negative DelkaDna becomes 0, and these
            // corrections stay in the fields.
            if (DelkaTylu <= 0) DelkaTylu = 2;
            if (DelkaDna < 0) DelkaDna = 0;
            if (Radius1 < PolomerNastroje) Radius1 = PolomerNastroje;

            Gen_Bod01();

            if (DelkaCela != 0)
            {
                // BodyN[2] lies DelkaCela down the front flank from BodyN[1], and ss is the centre
                // of the tool circle touching the flank there.
                BodyN[2] = Point2D.Move(BodyN[1], RadUhelCela, -DelkaCela);
                ss = Point2D.Move(BodyN[2], RadUhelCela - Math.PI / 2, PolomerNastroje);
                // If the tool circle around ss would reach below −Hloubka, DelkaCela is recomputed
                // as the equality case of this test when BodyN[1] lies at y = 0, less 0.1.
                // Example: Hloubka 3.5, tool radius 2, 80° flank gives (3.5 − 2·1.174)/0.985 − 0.1
                // ≈ 1.07.
                if (-ss.Y+PolomerNastroje > Hloubka)
                {
                    DelkaCela = (Hloubka - PolomerNastroje*(1+kosinus))/sinus-0.1;
                    BodyN[2] = Point2D.Move(BodyN[1], RadUhelCela, -DelkaCela);
                    ss = Point2D.Move(BodyN[2], RadUhelCela - Math.PI / 2, PolomerNastroje);
                }
                // pr is the centre of the Radius1 arc. It lies on the horizontal line Radius1
                // above the bottom, at distance Radius1 − PolomerNastroje from ss, so the tool
                // circle is internally tangent to that arc; BodyN[3] sits straight below pr on the
                // bottom.
                Circle kt = new Circle(ss, Radius1 - PolomerNastroje);
                pp = new Point2D(0, Radius1 - Hloubka);
                Line ct = new Line(pp, 0);
                pr = ct.IntersectionWithCircle(kt);
                Line lt = new Line(pr, ss);
                // The line from pr through ss gives the tangent point of the small wheel arc with
                // Radius1 (contour) and its wheel-centre counterpart.
                // These two points are not in BodyN and BodyC, so they take the offset here.
                BodyN2_2 = lt.PointInDist(Radius1) + Offset;
                BodyC2_2 = lt.PointInDist(Radius1 - PolomerBrusu) + Offset;
                BodyN[3].X = pr.X;
                BodyN[3].Y = -Hloubka;
                BodyC[2] = Point2D.Move(BodyN[2], RadUhelCela - Math.PI / 2, PolomerBrusu);
                BodyC[3] = Point2D.Move(BodyN[3], Math.PI / 2, PolomerBrusu);
            }
            else
            {
                // In this branch BodyN2_2 and BodyC2_2 refer to the same objects as BodyN[2] and
                // BodyC[2], so the Offset loop below shifts them exactly once. In the other branch
                // they already carry Offset and are not in the arrays.
                Gen_Bod23();
                BodyN2_2 = BodyN[2];
                BodyC2_2 = BodyC[2];
            }
            // A DelkaDna of 0 makes BodyN[4] coincide with BodyN[3].
            BodyN[4] = Point2D.Move(BodyN[3], 0, DelkaDna);

            BodyN[8].X = Roztec;
            BodyN[8].Y = 0;
            BodyN[9] = Point2D.Move(BodyN[8], RadUhelTylu, Najezd);
            // BodyN[7] lies DelkaTylu back down the back flank from BodyN[8] at (Roztec, 0).
            BodyN[7] = Point2D.Move(BodyN[8], RadUhelTylu, -DelkaTylu);
            double PolomerLoziska;

            double PolomerFrezy2 = Radius2;
            double PolomerFrezy3 = Radius3;
            // A non-positive radius is derived from the horizontal gap between points 4 and 7.
            // Example: a gap of 5.04 gives Radius2 = 1.2 and Radius3 = 6.
            if (PolomerFrezy2 <= 0) PolomerFrezy2 = 30.0 / 126 * (BodyN[7].X - BodyN[4].X);
            if (PolomerFrezy3 <= 0) PolomerFrezy3 = 150.0 / 126 * (BodyN[7].X - BodyN[4].X);

            // center2 lies Radius2 above BodyN[4], and center3 lies on the back-flank normal at
            // BodyN[7]. A crossing tangent between the two circles needs the sum of the radii to
            // be below the centre distance. Each pass divides both radii by n, and n is multiplied
            // by 1.01·sum/distance without being reset. Later passes therefore divide by the
            // product of all the factors so far, and the centres move with the radii. Example: sum
            // 6 and distance 5 make n = 1.212 for the next pass.
            double n = 1;
            do
            {
                PolomerFrezy2 /= n;
                PolomerFrezy3 /= n;
                center2 = Point2D.Move(BodyN[4], Math.PI / 2, PolomerFrezy2);
                center3 = Point2D.Move(BodyN[7], RadUhelTylu - Math.PI / 2, PolomerFrezy3);
                PolomerLoziska = Point2D.Distance(center2, center3);
                n *= 1.01 * (PolomerFrezy2 + PolomerFrezy3) / PolomerLoziska;
            }

            while (!(PolomerFrezy2 + PolomerFrezy3 < PolomerLoziska));
            // The shrunk radii are written back for the output methods and later calls.
            Radius2 = PolomerFrezy2;
            Radius3 = PolomerFrezy3;
            // beta is the slope angle of the line from center2 to center3, and gamma =
            // asin(sum/distance), whose argument the loop keeps below 1. delta is the direction of
            // the crossing tangent, whose touch points 5 and 6 lie on opposite sides (δ−π/2 and
            // δ+π/2).
            double beta = Math.Asin((center3.Y - center2.Y) / PolomerLoziska);
            double gamma = Math.Asin((PolomerFrezy2 + PolomerFrezy3) / PolomerLoziska);
            double delta = beta + gamma;
            BodyN[5] = Point2D.Move(center2, delta - Math.PI / 2, PolomerFrezy2);
            BodyN[6] = Point2D.Move(center3, delta + Math.PI / 2, PolomerFrezy3);

            // The wheel-centre points at 5 and 6 share the tangent's normal delta + π/2, and
            // points 7 to 9 use the back-flank normal.
            BodyC[4] = Point2D.Move(BodyN[4], Math.PI / 2, PolomerBrusu);
            BodyC[5] = Point2D.Move(BodyN[5], delta + Math.PI / 2, PolomerBrusu);
            BodyC[6] = Point2D.Move(BodyN[6], delta + Math.PI / 2, PolomerBrusu);
            BodyC[7] = Point2D.Move(BodyN[7], RadUhelTylu + Math.PI / 2, PolomerBrusu);
            BodyC[8] = Point2D.Move(BodyN[8], RadUhelTylu + Math.PI / 2, PolomerBrusu);
            BodyC[9] = Point2D.Move(BodyN[9], RadUhelTylu + Math.PI / 2, PolomerBrusu);

            // BodyN2_2 and BodyC2_2 are not in these arrays, which is why the DelkaCela branch
            // offset them itself.
            for (int i = 0; i < maxPoints; i++)
            {
                BodyN[i].X += Offset.X;
                BodyN[i].Y += Offset.Y;
                BodyC[i].X += Offset.X;
                BodyC[i].Y += Offset.Y;
            }

            drawToothDist = Roztec;
        }
        /// <summary>
        /// Генерация 3D модели заготовки
        /// </summary>
        public override void GenToothShapeXyz(XyzPart part, Point2D off)
        {
            // The extra fillet arc "22" appears only when DelkaCela is nonzero, matching the
            // branch in GenToothPoints. The Radius3 arc is the only CW one.
            part.AddStart(off + BodyN[1], "1");
            part.AddLine(off + BodyN[2], "2");
            if (DelkaCela != 0)
                part.AddArc(off + BodyN2_2, PolomerBrusu + Pridavek, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "22");
            part.AddArc(off + BodyN[3], Radius1, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3");
            part.AddLine(off + BodyN[4], "4");
            part.AddArc(off + BodyN[5], Radius2, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5");
            part.AddLine(off + BodyN[6], "6");
            part.AddArc(off + BodyN[7], Radius3, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CW, "7");
            part.AddLine(off + BodyN[8], "8");
        }

        /// <summary>
        /// Uses the same pass and T0 scheme as L7. On the wheel-centre path the CCW arcs shrink by
        /// PolomerBrusu (Radius1, Radius2) and the CW Radius3 arc grows by it.
        /// </summary>
        protected override void GenToolTrajectory()
        {
            double dz = 0;
            double dx = 0;
            Point2D T0 = new Point2D(0, 0);

            ToolTrajectory.Elements.Clear();
            ToolTrajectoryStart = new Point2D(BodyC[0]);
            ToolTrajectory.AddStart(ToolTrajectoryStart, "0C");
            int i = 0;
            while (i < PocetPrujezdu)
            {
                T0 = new Point2D(dz, dx);
                ToolTrajectory.AddFastLine(T0 + BodyC[0], "");
                ToolTrajectory.AddLine(T0 + BodyC[1], "1C");
                ToolTrajectory.AddLine(T0 + BodyC[2], "2C");
                if (DelkaCela != 0)
                    ToolTrajectory.AddArc(T0 + BodyC2_2, Pridavek, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "22C");
                ToolTrajectory.AddArc(T0 + BodyC[3], Radius1 - PolomerBrusu, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3C");
                ToolTrajectory.AddLine(T0 + BodyC[4], "4C");
                ToolTrajectory.AddArc(T0 + BodyC[5], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5C");
                ToolTrajectory.AddLine(T0 + BodyC[6], "6C");
                ToolTrajectory.AddArc(T0 + BodyC[7], Radius3 + PolomerBrusu, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CW, "7C");
                ToolTrajectory.AddLine(T0 + BodyC[8], "8C");
                ToolTrajectory.AddLine(T0 + BodyC[9], "9C");
                if (!VisibleCycles)
                {
                    break;
                }
                i++;
                dz = dz - InkrementZ;
                dx = dx - InkrementX;
            }
            // ToolTrajectoryEnd takes the last pass's T0 and the exit point 9.
            ToolTrajectoryEnd = T0 + BodyC[9];
            GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
            GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);
            ToolTrajectory.AddFunc(ToolTrajectoryStart, 0);
            ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);

        }

        /// <summary>
        /// Emits a single pass with no T0 shift. The feed drops to BplFeedR·BplFeed from point 2
        /// onward, the CW Radius3 arc becomes G2 while the others are G3, 7→8 runs at BplFeed, and
        /// the exit to 9 runs at the product again.
        /// </summary>
        public override void Gen_CncToolTrajectory()
        {
            Gen_ZXLineG0(ToolTrajectoryStart);
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[1]);
            Gen_ZXLineG1(BodyC[2]);
            FeedAct = BplFeedR * BplFeed;
            if (DelkaCela != 0)
                Gen_ZXCircG3(BodyC2_2, Pridavek);
            Gen_ZXCircG3(BodyC[3], Radius1 - PolomerBrusu);
            Gen_ZXLineG1(BodyC[4]);
            Gen_ZXCircG3(BodyC[5], Radius2 - PolomerBrusu);
            Gen_ZXLineG1(BodyC[6]);
            Gen_ZXCircG2(BodyC[7], Radius3 + PolomerBrusu);
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[8]);
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXLineG1(BodyC[9]);
        }

        /// <summary>
        /// Начальная точка
        /// </summary>
        public override Point2D StartPoint()
        {
            return new Point2D(BodyN[1]); 
        }
        /// <summary>
        /// конечная точка
        /// </summary>
        public override Point2D EndPoint() 
        { 
            // VarioTooth chains teeth by advancing its drawing position by this point.
            return Point2D.Move(BodyN[1], 0, Roztec); 
        }
    }
}
