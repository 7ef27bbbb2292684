using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CncView.Geometry;
namespace CncView.XyzDrawing {
  /// <summary>
  /// The mouse gestures chosen in OnMouseDown: each works on move and ends on mouse up.
  /// </summary>
  public partial class XyzDrawing {
    /// <summary>
    /// The modifier keys that choose the gesture; a derived control may supply its own.
    /// </summary>
    protected new virtual Keys ModifierKeys => Control.ModifierKeys;

    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);
      // The scale is otherwise set only on paint, so a move before the first paint or right after
      // a zoom would be converted with a missing or stale scale.
      _transformations.UpdateCoordinateSystem();

      switch(_activeMouseMode) {
      case MouseMode.SelectDragZoom:
        _dragZoomRectangle = DragRectangle(e.Location);
        Invalidate();
        break;
      case MouseMode.DragMove:
        // Pans step by step, so the mouse-down point follows the pointer.
        _transformations.MoveView(_mouseDownPoint, e.Location);
        _mouseDownPoint = e.Location;
        break;
      case MouseMode.MovePart:
      case MouseMode.MoveNull:
      case MouseMode.MoveRotC:
        MoveActivePart(e.Location);
        break;
      case MouseMode.Rotate:
        RotateActivePart(e.Location);
        break;
      }
      PointerMoved?.Invoke(this, new PointerPositionEventArgs(e.Location, _transformations.DrawToMcs(e.Location)));
    }

    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);

      if (_activeMouseMode == MouseMode.None) return;
      if (_activeMouseMode == MouseMode.SelectDragZoom) {
        var rect = DragRectangle(e.Location);
        // A click, or a drag within the pick radius, leaves the view as it is.
        if (rect.Width > ClickArea || rect.Height > ClickArea) {
          _transformations.ZoomView(rect.Location, new Point(rect.Right, rect.Bottom));
        }
        _dragZoomRectangle = Rectangle.Empty;
      }
      _activeMouseMode = MouseMode.None;
      // Layers painted in reduced quality during the gesture are painted again in full.
      RedrawAll();
    }

    private Rectangle DragRectangle(Point location) {
      var start = PointToClient(_startPoint);
      return Rectangle.FromLTRB(Math.Min(start.X, location.X), Math.Min(start.Y, location.Y),
                                Math.Max(start.X, location.X), Math.Max(start.Y, location.Y));
    }

    /// <summary>
    /// Moves the active part, its zero point or its rotation centre by the pointer's travel since
    /// mouse down, measured in user coordinates, from the position saved on mouse down.
    /// </summary>
    private void MoveActivePart(Point location) {
      var part = _partsManager.ActivePart;
      var from = _transformations.DrawToUcs(_mouseDownPoint);
      var to = _transformations.DrawToUcs(location);
      double dx = to.X - from.X;
      double dy = to.Y - from.Y;
      switch(_activeMouseMode) {
      case MouseMode.MovePart:
        part.Offset = new Point3D(_initialPosition.X + dx, _initialPosition.Y + dy, _initialPosition.Z);
        break;
      case MouseMode.MoveRotC:
        part.RotCenter = new Point3D(_initialPosition.X + dx, _initialPosition.Y + dy, _initialPosition.Z);
        part.SelectedElement.Pos = part.RotCenter;
        break;
      case MouseMode.MoveNull:
        // The point is drawn rotated with its part, so the travel is turned back into part
        // coordinates.
        double cos = Math.Cos(part.RotAngle);
        double sin = Math.Sin(part.RotAngle);
        part.SelectedElement.Pos = new Point3D(_initialPosition.X + dx * cos + dy * sin,
                                               _initialPosition.Y - dx * sin + dy * cos, _initialPosition.Z);
        break;
      }
      _partsManager.NotifyDataChanged();
    }

    /// <summary>
    /// Turns the active part from its angle on mouse down by the angle the pointer swept about the
    /// part's rotation centre.
    /// </summary>
    private void RotateActivePart(Point location) {
      var part = _partsManager.ActivePart;
      var centre = part.WcsToUcs(part.RotCenter);
      var from = _transformations.DrawToUcs(_mouseDownPoint);
      var to = _transformations.DrawToUcs(location);
      part.RotAngle = _initialRot + Math.Atan2(to.Y - centre.Y, to.X - centre.X)
                                  - Math.Atan2(from.Y - centre.Y, from.X - centre.X);
      _partsManager.NotifyDataChanged();
    }

    private void PaintDragZoomRectangle(Graphics graphics) {
      if (_dragZoomRectangle.IsEmpty) return;
      using (var pen = new Pen(ForeColor) { DashStyle = DashStyle.Dash }) {
        graphics.DrawRectangle(pen, _dragZoomRectangle);
      }
    }
  }
}
