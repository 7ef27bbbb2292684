/*
 * Holds grinding-tool parameter sets and the containers that copy them out of a two-dimensional
 * table indexed by level and tooth number. ToothParSet keeps a fixed group of numeric parameters
 * plus shape, name and blade flag, filled either from a RenraFen instance or from another set.
 * LevelParArray and AllParArray turn a ToothParSet[,] into nested arrays of fresh copies, one
 * LevelParArray per first-dimension index. VarioPar copies only the entries a VarioTooth lists and
 * keeps their table coordinates alongside. CncLines collects generated text lines together with a
 * line counter and step that callers advance themselves.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

using Geometry2D;
using XyzDrawingNs;
using Modbus.Device;



namespace RenraFen
{
    /// <summary>
    /// Flat, value-only parameter record: every member is a double, bool, enum or string, so a copy
    /// made field by field shares no mutable state with its source.
    /// </summary>
    public class ToothParSet {
        public double P01;      // 	Roztec zubu
	    public double P02;      // 	Hloubka zubové mezery
	    public double P03;      // 	Úhel čela řezací části
	    public double P04;      // 	Délka čela řezací části
	    public double P05;      // 	Radius hlavy (M1)
	    public double P06;      // 	Délka paty - zaokouleni zaoblení
	    public double P07;      // 	Radius paty (M2)
	    public double P08;      // 	Radius (M3)	
	    public double P09;      // 	Délka chvostu 
	    public double P10;      // 	Úhel řezací hrany
	    public double P11;      // 	Metoda		(-1 to -15)
	    public double P12;      // 	Průměr kotouče
        public double P13;      // 	Fz	regular value for grind stroke
        public double P14;      //  Fz  enveloping grind stroke
        public double P18;      // 	Vzdálenost opouštění obrobku nebo odjetí od kotouče
	    public double P19;      // 	Vzdálenost Najeti k obrobku nebo nájezdu ke kotouči
	    public double P21;      // 	Počet zubů na jeden výřez
	    public double P22;      // 	Počet drážek
	    public double P23;      // 	Přísun v ose X 
	    public double P24;      // 	Přísun v ose Z
        public double P25;      // 	BPL rezervance
	    public double P26;      // 	BPL rezervance R
	    public double P27;      // 	Zapnout chlazení 0=ne, jinak ano
	    public double P28;      // 	Poloměr brusu
	    public double P29;      // 	Milisekundy brusu
        public double P30;      // 	prvni postruk TEDC timer
        public bool CircularBlade;  // circular or 1/4 sector with rounding
        /// <summary>
        /// A set built with the parameterless constructor keeps this shape and an empty name, while
        /// every P field stays 0 and CircularBlade stays false.
        /// </summary>
        public ToothShapes Shape = ToothShapes.Mivatix_L1;
        public string Name = "";
        public ToothParSet() { }
        /// <summary>
        /// Maps RenraFen properties onto the P fields with the same assignments as GetFrom, so a
        /// change to the mapping has to be made in both places or the two paths will disagree.
        /// </summary>
        public ToothParSet(RenraFen t) {
            Shape = t.Shape;
            Name = t.Name;
            P01 = t.Roztec;
            P02 = t.Hloubka;
            P03 = t.UhelCela;
            P04 = t.DelkaCela;
            P05 = t.Radius1;
            P06 = t.DelkaDna;
            P07 = t.Radius2;
            P08 = t.Radius3;
            P09 = t.DelkaTylu;
            P10 = t.UhelTylu;
            P11 = t.Metoda;
            P12 = t.PrumerKotouce;
            P13 = t.SnizeniSudych;
            P14 = t.SnizeniSudychEn;
            P18 = t.Odjehleni;
            P19 = t.Najezd;
            P21 = t.PocetZubu;
            P22 = t.PocetPrujezdu;
            P23 = t.InkrementX;
            P24 = t.InkrementZ;
            P25 = t.BplFeed;
            P26 = t.BplFeedR;
            P27 = t.ZapnoutChl;
            P28 = t.PolomerBrusu;
            P29 = t.MsBrusu;
            P30 = t.PrvniPostrk;
            CircularBlade = t.CircularBlade;
        }
        /// <summary>
        /// Copy constructor; tps must not be null, since reading tps.Shape on a null reference
        /// throws NullReferenceException.
        /// </summary>
        public ToothParSet(ToothParSet tps) {
            Shape = tps.Shape;
            Name = tps.Name;
            P01 = tps.P01;
            P02 = tps.P02;
            P03 = tps.P03;
            P04 = tps.P04;
            P05 = tps.P05;
            P06 = tps.P06;
            P07 = tps.P07;
            P08 = tps.P08;
            P09 = tps.P09;
            P10 = tps.P10;
            P11 = tps.P11;
            P12 = tps.P12;
            P13 = tps.P13;
            P14 = tps.P14;
            P18 = tps.P18;
            P19 = tps.P19;
            P21 = tps.P21;
            P22 = tps.P22;
            P23 = tps.P23;
            P24 = tps.P24;
            P25 = tps.P25;
            P26 = tps.P26;
            P27 = tps.P27;
            P28 = tps.P28;
            P29 = tps.P29;
            P30 = tps.P30;
            CircularBlade = tps.CircularBlade;
        }
        /// <summary>
        /// Copies in the direction argument to this instance, overwriting every field here; it
        /// returns nothing and creates no new object.
        /// </summary>
        public void Clone(ToothParSet tps) {
            Shape = tps.Shape;
            Name = tps.Name;
            P01 = tps.P01;
            P02 = tps.P02;
            P03 = tps.P03;
            P04 = tps.P04;
            P05 = tps.P05;
            P06 = tps.P06;
            P07 = tps.P07;
            P08 = tps.P08;
            P09 = tps.P09;
            P10 = tps.P10;
            P11 = tps.P11;
            P12 = tps.P12;
            P13 = tps.P13;
            P14 = tps.P14;
            P18 = tps.P18;
            P19 = tps.P19;
            P21 = tps.P21;
            P22 = tps.P22;
            P23 = tps.P23;
            P24 = tps.P24;
            P25 = tps.P25;
            P26 = tps.P26;
            P27 = tps.P27;
            P28 = tps.P28;
            P29 = tps.P29;
            P30 = tps.P30;
            CircularBlade = tps.CircularBlade;
        }
        /// <summary>
        /// Same mapping as the RenraFen constructor, but it refills an existing instance, so
        /// references already held to this set see the new values.
        /// </summary>
        public void GetFrom(RenraFen t) {
            Shape = t.Shape;
            Name = t.Name;
            P01 = t.Roztec;
            P02 = t.Hloubka;
            P03 = t.UhelCela;
            P04 = t.DelkaCela;
            P05 = t.Radius1;
            P06 = t.DelkaDna;
            P07 = t.Radius2;
            P08 = t.Radius3;
            P09 = t.DelkaTylu;
            P10 = t.UhelTylu;
            P11 = t.Metoda;
            P12 = t.PrumerKotouce;
            P13 = t.SnizeniSudych;
            P14 = t.SnizeniSudychEn;
            P18 = t.Odjehleni;
            P19 = t.Najezd;
            P21 = t.PocetZubu;
            P22 = t.PocetPrujezdu;
            P23 = t.InkrementX;
            P24 = t.InkrementZ;
            P25 = t.BplFeed;
            P26 = t.BplFeedR;
            P27 = t.ZapnoutChl;
            P28 = t.PolomerBrusu;
            P29 = t.MsBrusu;
            P30 = t.PrvniPostrk;
            CircularBlade = t.CircularBlade;
        }
    }
    /// <summary>
    /// One row of a ToothParSet[,] table; level records which first-dimension index the row came
    /// from.
    /// </summary>
    public class LevelParArray {
        public int level;
        public ToothParSet[] Ta;
        public LevelParArray() {}
        /// <summary>
        /// Copies row l into Ta, one new ToothParSet per second-dimension index. For a 3×5 table
        /// and l = 1, Ta gets 5 copies of p[1,0]…p[1,4]. An l outside the first dimension throws
        /// IndexOutOfRangeException, and a null cell fails inside the copy constructor.
        /// </summary>
        public LevelParArray(ToothParSet [,] p, int l) {
            level = l;
            Ta = new ToothParSet[p.GetLength(1)];
            for (int i = 0; i < p.GetLength(1); i++) {
                Ta[i] = new ToothParSet(p[l,i]);
           }
        }
    }
    public class AllParArray {
        public LevelParArray[] Pa;
        public AllParArray() { }
        /// <summary>
        /// Builds one LevelParArray per row in row order, so Pa[i].level equals i and Pa has
        /// p.GetLength(0) entries.
        /// </summary>
        public AllParArray(ToothParSet[,] p) {
            Pa = new LevelParArray[p.GetLength(0)];
            for (int i = 0; i < p.GetLength(0); i++) {
                Pa[i] = new LevelParArray(p, i);
            }
        }
    }

    /// <summary>
    /// Plain level/number pair; the parameterless constructor starts both at 1 rather than 0.
    /// </summary>
    public class ShapeAndNumber {
        public int Level;
        public int Number;
        public ShapeAndNumber() {
            Level = 1; Number= 1;
        }
        public ShapeAndNumber(int s, int n) {
            Level = s; Number = n;
        }
        /// <summary>
        /// Level takes ti.Shape and Number takes ti.Index, the same pair VarioPar uses to index the
        /// parameter table.
        /// </summary>
        public ShapeAndNumber(ToothIndex ti) {
            Level = ti.Shape;
            Number = ti.Index;
        }

    }

    public class VarioPar {     // class for vario tool save and load variable
        public List<ShapeAndNumber> UsedTeeth;
        public List<ToothParSet> Ta;
        public VarioPar() { }
        /// <summary>
        /// Walks vt.Teeth in order and appends to both lists in the same step, so UsedTeeth[k]
        /// gives the table coordinates of the copied set Ta[k]. A Shape or Index outside p's bounds
        /// throws IndexOutOfRangeException.
        /// </summary>
        public VarioPar(ToothParSet[,] p, VarioTooth vt) {
            UsedTeeth = new List<ShapeAndNumber>();
            Ta = new List<ToothParSet>();
            foreach (ToothIndex ti in vt.Teeth) {
                ShapeAndNumber sn = new ShapeAndNumber(ti);
                UsedTeeth.Add(sn);
                ToothParSet tps = new ToothParSet(p[ti.Shape, ti.Index]);
                Ta.Add(tps);
            }
        }
    }

    /// <summary>
    /// Accumulates output text lines; cncLine starts at 1 and cncLineIncrement at 1.
    /// </summary>
    public class CncLines {
        public int cncLine;
        public List<string> Lines = new List<string>();
        public int cncLineIncrement = 1;
        public CncLines(){
            Lines = new List<string>();
            cncLine = 1;
        }
        /// <summary>
        /// Appends only: neither cncLine nor cncLineIncrement is changed here, so any numbering of
        /// lines is left to the caller.
        /// </summary>
        public void AddLine(string s) {
            Lines.Add(s);
        }
    }
    
}
