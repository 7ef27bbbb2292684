using CncView.Geometry;

namespace CncView.XyzDrawing.Elements
{
    /// <summary>
    /// One element of a part's path. Before Paint the painter's NewP holds the element's drawn
    /// position and OldP the previous one; an element that moves the path leaves OldP at NewP.
    /// </summary>
    public class DrawingElement
    {
        public DrawingElement(XyzPart part, Point3D pos, int inx)
        {
            Part = part;
            Pos = pos;
            InfoInx = inx;
        }

        /// <summary>
        /// Index of the element's text in the part's Text list.
        /// </summary>
        public int InfoInx { get; }

        public XyzPart Part { get; }

        public Point3D Pos { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>
        /// Whether the element is drawn under its own and its part's visibility flags.
        /// </summary>
        public virtual bool IsVisibleInDrawing() => Visible && Part.Visible;

        public virtual void Paint(IPainter painter)
        {
            painter.OldP = painter.NewP;
        }

        /// <summary>
        /// Draws from OldP to NewP with the current pen, marks the end when positions are shown,
        /// and makes NewP the next start.
        /// </summary>
        protected void DrawNextLine(IPainter painter)
        {
            painter.DrawLine(painter.OldP, painter.NewP);
            painter.OldP = painter.NewP;
        }

        protected void DrawPosition(IPainter painter)
        {
            if (Part.PositionsVisible && !painter.ReducedQuality)
            {
                painter.SetPen(NamedPen.Part);
                painter.DrawEllipse(painter.NewP.X - 3, painter.NewP.Y - 3, 6, 6);
                painter.RestorePen();
            }
        }
    }

    /// <summary>
    /// A move without drawing.
    /// </summary>
    public class VoidElement : DrawingElement
    {
        public VoidElement(XyzPart part, Point3D pos, int inx) : base(part, pos, inx)
        {
        }
    }

    /// <summary>
    /// A start of a chain: it moves the path and marks the position.
    /// </summary>
    public class StartElement : DrawingElement
    {
        public StartElement(XyzPart part, Point3D pos, int inx) : base(part, pos, inx)
        {
        }

        public override void Paint(IPainter painter)
        {
            painter.OldP = painter.NewP;
            DrawPosition(painter);
        }
    }

    /// <summary>
    /// A point (the part's zero point is one): a small filled dot, shown with the part's points.
    /// </summary>
    public class PointElement : DrawingElement
    {
        public PointElement(XyzPart part, Point3D pos, int inx) : base(part, pos, inx)
        {
        }

        public override bool IsVisibleInDrawing() => base.IsVisibleInDrawing() && Part.PointsVisible;

        public override void Paint(IPainter painter)
        {
            painter.OldP = painter.NewP;
            if (Part.PointsVisible)
                painter.FillEllipse(NamedBrush.Black, painter.NewP.X - 2, painter.NewP.Y - 2, 5, 5);
        }
    }

    /// <summary>
    /// A machine function at a position, drawn as a dot coloured by its number.
    /// </summary>
    public class FuncElement : DrawingElement
    {
        public FuncElement(XyzPart part, Point3D pos, int inx, int num) : base(part, pos, inx)
        {
            Number = num;
        }

        public int Number { get; }

        public override bool IsVisibleInDrawing() => base.IsVisibleInDrawing() && Part.FunctionsVisible;

        public override void Paint(IPainter painter)
        {
            if (Part.FunctionsVisible)
                painter.FillEllipse(Number, painter.NewP.X - 4, painter.NewP.Y - 4, 8, 8);
        }
    }

    /// <summary>
    /// The part's rotation centre: a circle with a cross.
    /// </summary>
    public class RotCenterElement : DrawingElement
    {
        public RotCenterElement(XyzPart part, Point3D pos, int inx) : base(part, pos, inx)
        {
        }

        public override bool IsVisibleInDrawing() => base.IsVisibleInDrawing() && Part.RotCenterVisible;

        public override void Paint(IPainter painter)
        {
            if (!Part.RotCenterVisible) return;
            var p = painter.NewP;
            painter.DrawEllipse(p.X - 5, p.Y - 5, 10, 10);
            painter.DrawLine(p.X - 7, p.Y, p.X + 7, p.Y);
            painter.DrawLine(p.X, p.Y - 7, p.X, p.Y + 7);
        }
    }

    /// <summary>
    /// A feed move (G1) between two points.
    /// </summary>
    public class LineElement : DrawingElement
    {
        private readonly Point3D _from;

        public LineElement(XyzPart part, Point3D from, Point3D to, int inx) : base(part, to, inx)
        {
            _from = from;
        }

        public override void Paint(IPainter painter)
        {
            var from = painter.Transformator.WcsToMcs(Part, _from);
            painter.OldP = painter.Transformator.PhysToDraw(in from);
            var end = painter.NewP;
            DrawNextLine(painter);
            painter.OldP = end;
            DrawPosition(painter);
        }
    }

    /// <summary>
    /// A rapid move (G0), drawn with the G0 pen and only while the part shows rapid moves.
    /// </summary>
    public class FastLineElement : LineElement
    {
        public FastLineElement(XyzPart part, Point3D from, Point3D to, int inx) : base(part, from, to, inx)
        {
        }

        public override bool IsVisibleInDrawing() => base.IsVisibleInDrawing() && Part.FastLinesVisible;

        public override void Paint(IPainter painter)
        {
            if (!Part.FastLinesVisible)
            {
                painter.OldP = painter.NewP;
                return;
            }
            painter.SetPen(NamedPen.G0);
            base.Paint(painter);
            painter.RestorePen();
        }
    }
}
