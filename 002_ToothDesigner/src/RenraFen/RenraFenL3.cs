using System;
using Geometry2D;
using System.Windows.Forms;
using XyzDrawingNs;
using ToothDesigner;

namespace RenraFen

{
    /// <summary>
    /// Mivatix_L3 tooth shape
    /// </summary>
    public class RenraFenL3 : RenraFen
    {
        /// <summary>
        /// Backoff step along the 0 angle applied to points 2 and 0 to form retract points 3 and 4.
        /// </summary>
        private const double C_ODSKOK = 0.30;

        /// <summary>
        /// Constructor
        /// </summary>
        public RenraFenL3()
        {
            // Sets the identity fields before SetDefaultShape so the defaults apply to an object
            // whose shape and tool number are already fixed.
            Shape = ToothShapes.Mivatix_L3;
            Name = "Tooth L3";
            ToolNum = 9;
            SetDefaultShape();
        }

        /// <summary>
        /// Set/get sctual machine
        /// </summary>
        public override Machine ActMachine
        {
            // actMachine is stored as given with no checks.
            set => actMachine = value;
            get => actMachine;
        }

        /// <summary>
        /// Sets the default shape parameter values
        /// </summary>
        public override void SetDefaultShape()
        {

            Roztec = 10;
            ParEn[0] = true;
            Hloubka = 4;      // radialni hloubka
            UhelCela = 10;              // tecna brousici kotouce
            ParEn[2] = true;
            DelkaCela = 2; // radialni vzdalenost od Body1 od Body3
            ParEn[3] = true;
            Radius1 = 0;
            DelkaDna = 0; // radialni vzdalenost od Body3 od Body4
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 2;
            UhelTylu = 10;
            Metoda = 1; // pouze rovna F
            // Parameters 14 and 21 are disabled for this shape, unlike the others, which leave
            // them untouched.
            ParEn[14] = false;
            ParEn[21] = false;
        }

        /// <summary>
        /// Vetší/menší rozměr zubu
        /// </summary>
        /// <param name="k">Magnify coeficient</param>
		public override void Magnify(double k)
        {
            // Only these four lengths define this straight-face shape, so only they are scaled.
            Roztec *= k;
            Hloubka *= k;
            DelkaCela *= k;
            DelkaTylu *= k;
            Update();
        }

        /// <summary>
        /// Generates the tooth points
        /// </summary>
        protected override void GenToothPoints()
        {
            //     Náběh v úhlu svírajícím úhel s tečnou brusného kotouče
            // 4___________._________________________
            // |__5|___6___|_________________________
            //       -7   _-8
            //     __3__/_/____brusný kotoouč__
            //   _-    _-9_____soustružená plocha
            //  /__---/____ hotový profil po operaci
            // 2     -/                    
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
                b = Math.PI * UhelTylu / 180,   // úhel tečny tylu
                Cos1 = Math.Cos(a); // cos tečna helikoidy Body0->1

            // korekce vstupnich parametru
            if(DelkaTylu <= 0)
                DelkaTylu = 2;


            // Body 1
            BodyN[1].X = 0;
            BodyN[1].Y = 0;
            // Body 0
            BodyN[0] = Point2D.Move(BodyN[1], a, Najezd);

            // Body 2
            BodyN[2] = Point2D.Move(BodyN[1], a + Math.PI, DelkaCela);


            //-------------------------------------
            //  bod 8,9
            BodyN[8].X = Roztec;
            BodyN[8].Y = 0;
            // Point 9 uses Najezd here, where the other shapes use Vyjezd.
            BodyN[9] = Point2D.Move(BodyN[8], b, Najezd);
            BodyN[7] = Point2D.Move(BodyN[8], b, -DelkaTylu);

            //------------------------------
            // offset bodu brusneho nastroje
            BodyC[0] = Point2D.Move(BodyN[0], a - Grad90, PolomerBrusu);
            BodyC[1] = Point2D.Move(BodyN[1], a - Grad90, PolomerBrusu);
            BodyC[2] = Point2D.Move(BodyN[2], a - Grad90, PolomerBrusu);
            // Retract points are offsets of the wheel centre itself, not of the profile, so they
            // need no further PolomerBrusu.
            BodyC[3] = Point2D.Move(BodyC[2], 0, C_ODSKOK);
            // Point 4 returns to the start height plus the backoff, closing a rectangle-like path
            // for the next pass.
            BodyC[4] = Point2D.Move(BodyC[0], 0, C_ODSKOK);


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
            drawToothDist = Roztec;
        }


        /// <summary>
        /// Generates the object for Xyz generator
        /// </summary>
        /// <param name="part">object part</param>
        /// <param name="off">offset to add</param>
        public override void GenToothShapeXyz(XyzPart part, Point2D off)
        {
            //  4___________.
            //  |___________|
            //      2
            //     /
            //    /
          //   0-+1-----
            //     7    8
            //---+......+
            //         |
            part.AddStart(off + BodyN[1], "1");
            // The shape is drawn as two separate open segments, face 1-2 and back 7-8, with no
            // bottom between them.
            part.AddLine(off + BodyN[2], "2");

            // The second AddStart begins a new, separate segment at point 7.
            part.AddStart(off + BodyN[7], "7");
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
                // The retract moves are drawn as rapid moves, the same as the G0 output below.
                ToolTrajectory.AddFastLine(b3aXY + BodyC[3], "3C");

                ToolTrajectory.AddFastLine(b3aXY + BodyC[4], "4C");


                // With VisibleCycles false only the first pass is drawn; otherwise PocetPrujezdu
                // passes are drawn, and none when it is zero or negative.
                if(!VisibleCycles) break;

                c++;
                // zapsat posun pro dalsi cyklus kam to jde 
                osY = osY - InkrementZ;
                osX = osX - InkrementX;
            }

            // No grot points are set in this shape, so GrotStart and GrotEnd keep their earlier
            // values.
            ToolTrajectoryEnd = b3aXY + BodyC[4];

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
            // The whole cut runs at a single feed, since the retracts are rapid moves.
            FeedAct = BplFeed;

            //     4___________.
            //     |___________|
            //         2
            //        /
            //       /
            //0-1---3
            //    +......+
            //        7    8

            Gen_ZXLineG1(BodyC[1]);

            Gen_ZXLineG1(BodyC[2]);

            // Both retracts are G0, leaving the face at rapid speed only after the G1 cut has
            // reached point 2.
            Gen_ZXLineG0(BodyC[3]);

            Gen_ZXLineG0(BodyC[4]);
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
