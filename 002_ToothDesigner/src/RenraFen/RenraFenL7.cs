/*
 * Tooth shape L7 has a straight front flank at UhelCela, a fillet of the tool radius, one bottom
 * arc of Radius2, and a straight back flank at UhelTylu. GenToothPoints fills the inherited BodyN
 * contour points and the BodyC points, which lie PolomerBrusu off the contour. GenToothShapeXyz,
 * GenToolTrajectory, Gen_CncToolTrajectory, StartPoint and EndPoint only read those arrays, so
 * GenToothPoints must fill them first. DelkaCela, Radius1, DelkaDna, Radius3 and DelkaTylu play no
 * part in this geometry.
 */
using System;
using Geometry2D;
using XyzDrawingNs;

namespace RenraFen
{
    public class RenraFenL7 : RenraFen
    {
        public RenraFenL7()
        {
            Shape = ToothShapes.Mivatix_L7;
            Name = "Tooth L7";
            ToolNum = 9;
            SetDefaultShape();
        }

        /// <summary>
        /// ParEn is set only for Roztec, Hloubka, UhelCela, Radius2 and UhelTylu, the five inputs
        /// this shape's geometry reads.
        /// </summary>
        public override void SetDefaultShape()
        {
            Roztec = 10;
            ParEn[0] = true;
            Hloubka = 3;
            ParEn[1] = true;
            UhelCela = 10;
            ParEn[2] = true;
            DelkaCela = 0;
            Radius1 = 0;
            DelkaDna = 0;
            Radius2 = 7;
            ParEn[6] = true;
            Radius3 = 0;
            DelkaTylu = 0;
            UhelTylu = 30;
            ParEn[9] = true;
            Metoda = 0;
        }
        /// <summary>
        /// Scales only the three lengths this shape uses and leaves the angles alone, then Update
        /// rebuilds the points.
        /// </summary>
        public override void Magnify(double k)
        {
            Roztec *= k;
            Hloubka *= k;
            Radius2 *= k;
            Update();
        }

        protected override void GenToothPoints()
        {
            // The front angle is counted from the vertical, so UhelCela = 10 gives a flank
            // direction of 80° from +X (about 1.396 rad).
            double RadUhelCela = Math.PI * (90 - UhelCela) / 180;
            double RadUhelTylu = Math.PI * UhelTylu / 180;

            // BodyN[1] at the origin and BodyN[7] at (Roztec, 0) bound the tooth, and BodyN[0] and
            // BodyN[8] extend each flank by Najezd beyond them.
            BodyN[1].X = 0;
            BodyN[1].Y = 0;
            BodyN[0] = Point2D.Move(BodyN[1], RadUhelCela, Najezd);

            BodyN[7].X = Roztec;
            BodyN[7].Y = 0;
            BodyN[8] = Point2D.Move(BodyN[7], RadUhelTylu, Najezd);

            // l2 is the back flank shifted by Radius2, and l3 is the horizontal line Radius2 above
            // the bottom y = −Hloubka. Their intersection center2 is the centre of the bottom arc,
            // which then touches both the bottom and the back flank.
            Line l1 = new Line(BodyN[7], RadUhelTylu);
            Line l2 = l1.ParallelLine(Radius2);
            Line l3 = new Line(new Point2D(0, -Hloubka + Radius2), 0);

            center2 = Line.Intersection(l2, l3);

            // BodyN[5] is the foot of the perpendicular from center2 to the back flank, and
            // BodyN[4] is the lowest point of the bottom arc.
            BodyN[5] = Point2D.Move(center2, RadUhelTylu - Math.PI / 2, Radius2);
            BodyN[4] = new Point2D(center2.X, -Hloubka);
            // BodyN[6] lies 0.1·Roztec down the back flank from BodyN[7] (1 unit with the
            // defaults). If that point lies left of the tangent point BodyN[5], it is clamped onto
            // BodyN[5], so the straight part never starts before the arc ends.
            BodyN[6] = Point2D.Move(BodyN[7], RadUhelTylu, -Roztec * 0.1);
            if (BodyN[6].X < BodyN[5].X) BodyN[6].CopyFrom(BodyN[5]);

            // The tool radius includes Pridavek. center1 lies on the front flank shifted by that
            // radius and on a circle of Radius2 − PolomerNastroje around center2, so the tool
            // circle touches the flank and the inside of the bottom arc.
            double PolomerNastroje = PolomerBrusu + Pridavek;
            l1 = new Line(Point2D.Move(BodyN[1], RadUhelCela - Math.PI / 2, PolomerNastroje), RadUhelCela - Math.PI);
            Circle k1 = new Circle(center2, Radius2 - PolomerNastroje);
            center1 = l1.IntersectionWithCircle(k1);

            // BodyN[2] is where the tool circle touches the front flank. BodyN[3] lies on the line
            // through both centres, PolomerNastroje beyond center1 on the side away from center2
            // (the negative distance), which is the internal tangent point with the bottom arc.
            BodyN[2] = Point2D.Move(center1, RadUhelCela + Math.PI / 2, PolomerNastroje);
            double alf = Math.Atan2(center2.Y - center1.Y, center2.X - center1.X);
            BodyN[3] = Point2D.Move(center1, alf, -PolomerNastroje);

            // Each BodyC point is its BodyN point moved PolomerBrusu along the local contour
            // normal. Point 3 uses the centre-line direction alf, and point 4 moves straight up.
            BodyC[0] = Point2D.Move(BodyN[0], RadUhelCela - Math.PI / 2, PolomerBrusu);
            BodyC[1] = Point2D.Move(BodyN[1], RadUhelCela - Math.PI / 2, PolomerBrusu);
            BodyC[2] = Point2D.Move(BodyN[2], RadUhelCela - Math.PI / 2, PolomerBrusu);
            BodyC[3] = Point2D.Move(BodyN[3], alf, PolomerBrusu);
            BodyC[4] = Point2D.Move(BodyN[4], Math.PI / 2, PolomerBrusu);
            BodyC[5] = Point2D.Move(BodyN[5], RadUhelTylu + Math.PI / 2, PolomerBrusu);
            BodyC[6] = Point2D.Move(BodyN[6], RadUhelTylu + Math.PI / 2, PolomerBrusu);
            BodyC[7] = Point2D.Move(BodyN[7], RadUhelTylu + Math.PI / 2, PolomerBrusu);
            BodyC[8] = Point2D.Move(BodyN[8], RadUhelTylu + Math.PI / 2, PolomerBrusu);

            // Offset is added only after all the intersections, so the geometry above is solved in
            // a frame with BodyN[1] at the origin.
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
            // The shape runs from point 1 to point 7 and leaves out the Najezd extensions 0 and 8.
            // The fillet arc uses the tool radius including Pridavek, and both bottom arcs use
            // Radius2.
            part.AddStart(off + BodyN[1], "1");
            part.AddLine(off + BodyN[2], "2");
            part.AddArc(off + BodyN[3], PolomerBrusu + Pridavek, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3");
            part.AddArc(off + BodyN[4], Radius2, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5");
            part.AddArc(off + BodyN[5], Radius2, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5");
            part.AddLine(off + BodyN[6], "6");
            part.AddLine(off + BodyN[7], "7");
        }

        protected override void GenToolTrajectory()
        {
            // Each pass repeats the BodyC chain shifted by T0. T0 is built as (dz, dx), so
            // InkrementZ steps X and InkrementX steps Y, both downwards. Example: with
            // PocetPrujezdu = 3 and InkrementZ = 0.1, the X shifts are 0, −0.1 and −0.2. With
            // VisibleCycles false only the first pass is added.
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
                // These are wheel-centre radii: Pridavek is PolomerNastroje − PolomerBrusu for the
                // fillet, and Radius2 − PolomerBrusu for the bottom arc.
                ToolTrajectory.AddArc(T0 + BodyC[3], Pridavek, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3C");
                ToolTrajectory.AddArc(T0 + BodyC[4], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "4C");
                ToolTrajectory.AddArc(T0 + BodyC[5], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5C");
                ToolTrajectory.AddLine(T0 + BodyC[6], "6C");
                ToolTrajectory.AddLine(T0 + BodyC[7], "7C");
                ToolTrajectory.AddLine(T0 + BodyC[8], "8C");
                if (!VisibleCycles)
                {
                    break;
                }
                i++;
                dz = dz - InkrementZ;
                dx = dx - InkrementX;
            }
            // T0 keeps the last pass's shift, or (0,0) if PocetPrujezdu ≤ 0. GrotStart lies one
            // Roztec left of the end, and GrotEnd lies Odjehleni + Vyjezd back along the
            // back-flank direction from there.
            ToolTrajectoryEnd = T0 + BodyC[8];
            GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
            GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);
            ToolTrajectory.AddFunc(ToolTrajectoryStart, 0);
            ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);
        }

        /// <summary>
        /// Emits a single pass with no T0 shift. The front flank and fillet run at BplFeed, the
        /// bottom arcs and the path to 6 at BplFeedR·BplFeed, 6→7 at BplFeed again, and the exit to
        /// 8 at BplFeedR·BplFeed.
        /// </summary>
        public override void Gen_CncToolTrajectory()
        {
            Gen_ZXLineG0(ToolTrajectoryStart);
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[1]);
            Gen_ZXLineG1(BodyC[2]);
            Gen_ZXCircG3(BodyC[3], Pridavek);
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXCircG3(BodyC[4], Radius2 - PolomerBrusu);
            Gen_ZXCircG3(BodyC[5], Radius2 - PolomerBrusu);
            Gen_ZXLineG1(BodyC[6]);
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[7]);
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXLineG1(BodyC[8]);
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
            // Both BodyN[1] and BodyN[7] received the same Offset, so this point equals BodyN[7].
            return Point2D.Move(BodyN[1], 0, Roztec); 
        }

    }
}
