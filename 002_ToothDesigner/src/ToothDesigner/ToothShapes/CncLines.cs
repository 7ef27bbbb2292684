namespace ToothDesigner.ToothShapes
{
    using System;
    using System.Collections.Generic;
    using CncView.Geometry;
    using ToothDesigner.Machines;
    /// <summary>
    /// Collects the numbered lines of a CNC program and writes its sections; the machines with a
    /// Y axis derive from it.
    /// </summary>
    internal class CncLines
    {
        /// <summary>
        /// Start of the tooth cycle; Konec jumps back here, and the main program lines before the
        /// tooth feed must stay below the 50 that GenerateCncProgram sets after it.
        /// </summary>
        private const int C_PAS = 20;
        private const int C_CALL_PROMAZ = 900;
        private const int C_CALL_PODEJ = 2000;
        private const int C_CALL_OROV = 3000;
        private const int C_CALL_MAZ_OROV = 3500;
        private const int C_CALL_PAR_BRUS = 5000;
        private const int C_CALL_PAR_ZUB = 5100;
        private const int C_NAJIZDENI = 6000;
        /// <summary>
        /// Number of the machine's own dressing program, called with CALL%.
        /// </summary>
        private const int C_PRG_OROV = 990;

        private readonly List<string> _lines = new List<string>();
        //-------------------------------------------------------
        #region Public methods
        //-------------------------------------------------------
        public CncLines(IMachine machine)
        {
            Machine = machine;
            CisloRadku = 1;
        } //CncLines

        public IMachine Machine { get; }

        /// <summary>
        /// Number the next line gets.
        /// </summary>
        public int CisloRadku { get; set; }

        /// <summary>
        /// Off while the blade is fed, so the feed arc keeps its fixed feed; on for grinding,
        /// where arc feeds are held within the machine's range.
        /// </summary>
        public bool FeedModificationEnabled { get; set; }

        /// <summary>
        /// Last target point of a move, without the R2/R3 shift.
        /// </summary>
        public Point2D PosledniBod { get; protected set; }

        public string GetCncCode()
        {
            return string.Join("\r\n", _lines) + "\r\n";
        } //GetCncCode

        /// <summary>
        /// Program number and name; the only line without a number.
        /// </summary>
        public void PrvniRadek(int cisloProgramu, string nazev)
        {
            _lines.Add($"%{cisloProgramu} {Machine.OpenCom}{nazev}{Machine.CloseCom}");
        } //PrvniRadek

        /// <summary>
        /// Writes a numbered line; with arguments the text is a format read through CncFormatter.
        /// </summary>
        public void PridejRadek(string format, params object[] args)
        {
            PridejText(args.Length == 0 ? format : string.Format(CncFormatter.Instance, format, args));
        } //PridejRadek

        public void Komentar(string text)
        {
            PridejText(Machine.OpenCom + text + Machine.CloseCom);
        } //Komentar

        /// <summary>
        /// Writes the line now with {0} unfilled; disposing the block fills {0} with the number of
        /// the line after the block.
        /// </summary>
        public CncLineBlock OtevriBlok(string text)
        {
            var block = new CncLineBlock(this, text, _lines.Count, CisloRadku);
            PridejText(text);
            return block;
        } //OtevriBlok

        public void ReplaceLine(int index, int lineNumber, string text)
        {
            _lines[index] = "N" + lineNumber + " " + text;
        } //ReplaceLine

        public void ZnackaKonceSouboru()
        {
            _lines.Add("~");
        } //ZnackaKonceSouboru

        /// <summary>
        /// Start of the main program: wheel and tooth parameters, axes out, counters set.
        /// </summary>
        public void Zacatek(IToothParameters parameters, int prvniPostrk, double zMin)
        {
            PridejRadek("CALL {0}", C_CALL_PAR_BRUS);
            PridejRadek("CALL {0}", C_CALL_PAR_ZUB);
            PridejRadek("M60");
            PridejRadek("G53 T0 G0 X(HLIMIT(X))");
            PridejRadek("G55 T2 G0 Z{0:PS}", parameters.Roztec + 1);
            PridejRadek("G55 T2 G0 X0");
            // R1 counts the teeth still to grind after this one; R6 marks the first pass.
            PridejRadek("R1={0}-1 R6={1} R4=1 R10=0", Machine.RpActTeethToDo, prvniPostrk);
            PridejRadek("M80");
        } //Zacatek

        public void ZacatekCyklu()
        {
            CisloRadku = C_PAS;
            Komentar(" Tooth cycle begin ");
        } //ZacatekCyklu

        public void SpusteniVretena(IToothParameters parameters)
        {
            // 19098 = 60000/pi turns the cutting speed in m/s into turns per minute of the wheel
            // diameter in mm.
            PridejRadek("M3 S({0:SP}*19098/{1})", parameters.MsBrusu, Machine.TpGrWhDiam);
        } //SpusteniVretena

        public void SpusteniChlazeni(IToothParameters parameters)
        {
            if (parameters.ZapnoutChl)
            {
                PridejRadek("M13");
            } //if
        } //SpusteniChlazeni

        /// <summary>
        /// Feeds the blade by one pitch with the feed finger (T2): along the blade circle when
        /// BIN(520) is set, otherwise straight.
        /// </summary>
        public void PodejZub(ShapeBase shape, IToothParameters parameters, Point2D start, double zMin)
        {
            Komentar("New " + parameters.ProgramName);
            PridejRadek("M62 G55 T2 G60");
            // The two jumps overlap, so the blocks are closed by hand: the circle skips to the
            // straight feed, and the circle's end skips past it.
            var naRovnePodani = OtevriBlok("IF !BIN(520) THEN GOTO {0}");
            // The finger starts on the blade circle of radius PrumerKotouce/2-1, one pitch plus
            // 1 mm away, and follows the circle back to zero.
            var z0 = parameters.Roztec + 1;
            var r = parameters.PrumerKotouce / 2 - 1;
            var uhel = z0 / r;
            PridejRadek("G0 Z{0:PS} X{1:PS}", z0, 0.0);
            PridejRadek("G0 Z{0:PS} X{1:PS}", r * Math.Sin(uhel), -r * (1 - Math.Cos(uhel)));
            PridejRadek("M61 M43");
            PridejRadek("G3 Z{0:PS} X{1:PS} RC{2:R} {3:FD}", 0.0, 0.0, r, 5000.0);
            var zaRovnePodani = OtevriBlok("GOTO {0}");
            naRovnePodani.Dispose();
            PridejRadek("G0 X0 Z((R6+1)*{0:PS}+1)", parameters.Roztec);
            PridejRadek("M61 M43");
            PridejRadek("G0 X0 Z(R6*{0:PS})", parameters.Roztec);
            zaRovnePodani.Dispose();
            PridejRadek("M63");
            PridejRadek("TI 0.001*{0}", Machine.TpClampingTime);
            PridejRadek("M60 M41 R6=0");
            Komentar("-----------------");
        } //PodejZub

        /// <summary>
        /// Start of the grinding passes; returns the line number the repeats jump back to.
        /// </summary>
        public int CyklusZubuPred(IToothParameters parameters)
        {
            CncYDoPosBrouseni(parameters);
            // R2 and R3 shift every move in the tooth; each further pass lowers them.
            PridejRadek("G54 T1 R2=R8 R3=R9");
            if (parameters.PocetPrujezdu > 1)
            {
                PridejRadek("R5={0}", parameters.PocetPrujezdu - 1);
            } //if

            var zacatek = CisloRadku;
            Komentar("Grind " + parameters.ProgramName);
            return zacatek;
        } //CyklusZubuPred

        /// <summary>
        /// End of the grinding passes: BIN(512) grinds the tooth again, and each further pass
        /// lowers R2 and R3 by the increments.
        /// </summary>
        public void CyklusZubuPo(ShapeBase shape, IToothParameters parameters, int zacatek, Point2D posun)
        {
            PridejRadek("IF BIN(512) THEN GOTO {0}", zacatek);
            if (parameters.PocetPrujezdu > 1)
            {
                using (OtevriBlok("GOTO {0} !R5"))
                {
                    PridejRadek("R2=R2-{0:PS} R3=R3-{1:PS}", parameters.InkrementZ, parameters.InkrementX);
                    PridejRadek("GOTO {0}", zacatek);
                } //using block
            } //if

            Komentar("-----------------");
        } //CyklusZubuPo

        /// <summary>
        /// Chamfer of the tooth sides; only machines with a Y axis write one.
        /// </summary>
        public virtual void Zkoseni(ShapeBase shape)
        {
        } //Zkoseni

        /// <summary>
        /// Moves Y to the grinding position; only machines with a Y axis have one.
        /// </summary>
        public virtual void CncYDoPosBrouseni(IToothParameters parameters)
        {
        } //CncYDoPosBrouseni

        /// <summary>
        /// Cuts the burr at the grot: rapid to its start, feed along it, rapid back up in X.
        /// </summary>
        public void IsoKodSrazeniGrotu(Point2D grotStart, Point2D grotEnd, double feed, Point2D posun)
        {
            Komentar("Laepphase");
            LineG0(ShapeBase.AxList.Ax_ZX, ShapeBase.MoveMode.InTooth, grotStart + posun, "");
            LineG1(ShapeBase.AxList.Ax_ZX, ShapeBase.MoveMode.InTooth, grotEnd + posun, feed, "");
            LineG0(ShapeBase.AxList.Ax_X, ShapeBase.MoveMode.InTooth, new Point2D(grotEnd.X, grotStart.Y) + posun, "");
            Komentar("-----------------");
        } //IsoKodSrazeniGrotu

        /// <summary>
        /// Takes the wheel up out of the gullet before the next feed; a path that ended at the
        /// back then goes over the tooth back to its lowest Z.
        /// </summary>
        public void AkcePoNabrouseni(IToothParameters parameters, bool konecUCela, double zMin)
        {
            LineG0(ShapeBase.AxList.Ax_X, ShapeBase.MoveMode.InTooth,
                new Point2D(PosledniBod.X, parameters.Najezd), "");
            if (!konecUCela)
            {
                LineG0(ShapeBase.AxList.Ax_Z, ShapeBase.MoveMode.InTooth, new Point2D(zMin, parameters.Najezd), "");
            } //if
        } //AkcePoNabrouseni

        /// <summary>
        /// End of the main program: counters, the tooth loop, oiling and dressing, axes out.
        /// </summary>
        public void Konec(IToothParameters parameters, double zMin)
        {
            if (parameters.SnizeniSudychEn)
            {
                PridejRadek("R4=(R4^1)");
            } //if

            // 99999 teeth or more keeps R1 at 1, so the loop never ends.
            if (parameters.PocetZubu >= 99999)
            {
                PridejRadek("R1=1");
            } //if

            PridejRadek("M80");
            // From 100 teeth on, oiling and dressing are checked on every tooth; with fewer they
            // run once after the loop.
            if (parameters.PocetZubu >= 100)
            {
                PridejRadek("CALL {0}", C_CALL_MAZ_OROV);
            } //if

            PridejRadek("GOTO {0} R1", C_PAS);
            if (parameters.PocetZubu < 100)
            {
                PridejRadek("CALL {0}", C_CALL_MAZ_OROV);
            } //if

            PridejRadek("G53 T0 G0 X(HLIMIT(X))");
            PridejRadek("M5 M15 M62");
            PridejRadek("M30");
        } //Konec

        public void PodprogramPodaniZubu(ShapeBase shape, IToothParameters parameters, Point2D start, double zMin)
        {
            CisloRadku = C_CALL_PODEJ;
            PodejZub(shape, parameters, start, zMin);
            PridejRadek("M17");
        } //PodprogramPodaniZubu

        public void PodprogramPromazani(IToothParameters parameters, double zMin)
        {
            CisloRadku = C_CALL_PROMAZ;
            Komentar("Oiling movement");
            PridejRadek("G53 T0 G60");
            PridejRadek("G0 X(HLIMIT(X))");
            PridejRadek("G0 Z(LLIMIT(Z))");
            PridejRadek("G0 Z(HLIMIT(Z))");
            PridejRadek("R200=0");
            PridejRadek("G55 T2 G0 Z{0:PS}", parameters.Roztec + 1);
            PridejRadek("M17");
            Komentar("-----------------");
        } //PodprogramPromazani

        /// <summary>
        /// Calls the machine's dressing program; without a dresser nothing is written.
        /// </summary>
        public void PodprogramOrovnani(IToothParameters parameters, double zMin)
        {
            if (!Machine.Orovnavac)
            {
                return;
            } //if

            CisloRadku = C_CALL_OROV;
            PridejRadek("CALL% {0}", C_PRG_OROV);
            PridejRadek("M17");
            Komentar("-----------------");
        } //PodprogramOrovnani

        /// <summary>
        /// Oils once R200 reaches the oiling period and dresses once R201 reaches the dressing
        /// period; a period of zero or less turns the action off.
        /// </summary>
        public void PodprogramMazaniAOrovnani(IToothParameters parameters, double zMin)
        {
            CisloRadku = C_CALL_MAZ_OROV;
            Komentar("Call Oiling and dressing");
            PridejRadek("IF (R200>={0})&&({0}>0) THEN CALL {1}", Machine.TpOilingPeriod, C_CALL_PROMAZ);
            if (Machine.Orovnavac)
            {
                using (OtevriBlok("IF (R201<" + Machine.TpDressingPeriod + ")||(" + Machine.TpDressingPeriod + "<=0) THEN GOTO {0}"))
                {
                    PridejRadek("R12={0}", Machine.TpDressingDeltaR);
                    PridejRadek("CALL {0}", C_CALL_OROV);
                    PridejRadek("G55 T2 G0 Z{0:PS}", parameters.Roztec + 1);
                    // Coolant goes on again after dressing.
                    SpusteniChlazeni(parameters);
                } //using block
            } //if

            PridejRadek("M17");
            Komentar("-----------------");
        } //PodprogramMazaniAOrovnani

        /// <summary>
        /// Subroutines that the moves call; the base moves need none.
        /// </summary>
        public virtual void PomocnePodprogramy()
        {
        } //PomocnePodprogramy

        /// <summary>
        /// Stops the program when the wheel on the machine differs from the one the path was
        /// computed with.
        /// </summary>
        public void PodprogramNastaveniParametruBrusu(IToothParameters parameters)
        {
            CisloRadku = C_CALL_PAR_BRUS;
            Komentar("Grinding wheel parameters");
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone radius !\"", Machine.TpToolRadius1, parameters.PolomerBrusu);
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone rad. 2 !\"", Machine.TpToolRadius2, parameters.PolomerBrusu2);
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone angle R1R2 !\"", Machine.TpUhelNapojeniR1R2, parameters.UhelNapojeniR1R2);
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone width !\"", Machine.TpGrWhWidth, parameters.TloustkaBrusu);
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone angle 0 !\"", Machine.TpGrWhShapeAngle0, parameters.UhelNabehu);
            PridejRadek("IF ({0}!={1:PS}) THEN ERROR\"Wrong stone angle 1 !\"", Machine.TpGrWhShapeAngle1, parameters.UhelVybehu);
            PridejRadek("M17");
        } //PodprogramNastaveniParametruBrusu

        /// <summary>
        /// Sets the machine's registers for this tooth: passes, burr cut, blade thickness, kerf and
        /// the teeth to grind.
        /// </summary>
        public void PodprogramNastaveniParametruZubu(IToothParameters parameters)
        {
            CisloRadku = C_CALL_PAR_ZUB;
            Komentar("Tooth parameters");
            PridejRadek("{0}={1} {2}={3}", Machine.RpActPocetPrujezdu, parameters.PocetPrujezdu,
                Machine.RpActOdjehleniOnOff, parameters.Odjehleni != 0 ? 1 : 0);
            PridejRadek("{0}={1:PS} {2}={3:PS}", Machine.RpActTloustkaTela, parameters.TloustkaTela,
                Machine.RpActReznaSpara, parameters.ReznaSpara);
            PridejRadek("{0}={1}", Machine.RpActTeethToDo, parameters.PocetZubu);
            PridejRadek("M17");
        } //PodprogramNastaveniParametruZubu

        /// <summary>
        /// Subroutine that brings the wheel from the approach point onto the face.
        /// </summary>
        public void FragmentNajizdeniZubu(ShapeBase shape, IToothParameters parameters)
        {
            CisloRadku = C_NAJIZDENI;
            Komentar("Tooth approach");
            LineG0(ShapeBase.AxList.Ax_ZX, ShapeBase.MoveMode.InTooth, shape.NajizdeniStart, "");
            LineG1(ShapeBase.AxList.Ax_ZX, ShapeBase.MoveMode.InTooth, shape.CeloStart, shape.FeedNormal, "");
            PridejRadek("M17");
        } //FragmentNajizdeniZubu

        /// <summary>
        /// Rapid move; InTooth points are shifted by R2 and R3.
        /// </summary>
        public virtual void LineG0(ShapeBase.AxList axes, ShapeBase.MoveMode mode, Point2D pos, string add)
        {
            PridejText("G0" + Osy(axes, mode, pos) + add + " G60");
            PosledniBod = pos;
        } //LineG0

        /// <summary>
        /// Linear move; the feed is written only when above zero.
        /// </summary>
        public virtual void LineG1(ShapeBase.AxList axes, ShapeBase.MoveMode mode, Point2D pos, double feed, string add)
        {
            PridejText("G1" + Osy(axes, mode, pos) + Posuv(feed) + add + " G64");
            PosledniBod = pos;
        } //LineG1

        public virtual void ArcG2(ShapeBase.MoveMode mode, Point2D pos, double r, double feed, string add)
        {
            Oblouk("G2", mode, pos, r, feed, add);
        } //ArcG2

        public virtual void ArcG3(ShapeBase.MoveMode mode, Point2D pos, double r, double feed, string add)
        {
            Oblouk("G3", mode, pos, r, feed, add);
        } //ArcG3
        #endregion

        //-------------------------------------------------------
        #region Private methods
        //-------------------------------------------------------
        private void PridejText(string text)
        {
            _lines.Add("N" + CisloRadku + " " + text);
            CisloRadku++;
        } //PridejText

        private static string Osy(ShapeBase.AxList axes, ShapeBase.MoveMode mode, Point2D pos)
        {
            var posun = mode == ShapeBase.MoveMode.InTooth;
            var text = "";
            if (axes != ShapeBase.AxList.Ax_X)
            {
                text += string.Format(CncFormatter.Instance, " Z{0:PSZ}", pos) + (posun ? "+R2" : "");
            } //if

            if (axes != ShapeBase.AxList.Ax_Z)
            {
                text += string.Format(CncFormatter.Instance, " X{0:PSX}", pos) + (posun ? "+R3" : "");
            } //if

            return text;
        } //Osy

        private static string Posuv(double feed)
        {
            return feed > 0 ? string.Format(CncFormatter.Instance, " {0:FD}", feed) : "";
        } //Posuv

        /// <summary>
        /// With feed modification on, the feed is held within the machine's range, which the
        /// controller requires.
        /// </summary>
        private void Oblouk(string g, ShapeBase.MoveMode mode, Point2D pos, double r, double feed, string add)
        {
            if (FeedModificationEnabled)
            {
                feed = Math.Min(Math.Max(feed, Machine.VMinMmM), Machine.VMaxMmM);
            } //if

            PridejText(g + Osy(ShapeBase.AxList.Ax_ZX, mode, pos)
                + string.Format(CncFormatter.Instance, " RC{0:R}", r) + Posuv(feed) + add + " G64");
            PosledniBod = pos;
        } //Oblouk
        #endregion

    } //class CncLines
} //ToothDesigner.ToothShapes
