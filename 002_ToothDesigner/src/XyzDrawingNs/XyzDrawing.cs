/*
 * Records drawing primitives with 3D coordinates and groups them into parts for display. Each
 * DrawingElement stores a type, a visibility flag, a position and an index into its owning part's
 * Text list, and the segment kinds (fast line, line, arc) also keep a From point so that Pos is
 * their end. XyzPart appends elements in call order and keeps lastEndPoint, so overloads given
 * only an end point start where the previous start, fast line, line or arc ended. Overloads taking
 * a text append it to Text before creating the element, so InfoInx points at that text, while
 * overloads without text reuse the most recently added entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using Geometry2D;
using Geometry3D;

namespace XyzDrawingNs {
    // Point of mouse in view coordinates
    public class PointerMovedEventArgs : EventArgs {
        public Point2D Point;
        /// <summary>
        /// Stores the given point as-is; the object is not rebuilt here, unlike the element
        /// classes.
        /// </summary>
        public PointerMovedEventArgs( Point2D pt) {
            this.Point = pt;
        }
    }
    /// <summary>
    /// Base for every primitive. For FastLine, Line and Arc, Pos holds the end point and the
    /// subclass field From holds the start; for the other kinds Pos is the single location.
    /// </summary>
    public class DrawingElement {
        public enum ElType { Void, Point, Start, FastLine, Line, Arc, Func, Cross };    // void = move, point = drill, fastline = G0, line = G1, arc, func, cross
        private bool visible;
        private ElType type;
        private Point3D pos;
        private int infoInx;        // index of matching text in upper class
        private object applicationSpecificData;

        public object ApplicationSpecificData {
            get { return applicationSpecificData; }
            set { applicationSpecificData = value; }
        }
        public int InfoInx {
            get { return infoInx; }
            set { infoInx = value; }
        }
        public ElType Type {
            get { return type; }
            set { type = value; }
        }
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }
        public Point3D Pos {
            get { return pos; }
            set { pos = value; }
        }
        /// <summary>
        /// Wraps p in a new Point3D instead of keeping the caller's instance, and every element
        /// starts visible.
        /// </summary>
        public DrawingElement(Point3D p, int inx, ElType t) {
            this.pos = new Point3D(p);
            this.type = t;
            this.infoInx = inx;
            this.visible = true;
        }
    }
    public class VoidElement : DrawingElement {
        
        public VoidElement(Point3D pos, int inx) : base(pos, inx, ElType.Void) {}
    }
    public class PointElement : DrawingElement {
        public PointElement(Point3D pos, int inx) : base(pos, inx, ElType.Point) {}
    }
    public class StartElement : DrawingElement {
        public StartElement(Point3D pos, int inx) : base(pos, inx, ElType.Start) {}
    }
    public class FastLineElement : DrawingElement {
        public Point3D From;

        /// <summary>
        /// p2 becomes the inherited Pos (the end) and p1 becomes From. Both are held in new Point3D
        /// objects, so XyzPart can pass its single lastEndPoint as p1 and then move that object to
        /// the next end without altering this segment.
        /// </summary>
        public FastLineElement(Point3D p1, Point3D p2, int inx) : base(p2, inx, ElType.FastLine) {
            From = new Point3D(p1);
        }
    }
    public class LineElement : DrawingElement {
        public Point3D From;

        /// <summary>
        /// Same start/end layout as FastLineElement; only the ElType differs.
        /// </summary>
        public LineElement(Point3D p1, Point3D p2, int inx) : base(p2, inx, ElType.Line) {
            From = new Point3D(p1);
        }
    }

    /// <summary>
    /// Arc segment given by start (From), end (Pos), Radius, the plane it lies in and its turning
    /// direction; no centre point is stored.
    /// </summary>
    public class ArcElement : DrawingElement {
        public Point3D From;

        public enum ArcPlane { XY, XZ, YZ };            // plane of arc
        public enum ArcDir { CW, CCW };                 // direction of arc in viev XY
        public ArcPlane Plane;
        public ArcDir Dir;
        public double Radius;
        public ArcElement(Point3D p1, Point3D p2, double rad, ArcPlane pl, ArcDir dir, int inx) : base(p2, inx, ElType.Arc) {
            From = new Point3D(p1);
            Plane = pl;
            Radius = rad;
            Dir = dir;
        }
    }
    public class FuncElement : DrawingElement {
        public int Number;
        /// <summary>
        /// Number is stored alongside the position with no further meaning given here.
        /// </summary>
        public FuncElement(Point3D pos, int inx, int num) : base(pos, inx, ElType.Func) {
            Number = num;
        }
    }
    public class CrossElement : DrawingElement {
        public CrossElement(Point3D pos, int inx) : base(pos, inx, ElType.Cross) { }
    }

    /// <summary>
    /// One drawable group of elements with its own offset, rotation, pen and per-kind visibility
    /// switches.
    /// </summary>
    public class XyzPart {

        /// <summary>
        /// Kept in insertion order; LastElement relies on that order to return the most recently
        /// added element.
        /// </summary>
        private List<DrawingElement> elements;
        private object parent;          // object (probably XyzDrawing class) where XyzPart is a part
        /// <summary>
        /// Null after construction; only the SelectedElement property sets it.
        /// </summary>
        DrawingElement selectedElement;
        List<String> text;          // material for balloons showed wher mouse is in viev
        Point3D offset;             // Where part should be drawn
        double rotAngle;            // rotation agle in degrees (rotation in XY plane)
        /// <summary>
        /// The one Point3D object that each start, fast-line, line and arc overload moves to its
        /// end with CopyFrom.
        /// </summary>
        Point3D lastEndPoint;            // point for fast line/line/arc drawing
        Pen partPen;                    // pen that is used to draw whole part (default is black)
        bool visible;
        bool positionsVisible;
        bool pointsVisible = true;
        bool vectorsVisible;
        bool functionsVisible = true;
        bool fastLinesVisible = true;

        public List<string> Text {
            get { return text; }
            set { text = value; }
        }
        public object Parent {
            get { return parent; }
            set { parent = value; }
        }
        public Point3D Offset {
            get { return offset; }
            set { offset = value; }
        }
        public double RotAngle {
            get { return rotAngle; }
            set { rotAngle = value; }
        }
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }
        public bool PositionsVisible {
            get { return positionsVisible; }
            set { positionsVisible = value; }
        }
        public bool PointsVisible {
            get { return pointsVisible; }
            set { pointsVisible = value; }
        }
        public bool VectorsVisible {
            get { return vectorsVisible; }
            set { vectorsVisible = value; }
        }
        public bool FunctionsVisible {
            get { return functionsVisible; }
            set { functionsVisible = value; }
        }
        public bool FastLinesVisible {
            get { return fastLinesVisible; }
            set { fastLinesVisible = value; }
        }
        public Pen PartPen {
            get { return partPen; }
            set { partPen = value; }
        }
        public List<DrawingElement> Elements {
            get { return elements; }
            set { elements = value; }
        }
        public DrawingElement SelectedElement {
            get { return selectedElement; }
            set { selectedElement = value; }
        }

        /// <summary>
        /// Text[0] is the part name, so elements added through no-text overloads before any
        /// text-bearing call get InfoInx 0 and show the name. Vectors start hidden, the other kinds
        /// shown, the pen is black with width 1, and lastEndPoint starts at the origin.
        /// </summary>
        public XyzPart(object prnt, string Name) {
            Parent = prnt;
            visible = true;
            positionsVisible = true;
            pointsVisible = true;
            vectorsVisible = false;
            functionsVisible = true;
            fastLinesVisible = true;
            lastEndPoint = new Point3D(0,0,0);
            offset = new Point3D(0, 0, 0);
            rotAngle = 0;
            elements = new List<DrawingElement>();
            text = new List<string>();
            partPen = new Pen(Color.Black, 1);
            text.Add(Name);
            selectedElement = null;
        }
        /// <summary>
        /// A part with no parent whose Text[0] is an empty string.
        /// </summary>
        public XyzPart() : this(null, ""){ }

        /// <summary>
        /// Returns null for an empty part; otherwise the element at the highest index.
        /// </summary>
        public DrawingElement LastElement() {
            if(Elements.Count == 0)
                return null;
            return Elements.ElementAt<DrawingElement>(Elements.Count - 1);
        }
        /// <summary>
        /// Text is added first so that Text.Count - 1 is the new entry. Example: with Text
        /// ["Part"], AddVoid(p, "hole") gives Text ["Part", "hole"] and InfoInx 1; a following
        /// AddVoid(q) also gets InfoInx 1 and shares that text.
        /// </summary>
        public void AddVoid(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new VoidElement(pos, Text.Count - 1));
        }
        /// <summary>
        /// Void elements leave lastEndPoint unchanged, so a following one-point AddLine still
        /// starts at the previous segment's end, not at this position.
        /// </summary>
        public void AddVoid(Point3D pos) {
            Elements.Add(new VoidElement(pos, Text.Count - 1));
        }
        public void AddVoid(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new VoidElement(p, Text.Count - 1));
        }
        public void AddVoid(Point2D p2) {
            Point3D p = new Point3D(p2);
            Elements.Add(new VoidElement(p, Text.Count - 1));
        }

        /// <summary>
        /// Same text and index handling as AddVoid; points also leave lastEndPoint where it was.
        /// </summary>
        public void AddPoint(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new PointElement(pos, Text.Count - 1));
        }
        public void AddPoint(Point3D pos) {
            Elements.Add(new PointElement(pos, Text.Count - 1));
        }
        public void AddPoint(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new PointElement(p, Text.Count - 1));
        }
        public void AddPoint(Point2D p2) {
            Point3D p = new Point3D(p2);
            Elements.Add(new PointElement(p, Text.Count - 1));
        }

        /// <summary>
        /// Besides recording the element, moves lastEndPoint here, so the next one-point fast line,
        /// line or arc starts at this position.
        /// </summary>
        public void AddStart(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new StartElement(pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        public void AddStart(Point3D pos) {
            Elements.Add(new StartElement(pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        public void AddStart(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new StartElement(p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        public void AddStart(Point2D p2) {
            Point3D p = new Point3D(p2);
            Elements.Add(new StartElement(p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }

        /// <summary>
        /// Starts at lastEndPoint and then moves lastEndPoint to pos. Example: AddStart((0,0,0)),
        /// AddFastLine((10,0,0)), AddLine((10,5,0)) produce a fast line from (0,0,0) to (10,0,0)
        /// and a line from (10,0,0) to (10,5,0).
        /// </summary>
        public void AddFastLine(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new FastLineElement(lastEndPoint, pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        public void AddFastLine(Point3D pos) {
            Elements.Add(new FastLineElement(lastEndPoint, pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        /// <summary>
        /// The explicit start ignores lastEndPoint, but lastEndPoint still moves to 'to', so a
        /// one-point call made next continues from this segment's end.
        /// </summary>
        public void AddFastLine(Point3D from, Point3D to, string txt) {
            Text.Add(txt);
            Elements.Add(new FastLineElement(from, to, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }
        public void AddFastLine(Point3D from, Point3D to) {
            Elements.Add(new FastLineElement(from, to, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }
        /// <summary>
        /// 2D points pass through the Point3D(Point2D) constructor before use; the chaining through
        /// lastEndPoint works as in the 3D overloads.
        /// </summary>
        public void AddFastLine(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FastLineElement(lastEndPoint, p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        public void AddFastLine(Point2D p2) {
            Point3D p = new Point3D(p2);
            Elements.Add(new FastLineElement(lastEndPoint, p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        /// <summary>
        /// Both ends are converted to Point3D, and only the end (pb) is carried into lastEndPoint.
        /// </summary>
        public void AddFastLine(Point2D p1, Point2D p2, string txt) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FastLineElement(pa, pb, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }
        public void AddFastLine(Point2D p1, Point2D p2) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Elements.Add(new FastLineElement(pa, pb, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }

        /// <summary>
        /// Same chaining as AddFastLine, but the element is typed Line rather than FastLine.
        /// </summary>
        public void AddLine(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new LineElement(lastEndPoint, pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        public void AddLine(Point3D pos) {
            Elements.Add(new LineElement(lastEndPoint, pos, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        /// <summary>
        /// Explicit start and end; lastEndPoint ends at 'to' whatever it was before.
        /// </summary>
        public void AddLine(Point3D from, Point3D to, string txt) {
            Text.Add(txt);
            Elements.Add(new LineElement(from, to, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }
        public void AddLine(Point3D from, Point3D to) {
            Elements.Add(new LineElement(from, to, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }

        public void AddLine(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new LineElement(lastEndPoint, p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        public void AddLine(Point2D p2) {
            Point3D p = new Point3D(p2);
            Elements.Add(new LineElement(lastEndPoint, p, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        public void AddLine(Point2D p1, Point2D p2, string txt) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new LineElement(pa, pb, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }
        public void AddLine(Point2D p1, Point2D p2) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Elements.Add(new LineElement(pa, pb, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }

        /// <summary>
        /// Starts the arc at lastEndPoint; radius, plane and direction are stored as given and not
        /// checked against the distance between the two ends.
        /// </summary>
        public void AddArc(Point3D pos, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt) {
            Text.Add(txt);
            Elements.Add(new ArcElement(lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        public void AddArc(Point3D pos, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir) {
            Elements.Add(new ArcElement(lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(pos);
        }
        /// <summary>
        /// Explicit-start arc; lastEndPoint is still moved to 'to' for the next chained segment.
        /// </summary>
        public void AddArc(Point3D from, Point3D to, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt) {
            Text.Add(txt);
            Elements.Add(new ArcElement(from, to, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }
        public void AddArc(Point3D from, Point3D to, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir) {
            Elements.Add(new ArcElement(from, to, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(to);
        }

        public void AddArc(Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new ArcElement(lastEndPoint, p, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        public void AddArc(Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir) {
            Point3D p = new Point3D(p2);
            Elements.Add(new ArcElement(lastEndPoint, p, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(p);
        }
        /// <summary>
        /// 2D variant with both ends given; only pb is carried into lastEndPoint.
        /// </summary>
        public void AddArc(Point2D p1, Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new ArcElement(pa, pb, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }
        public void AddArc(Point2D p1, Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir) {
            Point3D pa = new Point3D(p1);
            Point3D pb = new Point3D(p2);
            Elements.Add(new ArcElement(pa, pb, rad, pl, dir, Text.Count - 1));
            lastEndPoint.CopyFrom(pb);
        }

        /// <summary>
        /// Function markers keep num and leave lastEndPoint unchanged, so they can be placed
        /// between segments without breaking the chain.
        /// </summary>
        public void AddFunc(Point3D pos, string txt, int num) {
            Text.Add(txt);
            Elements.Add(new FuncElement(pos, Text.Count - 1, num));
        }
        public void AddFunc(Point3D pos, int num) {
            Elements.Add(new FuncElement(pos, Text.Count - 1, num));
        }
        public void AddFunc(Point2D p2, string txt, int num) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FuncElement(p, Text.Count - 1, num));
        }
        public void AddFunc(Point2D p2, int num) {
            Point3D p = new Point3D(p2);
            Elements.Add(new FuncElement(p, Text.Count - 1, num));
        }

        /// <summary>
        /// Cross markers are always added with a text and, like points, leave lastEndPoint
        /// unchanged.
        /// </summary>
        public void AddCross(Point3D pos, string txt) {
            Text.Add(txt);
            Elements.Add(new CrossElement(pos, Text.Count - 1));
        }
        public void AddCross(Point2D p2, string txt) {
            Point3D p = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new CrossElement(p, Text.Count - 1));
        }
    }
}
