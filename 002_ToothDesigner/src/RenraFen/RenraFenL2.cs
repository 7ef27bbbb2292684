using System;
using Geometry2D;
using XyzDrawingNs;

namespace RenraFen

{
    /// <summary>
    /// Mivatix_L2 tooth shape
    /// nabíhání na mínim, Úhel ideální pro šikmé tvarování
    /// </summary>
    public class RenraFenL2 : RenraFen
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenraFenL2()
        {
            // Sets the identity fields before SetDefaultShape so the defaults apply to an object
            // whose shape and tool number are already fixed.
            Shape = ToothShapes.Mivatix_L2;
            Name = "Tooth L2";
            ToolNum = 9;
            SetDefaultShape();
        }

       /// <summary>
        /// Sets the default shape parameter values
        /// </summary>
        public override void SetDefaultShape()
        {
            Roztec = 10;
            ParEn[0] = true;
            Hloubka = 4;      // radialni hloubka
            ParEn[1] = true;
            UhelCela = 18;              // tecna brousici kotouce
            ParEn[2] = true;
            DelkaCela = 0.6; // radialni vzdalenost od Body1 od Body3
            ParEn[3] = true;
            Radius1 = 0;
            ParEn[4] = true;
            DelkaDna = 0; // radialni vzdalenost od Body3 od Body4
            Radius2 = 0;
            Radius3 = 0;
            ParEn[7] = true;
            DelkaTylu = 0.6;
            ParEn[8] = true;
            UhelTylu = 8;
            ParEn[9] = true;
            Metoda = 0; // zprohybovany
        }

        /// <summary>
        /// Vetší/menší rozměr zubu
        /// </summary>
        /// <param name="k">Magnify coeficient</param>
		public override void Magnify(double k)
        {
            // Radius1 is scaled but Radius2 is not, because GenToothPoints derives Radius2 from
            // Radius1 and Hloubka.
            Roztec *= k;
            Hloubka *= k;
            DelkaCela *= k;
            Radius1 *= k;
            Radius3 *= k;
            DelkaTylu *= k;
            Update();
        }

        /// <summary>
        /// Generates the tooth points for 2D geometry
        /// </summary>
        protected override void GenToothPoints()
        {
            //     Náběh v úhlu svírajícím úhel s tečnou brusného kotouče
            // 4___________._________________________
            // |__5|__6__/|_________________________
            //       -7 / /
            //     __3__/_/____brusný kotoouč__
            //   _-     /-8____soustružená plocha
            //  /__--_/____ hotový profil po operaci
            // 2        \                    
            //           \   Tečna
            //            \  brusného kotouče
            //             -
            //             1
            //*  bod futer
            //*  futro
            //   teoreticka hrana
            //*  hrana0
            //   stred   
            //*  hrana
            //*  hrana tylu
            //*  bod

            double
                a = Math.PI * (90 - UhelCela) / 180,
                b = Math.PI * UhelTylu / 180,  // úhel tečny tylu
                c = Math.Cos(a); // cos tečna helikoidy Body0->1
            // A flag, not a length: 1 means the face has a straight segment before the round
            // bottom, 0 means the bottom is a pure arc.
            int
                DelkaPat = 0;


            // kontroly a korekce vstupnich parametru
            if(DelkaTylu <= 0)
                DelkaTylu = 2;
            // A face longer than the depth would put point 2 below the bottom, so it is cut to 20
            // % of Hloubka, e.g. depth 4 gives 0.8.
            if(DelkaCela >= Hloubka)
                DelkaCela = 0.2 * Hloubka;





            // Body 1
            BodyN[1] = new Point2D(0, 0);
            // Body 0
            BodyN[0] = Point2D.Move(BodyN[1], a, Najezd);
            // Body 2
            BodyN[2] = Point2D.Move(BodyN[1], a + Math.PI, DelkaCela);
            // Body 8
            BodyN[8] = new Point2D(Roztec, 0);
            // Body 9
            BodyN[9] = Point2D.Move(BodyN[8], b, Vyjezd);
            // Body 7
            BodyN[7] = Point2D.Move(BodyN[8], b, -DelkaTylu);


            // body 3,5
            // uprava polomeru r2 v zavislosti na r1
            double
                YP = (Hloubka + BodyN[2].Y) / (1 + c);
            // YP is the radius whose bottom circle is tangent to the face line at depth Hloubka.
            // With defaults, point 2 has Y = -0.6·cos(18°) ≈ -0.571, c ≈ 0.309, YP ≈ (4 -
            // 0.571)/1.309 ≈ 2.62. A Radius1 below that, or zero, is replaced by YP.
            if(Radius1 < YP | Radius1 <= 0)
            {
                // These assignments persist on the object, so later Update calls see the corrected
                // values.
                Radius2 = YP;
                DelkaPat = 1;
            }
            else
                Radius2 = Radius1;

            // From here YP is the effective bottom radius, whichever branch chose it.
            YP = Radius2;
            // A zero Radius3 defaults to 2.5 pitches, e.g. 25 for Roztec = 10.
            if(Radius3 <= 0)
                Radius3 = Roztec * 2.5;


            // center1 is placed so that its circle of radius YP passes through point 2 and touches
            // the depth -Hloubka. The square root is NaN when |z| > YP.
            double
                xpom = BodyN[2].X,
                z = -Hloubka + YP - BodyN[2].Y;
            center1 = new Point2D(0, 0);
            center1.X = Math.Sqrt((YP * YP) - (z * z)) + xpom;
            center1.Y = -Hloubka + YP;
            // Point2D is assigned here rather than copied, so center1 and center2 may share one
            // object.
            center2 = center1;

            // Umisteni bodu r2, dulezite pro vypocet r3
            double
                a5 = Gen_UhelTecnyR3(BodyN[7]);
            // Points 3 and 4 both sit at the lowest point of the circle, so the bottom line
            // between them has zero length.
            BodyN[3] = Point2D.Move(center1, -Grad90, Radius2);
            // Konec kruhu r2, alternativa, vuci MIVATIX manualu
            BodyN[4] = new Point2D(BodyN[3]);

            BodyN[5] = Point2D.Move(center2, a5 - Grad90, Radius2);
            BodyN[6] = Point2D.Move(center3, a5 + Grad90, Radius3C);


            //------------------------------
            // offset bodu brusneho nastroje           
            BodyC[0] = Point2D.Move(BodyN[0], a - Grad90, PolomerBrusu);
            BodyC[1] = Point2D.Move(BodyN[1], a - Grad90, PolomerBrusu);

            // With a straight face the wheel offset follows the face normal. In the pure-arc case
            // point 2C is found where the face offset line meets the wheel-centre circle.
            if(DelkaPat != 0)
                BodyC[2] = Point2D.Move(BodyN[2], a - Grad90, PolomerBrusu);
            else
            {
                // purely arc case
                Geometry2D.Line LineA = new Geometry2D.Line(BodyC[1], a - Math.PI);
                Geometry2D.Circle CCXYR = new Geometry2D.Circle(center2, Radius2 - PolomerBrusu);
                // The result depends on IntersectionWithCircle picking the intended root when the
                // line crosses the circle twice.
                BodyC[2] = LineA.IntersectionWithCircle(CCXYR);
            }

            // Points 3 and 4 offset straight up by PolomerBrusu, matching the horizontal tangent
            // at the bottom of the arc.
            BodyC[3] = Point2D.Move(BodyN[3], Grad90, PolomerBrusu);
            BodyC[4] = Point2D.Move(BodyN[4], Grad90, PolomerBrusu);
            BodyC[5] = Point2D.Move(BodyN[5], a5 + Grad90, PolomerBrusu);
            BodyC[6] = Point2D.Move(BodyN[6], a5 + Grad90, PolomerBrusu);
            BodyC[7] = Point2D.Move(BodyN[7], b + Grad90, PolomerBrusu);
            BodyC[8] = Point2D.Move(BodyN[8], b + Grad90, PolomerBrusu);
            BodyC[9] = Point2D.Move(BodyN[9], b + Grad90, PolomerBrusu);

            //-------------------------------------
            // posun bodu
            for(int i = 0; i < maxPoints; i++)
            {
                BodyN[i].X += Offset.X;
                BodyN[i].Y += Offset.Y;
                BodyC[i].X += Offset.X;
                BodyC[i].Y += Offset.Y;
            }

            // drawToothDist equal to Roztec spaces the preview copies one pitch apart.
            drawToothDist = Roztec;
        }



        /// <summary>
        /// Generates the object for Xyz generator
        /// </summary>
        /// <param name="part">object part</param>
        /// <param name="off">offset to add</param>
        public override void GenToothShapeXyz(XyzPart part, Point2D off)
        {
            //n___6
            //5|
            //4
            // 3
            // |2
            // |
         //---0-+1---
         //     +...............
         //         |         |
            part.AddStart(off + BodyN[1], "1");
            part.AddLine(off + BodyN[2], "2");
            part.AddArc(off + BodyN[3], Radius2, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3");
            part.AddLine(off + BodyN[4], "4");
            part.AddArc(off + BodyN[5], Radius2, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5");
            part.AddLine(off + BodyN[6], "6");
            part.AddArc(off + BodyN[7], Radius3C, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CW, "7");
            part.AddLine(off + BodyN[8], "8");
        }


        /// <summary>
        /// Generate cutter tool trajectory for plotting,
        /// called from Update()
        /// </summary>
        protected override void GenToolTrajectory()
        {
            double
                osY = 0,
                osX = 0;

            Point2D b3aXY = new Point2D(0, 0);

            ToolTrajectory.Elements.Clear();

            ToolTrajectoryStart = new Point2D(BodyC[0]);

            // Body 0
            ToolTrajectory.AddStart(ToolTrajectoryStart, "0C"); // opotrebení

            int c = 0;

            while(c < PocetPrujezdu)
            {
                b3aXY = new Point2D(osY, osX);
                // Rychloposuv
                ToolTrajectory.AddFastLine(b3aXY + BodyC[0], "");

                ToolTrajectory.AddLine(b3aXY + BodyC[1], "1C");

                ToolTrajectory.AddLine(b3aXY + BodyC[2], "2C");

                //                  center1,  Radius2, UhelOstreni+90
                ToolTrajectory.AddArc(b3aXY + BodyC[3], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CCW, "3C");

                ToolTrajectory.AddLine(b3aXY + BodyC[4], "4C");

                //                  center2,  Radius2, UhelOstreni+90
                ToolTrajectory.AddArc(b3aXY + BodyC[5], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CCW, "5C");

                ToolTrajectory.AddLine(b3aXY + BodyC[6], "6C");

                //                  center3,  Radius3C, ostreni dna
                ToolTrajectory.AddArc(b3aXY + BodyC[7], Radius3C + PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CW, "7C");

                ToolTrajectory.AddLine(b3aXY + BodyC[8], "8C");
                ToolTrajectory.AddLine(b3aXY + BodyC[9], "9C"); // Odjetí

                if(!VisibleCycles) break;

                c++;
                // zapsat posun pro dalsi cyklus kam to jde 
                osY = osY - InkrementZ;
                osX = osX - InkrementX;
            }

            // The end comes from the last drawn pass, not from the unshifted BodyC[9].
            ToolTrajectoryEnd = b3aXY + BodyC[9];
            GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
            GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);

            ToolTrajectory.AddFunc(ToolTrajectoryStart, 0); // draw external functions
            ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);
        }

        /// <summary>
        /// Generate CNC tool trajectory 
        /// </summary>
        public override void Gen_CncToolTrajectory()
        {

            // Body 0
            Gen_ZXLineG0(ToolTrajectoryStart); // opotrebení
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[1]);

            Gen_ZXLineG1(BodyC[2]);
            // Both G3 arcs use Radius2 - PolomerBrusu because center1 and center2 coincide in this
            // shape.
            Gen_ZXCircG3(BodyC[3], Radius2 - PolomerBrusu);

            // No move to BodyC[4] is emitted; it equals BodyC[3], so the second arc starts
            // directly where the first ended.
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXCircG3(BodyC[5], Radius2 - PolomerBrusu);
            //             CCW

            Gen_ZXLineG1(BodyC[6]);


            //             CW   center3  Radius3C
            Gen_ZXCircG2(BodyC[7], Radius3C + PolomerBrusu);

            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[8]);

            // The exit runs at the reduced feed, matching L1.
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXLineG1(BodyC[9]); // Odjetí
        }



        /// <summary>
        /// Returns Start Point of the twist geometry
        /// </summary>
        /// <returns>Start Point as Point2D</returns>
        public override Point2D StartPoint()
        {
            return new Point2D(BodyN[1]);
        }

        /// <summary>
        /// Returns End Point of the twist geometry
        /// </summary>
        /// <returns>End Point as Point2D</returns>
        public override Point2D EndPoint()
        {
            // The end point is always one pitch from point 1 along the base line, independent of
            // the computed back points.
            return Point2D.Move(BodyN[1], 0, Roztec);
        }
    }
}
