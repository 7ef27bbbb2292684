/*
 * Maps between physical coordinates and pixel positions in a drawing control. A view area in
 * physical units and the control size give the scale MScale. The selected draw plane decides which
 * two coordinate components are drawn, or, in 3D mode, which projection matrix is applied. The
 * zoom and pan methods replace the view area, and the fit-style zooms first push the old area onto
 * a bounded stack for undo. Changes to the view area, plane, Ucs, machine area or size raise
 * Changed. UpdateCoordinateSystem must run before any conversion, because it sets the axis
 * indices, the projection and MScale.
 */
using System;
using System.Drawing;
using CncView.Geometry;
namespace CncView.XyzDrawing {
  public partial class Transformations {
    public Transformations(Size size) {
      _controlSize = size;
    }

    /// <summary>
    /// The axis indices start as the vXY mapping (0, 1, 2); the 3D case of UpdateCoordinateSystem
    /// leaves them as they were last set.
    /// </summary>
    public int YAxis { get; private set; } = 1;

    public int ZAxis { get; private set; } = 2;

    public ViewMode DrawPlane {
      get => _drawPlane;
      set {
        if (_drawPlane != value) {
          _drawPlane = value;
          Changed?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Pixels per physical unit. It is zero until UpdateScale first runs, so the draw/physical
    /// conversions depend on a prior UpdateCoordinateSystem call.
    /// </summary>
    public double MScale { get; private set; }

    /// <summary>
    /// Angle in degrees about Z, used by CreateIsometry; changing it raises no Changed event.
    /// </summary>
    public double UAxonoA { get; set; }

    public double UAxonoB { get; set; }

    public CoordinateSystem Ucs {
      get => _ucs;
      set {
        if (_ucs != value) {
          _ucs = value;
          Changed?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public int XAxis { get; private set; }

    public event EventHandler<EventArgs> Changed;

    public void UpdateCoordinateSystem() {
      switch(DrawPlane) {
      // Each index picks the component of a position used as horizontal (XAxis) or vertical
      // (YAxis); for example, vXZ draws X across and Z upward.
      case ViewMode.vXY: XAxis = 0; YAxis = 1; ZAxis = 2; break;
      case ViewMode.vXZ: XAxis = 0; YAxis = 2; ZAxis = 1; break;
      case ViewMode.vYZ: XAxis = 1; YAxis = 2; ZAxis = 0; break;
      case ViewMode.v3D: CreateIsometry(); break; // also handle UAxono[AB]
      }

      // The scale is recomputed on every call, because the view area or the control size may have
      // changed since the last paint.
      UpdateScale();
    }

    public void UpdateSize(Size size) {
      if (size != _controlSize) {
        _controlSize = size;
        Changed?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Transforms a position given in Wcs to the corresponding position in Mcs.
    /// </summary>
    /// <param name="part">The reference part configuring the Ucs</param>
    /// <param name="p">Position in Wcs</param>
    /// <returns>position in the Mcs</returns>
    public Point3D WcsToMcs(XyzPart part, Point3D p) {
      return UcsToMcs(part.WcsToUcs(p));
    }

    /// <summary>
    /// Distances from the cursor to each edge are scaled, so the physical point under the cursor
    /// stays fixed. For example, with XMin 0, XMax 100, cx 40 and factor 0.9, the result is 4..94
    /// and 40 stays put. A factor below 1 zooms in, and nothing is pushed for undo.
    /// </summary>
    public void ZoomView(Point anchor, double factor) {
      double cx  = DrawToPhysX(anchor.X);
      double cy  = DrawToPhysY(anchor.Y);
      double xd0 = cx - ViewArea.XMin;
      double xd1 = ViewArea.XMax - cx;
      double yd0 = cy - ViewArea.YMin;
      double yd1 = ViewArea.YMax - cy;

      var xMin = cx - xd0 * factor;
      var xMax = cx + xd1 * factor;
      var yMin = cy - yd0 * factor;
      var yMax = cy + yd1 * factor;
      ViewArea = new Area(xMin, xMax, yMin, yMax);
    }

    public void ZoomView(Point corner1, Point corner2) {
      double xMin, xMax, yMin, yMax;

      if (corner1.X < corner2.X) {
        xMin = DrawToPhysX(corner1.X);
        xMax = DrawToPhysX(corner2.X);
      }
      else {
        xMax = DrawToPhysX(corner1.X);
        xMin = DrawToPhysX(corner2.X);
      }
      // Screen Y grows downward, so the corner with the smaller pixel Y gives the larger physical
      // Y (yMax).
      if (corner1.Y < corner2.Y) {
        yMax = DrawToPhysY(corner1.Y);
        yMin = DrawToPhysY(corner2.Y);
      }
      else {
        yMin = DrawToPhysY(corner1.Y);
        yMax = DrawToPhysY(corner2.Y);
      }
      var area = new Area(xMin, xMax, yMin, yMax);
      AreaPush();
      CenterAndSetViewArea(area);
    }

    /// <summary>
    /// Shifts the view area so that the physical point under <paramref name="from"/> comes under
    /// <paramref name="to"/>; the scale stays.
    /// </summary>
    public void MoveView(Point from, Point to) {
      // The offset is the physical distance between the two pixels. Adding it to every edge keeps
      // the width and height, and so the scale.
      double dx = DrawToPhysX(from.X) - DrawToPhysX(to.X);
      double dy = DrawToPhysY(from.Y) - DrawToPhysY(to.Y);
      ViewArea = new Area(ViewArea.XMin + dx, ViewArea.XMax + dx, ViewArea.YMin + dy, ViewArea.YMax + dy);
    }

    /// <summary>
    /// Updates the physical view area and the physical to draw scale.
    /// Constrains the scale to 50000 (pixels per phys unit)
    /// </summary>
    private void UpdateScale() {
      // The smaller of the two fits wins, so the whole view area is visible; the longer axis gets
      // spare room.
      double mx = _controlSize.Width / (ViewArea.XMax - ViewArea.XMin);
      double my = _controlSize.Height / (ViewArea.YMax - ViewArea.YMin);

      MScale = mx;
      if (my < MScale) MScale = my;

      if (MScale > 50000.0) {  // limit zoom
        MScale = 50000.0;

        // When clamped to 50000, the area is rebuilt around its old centre with exactly the extent
        // the control can show at that scale.
        double pcx = (ViewArea.XMax + ViewArea.XMin) / 2.0;
        double pcy = (ViewArea.YMax + ViewArea.YMin) / 2.0;
        double pmw = _controlSize.Width / MScale;
        double pmh = _controlSize.Height / MScale;

        ViewArea = new Area(pcx - pmw / 2, pcx + pmw / 2, pcy - pmh / 2, pcy + pmh / 2);
      }
    }

    public void AreaPush() {
      _zoomStack.Push(ViewArea);
    }

    public void AreaPop() {
      // Popping an empty stack leaves the view unchanged.
      if (_zoomStack.NotEmpty) ViewArea = _zoomStack.Pop();
    }

    public Area ViewArea {
      get => _viewArea;
      // Unlike the other setters, this raises Changed on every assignment, even when the value is
      // the same.
      private set {
        _viewArea = value;
        Changed?.Invoke(this, EventArgs.Empty);
      }
    }

    public Area MachineArea {
      get => _machineArea;
      set {
        if (_machineArea != value) {
          _machineArea = value;
          Changed?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public void CenterAndSetViewArea(in Area area) {
      // establish new drawing scale factor
      double dsx = _controlSize.Width / (area.XMax - area.XMin);
      double dsy = _controlSize.Height / (area.YMax - area.YMin);
      double ds = dsx;
      // The padding below adds 5% of the width on each side. For example, a control 400 px wide
      // and an area 0..100 give ds 4, dw 100, and a result of -5..105.
      if (dsy < ds) ds = dsy;   // use smaller scale

      double dw = _controlSize.Width / ds;   // new width of view area
      double dh = _controlSize.Height / ds;  // new height

      double pcx = (area.XMax + area.XMin) / 2.0;
      double pcy = (area.YMax + area.YMin) / 2.0;


      double pXMin = pcx - dw / 2.0 - dw * 0.05;
      double pXMax = pcx + dw / 2.0 + dw * 0.05;
      double pYMin = pcy - dh / 2.0 - dh * 0.05;
      double pYMax = pcy + dh / 2.0 + dh * 0.05;

      ViewArea = new Area(pXMin, pXMax, pYMin, pYMax);
    }

    public int PhysToDrawX(double x) {
      // Adding 0.5 before the int cast rounds non-negative pixel values to the nearest pixel.
      return (int)(0.5 + (x - ViewArea.XMin) * MScale);
    }

    public int PhysToDrawY(double y) {
      // The result is flipped, so physical Y grows upward on screen. For example, with Height 400,
      // MScale 2 and YMin -100, y 0 maps to 400 - 200 = 200.
      return _controlSize.Height - (int)(0.5 + (y - ViewArea.YMin) * MScale);
    }

    public double DrawToPhysX(int ix) {
      return ix / MScale + ViewArea.XMin;
    }

    public double DrawToPhysY(int iy) {
      // This is the inverse of PhysToDrawY without rounding: pixel 200 gives -100 - (200 - 400) /
      // 2 = 0.
      return ViewArea.YMin - (iy - _controlSize.Height) / MScale;
    }

    public Point3D DrawToMcs(Point pt) {
      // Only the planar inverse is applied and Z is left at its default; the 3D projection is not
      // inverted.
      return new Point3D(DrawToPhysX(pt.X), DrawToPhysY(pt.Y));
    }

    public Point3D DrawToUcs(Point pt) {
      return McsToUcs(DrawToMcs(pt));
    }

    public Point3D DrawToWcs(XyzPart part, Point pt) {
      return part.UcsToWcs(McsToUcs(DrawToMcs(pt)));
    }

    /// <summary>
    /// The Matrix indices run from 1 to 4. Row 4 holds only [4,4] = 1, so the homogeneous component
    /// of a point stays 1 through iso1.
    /// </summary>
    private void CreateIsometry() {
      var iso1 = new Matrix(4, 4);
      double s1 = Math.Sin(Math.PI / 6);
      double c1 = Math.Cos(Math.PI / 6);
      double s2 = Math.Sin(Math.PI / 6);
      double c2 = Math.Cos(Math.PI / 6);

      double s3 = Math.Sin(Math.PI / 3);
      double c3 = Math.Cos(Math.PI / 3);
      double sc1 = 1 / (c1 * Math.Sqrt(1 + s1 * c2 / (c1 * s2)));
      double sc2 = 1 / (c2 * Math.Sqrt(1 + s2 * c1 / (c2 * s1)));
      double sc3 = 1 / (c1 * Math.Sqrt(1 + s1 * s3 / (c1 * c3)));

      iso1[1, 1] = sc1 * c1;
      iso1[1, 2] = -sc2 * c2;
      iso1[2, 1] = sc1 * s1;
      iso1[2, 2] = sc2 * s2;
      iso1[2, 3] = sc3;
      iso1[3, 2] = 1;
      iso1[4, 4] = 1;

      var rotX = Matrix.GenRotX(UAxonoB * Math.PI / 180);
      var rotZ = Matrix.GenRotZ(UAxonoA * Math.PI / 180);

      // Points are column vectors multiplied on the right, so rotX acts first, then rotZ, then the
      // isometric map.
      _projection = iso1 * rotZ * rotX;
    }

    private Point MatrixToPoint(Matrix m) {
      // Divides by the homogeneous component to turn the projected 4x1 column back into plane
      // coordinates.
      double s = m[4, 1];
      return new Point(PhysToDrawX(m[1, 1] / s), PhysToDrawY(m[2, 1] / s));
    }

    public Point PhysToDraw(double[] pos) {
      var pt = new Point();
      if (DrawPlane == ViewMode.v3D) {
        // The shared input matrix is overwritten in place, so each call replaces the previous
        // input; only the last projection stays in _outMat.
        _inpMat[1, 1] = pos[0];
        _inpMat[2, 1] = pos[1];
        _inpMat[3, 1] = pos[2];
        _inpMat[4, 1] = 1;

        _outMat = _projection * _inpMat;
        pt = MatrixToPoint(_outMat);
      }
      else {
        pt.X = PhysToDrawX(pos[XAxis]);
        pt.Y = PhysToDrawY(pos[YAxis]);
      }
      return pt;
    }

    public Point PhysToDraw(in Point3D pt) {
      var point = new Point();
      if (DrawPlane == ViewMode.v3D) {
        _inpMat[1, 1] = pt.X;
        _inpMat[2, 1] = pt.Y;
        _inpMat[3, 1] = pt.Z;
        _inpMat[4, 1] = 1;
        _outMat = _projection * _inpMat;
        point = MatrixToPoint(_outMat);
      }
      else {
        point.X = PhysToDrawX(pt[XAxis]);
        point.Y = PhysToDrawY(pt[YAxis]);
      }

      return point;
    }

    private const int ZoomStackDepth = 20;

    private Size _controlSize;
    private ViewMode _drawPlane;

    /// <summary>
    /// The stack holds at most ZoomStackDepth areas.
    /// </summary>
    private readonly AreaStack _zoomStack = new AreaStack(Transformations.ZoomStackDepth);

    private readonly Matrix _inpMat = new Matrix(4, 1);
    private Matrix _outMat = new Matrix(4, 1);
    private Matrix _projection = new Matrix(4, 4);

    /// <summary>
    /// The starting view area of 400 by 200 physical units stays in effect until a zoom or pan
    /// replaces it.
    /// </summary>
    private Area _viewArea = new Area(-100, 300, -100, 100);
    private Area _machineArea = new Area(-50, 200, -50, 50);
    private CoordinateSystem _ucs = CoordinateSystem.Zero;
  }
}
