using System;
using Geometry2D;
using XyzDrawingNs;
using System.Windows.Forms;

namespace RenraFen

{
    /// <summary>
    /// Mivatix_L1 tooth shape
    /// </summary>
    public class RenraFenL1 : RenraFen
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public RenraFenL1()
        {
            // Sets the identity fields before SetDefaultShape so the defaults apply to an object
            // whose shape and tool number are already fixed.
            Shape = ToothShapes.Mivatix_L1;
            Name = "Tooth L1";
            ToolNum = 9;
            SetDefaultShape();
        }

        /// <summary>
        /// Sets the default shape parameter values
        /// </summary>
        public override void SetDefaultShape()
        {
            // Each ParEn flag set to true here enables the parameter it indexes for this shape;
            // indices left unset keep whatever the base class gave them.
            Roztec = 10;
            ParEn[0] = true;
            Hloubka = 2.5; // radialni hloubka
            ParEn[1] = true;
            UhelCela = 18;            // tecna brousici kotouce
            ParEn[2] = true;
            DelkaCela = 0; // radialni vzdalenost od Body1 od Body3
            Radius1 = 1.6;
            DelkaDna = 2.5; // radialni vzdalenost od Body3 od Body4
            ParEn[5] = true;
            Radius2 = 2.5;
            ParEn[6] = true;
            Radius3 = 0;
            ParEn[7] = true;
            DelkaTylu = 0.6;
            ParEn[8] = true;
            UhelTylu = 8;
            ParEn[9] = true;
            Metoda = 0;               // zprohybovany
        }

        /// <summary>
        /// Vetší/menší rozměr zubu
        /// </summary>
        /// <param name="k">Magnify coeficient</param>
        public override void Magnify(double k)
        {
            // Only lengths are scaled; UhelCela and UhelTylu are angles and stay the same, so a
            // scaled tooth keeps its flank slopes.
            Roztec *= k;
            Hloubka *= k;
            DelkaCela *= k;
            Radius1 *= k;
            DelkaDna *= k;
            Radius2 *= k;
            Radius3 *= k;
            DelkaTylu *= k;
            // Update regenerates points and trajectories, so every scaled value must be assigned
            // before this call.
            Update();
        }

        /// <summary>
        /// Generates the tooth points
        /// </summary>
        protected override void GenToothPoints()
        {
            //     Náběh v úhlu svírajícím úhel s tečnou brusného kotouče
            // 5___|___6__._________________________
            //    /   /   |_________________________
            //   /   /_-7
            //  4___/ /____brusný kotoouč__
            //   _--     _-8____soustružená plocha
            // _/  __-9_/____ hotový profil po operaci
            //_3_--    /                    
            //         /   Tečna
            //        /    brusného kotouče
            //     _-2
            //   _/
            //  /__
            // 1    -0

            //*1  bod futer
            //*3  futro/noha hran
            //**  teoreticka hrana
            //*4  hrana
            //    stred   
            //*5  hrana u ostreni
            //*6  hrana tylu
            //*7
            //*8
            //*9

            double
                a = Math.PI * UhelTylu / 180;  // úhel tečny tylu


            //-------------------------------------
            //  bod 0
            Radius1 = PolomerBrusu + Pridavek;

            // Body 0,1,2,3
            Gen_Bod01();
            // Gen_Bod23 runs after Radius1 has been forced to PolomerBrusu + Pridavek, so the
            // default Radius1 of 1.6 never reaches the geometry here.
            Gen_Bod23();
            // Point 4 lies DelkaDna along the 0 angle from point 3; with DelkaDna = 0 the two
            // points coincide.
            BodyN[4] = Point2D.Move(BodyN[3], 0, DelkaDna);

            // Stred kružnice Radius2 na bodě 4             
            center2 = Point2D.Move(BodyN[4], Grad90, Radius2);

            //-------------------------------------
            //  bod 8,9
            BodyN[8].X = Roztec;
            // Point 8 sits one pitch (Roztec) from the origin on the base line, so the profile
            // spans exactly one tooth before the offset is added.
            BodyN[8].Y = 0;
            // Point 9 runs Vyjezd past point 8 along the back angle a, and point 7 lies DelkaTylu
            // before it on the same line.
            BodyN[9] = Point2D.Move(BodyN[8], a, Vyjezd);
            BodyN[7] = Point2D.Move(BodyN[8], a, -DelkaTylu);

            //---------------------------------------------
            //  ostreni kruhu radius2
            double a5 = Gen_UhelTecnyR3(BodyN[7]);
            // Point 5 is where the Radius2 arc ends, taken perpendicular to the tangent angle a5
            // returned above.
            BodyN[5] = Point2D.Move(center2, a5 - Grad90, Radius2);

            //-------------------------------------
            //  ostreni kruhu radius3 
            //                  Radius3C  ... instantne upraveny radius3, in case tip kotouce
            BodyN[6] = Point2D.Move(center3, a5 + Grad90, Radius3C);   // center3 byl vypocitan v Gen_UhelTecnyR3() 

            //-------------------------------------
            //  prepocet bodu soustruzene casti 
            //  tool offset
            BodyC[4] = Point2D.Move(BodyN[4], Grad90, PolomerBrusu);
            // Each wheel-centre point is moved PolomerBrusu along the normal of its own segment,
            // so the offset path stays parallel to the profile.
            BodyC[5] = Point2D.Move(BodyN[5], a5 + Grad90, PolomerBrusu);
            BodyC[6] = Point2D.Move(BodyN[6], a5 + Grad90, PolomerBrusu);
            BodyC[7] = Point2D.Move(BodyN[7], a + Grad90, PolomerBrusu);
            BodyC[8] = Point2D.Move(BodyN[8], a + Grad90, PolomerBrusu);
            BodyC[9] = Point2D.Move(BodyN[9], a + Grad90, PolomerBrusu);

            //-------------------------------------
            // posun bodu
            for (int i = 0; i < maxPoints; i++)
            {
                // The whole 20-entry arrays are shifted, including unused slots, so every index
                // used later must be below 20.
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
            //           ____6
            //n_________5|
            //       4
            //      3
            //      |2
            //      |
          //  ----0-+1---
            //        +...............
            //             |         |
            part.AddStart(off + BodyN[1], "1");
            // The arc radii and directions must follow the profile order 1→8; a swapped direction
            // bulges the arc the wrong way.
            part.AddLine(off + BodyN[2], "2");
            part.AddArc(off + BodyN[3], Radius1, ArcElement.ArcPlane.XY, ArcElement.ArcDir.CCW, "3");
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
            // These offsets accumulate per pass; the first pass always runs at zero offset.
            double
                osY = 0,
                osX = 0;

            Point2D b3aXY = new Point2D(0, 0);

            // The trajectory is rebuilt from scratch on every Update, so it never mixes in
            // elements from an earlier geometry.
            ToolTrajectory.Elements.Clear();

            ToolTrajectoryStart = new Point2D(BodyC[0]);

            // Body 0
            ToolTrajectory.AddStart(ToolTrajectoryStart, "0C"); // opotrebení

            int c = 0;

            while(c < PocetPrujezdu)
            {
                // Point2D is built from (osY, osX): the Z increment feeds X and the X increment
                // feeds Y, matching the machine's ZX plane.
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
                ToolTrajectory.AddArc(b3aXY + BodyC[5], Radius2 - PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CCW, "5C");

                ToolTrajectory.AddLine(b3aXY + BodyC[6], "6C");

                //                     center3,  Radius3C, ostreni dna
                ToolTrajectory.AddArc(b3aXY + BodyC[7], Radius3C + PolomerBrusu, ArcElement.ArcPlane.XY,
                    ArcElement.ArcDir.CW, "7C");

                ToolTrajectory.AddLine(b3aXY + BodyC[8], "8C");
                ToolTrajectory.AddLine(b3aXY + BodyC[9], "9C"); // Odjetí

                // With VisibleCycles false only the first pass is drawn; otherwise PocetPrujezdu
                // passes are drawn, and none when it is zero or negative.
                if(!VisibleCycles) break;

                c++;
                // zapsat posun pro dalsi cyklus kam to jde 
                osY = osY - InkrementZ;
                // Each further pass is shifted by minus InkrementZ and InkrementX, e.g. 3 passes
                // with InkrementX = 0.1 reach -0.2.
                osX = osX - InkrementX;
            }


            // The end comes from the last drawn pass, not from the unshifted BodyC[9].
            ToolTrajectoryEnd = b3aXY + BodyC[9];
            // The grot (deburring) start is one pitch back from the trajectory end, and its end
            // runs Odjehleni + Vyjezd against the back angle.
            GrotStart = Point2D.Move(ToolTrajectoryEnd, 0, -Roztec);
            GrotEnd = Point2D.Move(GrotStart, Math.PI * UhelTylu / 180, -Odjehleni - Vyjezd);

            ToolTrajectory.AddFunc(ToolTrajectoryStart, 0);
            ToolTrajectory.AddFunc(ToolTrajectoryEnd, 1);
        }

        /// <summary>
        /// Generate CNC tool trajectory 
        /// </summary>
        public override void Gen_CncToolTrajectory()
        {
            // Body 0
            Gen_ZXLineG0(ToolTrajectoryStart); // opotrebení
            // Cutting along the face runs at BplFeed; the bottom and back use BplFeedR * BplFeed,
            // so BplFeedR works as a ratio.
            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[1]);

            Gen_ZXLineG1(BodyC[2]);
            // G-code arc radii must match the preview arcs; changing the PolomerBrusu sign in only
            // one place desynchronises the CNC output from the drawing.
            Gen_ZXCircG3(BodyC[3], Radius1 - PolomerBrusu);

            FeedAct = BplFeedR * BplFeed;
            Gen_ZXLineG1(BodyC[4]);   // opravila ostreni sklonu na radius2.
            Gen_ZXCircG3(BodyC[5], Radius2 - PolomerBrusu);
            //             CCW

            Gen_ZXLineG1(BodyC[6]);

            //             CW   center3  Radius3C
            Gen_ZXCircG2(BodyC[7], Radius3C + PolomerBrusu);

            FeedAct = BplFeed;
            Gen_ZXLineG1(BodyC[8]);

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
