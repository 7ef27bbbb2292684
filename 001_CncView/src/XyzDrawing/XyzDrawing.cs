/*
 * A Windows Forms control draws a workspace's layers and turns mouse input into zooming, panning,
 * part moves and point queries. LinkWorkspace must be called before interaction, because it
 * supplies the shared Transformations, the layers, the parts manager and the palette.
 * Transformation changes invalidate every layer, and each layer's Invalidated event repaints the
 * control. OnMouseDown chooses a mouse mode from the button and the exact modifier keys, and
 * OnMouseWheel zooms around the cursor. OnPaint refreshes the transformation, redraws dirty layers
 * into their bitmaps and then composites all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CncView.Geometry;
using CncView.Properties;
namespace CncView.XyzDrawing {
  public partial class XyzDrawing : Control {
    /// <summary>
    /// Set by OnMouseDown; painting passes "mode is not None" to each Painter.
    /// </summary>
    private enum MouseMode {
      None,
      SelectDragZoom,
      DragMove,
      MovePart,
      MoveNull,
      MoveRotC,
      Rotate
    };

    /// <summary>
    /// Pick radius in pixels for finding parts and points near the pointer.
    /// </summary>
    private const int ClickArea = 5;
    /// <summary>
    /// Fraction of the view extent changed per wheel step, scaled by 0.1 when Ctrl is held.
    /// </summary>
    private const double ZoomFactor = 0.05;

    private readonly ToolTip _toolTip;
    private MouseMode _activeMouseMode;
    private Point3D _initialPosition;
    private double _initialRot;
    private Point _mouseDownPoint;
    private IPalette _palette;
    private IPartsManager _partsManager;
    private Point _startPoint;
    private Point _toolTipPosition;
    private Transformations _transformations;
    public XyzDrawing() {
      InitializeComponent();
      _toolTip = new ToolTip(components);
      // This placeholder is replaced by the workspace's instance in LinkWorkspace.
      _transformations = new Transformations(Size);

      SetStyle(ControlStyles.DoubleBuffer, true);
      SetStyle(ControlStyles.ResizeRedraw, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.Selectable, true);
    }

    public bool NullMoveEnabled { get; set; } = true;

    public bool PartMoveEnabled { get; set; } = true;

    public bool PartRotEnabled { get; set; } = true;

    public bool RotCMoveEnabled { get; set; } = true;

    public event EventHandler<PointerPositionEventArgs> AddNewMarker;
    public event EventHandler<PointerPositionEventArgs> AddNewPicture;

    public void FitToMachine(object sender, EventArgs e) {
      _transformations.AreaPush();
      _transformations.CenterAndSetViewArea(_transformations.MachineArea);
    }

    public void FitToParts(object sender, EventArgs e) {
      // When the bounding rectangle is not valid, the view is unchanged and nothing is pushed for
      // undo.
      var area = _partsManager.BoundingRect();
      if (area.IsValid) {
        _transformations.AreaPush();
        _transformations.CenterAndSetViewArea(area);
      }
    }

    /// <summary>
    /// Connects this Drawing to a Workspace.
    /// Registers eventlisteners between this control and the Workspace
    /// and the Layers belonging to the Workspace. This must be after the 
    /// attributes this drawing, the Layers and the workspace are all set.
    /// </summary>
    /// <param name="workspace">The workspace controlling the Layers being drawn on</param>
    public void LinkWorkspace(IWorkspace workspace) {
      _transformations = workspace.Transformations;
      // Any transformation change marks all layers for repaint, and each layer's Invalidated
      // handler then repaints the control.
      _transformations.Changed += (sender, args) => RedrawAll(); // invalidate all layers
      _layers.AddRange(workspace.Layers); // get all Layers of the Workspace
      foreach (var layer in _layers)  // hook on the Layers of the Workspace
        layer.Invalidated += (sender, args) => Invalidate(); // invalidated all -> draw again
      _partsManager = workspace.Parts; // get the PartsManager of the Workspace
      _palette = workspace.Palette;
      if (_partsManager != null) {
        _partsManager.SelectionChanged += PartsOnSelectionChanged;
      }
    }

    public event EventHandler<EventArgs> Painted;
    public event EventHandler<PointerPositionEventArgs> PointerMoved;

    public void UndoZoom(object sender, EventArgs e) {
      _transformations.AreaPop();
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);

      _toolTip.Hide(this);
      // The tooltip appears 10 px to the right of the press point.
      _toolTipPosition = new Point(e.X + 10, e.Y);
      // The mode is reset first, so a press that matches no branch (for example Ctrl+Shift, since
      // ModifierKeys is compared for equality) leaves no drag active.
      _activeMouseMode = MouseMode.None;

      _mouseDownPoint = e.Location;
      switch(e.Button) {
      case MouseButtons.Left:
        if (ModifierKeys == Keys.None) {
          _startPoint = PointToScreen(e.Location);
          _activeMouseMode = MouseMode.SelectDragZoom;
        }
        else if (ModifierKeys == Keys.Control) {
          _activeMouseMode = MouseMode.DragMove;
        }
        else if (ModifierKeys == Keys.Shift) {
          if (!PartMoveEnabled) return;
          var foundPart = _partsManager.FindNearbyPart(e.Location, XyzDrawing.ClickArea, out bool isNullPoint, out bool isRotPoint);
          if (foundPart != null) {
            _partsManager.ActivePart = foundPart;
            // move depends on the found element
            if (isNullPoint && NullMoveEnabled) {
              _activeMouseMode = MouseMode.MoveNull;
              _initialPosition = foundPart.SelectedElement.Pos;
            }
            else if (isRotPoint && RotCMoveEnabled) {
              _activeMouseMode = MouseMode.MoveRotC;
              _initialPosition = foundPart.SelectedElement.Pos;
            }
            else {
              _activeMouseMode = MouseMode.MovePart;
              _initialPosition = foundPart.Offset;
            }
          }
        }
        else if (ModifierKeys == Keys.Alt) {
          if (!PartRotEnabled) return;
          var foundPart = _partsManager.FindNearbyPart(e.Location, XyzDrawing.ClickArea, out bool isNullPoint, out bool isRotPoint);
          if (foundPart != null) {
            _partsManager.ActivePart = foundPart;
            // Grabbing the rotation centre with Alt starts no rotation.
            if (!isRotPoint) {
              _activeMouseMode = MouseMode.Rotate;
              _initialRot = foundPart.RotAngle;
            }
          }
        }
        break;
      case MouseButtons.Middle:
        _activeMouseMode = MouseMode.DragMove;
        break;
      case MouseButtons.Right:
        if (ModifierKeys == Keys.None) {
          contextMenuStrip.Show(PointToScreen(e.Location));
        }
        else if (ModifierKeys == Keys.Control) {
          // Converts the pick radius from pixels to physical units for the message. For example, 5
          // px at MScale 2 is 2.5 units.
          double dist = XyzDrawing.ClickArea / _transformations.MScale; // inverse of zoom-factor
          ShowToolTip("Searching ...");
          // "Searching ..." is shown before this search and hidden after it.
          var result = _partsManager.GetNearbyPointsDescription(e.Location, XyzDrawing.ClickArea);
          _toolTip.Hide(this);
          if (result.Count > 0) {
            ShowToolTip("Points in max dist=" + dist.ToString("F3") + " :\n" +
                                String.Join(Environment.NewLine, result));
          }
          else {
            ShowToolTip("No point in dist=" + dist.ToString("F3"));
          }
        }
        break;
      }
      // The control takes focus on every press, including presses that leave the mode at None.
      Focus();
    }

    protected override void OnMouseWheel(MouseEventArgs e) {
      base.OnMouseWheel(e);

      _toolTip.Hide(this);

      double factor = XyzDrawing.ZoomFactor;
      if (ModifierKeys == Keys.Control) {
        factor *= 0.1;
      }
      if (e.Delta > 0) {
        // Forward wheel motion gives a factor of 0.95, which shrinks the view area (zoom in); a
        // Delta of zero or less gives 1.05 (zoom out).
        factor = 1.0 - factor;
      }
      else {
        factor = 1.0 + factor;
      }
      _transformations.ZoomView(e.Location, factor);
    }

    protected override void OnPaint(PaintEventArgs e) {
      // Must come before painting, because the layer painters convert with the axis indices,
      // projection and MScale set here.
      _transformations.UpdateCoordinateSystem();  // update the transformation matrix
      // Only dirty layers are redrawn into their own bitmaps; clean layers reuse their cached
      // bitmap.
      foreach (var layer in _layers.Where(layer => layer.Dirty)) {
        using (var painter = new Painter(layer.LayerBitmap, _transformations, _activeMouseMode != MouseMode.None) { Palette = _palette }) {
          layer.Paint(painter, force: false);
        }
      }
      // Bitmaps are drawn in list order, so later layers cover earlier ones.
      foreach (var layer in _layers) {
        e.Graphics.DrawImageUnscaled(layer.LayerBitmap, 0, 0);
      }
      PaintDragZoomRectangle(e.Graphics);
      Painted?.Invoke(this, e);

      base.OnPaint(e);
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);

      // A zero size is skipped, so the transformation and layer bitmaps keep their last usable
      // size.
      if (Size.IsEmpty) return;

      _transformations.UpdateSize(Size);
      foreach (var layer in _layers)
        layer.UpdateSize(Size);
    }

    private void AddMarkerHere(object sender, EventArgs e) {
      // Uses the point where the mouse was pressed to open the context menu, converted with the
      // planar inverse only.
      double x = _transformations.DrawToPhysX(_mouseDownPoint.X);
      double y = _transformations.DrawToPhysY(_mouseDownPoint.Y);
      AddNewMarker?.Invoke(this, new PointerPositionEventArgs(_mouseDownPoint, new Point3D(x, y)));
    }

    private void AddPictureHere(object sender, EventArgs e) {
      double x = _transformations.DrawToPhysX(_mouseDownPoint.X);
      double y = _transformations.DrawToPhysY(_mouseDownPoint.Y);
      AddNewPicture?.Invoke(this, new PointerPositionEventArgs(_mouseDownPoint, new Point3D(x, y)));
    }

    private void PartsOnSelectionChanged(object sender, EventArgs e) {
      // Shows the selected element's X and Y with two decimals after each selection change.
      if (_partsManager.ActivePart?.SelectedElement != null) {
        Point3D pos = _partsManager.ActivePart.SelectedElement.Pos;
        ShowToolTip("(" + pos.X.ToString("F2") + "," + pos.Y.ToString("F2") + ")");
      }
    }

    private void RedrawAll() {
      foreach (var layer in _layers) layer.Invalidate();
    }

    private void ShowToolTip(string text) {
      _toolTip.Show(text, this, _toolTipPosition, 10000);
    }

    private readonly List<ILayer> _layers = new List<ILayer>();

    /// <summary>
    /// Read by PaintDragZoomRectangle during OnPaint.
    /// </summary>
    private Rectangle _dragZoomRectangle = Rectangle.Empty;
  }
}
