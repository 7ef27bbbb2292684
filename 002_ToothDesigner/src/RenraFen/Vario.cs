/*
 * ToothIndex records a shape number, a tool-set index and its own XyzPart. VarioTooth turns each
 * record into a RenraFen subclass configured from pars[shape, index]. It lays the contours end to
 * end for display, checks that the teeth agree on PolomerBrusu, and writes one CNC program for the
 * whole sequence. Update and Gen_GenerateCnc both treat the list as cyclic: the last tooth stands
 * before the first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ToothDesigner;
using Geometry2D;
using Geometry3D;
using XyzDrawingNs;

namespace RenraFen
{
    /// <summary>
    /// Информация об одном зубе
    /// Тип зуба и тип инструмента
    /// </summary>
    public class ToothIndex
    {
        private int shape = 1;   //тип  
        private int index = 1;   //индекс комплекта инструментов

        public int Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        public XyzPart Part;
        
        public ToothIndex()
        {
            shape = 1;
            index = 1;
            Part = new XyzPart();
        }

        public ToothIndex(int n, int sh, int ti)
        {
            shape = sh;
            index = ti;
            Part = new XyzPart(n, "vario");
        }

        /// <summary>
        /// Copies shape and index and shares the source's Parent reference; the element lists are
        /// not copied.
        /// </summary>
        public void GetDataFrom(ToothIndex ti)
        {
            shape = ti.Shape;
            index = ti.Index;
            Part.Parent = ti.Part.Parent;
        }
    }

    /// <summary>
    /// Список зубов с указанием профилей и типов инструмента
    /// </summary>
    public class VarioTooth
    {
        private int cnt;
        private List<ToothIndex> teeth;  
        
        /// <summary>
        /// Indexed as [shape, index]. It must be supplied through the second constructor before
        /// Update, IsOK or Gen_GenerateCnc creates any tooth.
        /// </summary>
        private ToothParSet[,] pars;  //параметры нестандартных инструментов
        public CncLines OutCnc;

        public List<ToothIndex> Teeth
        {
            get { return teeth;}
            set { teeth = value; }
        }

        public List<XyzPart> VarioXyzParts;
        /// <summary>
        /// These holders for the wrap-around copies are reused, and their parts are cleared and
        /// regenerated on each Update.
        /// </summary>
        ToothIndex tfirst = new ToothIndex();
        ToothIndex tlast = new ToothIndex(); 
        // One grey pen for the leading and trailing copies, kept for every Update.
        readonly Pen psedy = new Pen(Color.FromArgb(110, 110, 110));

        public VarioTooth()
        {
            teeth = new List<ToothIndex>();
            VarioXyzParts = new List<XyzPart>();
            pars = null;
        }

        public VarioTooth(ToothParSet[,] p)
        {
            teeth = new List<ToothIndex>();
            VarioXyzParts = new List<XyzPart>();
            pars = p;
        }

        private RenraFen CreateTooth(ToothIndex ti, Machine mach)
        {
            // Shapes 1 to 8 map to L1 to L8, and any other number gives RenraFenL0; that number
            // still indexes pars. Update runs last, after the machine and parameters are set, so
            // the points reflect both.
            RenraFen tt;
            switch (ti.Shape)
            {
                case 1: tt = new RenraFenL1(); break;
                case 2: tt = new RenraFenL2(); break;
                case 3: tt = new RenraFenL3(); break;
                case 4: tt = new RenraFenL4(); break;
                case 5: tt = new RenraFenL5(); break;
                case 6: tt = new RenraFenL6(); break;
                case 7: tt = new RenraFenL7(); break;
                case 8: tt = new RenraFenL8(); break;
                default: tt = new RenraFenL0(); break;
            };
            tt.ActMachine = mach;
            tt.UsePars(pars[ti.Shape, ti.Index]);
            tt.Update();
            return tt;
        }

        public void Update(Machine mach)
        {
            VarioXyzParts.Clear();
            // An empty list leaves nothing to draw.
            if (teeth.Count == 0) return;
            // Drawing starts at (0,10). Each tooth is drawn at place, and place then advances by
            // its EndPoint. Example, with BodyN[1] at the origin and pitches 10 and 12: grey last
            // copy at (−12,10), teeth at (0,10) and (10,10), grey first copy at (22,10).
            Point2D place = new Point2D(0, 10);
            tlast.GetDataFrom(teeth[teeth.Count - 1]);
            RenraFen tt = CreateTooth(tlast, mach);
            place -= tt.EndPoint();
            tlast.Part.Elements.Clear();
            tt.GenToothShapeXyz(tlast.Part, place);
            tlast.Part.PartPen= psedy;
            VarioXyzParts.Add(tlast.Part);
            place += tt.EndPoint();
            foreach (ToothIndex t in teeth)
            {
                tt = CreateTooth(t, mach);
                t.Part.Elements.Clear();
                tt.GenToothShapeXyz(t.Part, place);
                VarioXyzParts.Add(t.Part);
                place += tt.EndPoint();
            }
            tfirst.GetDataFrom(teeth[0]);
            tt = CreateTooth(tfirst, mach);
            tfirst.Part.Elements.Clear();
            tt.GenToothShapeXyz(tfirst.Part, place);
            tfirst.Part.PartPen = psedy;
            VarioXyzParts.Add(tfirst.Part);
        }

        public void AddTooth(int sh, int inx)
        {
            // cnt gives each new ToothIndex a running number for its XyzPart, and ClearAll resets
            // it.
            ToothIndex t = new ToothIndex(cnt++, sh, inx);
            teeth.Add(t);
        }
        /// <summary>
        /// Очистка
        /// </summary>
        public void ClearAll()
        {
            teeth.Clear();
            cnt = 0;
            VarioXyzParts.Clear();
        }
        /// <summary>
        /// Проверка соразмерности инструмента из разных наборов
        /// </summary>
        public bool IsOK(Machine mach)
        {
            // The first nonzero PolomerBrusu becomes the reference, and every later tooth must
            // equal it exactly. An empty list returns true.
            double Pole = 0;
            bool result = true;
            RenraFen tt;
            foreach (ToothIndex te in teeth)
            {
                tt = CreateTooth(te, mach);
                if (Pole == 0)
                    Pole = tt.PolomerBrusu;
                else
                    result = result && Pole==tt.PolomerBrusu;
            }
            return result;
        }

        public void Gen_GenerateCnc(int PrgNum, Machine mach)	
        {
            // Needs at least one tooth, because teeth[Count − 1] is read first.
            int i;
            string st;
            RenraFen tn = new RenraFen();
            RenraFen tx;
            i = 0;
            OutCnc = new CncLines();
            OutCnc.Lines.Clear();
            st = "%" + PrgNum + " " + mach.OpenCom + mach.Type + " Vario" + mach.CloseCom;
            OutCnc.AddLine(st);
            tlast.GetDataFrom(teeth[teeth.Count - 1]);
            tx = CreateTooth(tlast, mach);
            tx.OutCnc = OutCnc;
            // tx trails tn, starting from the last tooth so the sequence wraps. Around each
            // tooth's cycle, the previous tooth's Gen_PodejZub comes first and its
            // Gen_SrazeniGrotu comes after. Only the first tooth emits Gen_Zacatek, and the last
            // tooth emits Gen_Konec and the subroutine.
            foreach (ToothIndex t in teeth)
            {
                tn = CreateTooth(t, mach);
                tn.OutCnc = OutCnc;
                if (i++ == 0)
                    tn.Gen_Zacatek();
                tx.Gen_PodejZub();
                tn.Gen_CyklusZubu();
                tx.Gen_SrazeniGrotu();
                tx = tn;
            }
            tn.Gen_Konec();
            tn.Gen_SubrPromazani();

            // The second block lists Gen_PodejZub for each tooth. tx continues from the first
            // loop's last tooth, so the first call again belongs to the last tooth. Every tooth
            // shares OutCnc, so lines append in call order.
            OutCnc.cncLine = 2000;
            foreach (ToothIndex t in teeth)
            {
                tn = CreateTooth(t, mach);
                tn.OutCnc = OutCnc;
                tx.Gen_PodejZub();
                tx = tn;
            }
            tn.Gen_WriteLine("M17");
            tn.Gen_SubrOrovnani();
            OutCnc.AddLine("~");
        }
    }   
}
