/*
 * Holds one drawable part: an ordered list of drawing elements, the text lines they refer to by
 * index, visibility switches and a rotation setting. Callers build the list through the Add
 * overloads. An overload with text appends it to Text and gives the new element that index; one
 * without text reuses the index of the latest text. Start, fast line, line and arc additions move
 * _lastEndPoint, which the single-point overloads use as the start of the next move, so calls must
 * come in path order. GetLimits reduces the visible elements to a 2D area.
 */
using System;
using System.Collections.Generic;
using CncView.Geometry;
using CncView.XyzDrawing.Elements;

namespace CncView.XyzDrawing
{
    public partial class XyzPart
    {
        /// <summary>
        /// End of the last move; a line or arc added before any start point begins at Point3D.Zero.
        /// </summary>
        private Point3D _lastEndPoint = Point3D.Zero;
        /// <summary>
        /// Sine and cosine of _rotAngle, recomputed on every RotAngle set so they always match it.
        /// </summary>
        private double _cosA;
        private double _rotAngle;
        private double _sinA;

        /// <summary>
        /// Elements in insertion order; each is constructed with this part as its owner.
        /// </summary>
        public List<DrawingElement> Elements { get; } = new List<DrawingElement>();

        public bool FastLinesVisible { get; set; } = true;

        public bool FunctionsVisible { get; set; } = true;

        public Point3D Offset { get; set; } = Point3D.Zero;

        public IElementManager Parent { get; }

        public bool PointsVisible { get; set; } = true;

        public bool PositionsVisible { get; set; } = true;

        public Point3D RotCenter { get; set; } = Point3D.Zero;

        public bool RotCenterVisible { get; set; } = true;

        public double RotAngle
        {
            get => _rotAngle;
            set
            {
                _rotAngle = value;
                _sinA = Math.Sin(_rotAngle);
                _cosA = Math.Cos(_rotAngle);
            }
        }

        public DrawingElement SelectedElement { get; set; }

        /// <summary>
        /// Text lines referenced by element index. Index 0 is the part name from the constructor,
        /// so elements added without text before any other text get index 0.
        /// </summary>
        public List<string> Text { get; }

        public bool Visible { get; set; } = true;

        public bool VectorsVisible { get; set; }

        public XyzPart(IElementManager parent, string name)
        {
            Parent = parent;

            // Assigning through the property rather than the field fills _sinA and _cosA; left at
            // their defaults, the cosine would be 0 instead of 1.
            RotAngle = 0.0;
            Text = new List<string> {name};
        }

        /// <summary>
        /// Returns the extent of the visible elements on the transformation's X and Y axis indices,
        /// either in the part's own coordinates via WcsToUcs or in machine coordinates.
        /// </summary>
        public Area GetLimits(bool useMcs, Transformations transformations) // only in 2D
        {
            // If no element is visible, the result is the default 0 to 0.001 on both axes.
            var first = true;
            var xMin = 0.0;
            var xMax = 0.001;
            var yMin = 0.0;
            var yMax = 0.001;

            // Parent decides per element whether it counts. Only each element's Pos enters the
            // box, not a stored start point or the curve of an arc.
            foreach (var item in Elements)
                if (Parent.AppSpecificVisibility(item))
                {
                    Point3D p;
                    if (!useMcs)
                    {
                        p = WcsToUcs(item.Pos);
                    }
                    else
                    {
                        p = transformations.WcsToMcs(this, item.Pos);
                    }

                    // The first counted point seeds a box 0.001 wide and high, and later points
                    // only widen it, so neither side is ever narrower than 0.001; a single point
                    // (2, 3) gives x from 2 to 2.001 and y from 3 to 3.001.
                    if (first)
                    {
                        xMin = p[transformations.XAxis];
                        xMax = p[transformations.XAxis] + 0.001;
                        yMin = p[transformations.YAxis];
                        yMax = p[transformations.YAxis] + 0.001;
                        first = false;
                    }
                    else
                    {
                        if (xMin > p[transformations.XAxis])
                            xMin = p[transformations.XAxis];
                        if (xMax < p[transformations.XAxis])
                            xMax = p[transformations.XAxis];
                        if (yMin > p[transformations.YAxis])
                            yMin = p[transformations.YAxis];
                        if (yMax < p[transformations.YAxis])
                            yMax = p[transformations.YAxis];
                    }
                }

            return new Area(xMin, xMax, yMin, yMax);
        }

        // Primitives
        public void AddVoid(Point3D pos, string txt)
        {
            // After the Add, Text.Count - 1 is the index of the text just appended.
            Text.Add(txt);
            Elements.Add(new VoidElement(this, pos, Text.Count - 1));
        }

        public void AddVoid(Point3D pos)
        {
            // Without text, the element shares the index of the most recent text line.
            Elements.Add(new VoidElement(this, pos, Text.Count - 1));
        }

        public void AddVoid(Point2D p2, string txt)
        {
            // 2D overloads convert through the Point3D constructor and otherwise behave like their
            // 3D counterparts.
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new VoidElement(this, pos, Text.Count - 1));
        }

        public void AddVoid(Point2D p2)
        {
            var pos = new Point3D(p2);
            Elements.Add(new VoidElement(this, pos, Text.Count - 1));
        }

        public void AddPoint(Point3D pos, string txt)
        {
            Text.Add(txt);
            // Points, voids, functions, crosses and rotation-center markers leave _lastEndPoint
            // alone, so the next single-point move still starts where the last move ended.
            Elements.Add(new PointElement(this, pos, Text.Count - 1));
        }

        public void AddPoint(Point3D pos)
        {
            Elements.Add(new PointElement(this, pos, Text.Count - 1));
        }

        public void AddPoint(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new PointElement(this, pos, Text.Count - 1));
        }

        public void AddPoint(Point2D p2)
        {
            var pos = new Point3D(p2);
            Elements.Add(new PointElement(this, pos, Text.Count - 1));
        }

        public void AddStart(Point3D pos, string txt)
        {
            Text.Add(txt);
            Elements.Add(new StartElement(this, pos, Text.Count - 1));
            // Moving _lastEndPoint here makes the next single-point move start at this position.
            _lastEndPoint = pos;
        }

        public void AddStart(Point3D pos)
        {
            Elements.Add(new StartElement(this, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddStart(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new StartElement(this, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddStart(Point2D p2)
        {
            var pos = new Point3D(p2);
            Elements.Add(new StartElement(this, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddFastLine(Point3D pos, string txt)
        {
            Text.Add(txt);
            // The move starts at _lastEndPoint, which then advances, so consecutive calls chain
            // into one path.
            Elements.Add(new FastLineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddFastLine(Point3D pos)
        {
            Elements.Add(new FastLineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        /// <summary>
        /// With an explicit start, the previous end point is ignored; only the end point is kept
        /// for the next move.
        /// </summary>
        public void AddFastLine(Point3D from, Point3D to, string txt)
        {
            Text.Add(txt);
            Elements.Add(new FastLineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddFastLine(Point3D from, Point3D to)
        {
            Elements.Add(new FastLineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddFastLine(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FastLineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddFastLine(Point2D p2)
        {
            var pos = new Point3D(p2);
            Elements.Add(new FastLineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddFastLine(Point2D p1, Point2D p2, string txt)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FastLineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddFastLine(Point2D p1, Point2D p2)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Elements.Add(new FastLineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddLine(Point3D pos, string txt)
        {
            Text.Add(txt);
            // Chains like the fast lines: a start at the origin followed by lines to (10,0,0) and
            // (10,5,0) gives one segment from the origin and a second one onward.
            Elements.Add(new LineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddLine(Point3D pos)
        {
            Elements.Add(new LineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddLine(Point3D from, Point3D to, string txt)
        {
            Text.Add(txt);
            Elements.Add(new LineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddLine(Point3D from, Point3D to)
        {
            Elements.Add(new LineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddLine(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new LineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddLine(Point2D p2)
        {
            var pos = new Point3D(p2);
            Elements.Add(new LineElement(this, _lastEndPoint, pos, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddLine(Point2D p1, Point2D p2, string txt)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new LineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddLine(Point2D p1, Point2D p2)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Elements.Add(new LineElement(this, from, to, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddArc(Point3D pos, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt)
        {
            Text.Add(txt);
            // The arc runs from _lastEndPoint to pos. The radius sign, plane and direction pass
            // unchanged to ArcElement, which works out the center and sweep only when painting.
            Elements.Add(new ArcElement(this, _lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddArc(Point3D pos, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir)
        {
            Elements.Add(new ArcElement(this, _lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddArc(Point3D from, Point3D to, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt)
        {
            Text.Add(txt);
            // An explicit start overrides _lastEndPoint for this arc only; the next move continues
            // from its end.
            Elements.Add(new ArcElement(this, from, to, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddArc(Point3D from, Point3D to, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir)
        {
            Elements.Add(new ArcElement(this, from, to, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddArc(Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new ArcElement(this, _lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddArc(Point2D p2, double rad, ArcElement.ArcPlane pl, ArcElement.ArcDir dir)
        {
            var pos = new Point3D(p2);
            Elements.Add(new ArcElement(this, _lastEndPoint, pos, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = pos;
        }

        public void AddArc(Point2D p1, Point2D p2, double rad, ArcElement.ArcPlane pl,
                          ArcElement.ArcDir dir, string txt)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new ArcElement(this, from, to, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = to;
        }

        public void AddArc(Point2D p1, Point2D p2, double rad, ArcElement.ArcPlane pl,
                          ArcElement.ArcDir dir)
        {
            var from = new Point3D(p1);
            var to = new Point3D(p2);
            Elements.Add(new ArcElement(this, from, to, rad, pl, dir, Text.Count - 1));
            _lastEndPoint = to;
        }


        /// <summary>
        /// number is passed through to the function element alongside its text index.
        /// </summary>
        public void AddFunc(Point3D pos, string txt, int number)
        {
            Text.Add(txt);
            Elements.Add(new FuncElement(this, pos, Text.Count - 1, number));
        }


        public void AddFunc(Point3D pos, int number)
        {
            // Without text, number still reaches the element, and the text index is that of the
            // latest text line.
            Elements.Add(new FuncElement(this, pos, Text.Count - 1, number));
        }


        public void AddFunc(Point2D p2, string txt, int number)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new FuncElement(this, pos, Text.Count - 1, number));
        }


        public void AddFunc(Point2D p2, int number)
        {
            var pos = new Point3D(p2);
            Elements.Add(new FuncElement(this, pos, Text.Count - 1, number));
        }


        /// <summary>
        /// Both AddCross overloads take text, so every cross gets its own text line.
        /// </summary>
        public void AddCross(Point3D pos, string txt)
        {
            Text.Add(txt);
            Elements.Add(new CrossElement(this, pos, Text.Count - 1));
        }


        public void AddCross(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new CrossElement(this, pos, Text.Count - 1));
        }

        public void AddRotCenter(Point3D pos, string txt)
        {
            Text.Add(txt);
            // Only a marker element is added; RotCenter and _lastEndPoint keep their values.
            Elements.Add(new RotCenterElement(this, pos, Text.Count - 1));
        }

        public void AddRotCenter(Point2D p2, string txt)
        {
            var pos = new Point3D(p2);
            Text.Add(txt);
            Elements.Add(new RotCenterElement(this, pos, Text.Count - 1));
        }
    }
}
