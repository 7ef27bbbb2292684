using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner {
	internal class MachinePositionLayer: ILayer, IDisposable, IToolPositionDisplay {

		// ==============================
		// Construction
		// ==============================

		// public MachinePositionLayer(Transformations transformations, int bitmapMargin)
		// Constructor

		public MachinePositionLayer(Transformations transformations, int bitmapMargin) {
			_transformations = transformations;
			_bitmapMargin = bitmapMargin;
		}

		public bool Visible {
			get { return _visible; }
			set {
				if(_visible != value) {
					_visible = value;
					Dirty = true;
				}
			}
		}

		// ==========IDisposable===========

		// public void Dispose()
		// Release the layer bitmap

		public void Dispose() => _bitmap.Dispose();

		// ==========ILayer===========

		// public bool Dirty {setget;}
		// Property to indicate that the layer content needs to be recalculated
		// Used for caching results in the view

		public bool Dirty {
			get => _dirty;
			private set {
				if (value) {
					Invalidated?.Invoke(this, EventArgs.Empty);
				}
				_dirty = value;
			}
		}

		// public void Invalidate()
		// Force a repaint of the layer.

		public void Invalidate() => Dirty = true;

		public event EventHandler<EventArgs> Invalidated;

		// public Image LayerBitmap {get}
		// Container for the layer.
		// Must implement the IDisposable interface

		public Image LayerBitmap => _bitmap;

		// public void Paint(IPainter painter, bool force) 
		// Paint the layer

		public void Paint(IPainter painter, bool force) {
			if(force || Dirty) {
				if (Visible) {
					// Paint the head position
					int dx = (int)(_toolRadius * _transformations.MScale);
					Point point = _transformations.PhysToDraw(ref _position);
					// Set a minimum size
					if (dx < 3) {
						dx = 3;
					}
					painter.SetPen(NamedPen.Tool);
					painter.FillEllipse(NamedBrush.Tool, point.X - dx, point.Y - dx, 2 * dx, 2 * dx);
					painter.DrawEllipse(point.X - dx, point.Y - dx, 2 * dx, 2 * dx);
					Point3D ucsPoint = _transformations.McsToUcs(_position);
					// The X and Y of the coordinate system are shown as Z and X. The invariant
					// culture keeps the decimal point fixed, and the sign is always printed, as in
					// "+1.250".
					string position = string.Format(CultureInfo.InvariantCulture, "Z = {0:+0.000;-0.000}\r\nX = {1:+0.000;-0.000}", ucsPoint.X, ucsPoint.Y);
					painter.DrawString(position, NamedFont.PositionText, NamedBrush.PositionText, 10, 10);
				}
				// Cleared even when the layer is hidden, so a hidden layer does not repaint until
				// something changes.
				Dirty = false;
			}

		}

		// public void UpdateSize(Size size) 
		// The size of the control has changed - update on the next paint event

		public void UpdateSize(Size size) {
			Dirty = true;
			_bitmap.Dispose();
			_bitmap = new Bitmap(size.Width + 2 * _bitmapMargin, size.Height + 2 * _bitmapMargin, PixelFormat.Format32bppPArgb);
		}

		// ==========IToolPositionDisplay========

		// Point3D Position {get; set;}
		// Position of the axes or the current laser position

		public Point3D Position {
			get => _position;
			set {
				_position = value;
				Dirty = true;
			}
		}

		// double ToolRadius {get; set;}
		// Size of the tool or the laser spot

		public double ToolRadius {
			get { return _toolRadius; }
			set {
				if (value != _toolRadius) {
					_toolRadius = value;
					Dirty = true;
				}
			}
		}

		// ==========Private===========

		private readonly int _bitmapMargin;
		private readonly Transformations _transformations;

		private bool _dirty;
		private Bitmap _bitmap = new Bitmap(1, 1, PixelFormat.Format32bppPArgb);
		private Point3D _position = Point3D.Zero;
		private double _toolRadius = 0.1;
		/// <summary>
		/// Hidden by default, so nothing is drawn until Visible is set.
		/// </summary>
		private bool _visible;
	}
}
