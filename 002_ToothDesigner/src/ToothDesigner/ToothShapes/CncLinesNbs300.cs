/*
 * Writes CNC program text for one machine: straight moves, arcs and a chamfering cycle become
 * R-parameter assignments followed by calls to three helper subroutines that PomocnePodprogramy
 * emits at labels 4700, 4800 and 4900. Every move first loads its Z and X target into R36/R37 and
 * calls the 4700 subroutine, which rewrites them in place, so they are reloaded before each call.
 * Arcs are passed as center, radius and angles in R30–R35 and walked with short G1 chords.
 * PosledniBod keeps the last programmed point as the start for arcs and chamfering, whose
 * controller values R40–R48 are filled by CncZkoseniPripravaDat.
 */
namespace ToothDesigner.ToothShapes
{
    using System;
    using CncView.Geometry;
    using ToothDesigner.Machines;
    internal class CncLinesNbs300 : CncLines
    {
        /// <summary>
        /// Line number where the SubrKt body starts and the target of every CALL that KinematicTr
        /// writes; the labels sit 100 apart, and each subroutine body is far shorter than that.
        /// </summary>
        private const int C_CALL_KT = 4700;

        /// <summary>
        /// Label of the clockwise-stepping arc subroutine SubrG2ByG1, called from ArcG2.
        /// </summary>
        private const int C_CALL_G2 = 4800;

        /// <summary>
        /// Label of the mirror subroutine SubrG3ByG1, called from ArcG3.
        /// </summary>
        private const int C_CALL_G3 = 4900;

        /// <summary>
        /// Largest gap allowed between a G1 chord and the true arc. ArcG2/ArcG3 turn it into the
        /// angular step R35 = 2·acos(1 − err/r), from the sagitta r·(1 − cos(θ/2)) = err; for r = 1
        /// that is 2·acos(0.99) ≈ 16.22°.
        /// </summary>
        private const double C_G23_INTP_ERR = 0.01;
        //-------------------------------------------------------
        #region Public methods
        //-------------------------------------------------------
        public CncLinesNbs300(IMachine machine)
            : base(machine)
        {
        } //CncLinesNbs300

        /// <summary>
        /// Sends Y to the grinding position less half the body-thickness value; CncZkoseniOdjezdXY
        /// writes the same Y target, without G53 T1, to return after each chamfer stroke.
        /// </summary>
        public override void CncYDoPosBrouseni(IToothParameters parameters)
        {
            PridejRadek("G53 T1 G0 Y({0}-{1:PS}/2)",
                Machine.TpGrindPosY,
                Machine.RpActTloustkaTela);
        } //CncYDoPosBrouseni

        /// <summary>
        /// Writes the chamfering cycle: data preparation, the method's side strokes, a
        /// controller-side repeat for several passes, then the method's follow-up that retracts and
        /// advances the R4 side counter. MetodaZkoseni 0 writes nothing; a value outside 1–4 still
        /// writes the preparation and repeat block but no strokes.
        /// </summary>
        public override void Zkoseni(ShapeBase shape)
        {
            var parameters = shape.Parameters;

            if (parameters.MetodaZkoseni == 0)
            {
                return;
            } //if

            Komentar("Chamfering");

            //příprava dat pro zkosení vrcholu a paty zubu kotoučovou frézou
            CncZkoseniPripravaDat(shape);
            // The repeat target is taken after the preparation, because the preparation uses
            // R42/R43 as scratch and then sets them to the first-pass offsets; jumping back before
            // it would undo the per-pass decrement below.
            var zacatekZkoseni = CisloRadku;

            switch (parameters.MetodaZkoseni)
            {
                case 1:
                    CncZkoseniMetoda1(shape);
                    break;
                case 2:
                    CncZkoseniMetoda2(shape);
                    break;
                case 3:
                    CncZkoseniMetoda3(shape);
                    break;
                case 4:
                    CncZkoseniMetoda4(shape);
                    break;
            } //switch

            // Guarded by a controller test that the pass count is above one. The forward GOTO
            // lands three line numbers ahead of the current counter, past the decrement and the
            // jump back; the decrement lowers the Z/X pass offsets R42/R43 by one increment before
            // the strokes run again. The offset assumes one line number per PridejRadek, so lines
            // added here move the target.
            using (OtevriBlok("IF !(" + Machine.RpActPocetPrujezdu + ">1) THEN GOTO {0}"))
            {
                PridejRadek("GOTO {0} !R5", CisloRadku + 3);
                PridejRadek("R42=R42-{0:PS} R43=R43-{1:PS}", parameters.InkrementZ, parameters.InkrementX);
                PridejRadek("GOTO {0}", zacatekZkoseni);
            } //using block

            // Methods 1, 3 and 4 retract once more here; every method advances R4, which wraps at
            // 2 for methods 1 and 2 and at 3 for methods 3 and 4.
            switch (parameters.MetodaZkoseni)
            {
                case 1:
                    CncZkoseniMetoda1_Next(shape);
                    break;
                case 2:
                    CncZkoseniMetoda2_Next(shape);
                    break;
                case 3:
                    CncZkoseniMetoda3_Next(shape);
                    break;
                case 4:
                    CncZkoseniMetoda4_Next(shape);
                    break;
            } //switch

            Komentar("Chamfering end");
        } //Zkoseni
        #endregion

        //-------------------------------------------------------
        #region Private methods
        //-------------------------------------------------------
        private void ZkoseniY(IToothParameters parameters, int smer)
        {
            if (smer < 0)
            {
                PridejRadek("R38={0:PS}+R48-{1:PS}/2-{2:PS}/2+{3:PS}",
                   Machine.TpGrindPosY,
                   Machine.RpActTloustkaTela,
                   Machine.RpActReznaSpara,
                   parameters.SirkaZkoseni);
            }
            else
            {
                PridejRadek("R38={0:PS}-R48-{1:PS}/2+{2:PS}/2-{3:PS}",
                   Machine.TpGrindPosY,
                   Machine.RpActTloustkaTela,
                   Machine.RpActReznaSpara,
                   parameters.SirkaZkoseni);
            } //if

            // Start point: base point R40/R41, plus chamfer offsets R46/R47 from the preparation,
            // plus the per-pass offsets R42/R43.
            PridejRadek("R36=R40+R46+R42");
            PridejRadek("R37=R41+R47+R43");

            // SubrKt overwrites R36/R37 with machine values, so each target is reloaded before its
            // own CALL.
            KinematicTr();
            PridejRadek("G0 Z(R36) Y(R38)");
            PridejRadek("G0 X(R37)");

            // Lead-in length along the back: 2 when DelkaTylu exceeds 2, otherwise half of it;
            // DelkaTylu 3 gives 2, 2 gives 1, 0.6 gives 0.3.
            double delkaBrou;
            if (parameters.DelkaTylu > 2)
            {
                delkaBrou = 2;
            }
            else
            {
                delkaBrou = parameters.DelkaTylu / 2;
            } //if

            // The offset is computed in C# and written as a number, while R40–R47 are resolved on
            // the controller. With UhelTylu 13°, delkaBrou 2 and Vyjezd 1 the distance is 3, so Z
            // drops by 3·cos 13° ≈ 2.923 and X by 3·sin 13° ≈ 0.675.
            PridejRadek("R36=R40+R46+R42-{0:PS}",
                Math.Cos(parameters.UhelTylu * Math.PI / 180) * (delkaBrou + 1 * parameters.Vyjezd));

            PridejRadek("R37=R41+R47+R43-{0:PS}",
                Math.Sin(parameters.UhelTylu * Math.PI / 180) *  (delkaBrou + 1 * parameters.Vyjezd));

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37) {0:FD}", parameters.BplFeed);

            // The second stroke is measured from the same start point, not from the previous one,
            // and reaches the full back length plus two run-outs.
            PridejRadek("R36=R40+R46+R42-{0:PS}",
                Math.Cos(parameters.UhelTylu * Math.PI / 180) * (parameters.DelkaTylu + 2 * parameters.Vyjezd));

            PridejRadek("R37=R41+R47+R43-{0:PS}",
                Math.Sin(parameters.UhelTylu * Math.PI / 180) * (parameters.DelkaTylu + 2 * parameters.Vyjezd));

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37) {0:FD}", parameters.BplFeed);

            PridejRadek("R36=R40+R46+R42-{0:PS}",
                Math.Cos(parameters.UhelTylu * Math.PI / 180) * (parameters.DelkaTylu + 2 * parameters.Vyjezd));

            // The same end Z with X raised by 2, followed by a rapid back to the start Z at that
            // raised X.
            PridejRadek("R37=R41+R47+R43-{0:PS}+2",
                Math.Sin(parameters.UhelTylu * Math.PI / 180) * (parameters.DelkaTylu + 2 * parameters.Vyjezd));

            KinematicTr();
            PridejRadek("G0 Z(R36) X(R37)");
            PridejRadek("R36=R40+R46+R42");
            PridejRadek("R37=R41+R47+R43+2");

            KinematicTr();
            PridejRadek("G0 Z(R36) X(R37)");
        } //ZkoseniY

        /// <summary>
        /// Side selectors for ZkoseniY; only the sign of smer matters.
        /// </summary>
        private void CncZkoseniYMinus(IToothParameters parameters)
        {
            ZkoseniY(parameters, -1);
        } //CncZkoseniYMinus

        private void CncZkoseniYPlus(IToothParameters parameters)
        {
            ZkoseniY(parameters, 1);
        } //CncZkoseniYPlus

        /// <summary>
        /// R4 picks the side on the controller: 0 strokes the minus side and 1 the plus side.
        /// CncZkoseniMetoda1_Next wraps R4 at 2, so successive runs alternate sides.
        /// </summary>
        private void CncZkoseniMetoda1(ShapeBase shape)
        {
            Komentar("Chamfering method=1");

            using (OtevriBlok("IF !(R4==0) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y minus");
                CncZkoseniYMinus(shape.Parameters);
            } //using block

            using (OtevriBlok("IF !(R4==1) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y plus");
                CncZkoseniYPlus(shape.Parameters);
            } //using block
        } //CncZkoseniMetoda1

        private void CncZkoseniMetoda1_Next(ShapeBase shape)
        {
            // One retract after whichever side ran, then R4 goes 0 → 1 → 0.
            CncZkoseniOdjezdXY(shape.Parameters);

            PridejRadek("R4=R4+1");
            PridejRadek("IF (R4>=2) THEN R4=0");
        } //CncZkoseniMetoda1_Next

        /// <summary>
        /// Both sides in one run, with a retract after each, but only while R4 is 0.
        /// CncZkoseniMetoda2_Next wraps R4 at 2, so every other run chamfers and the runs between
        /// write no strokes.
        /// </summary>
        private void CncZkoseniMetoda2(ShapeBase shape)
        {
            Komentar("Chamfering method=2");

            using (OtevriBlok("IF !(R4==0) THEN GOTO {0}"))
            {
                Komentar("Chamfering both sides");
                CncZkoseniYMinus(shape.Parameters);
                CncZkoseniOdjezdXY(shape.Parameters);
                CncZkoseniYPlus(shape.Parameters);
                CncZkoseniOdjezdXY(shape.Parameters);
            } //using block
        } //CncZkoseniMetoda2

        private void CncZkoseniMetoda2_Next(ShapeBase shape)
        {
            // No retract here, because CncZkoseniMetoda2 already retracts after each side.
            PridejRadek("R4=R4+1");
            PridejRadek("IF (R4>=2) THEN R4=0");
        } //CncZkoseniMetoda2_Next

        /// <summary>
        /// Same side blocks as method 1, but CncZkoseniMetoda3_Next wraps R4 at 3, so the R4 = 2
        /// run matches neither block and only retracts: minus, plus, none, then again.
        /// </summary>
        private void CncZkoseniMetoda3(ShapeBase shape)
        {
            Komentar("Chamfering method=3");

            using (OtevriBlok("IF !(R4==0) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y minus");
                CncZkoseniYMinus(shape.Parameters);
            } //using block

            using (OtevriBlok("IF !(R4==1) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y plus");
                CncZkoseniYPlus(shape.Parameters);
            } //using block
        } //CncZkoseniMetoda3

        private void CncZkoseniMetoda3_Next(ShapeBase shape)
        {
            CncZkoseniOdjezdXY(shape.Parameters);

            PridejRadek("R4=R4+1");
            PridejRadek("IF (R4>=3) THEN R4=0");
        } //CncZkoseniMetoda3_Next

        /// <summary>
        /// R4 cycles 0, 1, 2: minus side, plus side, then both sides. CncZkoseniMetoda4_Next
        /// retracts after every run, including the both-sides run that has already retracted.
        /// </summary>
        private void CncZkoseniMetoda4(ShapeBase shape)
        {
            Komentar("Chamfering method=4");

            using (OtevriBlok("IF !(R4==0) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y minus");
                CncZkoseniYMinus(shape.Parameters);
            } //using block

            using (OtevriBlok("IF !(R4==1) THEN GOTO {0}"))
            {
                Komentar("Chamfering Y plus");
                CncZkoseniYPlus(shape.Parameters);
            } //using block

            using (OtevriBlok("IF !(R4==2) THEN GOTO {0}"))
            {
                Komentar("Chamfering both sides");
                CncZkoseniYMinus(shape.Parameters);
                CncZkoseniOdjezdXY(shape.Parameters);
                CncZkoseniYPlus(shape.Parameters);
                CncZkoseniOdjezdXY(shape.Parameters);
            } //using block
        } //CncZkoseniMetoda4

        private void CncZkoseniMetoda4_Next(ShapeBase shape)
        {
            CncZkoseniOdjezdXY(shape.Parameters);

            PridejRadek("R4=R4+1");
            PridejRadek("IF (R4>=3) THEN R4=0");
        } //CncZkoseniMetoda4_Next

        /// <summary>
        /// Retract: transforms the bare base point R40/R41 without chamfer or pass offsets and
        /// moves only X, then returns Y to the grinding position. R36 is still loaded because the X
        /// that SubrKt computes depends on Z.
        /// </summary>
        private void CncZkoseniOdjezdXY(IToothParameters parameters)
        {
            PridejRadek("R36=R40  R37=R41");

            KinematicTr();

            PridejRadek("G0 X(R37)"); 
            PridejRadek("G0 Y({0}-{1:PS}/2)", Machine.TpGrindPosY, Machine.RpActTloustkaTela);   
        } //CncZkoseniOdjezdXY 

        /// <summary>
        /// Writes the controller lines that fill R40–R48 for chamfering. R43/R44 first hold the
        /// sine and cosine of the wheel angle − 90, and R41/R42 intermediate angles. These feed
        /// R46–R48 before R40–R43 are overwritten with the base point and pass offsets, so the
        /// order of these lines must stay as it is.
        /// </summary>
        private void CncZkoseniPripravaDat(ShapeBase shape)
        {
            // Chamfer depth over width as doubles. Width 0 with a positive depth gives an infinite
            // ratio and an angle of π/2 rather than an exception; 0/0 gives NaN. Depth 0.5 and
            // width 1 give atan 0.5 ≈ 26.57°.
            double pomerPolomeru = shape.Parameters.HloubkaZkoseni / shape.Parameters.SirkaZkoseni;
            double polomerBrusu = shape.Parameters.PolomerBrusu;
            double polomerBrusu2 = shape.Parameters.PolomerBrusu2;
            double uhelNapojeni = shape.Parameters.UhelNapojeniR1R2;
            double uhelTDel = Math.Atan(pomerPolomeru);
            // The back angle is negated into radians and uhelTyluRad2 is the positive angle, so
            // their cosines match and their sines differ in sign.
            double uhelTyluRad = -Math.PI * shape.Parameters.UhelTylu / 180;
            double uhelTyluRad2 = -uhelTyluRad;
            double cosUhelTDel = Math.Cos(uhelTDel);
            double sinUhelTDel = Math.Sin(uhelTDel);
            double cosUhelBruRad = Math.Cos(uhelTyluRad);
            double sinUhelBruRad = Math.Sin(uhelTyluRad);
            double cosUhelBruRad2 = Math.Cos(uhelTyluRad2);
            double sinUhelBruRad2 = Math.Sin(uhelTyluRad2);


            // The comparison of UhelNapojeniR1R2 with the wheel angle runs on the controller, so
            // exactly one of these two lines sets R40. It is half the wheel diameter minus
            // PolomerBrusu2, or below the angle, minus PolomerBrusu and (PolomerBrusu2 −
            // PolomerBrusu)·COS(wheel angle − UhelNapojeniR1R2).
            PridejRadek("IF ({0:PS}>={1}) THEN R40={2}*0.5-{3:PS}",
                uhelNapojeni, Machine.TpGrWhAngle, Machine.TpGrWhDiam, polomerBrusu2);

            PridejRadek("IF ({0:PS}< {1}) THEN R40={2}*0.5-{3:PS}-{4:PS}*COS({1}-{0:PS})",
            uhelNapojeni, Machine.TpGrWhAngle, Machine.TpGrWhDiam, polomerBrusu, polomerBrusu2 - polomerBrusu);

            PridejRadek("R43=SIN({0}-90)", Machine.TpGrWhAngle);

            PridejRadek("R44=COS({0}-90)", Machine.TpGrWhAngle);

            // Angle terms are written rounded to four decimals and PolomerBrusu2 to two (F4/F2),
            // so the controller works with these rounded values.
            PridejRadek("R41=ASIN(-{0:F4}*(R43*{1:F4}+R44*{2:F4}))", cosUhelTDel, sinUhelBruRad, cosUhelBruRad);

            PridejRadek("R42=180-ASIN({0:F4}/COS(R41))", sinUhelTDel);

            PridejRadek("R46={0:F2}*({1:F4}-(R44*COS(R42)*COS(R41)+R43*SIN(R41)))-R40*(R44*(1+COS(R42)))",  polomerBrusu2, sinUhelBruRad2);

            PridejRadek("R48=-SIN(R42)*({0:F2}*COS(R41)+R40)",polomerBrusu2);

            PridejRadek("R47=-{0:F2}*({1:F4}+(-R43*COS(R42)*COS(R41)+R44*SIN(R41)))+R40*(R43*(1+COS(R42)))", polomerBrusu2, cosUhelBruRad2);

            // Chamfer base point: GrotStart when the tool path ends near the face, otherwise the
            // last programmed point PosledniBod; both get the controller offsets R2/R3, as InTooth
            // moves do.
            if (shape.ToolTrajectoryEndsNearFace)
            { 
                PridejRadek("R40={0:PS}+R2 R41={1:PS}+R3", shape.GrotStart.X, shape.GrotStart.Y);
            }
            else
            {
                 PridejRadek("R40={0:PS}+R2 R41={1:PS}+R3", PosledniBod.X, PosledniBod.Y);
            }

            // With more than one pass, R5 is set, the first-pass offsets are the full increments,
            // and the GOTO two line numbers ahead skips the zeroing line. With a single pass
            // R42/R43 become 0.
            using (OtevriBlok("IF !(" + Machine.RpActPocetPrujezdu + ">1) THEN GOTO {0}"))
            {
                PridejRadek("R5=1 R42={0:PS} R43={1:PS}", shape.Parameters.InkrementZ, shape.Parameters.InkrementX);
                PridejRadek("GOTO {0}", CisloRadku+2);

            }
            PridejRadek("R42=0 R43=0");

        } //CncZkoseniPripravaDat

        /// <summary>
        /// Finds the arc center and angles in C#. The chord runs along a local x axis from oldPos;
        /// the center sits halfway along it and ±sqrt(r² − chord²/4) across, then is rotated by the
        /// chord angle and shifted by oldPos. u1 is the start angle seen from the center and u2 the
        /// signed sweep. Example: (0,0) to (2,0), r = √2, dir 1 gives center (1,1), u1 = 5π/4 and
        /// u2 = π/2, ending at 7π/4, which is (2,0).
        /// </summary>
        private void CircleRC(in Point2D oldPos, in Point2D pos, double radius, int dir,
           out double sx, out double sy, out double u1, out double u2)
        {
            //Vrací souřadnici středu kružnice, do kterého vstupují v tomto pořadí souřadnice předchozí
            //x-ová a y-ová poloha frézy, znaménko radiu a X-ová a Y-ová poloha konce pohybu. 
            //Směr pohybu a velikost radia mohou být libolovné.
            //Subrutina pro výpočet parametrů kružnice na straně stroje
            double x, y;
            double xx = 0;
            double yy = 0;
            double uu10 = 0;
            double deltax = pos.X - oldPos.X;
            double deltay = pos.Y - oldPos.Y;
            double total = Math.Sqrt(deltax * deltax + deltay * deltay);
            double r = Math.Abs(radius);


            u1 = 0;
            u2 = 0;
            // Radius 0 returns the start point as center, with both angles 0.
            if (r == 0f)
            {
                sx = oldPos.X;
                sy = oldPos.Y;
                return;
            } //if

            double r2andhalfchord = (r * r) - (total * total / 4);
            // A radius shorter than half the chord cannot reach the end point, so it is raised to
            // half the chord and the arc becomes a half circle. (0,0)→(2,0) with r 0.5 uses r 1
            // and sweep π.
            if (r2andhalfchord < 0)
            {
                r = total / 2;
                r2andhalfchord = 0;
            } //if

            double halfchord = Math.Sqrt(r2andhalfchord);
            double sweep = 2 * Math.Asin(total / (2 * r));


            // dir −1 puts the center on the negative local side and makes the sweep negative, so
            // angles decrease from u1; dir 1 mirrors both, so angles increase. Any other dir
            // leaves xx and yy at 0, so the center is oldPos and u1 is the chord angle.
            switch (dir)
            {
                case -1:
                    //ccw
                    xx = total / 2;
                    yy = -halfchord;
                    uu10 = (Math.PI / 2) + sweep / 2;
                    sweep = sweep * -1;
                    break;
                case 1:
                    //cw
                    xx = total / 2;
                    yy = halfchord;
                    uu10 = (3 * Math.PI / 2) - sweep / 2;
                    break;
            } //switch

            double angle = Math.Atan2(deltay, deltax);
            x = (xx * Math.Cos(angle)) - (yy * Math.Sin(angle)) + oldPos.X;
            y = (xx * Math.Sin(angle)) + (yy * Math.Cos(angle)) + oldPos.Y;
            sx = x;
            sy = y;
            u1 = uu10 + angle;
            u2 = sweep;
        } //CircleRC

        /// <summary>
        /// SubrKt converts R36/R37 in place, so callers load both right before this CALL.
        /// </summary>
        private void KinematicTr()
        {
            PridejRadek($"CALL {C_CALL_KT}");
        } //KinematicTr

        /// <summary>
        /// Writes a rapid move to pos. InTooth adds the controller offsets R2/R3 to pos; other
        /// modes use pos as it is. Ax_Z, Ax_X and Ax_ZX pick the axis words after G0, and add is
        /// appended verbatim. PosledniBod stores pos without R2/R3, even when only one axis moved,
        /// and later arcs and chamfering start from it.
        /// </summary>
        public override void LineG0(ShapeBase.AxList axes, ShapeBase.MoveMode mode,
            Point2D pos, string add)
        {
            if (mode == ShapeBase.MoveMode.InTooth)
            {
                // PSZ and PSX take the Z and X parts of the same point through the formatter.
                PridejRadek("R36={0:PSZ}+R2 R37={0:PSX}+R3", pos);
            }
            else
            {
                PridejRadek("R36={0:PSZ} R37={0:PSX}", pos);
            } //if

            KinematicTr();

            string cmd = "G0";
            switch (axes)
            {
                case ShapeBase.AxList.Ax_Z:
                case ShapeBase.AxList.Ax_ZX:
                    cmd = cmd + " Z(R36)";
                    break;
            } //switch

            // A separate switch lets Ax_ZX append both words, Z before X.
            switch (axes)
            {
                case ShapeBase.AxList.Ax_X:
                case ShapeBase.AxList.Ax_ZX:
                    cmd = cmd + " X(R37)";
                    break;
            } //switch

            cmd = cmd + add;
            PridejRadek(cmd);
            PosledniBod = new Point2D(pos.X, pos.Y);
        } //LineG0

        /// <summary>
        /// Same as LineG0 but with G1; an F word is written only for a feed greater than 0, so 0 or
        /// a negative feed writes none.
        /// </summary>
        public override void LineG1(ShapeBase.AxList axes, ShapeBase.MoveMode mode,
            Point2D pos, double feed, string add)
        {
            if (mode == ShapeBase.MoveMode.InTooth)
            {
                PridejRadek("R36={0:PSZ}+R2 R37={0:PSX}+R3", pos);
            }
            else
            {
                PridejRadek("R36={0:PSZ} R37={0:PSX}", pos);
            } //if

            KinematicTr();

            string cmd = "G1";
            switch (axes)
            {
                case ShapeBase.AxList.Ax_Z:
                case ShapeBase.AxList.Ax_ZX:
                    cmd = cmd + " Z(R36)";
                    break;
            } //switch

            switch (axes)
            {
                case ShapeBase.AxList.Ax_X:
                case ShapeBase.AxList.Ax_ZX:
                    cmd = cmd + " X(R37)";
                    break;
            } //switch

            if (feed > 0)
            {
                cmd = cmd + string.Format(CncFormatter.Instance, " {0:FD}", feed);
            } //if

            cmd = cmd + add;
            PridejRadek(cmd);
            PosledniBod = new Point2D(pos.X, pos.Y);
        } //LineG1

        /// <summary>
        /// Writes the arc from PosledniBod to pos as data for the 4800 subroutine, which replaces
        /// it with G1 chords. A positive feed is clamped to VMinMmM..VMaxMmM before it is written.
        /// A feed of 0 or less writes no feed and puts add before G64 instead.
        /// </summary>
        public override void ArcG2(ShapeBase.MoveMode mode, Point2D pos,
            double r, double feed, string add)
        {
            double feedValidated = feed;

            if (feed < Machine.VMinMmM)
            {
                feedValidated = Machine.VMinMmM;
            } //if

            if (feed > Machine.VMaxMmM)
            {
                feedValidated = Machine.VMaxMmM;
            } //if
            // dir −1 gives a negative sweep, so the subroutine steps the angle downward.
            CircleRC(PosledniBod, pos, r, -1,
                out double sx, out double sy, out double u1, out double u2);
            // CircleRC raises a radius shorter than half the chord; the machine gets the same one.
            if (Math.Abs(r) < Point2D.Distance(PosledniBod, pos) / 2)
                r = Point2D.Distance(PosledniBod, pos) / 2;

            if (feed > 0)
            {
                PridejRadek("{0:FD} G64", feedValidated);
            }
            else
            {
                PridejRadek(add + " G64");
            } //if
            // R30/R31 hold the center, R32 the radius, R33/R34 the start and end angles in
            // degrees, R35 the step. (0,0)→(2,0), r 1 gives R33 180, R34 0, R35 ≈ 16.22; the
            // subroutine then makes 11 chords down to about 1.58° and a last move to 0°.
            PridejRadek("R30={0:PS} R31={1:PS} R32={2:PS} R33={3:PS} R34={4:PS} R35={5:PS}",
                sx, sy, r, u1*180/Math.PI, (u1+u2) * 180 / Math.PI, 2*Math.Acos(1-C_G23_INTP_ERR/r) * 180 / Math.PI);
            // The subroutine adds R2/R3 to every arc point.
            PridejRadek($"CALL {C_CALL_G2}");
            PosledniBod = new Point2D(pos.X, pos.Y);
        } //ArcG2

        /// <summary>
        /// Mirror of ArcG2 with dir 1 in CircleRC, so u2 is positive and the 4900 subroutine steps
        /// the angle upward until it passes R34.
        /// </summary>
        public override void ArcG3(ShapeBase.MoveMode mode, Point2D pos, double r, double feed, string add)
        {
            double feedValidated = feed;

            if (feed<Machine.VMinMmM)
            {
                feedValidated = Machine.VMinMmM;
            } //if

            if (feed > Machine.VMaxMmM)
            {
                feedValidated = Machine.VMaxMmM;
            } //if

            CircleRC(PosledniBod, pos, r, 1,
                out double sx, out double sy, out double u1, out double u2);
            // CircleRC raises a radius shorter than half the chord; the machine gets the same one.
            if (Math.Abs(r) < Point2D.Distance(PosledniBod, pos) / 2)
                r = Point2D.Distance(PosledniBod, pos) / 2;

            if (feed > 0)
            {
                PridejRadek("{0:FD} G64", feedValidated);
            }
            else
            {
                PridejRadek(add + " G64");
            } //if

            PridejRadek("R30={0:PS} R31={1:PS} R32={2:PS} R33={3:PS} R34={4:PS} R35={5:PS}",
                 sx, sy, r, u1 * 180 / Math.PI, (u1 + u2) * 180 /Math.PI,
                 2 * Math.Acos(1 - C_G23_INTP_ERR / r)*180/Math.PI);
            PridejRadek($"CALL {C_CALL_G3}");

            PosledniBod = new Point2D(pos.X, pos.Y);
        } //ArcG3

        //----------------------------------
        private void SubrKt()
        {
            //nastavení globální proměnné pro řádek
            CisloRadku = C_CALL_KT;

            // Body of CALL 4700. X is first corrected by TpXbyZ100 per 100 of Z (TpXbyZ100 = 1 and
            // Z = 100 add 1 to X), then divided by COS of the wheel angle, and Z is reduced by the
            // new X times SIN of that angle. CisloRadku was set to the label first so these lines
            // start at the number that KinematicTr calls.
            PridejRadek("R37=R37+R36*{0}*0.01", Machine.TpXbyZ100);
            PridejRadek("R37=R37/COS({0}) R36=R36-R37*SIN({0})",
                Machine.TpGrWhAngle);
            PridejRadek("RETURN");
        } //SubrKt


        /// <summary>
        /// Body of CALL 4800. The line at the label steps R33 down by R35, so the start point is
        /// not cut again. While R33 stays at or above R34 a chord is cut to that angle and the loop
        /// repeats; otherwise control jumps to the exact end angle R34, so the arc ends on its
        /// target point.
        /// </summary>
        private void SubrG2ByG1()
        {
            int grindCircleRepeatLabel = CisloRadku = C_CALL_G2;
            Komentar("G2 by G1");
            PridejRadek("R33=R33-R35");

            // +6 reaches the end-point R36 line: the five lines in between include the CALL
            // written by KinematicTr, so any line added inside the loop changes the offset.
            PridejRadek("IF (R33<R34) THEN GOTO {0}", CisloRadku+6);
            PridejRadek("R36=R30+R32*COS(R33)+R2");
            PridejRadek("R37=R31+R32*SIN(R33)+R3");

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37)");

            PridejRadek("GOTO {0}", grindCircleRepeatLabel);

            PridejRadek("R36=R30+R32*COS(R34)+R2");
            PridejRadek("R37=R31+R32*SIN(R34)+R3");

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37)");

            PridejRadek("RETURN");
        }



        /// <summary>
        /// Body of CALL 4900, the mirror of the 4800 loop: R33 grows by R35 and the loop exits to
        /// the end angle once R33 passes R34; the same +6 offset applies.
        /// </summary>
        private void SubrG3ByG1()
        {
            int grindCircleRepeatLabel = CisloRadku = C_CALL_G3;
            Komentar("G3 by G1");
            PridejRadek("R33=R33+R35");

            PridejRadek("IF (R33>R34) THEN GOTO {0}", CisloRadku + 6);
            PridejRadek("R36=R30+R32*COS(R33)+R2");
            PridejRadek("R37=R31+R32*SIN(R33)+R3");

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37)");

            PridejRadek("GOTO {0}", grindCircleRepeatLabel);

            PridejRadek("R36=R30+R32*COS(R34)+R2");
            PridejRadek("R37=R31+R32*SIN(R34)+R3");

            KinematicTr();
            PridejRadek("G1 Z(R36) X(R37)");

            PridejRadek("RETURN");
        }

        /// <summary>
        /// Writes the three subroutine bodies, each renumbering CisloRadku to its label, and these
        /// are the targets of the CALL lines that the move, arc and chamfer methods write.
        /// </summary>
        public override void PomocnePodprogramy()
        {
            SubrKt();
            SubrG2ByG1();
            SubrG3ByG1();
        } //PomocnePodprogramy
        #endregion

    } //class CncLinesNbs300
} //ToothDesigner.ToothShapes
