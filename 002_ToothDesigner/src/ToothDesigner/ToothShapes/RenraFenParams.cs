/*
 * Holds one tooth shape's 29 parameters in a double array, with booleans kept as 1 or 0. Beside
 * it, one parallel array says which inputs are enabled and another maps each slot to a second
 * number read through CnbsPInx. The shape constructor first applies the shared defaults and
 * enables through the private name constructor, then a per-shape Setup method enables that shape's
 * inputs and overwrites its dimensions. The named properties and the integer indexer are two views
 * of the same slots, and Values exposes them read-only.
 */
using System;
using System.Collections.ObjectModel;

namespace ToothDesigner.ToothShapes
{
    public class RenraFenParams
    {
        /// <summary>
        /// Sets the length of all three arrays, so every slot index runs from 0 to 28.
        /// </summary>
        public const int NumberOfParameters = 29;
        /// <summary>
        /// Starts all false; a slot becomes enabled only through the name constructor or SetEnable.
        /// </summary>
        private readonly bool[] _enables = new bool[NumberOfParameters];
        /// <summary>
        /// Holds the slot-to-number mapping returned by CnbsPInx and is filled only in the name
        /// constructor.
        /// </summary>
        private readonly int[] _indexes = new int[NumberOfParameters];
        /// <summary>
        /// Is the backing store for every named property and the indexer; any slot that is never
        /// set stays 0.
        /// </summary>
        private readonly double[] _values = new double[NumberOfParameters];


        /// <summary>
        /// Leaves Name empty and all three arrays at zero and false, without any of the shared
        /// defaults.
        /// </summary>
        private RenraFenParams()
        {
            Name = string.Empty;
        }


        private RenraFenParams(string name)
        {
            Name = name;

            // Slots 14 through 26 start enabled for every shape, while slot 11 stays disabled.
            _enables[16] = true; _enables[17] = true;
            _enables[18] = true; _enables[19] = true;
            _enables[20] = true; _enables[22] = true; _enables[23] = true;
            _enables[24] = true; _enables[25] = true; _enables[14] = true;
            _enables[21] = true; _enables[11] = false;
            _enables[26] = true;
            _enables[15] = true;
            // Slots 0 to 13 map to themselves, so CnbsPInx(5) returns 5.
            _indexes[0] = 0; _indexes[1] = 1; _indexes[2] = 2; _indexes[3] = 3;
            _indexes[4] = 4; _indexes[5] = 5; _indexes[6] = 6; _indexes[7] = 7;
            _indexes[8] = 8; _indexes[9] = 9; _indexes[10] = 10; _indexes[11] = 11;
            _indexes[12] = 12; _indexes[13] = 13;

            // From slot 14 on the numbers jump: 14 gives 17, and so on up to 23 giving 27; then 25
            // gives 28, 26 gives 29, 24 gives 30, 27 gives 37 and 28 gives 38.
            _indexes[14] = 17; _indexes[15] = 18; _indexes[16] = 20;
            _indexes[17] = 21; _indexes[18] = 22; _indexes[19] = 23;
            _indexes[20] = 24; _indexes[21] = 25; _indexes[22] = 26;
            _indexes[23] = 27;
            _indexes[25] = 28;
            _indexes[26] = 29;
            _indexes[24] = 30;
            _indexes[27] = 37;
            _indexes[28] = 38;

            // These shared defaults are written before any Setup method, which may overwrite them;
            // PrumerKotouce gets 500 even though its slot 11 is not enabled.
            PocetZubu = 1;
            PocetPrujezdu = 2;
            InkrementX = 0.02;
            InkrementZ = 0.01;
            BplFeed = 250;
            ZapnoutChl = true;
            PolomerBrusu = 1.5;
            PolomerBrusu2 = 1.5;
            MsBrusu = 40;
            Odjehleni = 0;
            BplFeedR = 2;
            PrumerKotouce = 500;
            PrvniPostrk = false;
            Najezd = 2;
        }


        /// <summary>
        /// Enables the inputs and loads the default dimensions for one shape. MivatixL0 keeps only
        /// the shared defaults, and any other shape value throws ArgumentOutOfRangeException.
        /// </summary>
        public RenraFenParams(Shape shape, string name)
            : this(name)
        {
            // Runs after this(name), so a Setup method's enables and values win over the shared
            // ones; SetupL3 and SetupL5 use this to switch off the Odjehleni and BplFeedR inputs.
            switch (shape)
            {
                case Shape.MivatixL1:
                    SetupL1();
                    break;
                case Shape.MivatixL2:
                    SetupL2();
                    break;
                case Shape.MivatixL3:
                    SetupL3();
                    break;
                case Shape.MivatixL4:
                    SetupL4();
                    break;
                case Shape.MivatixL5:
                    SetupL5();
                    break;
                case Shape.MivatixL6:
                    SetupL6();
                    break;
                case Shape.MivatixL7:
                    SetupL7();
                    break;
                case Shape.MivatixL8:
                    SetupL8();
                    break;
                case Shape.MivatixL0:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("shape", shape, null);
            }
        }


        /// <summary>
        /// Is the feed rate passed with the G1 moves in the shape classes, sometimes multiplied by
        /// BplFeedR.
        /// </summary>
        public double BplFeed
        {
            get { return _values[20]; }
            set { _values[20] = value; }
        }


        public double BplFeedR
        {
            get { return _values[21]; }
            set { _values[21] = value; }
        }


        public double DelkaCela
        {
            get { return _values[3]; }
            set { _values[3] = value; }
        }


        public double DelkaDna
        {
            get { return _values[5]; }
            set { _values[5] = value; }
        }


        public double DelkaTylu
        {
            get { return _values[8]; }
            set { _values[8] = value; }
        }


        public double Hloubka
        {
            get { return _values[1]; }
            set { _values[1] = value; }
        }

        /// <summary>
        /// Is the per-pass offset step; RenraFenL5 applies it to the offset's second coordinate,
        /// and the default is 0.02.
        /// </summary>
        public double InkrementX
        {
            get { return _values[18]; }
            set { _values[18] = value; }
        }

        public double InkrementZ
        {
            get { return _values[19]; }
            set { _values[19] = value; }
        }

        /// <summary>
        /// Reaches any slot by number with no check of its own, so an index outside 0 to 28 throws
        /// IndexOutOfRangeException from the array.
        /// </summary>
        public double this[int index]
        {
            get { return _values[index]; }
            set { _values[index] = value; }
        }


        /// <summary>
        /// Is always 29, since the array is created once at that size.
        /// </summary>
        public int Length
        {
            get { return _values.Length; }
        }


        /// <summary>
        /// Is stored as a double; RenraFenL5 casts it to its move-sequence enum, which drops any
        /// fraction.
        /// </summary>
        public double Metoda
        {
            get { return _values[10]; }
            set { _values[10] = value; }
        }


        public double MsBrusu
        {
            get { return _values[25]; }
            set { _values[25] = value; }
        }

        public double Najezd
        {
            get { return _values[15]; }
            set { _values[15] = value; }
        }


        public string Name { get; set; }


        public double Odjehleni
        {
            get { return _values[14]; }
            set { _values[14] = value; }
        }


        /// <summary>
        /// Is kept as a double but used as a pass count, so a fractional value changes how many
        /// passes RenraFenL5 runs.
        /// </summary>
        public double PocetPrujezdu
        {
            get { return _values[17]; }
            set { _values[17] = value; }
        }


        public double PocetZubu
        {
            get { return _values[16]; }
            set { _values[16] = value; }
        }


        public double PolomerBrusu
        {
            get { return _values[23]; }
            set { _values[23] = value; }
        }


        public double PolomerBrusu2
        {
            get { return _values[24]; }
            set { _values[24] = value; }
        }


        public double PrumerKotouce
        {
            get { return _values[11]; }
            set { _values[11] = value; }
        }


        /// <summary>
        /// Reads any non-zero slot value as true, so 0.5 written through the indexer reads back
        /// true; the setter stores exactly 1 or 0.
        /// </summary>
        public bool PrvniPostrk
        {
            get { return _values[26] != 0; }
            set { _values[26] = value ? 1 : 0; }
        }


        public double Radius1
        {
            get { return _values[4]; }
            set { _values[4] = value; }
        }


        public double Radius2
        {
            get { return _values[6]; }
            set { _values[6] = value; }
        }


        public double Radius2C
        {
            get { return _values[27]; }
            set { _values[27] = value; }
        }


        public double Radius3
        {
            get { return _values[7]; }
            set { _values[7] = value; }
        }


        public double Radius3C
        {
            get { return _values[28]; }
            set { _values[28] = value; }
        }


        public double Roztec
        {
            get { return _values[0]; }
            set { _values[0] = value; }
        }


        public double SnizeniSudych
        {
            get { return _values[12]; }
            set { _values[12] = value; }
        }


        /// <summary>
        /// Uses the same 1-or-0 encoding as PrvniPostrk, in slot 13.
        /// </summary>
        public bool SnizeniSudychEn
        {
            get { return _values[13] != 0; }
            set { _values[13] = value ? 1 : 0; }
        }


        public double UhelCela
        {
            get { return _values[2]; }
            set { _values[2] = value; }
        }


        public double UhelTylu
        {
            get { return _values[9]; }
            set { _values[9] = value; }
        }


        public double Vyjezd
        {
            get { return _values[15]; }
            set { _values[15] = value; }
        }


        public bool ZapnoutChl
        {
            get { return _values[22] != 0; }
            set { _values[22] = value ? 1 : 0; }
        }


        /// <summary>
        /// Copies Name and all 29 values but not the enables or the index mapping, so the target
        /// keeps the inputs enabled by its own shape; a null source throws NullReferenceException.
        /// </summary>
        public void CloneFrom(RenraFenParams source)
        {
            Name = source.Name;
            Array.Copy(source._values, _values, _values.Length);
        }


        /// <summary>
        /// Returns the mapped number for a slot, for example 30 for slot 24 and 28 for slot 25; the
        /// index must be 0 to 28.
        /// </summary>
        public int CnbsPInx(int index)
        {
            return _indexes[index];
        }


        /// <summary>
        /// Looks up the flag by raw slot number, in the same array the ToothParameter overload
        /// reads.
        /// </summary>
        public bool IsEnabled(int index)
        {
            return _enables[index];
        }

        
        /// <summary>
        /// Casts the enum to its underlying number and uses that directly as the slot, so each
        /// ToothParameter member's value must equal its slot.
        /// </summary>
        public bool IsEnabled(ToothParameter parameter)
        {
            return _enables[(int)parameter];
        }

        
        /// <summary>
        /// Overwrites the flag either way, so a later call for the same parameter wins.
        /// </summary>
        public void SetEnable(ToothParameter parameter, bool enabled)
        {
            _enables[(int)parameter] = enabled;
        }


        /// <summary>
        /// ReadOnlyCollection wraps the live array rather than copying it, so later writes through
        /// the properties show through the returned view.
        /// </summary>
        public ReadOnlyCollection<double> Values()
        {
            return new ReadOnlyCollection<double>(_values);
        }

        
        /// <summary>
        /// Each Setup method enables its shape's inputs, disables only where it passes false, and
        /// then sets its dimensions; L1 writes Radius1 1.6 and DelkaCela 0 without enabling them.
        /// </summary>
        private void SetupL1()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.DelkaDna, true);
            SetEnable(ToothParameter.Radius2, true);
            SetEnable(ToothParameter.Radius3, true);
            SetEnable(ToothParameter.DelkaTylu, true);
            SetEnable(ToothParameter.UhelTylu, true);
            Roztec = 10;
            Hloubka = 2.5;
            UhelCela = 18;
            DelkaCela = 0;
            Radius1 = 1.6;
            DelkaDna = 2.5;
            Radius2 = 2.5;
            Radius3 = 0;
            DelkaTylu = 0.6;
            UhelTylu = 8;
            Metoda = 0;
        }

        
        private void SetupL2()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.DelkaCela, true);
            SetEnable(ToothParameter.Radius1, true);
            SetEnable(ToothParameter.Radius3, true);
            SetEnable(ToothParameter.DelkaTylu, true);
            SetEnable(ToothParameter.UhelTylu, true);
            Roztec = 10;
            Hloubka = 4;
            UhelCela = 18;
            DelkaCela = 0.6;
            Radius1 = 0;
            DelkaDna = 0;
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 0.6;
            UhelTylu = 8;
            Metoda = 0;
        }

        
        /// <summary>
        /// Sets Metoda to 1, the only Setup method here that chooses a non-zero value.
        /// </summary>
        private void SetupL3()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.DelkaCela, true);
            SetEnable(ToothParameter.Odjehleni, false);
            SetEnable(ToothParameter.BplFeedR, false);
            Roztec = 10;
            Hloubka = 4;
            UhelCela = 10;
            DelkaCela = 2;
            Radius1 = 0;
            DelkaDna = 0;
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 2;
            UhelTylu = 10;
            Metoda = 1;
        }


        /// <summary>
        /// Also writes SnizeniSudych 0 and SnizeniSudychEn false, the only Setup method that
        /// touches slots 12 and 13.
        /// </summary>
        private void SetupL4()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.Radius1, true);
            SetEnable(ToothParameter.DelkaDna, true);
            SetEnable(ToothParameter.SnizeniSudych, true);
            SetEnable(ToothParameter.SnizeniSudychEn, true);
            Roztec = 10;
            Hloubka = 5;
            UhelCela = 15;
            DelkaCela = 0;
            Radius1 = 1.75;
            DelkaDna = 0;
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 0;
            UhelTylu = 0;
            Metoda = 0;
            SnizeniSudych = 0;
            SnizeniSudychEn = false;
        }
        
        /// <summary>
        /// Unlike the other Setup methods, it leaves Metoda untouched, so a new L5 parameter set
        /// keeps the array's initial 0, which RenraFenL5 reads as JenTyl.
        /// </summary>
        private void SetupL5()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.DelkaCela, true);
            SetEnable(ToothParameter.DelkaTylu, true);
            SetEnable(ToothParameter.UhelTylu, true);
            SetEnable(ToothParameter.Metoda, true);
            SetEnable(ToothParameter.Odjehleni, false);
            SetEnable(ToothParameter.BplFeedR, false);
            Roztec = 10;
            Hloubka = 4;
            UhelCela = 10;
            DelkaCela = 2;
            Radius1 = 0;
            DelkaDna = 0;
            Radius2 = 0;
            Radius3 = 0;
            DelkaTylu = 2;
            UhelTylu = 10;
        }


        private void SetupL6()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.Radius1, true);
            SetEnable(ToothParameter.Radius2, true);
            SetEnable(ToothParameter.UhelTylu, true);
            Roztec = 10;
            Hloubka = 2.7;
            UhelCela = 10;
            DelkaCela = 0;
            Radius1 = 1.6;
            DelkaDna = 0;
            Radius2 = 12.5;
            Radius3 = 0;
            DelkaTylu = 0;
            UhelTylu = 30;
            Metoda = 0;
        }


        /// <summary>
        /// Radius2 defaults to 7 while Radius1 stays 0; RenraFenL7's Magnify scales Radius2 and not
        /// Radius1.
        /// </summary>
        private void SetupL7()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.Radius2, true);
            SetEnable(ToothParameter.UhelTylu, true);
            Roztec = 10;
            Hloubka = 3;
            UhelCela = 10;
            DelkaCela = 0;
            Radius1 = 0;
            DelkaDna = 0;
            Radius2 = 7;
            Radius3 = 0;
            DelkaTylu = 0;
            UhelTylu = 30;
            Metoda = 0;
        }


        /// <summary>
        /// Enables ten inputs, the most of any Setup method, including both DelkaCela and DelkaDna.
        /// </summary>
        private void SetupL8()
        {
            SetEnable(ToothParameter.Roztec, true);
            SetEnable(ToothParameter.HloubkaZubu, true);
            SetEnable(ToothParameter.UhelCela, true);
            SetEnable(ToothParameter.DelkaCela, true);
            SetEnable(ToothParameter.Radius1, true);
            SetEnable(ToothParameter.DelkaDna, true);
            SetEnable(ToothParameter.Radius2, true);
            SetEnable(ToothParameter.Radius3, true);
            SetEnable(ToothParameter.DelkaTylu, true);
            SetEnable(ToothParameter.UhelTylu, true);
            Roztec = 10;
            Hloubka = 3.5;
            UhelCela = 10;
            DelkaCela = 1.5;
            Radius1 = 2.5;
            DelkaDna = 0;
            Radius2 = 5;
            Radius3 = 0;
            DelkaTylu = 0.6;
            UhelTylu = 15;
            Metoda = 0;
        }
    }
}
