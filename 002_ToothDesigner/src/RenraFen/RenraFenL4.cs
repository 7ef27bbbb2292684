using System;
using Geometry2D;
using XyzDrawingNs;
using System.Windows.Forms;

namespace RenraFen
{
    /// <summary>
    /// Mivatix_L4 tooth shape
    /// </summary>
    public class RenraFenL4 : RenraFen
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public RenraFenL4()
        {
            // Sets the identity fields before SetDefaultShape so the defaults apply to an object
            // whose shape and tool number are already fixed.
            Shape = ToothShapes.Mivatix_L4;
            Name = "Tooth L4";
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
            Hloubka = 5;      // radialni hloubka
            ParEn[1] = true;
            UhelCela = 15;              // tecna brousici kotouce
            ParEn[2] = true;
            DelkaCela = 0; // radialni vzdalenost od Body1 od Body3
            Radius1 = 1.75;
            ParEn[4] = true;
            DelkaDna = 0; // radialni vzdalenost od Body3 od Body4
            ParEn[5] = true;
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 0;
            UhelTylu = 0;
            Metoda = 0; // zprohybovany
            SnizeniSudych = 0;
            ParEn[12] = true;
            SnizeniSudychEn = 0;
            ParEn[13] = true;
        }

        /// <summary>
        /// Vetší/menší rozměr zubu
        /// </summary>
        /// <param name="k">Magnify coeficient</param>
        public override void Magnify(double k)
        {
            // UhelTylu is left alone because GenToothPoints recomputes it from the geometry.
            Roztec *= k;
            Hloubka *= k;
            DelkaCela *= k;
            Radius1 *= k;
            DelkaDna *= k;
            DelkaTylu *= k;
            Update();
        }

        /// <summary>
        /// Generates the tooth points for the twist geometry
        /// </summary>
        protected override void GenToothPoints()
        {
            // Náběh v úhlu svírajícím úhel s tečnou brusného kotouče
            //             2     
            //          444/|_                                   
            //     556    44|  _-
            //  555\|4  _-3
            //       -3-
            //         6-
            //        ----7  _-8_    
            //      _-      /@/_/  _-9_
            //    -/________________-
            //    0-1

            double a = Math.PI * (90 - UhelCela) / 180;

            // A fillet smaller than the wheel radius plus allowance cannot be ground, so it is
            // raised to that minimum.
            if(Radius1 < (PolomerBrusu + Pridavek))
                Radius1 = PolomerBrusu + Pridavek;

            // Depth is kept at least Radius1, so the fillet fits inside the tooth.
            if(Hloubka < Radius1)
                Hloubka = Radius1;

            // Radius2C is a working copy; a zero or negative Radius2 reuses Radius1, and the
            // stored Radius2 stays unchanged.
            Radius2C = Radius2;
            if(Radius2C <= 0)
                Radius2C = Radius1;

            // Body 1 2 3
            Gen_Bod01();
            // Gen_Bod23 must run after the Radius1 correction above.
            Gen_Bod23();
            // Body 4
            BodyN[4] = Point2D.Move(BodyN[3], 0, DelkaDna);

            // Stred kružnice Radius2 na bodě 4             
            center2 = Point2D.Move(BodyN[4], Grad90, Radius2C);


            // body 7
            BodyN[7] = Point2D.Move(BodyN[1], 0, Roztec);

            double
            Delka, Beta, Alpha;

            // The back is the tangent from point 7 to the Radius2C circle. Beta is the half-angle
            // subtended by the circle, and Delka must be at least Radius2C or Asin returns NaN.
            Delka = Point2D.Distance(center2, BodyN[7]);
            Beta = Math.Asin(Radius2C / Delka);
            Alpha = (Math.Asin(-center2.Y / Delka) + Beta);
            // UhelTylu is overwritten with the computed tangent angle, so any value set by the
            // user or by defaults is discarded on each update.
            UhelTylu = Alpha * 180 / Math.PI;
            // bet is computed but not used further in this method.
            double bet = Math.PI * UhelTylu / 180;  // úhel tečny tylu

            //------------------------------
            //  body tecen na kruh
            BodyN[5] = Point2D.Move(center2, Alpha - Grad90, Radius2C);

            //------------------------------
            // body 6  7
            BodyN[6] = Point2D.Move(BodyN[7], Alpha - Math.PI, 0.1 * Roztec);
            // Point 8 is the exit, Vyjezd beyond point 7 along the same tangent.
            BodyN[8] = Point2D.Move(BodyN[7], Alpha, Vyjezd);

            // offset bodu brusneho nastroje
            BodyC[4] = Point2D.Move(BodyN[4], Grad90, PolomerBrusu);
            BodyC[5] = Point2D.Move(BodyN[5], Alpha + Grad90, PolomerBrusu);
            BodyC[6] = Point2D.Move(BodyN[6], Alpha + Grad90, PolomerBrusu);
            BodyC[7] = Point2D.Move(BodyN[7], Alpha + Grad90, PolomerBrusu);
            BodyC[8] = Point2D.Move(BodyN[8], Alpha + Grad90, PolomerBrusu);


            //-------------------------------------
            // posun bodu
            for(int i = 0; i < maxPoints; i++)
            {
                // The whole 20-entry arrays are shifted, including unused slots, so every index
                // used later must be below 20.
                BodyN[i].X += Offset.X;
                BodyN[i].Y += Offset.Y;
                BodyC[i].X += Offset.X;
                BodyC[i].Y += Offset.Y;
            }
        }


        /// <summary>
        /// Generates the object for Xyz generator
        /// </summary>
        /// <param name="part">object part</param>
        /// <param name="off">offset to add</param>
        public override void GenToothShapeXyz(XyzPart part, Point2D off)
        {
            //         2     
            //        /| 
            //     _--4|      
            //  /\3  _-3
            //   -3-
            //     6-
            //    --7
            //   /   740...
            // 0-1   |      |
            part.AddStart(off + BodyN[1], "1");
            part.AddLine(off + BodyN[2], "2");
            part.AddArc(off + BodyN[3], Radius1, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3");
            part.AddLine(off + BodyN[4], "4");
            part.AddArc(off + BodyN[5], Radius2C, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "5");
            part.AddLine(off + BodyN[6], "6");
            part.AddLine(off + BodyN[7], "7");
            // Unlike the other shapes, drawToothDist is set here in GenToothShapeXyz instead of in
            // GenToothPoints.
            drawToothDist = Roztec;
        }


        /// <summary>
        /// Generate tool trajectory for plotting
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

                //                     center1,  Radius2, UhelOstreni+90
                ToolTrajectory.AddArc(b3aXY + BodyC[3], Radius1 - PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CCW, "3C");

                ToolTrajectory.AddLine(b3aXY + BodyC[4], "4C"); // opravila ostreni sklonu na radius2.

                //                     center2,  Radius2, UhelOstreni+90
                ToolTrajectory.AddArc(b3aXY + BodyC[5], Radius2C - PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CCW, "5C");

                ToolTrajectory.AddLine(b3aXY + BodyC[6], "6C");
                ToolTrajectory.AddLine(b3aXY + BodyC[7], "7C");
                ToolTrajectory.AddLine(b3aXY + BodyC[8], "8C");

                if(!VisibleCycles) break;

                c++;
                // zapsat posun pro dalsi cyklus kam to jde 
                osY = osY - InkrementZ;
                osX = osX - InkrementX;
            }

            // The end comes from the last drawn pass at BodyC[8]; this shape has no point 9.
            ToolTrajectoryEnd = b3aXY + BodyC[8];
            GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
            // Uses the UhelTylu computed in GenToothPoints, so the grot follows the tangent back.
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

            //         2     
            //        /|
            //     _-4|
            //  /\3  _-3
            //   -3-
            //     --6
            //    -7-
            //   /  0-740...
            // 0-1   |    |
            // Body 1 2 3

            Gen_ZXLineG1(BodyC[2]);
            Gen_ZXCircG3(BodyC[3], Radius1 - PolomerBrusu);

            // The CNC output skips the bottom line when DelkaDna is zero, while the preview always
            // draws it as a zero-length line.
            FeedAct = BplFeedR * BplFeed;
            // Body 4 
            if(DelkaDna > 0)
                Gen_ZXLineG1(BodyC[4]);   // opravila ostreni sklonu na radius2.

            Gen_ZXCircG3(BodyC[5], Radius2C - PolomerBrusu); //             CCW
            Gen_ZXLineG1(BodyC[6]);
            // The straight back between 6 and 7 is cut at BplFeed; the exit to 8 goes back to the
            // reduced feed.
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[7]);
            FeedAct = BplFeedR * BplFeed;
            Gen_ZXLineG1(BodyC[8]);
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
