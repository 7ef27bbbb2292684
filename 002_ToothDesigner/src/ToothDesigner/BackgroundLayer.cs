using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using CncView;
using CncView.Geometry;
using CncView.XyzDrawing;
using ToothDesigner.Utilities;

namespace ToothDesigner {
	internal class BackgroundLayer: ILayer, IDisposable, IPictureManager, IDataManager, IGridManager {

		// ==============================
		// Construction
		// ==============================

		// public BackgroundLayer(Transformations transformations, int bitmapMargin) 
		// Initialize the object.

		public BackgroundLayer(Transformations transformations, int bitmapMargin) {
			_transformations = transformations;
			_bitmapMargin = bitmapMargin;
		}

		private double GridResolution { get; set; } = 1;

		// ==========IGridManager===========

		bool IGridManager.CsNullVisible {
			get => _csNullVisible;
			set {
				if(_csNullVisible != value) {
					_csNullVisible = value;
					Dirty = true;
				}
			}
		}
		int IGridManager.GridDarkness {
			get { return _gridDarkness; }
			set {
				if(value != _gridDarkness) {
					_gridDarkness = value;
					Dirty = true;
				}
			}
		}
		/// <summary>
		/// Reports the spacing used in the last paint, which can differ from Step while Step is 0.
		/// </summary>
		double IGridManager.Resolution => GridResolution;

		double IGridManager.Step {
			get { return _gridStep; }
			set {
				if (value != _gridStep) {
					_gridStep = value;
					Dirty = true;
				}
			}
		}
		bool IGridManager.Visible {
			get { return _gridVisible; }
			set {
				if (_gridVisible != value) {
					_gridVisible = value;
					Dirty = true;
				}
			}
		}

		// ==========IDisposable===========

		// public void Dispose() 
		// Release the pictures and the layer bitmap

		public void Dispose() {
			foreach (DrawingPicture picture in _backgroundPictures) {
				picture.Dispose();
			}
			_bitmap.Dispose();
		}

		// ==========ILayer===========

		// public bool Dirty {set; get;}
		// Property to indicate that the layer content needs to be recalculated
		// Used for caching results in the view

		public bool Dirty {
			get => _dirty;
			// Every set to true raises Invalidated, even when the layer is already dirty. Handlers
			// are called before the flag is stored, so they still see the old value.
			private set {
				if(value) {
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
				// The resolution has to be updated before the grid is drawn, because DrawGrid2D
				// and DrawGrid3D read it.
				UpdateGridResolution();
				// Order sets the stacking: area fill first, then pictures, grid, machine outline
				// and zero marker on top.
				FillMachineArea(painter);
				if (((IPictureManager)this).IsVisible) {
					foreach(DrawingPicture picture in _backgroundPictures) {
						picture.Paint(painter, ((IPictureManager)this).Transparency);
					}
				}
				if (_gridVisible) {
					DrawGrid(painter);
				}
				DrawMachineMargin(painter);
				if(_csNullVisible) {
					PaintCsNull(painter);
				}

				// Cleared only after painting. Setting it to false does not raise Invalidated.
				Dirty = false;
			}
		}

		// public void UpdateSize(Size size)
		// The size of the control has changed - update on the next paint event

		public void UpdateSize(Size size) {
			Dirty = true;
			_controlSize = size;
			// The old bitmap is released first. The new one is larger than the control by the
			// margin on each side.
			_bitmap.Dispose();
			_bitmap = new Bitmap(size.Width + 2 * _bitmapMargin, size.Height + 2 * _bitmapMargin, PixelFormat.Format32bppPArgb);
		}

		// ==========IPictureManager===========

		// DrawingPicture Add(Image image, Point3D pos)
		// Add a picture layer at the bottom

		DrawingPicture IPictureManager.Add(Image image, string text, Point3D pos) {
			DrawingPicture picture = new DrawingPicture(image, pos, text) {
				Tag = new Utilities.PictureTag(),
			};
			_backgroundPictures.Add(picture);
			Dirty = true;
			// The index passed is that of the appended picture, which is always the last one.
			PicturesAdded?.Invoke(this, new DataItemChangedEventArgs(_backgroundPictures.Count - 1));
			return picture;
		}

		// DrawingPicture Add(string file, Point3D pos)
		// Add a picture layer loaded from a file

		DrawingPicture IPictureManager.Add(string file, string text, Point3D pos) {
			// Image.FromFile throws if the file is missing or is not a valid image.
			Image image = Image.FromFile(file);
			return ((IPictureManager)this).Add(image, text, pos);
		}

		// DrawingPicture Add(CaptureImage image, Point3D pos)
		// Add a picture layer at the bottom

		DrawingPicture IPictureManager.Add(CaptureImage image, string text, Point3D pos) {
			DrawingPicture picture = new DrawingPicture(image.Image, pos, text) {
				Gamma = image.Gamma,	// [V8.2.3]CaptureImage gamma
				Tag = new Utilities.PictureTag(),
			};
			_backgroundPictures.Add(picture);
			Dirty = true;
			PicturesAdded?.Invoke(this, new DataItemChangedEventArgs(_backgroundPictures.Count - 1));
			return picture;
		}

		// void IPictureManager.AddedPictures
		// Event fired when the list has been changed

		event EventHandler<DataItemChangedEventArgs> IPictureManager.Added {
			add => PicturesAdded += value;
			remove => PicturesAdded -= value;
		}

		// void Clear()
		// Clear the list of pictures

		void IPictureManager.Clear() {
			foreach (DrawingPicture picture in _backgroundPictures) {
				picture.Dispose();
			}
			_backgroundPictures.Clear();
			// Removal is reported with argument-less event args, which here stands for the whole
			// list.
			PicturesRemoved?.Invoke(this, new DataItemChangedEventArgs());
			Dirty = true;
		}

		// void IPictureManager.ChangedPicture
		// Event fired when one picture in the list has been changed

		event EventHandler<DataItemChangedEventArgs> IPictureManager.Changed {
			add => PicturesChanged += value;
			remove => PicturesChanged -= value;
		}

		// bool IsVisible {get;set;}
		// Visiblity setting of the picture layers

		bool IPictureManager.IsVisible {
			get => _picturesVisible;
			set {
				if (_picturesVisible != value) {
					_picturesVisible = value;
					Dirty = true;
				}
			}
		}

		// ReadOnlyCollection<DrawingPicture> List {get}
		// Get access to all pictures

		public ReadOnlyCollection<DrawingPicture> List => _backgroundPictures.AsReadOnly();

		// void LoadList(ICollection<DrawingPicture> pictures, bool append)
		// Load the list of picture files

		void IPictureManager.LoadList(ICollection<DrawingPicture> pictures, bool append) {
			// When append is false, Clear runs first and disposes the existing pictures.
			if (!append) {
				((IPictureManager)this).Clear();
			}
			foreach (DrawingPicture picture in pictures) {
				_backgroundPictures.Add(picture);
				PicturesAdded?.Invoke(this, new DataItemChangedEventArgs(_backgroundPictures.Count - 1));
			}
			Dirty = true;
		}

		// void NotifyDataChanged(int index)
		// Any changes in the list content must be reported to the list

		void IPictureManager.NotifyDataChanged(int index) {
			PicturesChanged?.Invoke(this, new DataItemChangedEventArgs(index));
			Dirty = true;
		}

		// void Remove(int index)
		// Remove the picture specified by its index

		void IPictureManager.Remove(int index) {
			// An index at or past the end is ignored, with no event. A negative index is not
			// checked here.
			if (index < _backgroundPictures.Count) {
				_backgroundPictures[index].Dispose();
				_backgroundPictures.RemoveAt(index);
				PicturesRemoved?.Invoke(this, new DataItemChangedEventArgs(index));
				Dirty = true;
			}
		}

		// void IPictureManager.RemovedPictures
		// Event fired when one item in the list has been removed

		event EventHandler<DataItemChangedEventArgs> IPictureManager.Removed {
			add => PicturesRemoved += value;
			remove => PicturesRemoved -= value;
		}

		// int IPictureManager.Transparency {get;set;}
		// Transparency of the picture layers

		int IPictureManager.Transparency {
			get => _pictureTransparency;
			set {
				if (_pictureTransparency != value) {
					_pictureTransparency = value;
					Dirty = true;
				}
			}
		}

		// ==========Private===========

		// private void DrawGrid(IPainter painter) 
		// Draw the optional grid

		private void DrawGrid(IPainter painter) {
			if(painter.ActivePlane == ViewMode.View3D) {
				DrawGrid3D(painter);
			} else {
				DrawGrid2D(painter);
			}
		}

		// private void DrawGrid2D(IPainter painter) 
		// Draw the grid in a 2D view

		private void DrawGrid2D(IPainter painter) {
			// Get the offsets
			double grid = GridResolution;
			double start = _transformations.DrawToPhysX(0);
			// Truncate rounds toward zero, so for a negative left edge the first line lands right
			// of it. Example: -23.4 with a 10 mm grid gives -20.
			start = Math.Truncate(start / grid);
			start *= grid;
			double endx = _transformations.DrawToPhysX(_controlSize.Width);
			double xgrid = start;
			double ybas = _transformations.DrawToPhysY(_controlSize.Height);
			double ytop = _transformations.DrawToPhysY(0);
			// The y range starts at the bottom edge of the control, because physical Y grows
			// upward while drawing Y grows downward.
			ybas = Math.Truncate(ybas / grid);
			ybas *= grid;
			double ygrid = ybas;

			// Paint the grid under the other objects
			int darkness = (int)(255 * _gridDarkness / 100.0);

			int y0 = 0;
			int y1 = _controlSize.Height;
			bool labelLineFound = false;
			painter.SetPen(NamedPen.OriginalView);
			while (start <= endx) {
				int x = _transformations.PhysToDrawX(start);
				painter.DrawLine(new Point(x, y0), new Point(x, y1), darkness);
				// Remembers the first vertical line with a positive drawing X, which is where the
				// coordinate label is anchored.
				if (x > 0 && labelLineFound == false) {
					xgrid = start;
					labelLineFound = true;
				}
				start += grid;
			}
			int x0 = 0;
			int x1 = _controlSize.Width;
			labelLineFound = false;
			while (ybas <= ytop) {
				int y = _transformations.PhysToDrawY(ybas);
				painter.DrawLine(new Point(x0, y), new Point(x1, y), darkness);
				// Picks the lowest horizontal line above the bottom edge, so the label sits near
				// the lower left corner of the view.
				if(y < _controlSize.Height && labelLineFound == false) {
					ygrid = ybas;
					labelLineFound = true;
				}
				ybas += grid;
			}
			painter.RestorePen();
			// V8.2.1.3 draw grid coordinate label
			const int size = 10;
			painter.SetPen(NamedPen.GridText);
			painter.DrawLine(
				_transformations.PhysToDrawX(xgrid) - size, _transformations.PhysToDrawY(ygrid),
				_transformations.PhysToDrawX(xgrid) + size, _transformations.PhysToDrawY(ygrid));
			painter.DrawLine(
				_transformations.PhysToDrawX(xgrid), _transformations.PhysToDrawY(ygrid) - size,
				_transformations.PhysToDrawX(xgrid), _transformations.PhysToDrawY(ygrid) + size);
			// Uses default double formatting, so the label shows the raw truncated values, such as
			// "(-20,10) grid 10mm".
			painter.DrawString($"({xgrid},{ygrid}) grid {grid}mm", NamedFont.GridText, NamedBrush.GridText,
				_transformations.PhysToDrawX(xgrid) + 5, _transformations.PhysToDrawY(ygrid) - 17);
			painter.RestorePen();
		}

		// private void DrawGrid3D(IPainter painter) 
		// Draw the grid in a 3D view

		private void DrawGrid3D(IPainter painter) {
			// Get the offsets
			double[] pt = new double[3];
			pt[2] = 0;
			int darkness = (int)(255 * _gridDarkness / 100.0);

			// Paint the grid under the other objects
			painter.SetPen(NamedPen.OriginalView);
			pt[0] = 0;
			// The 3D grid covers the machine area from 0 up to XMax and YMax and ignores XMin and
			// YMin. Lines exactly on XMax or YMax are not drawn; the machine outline drawn later
			// covers that edge.
			while (pt[0] < _transformations.MachineArea.XMax) {
				pt[1] = 0;
				Point from = _transformations.PhysToDraw(pt);
				pt[1] = _transformations.MachineArea.YMax;
				Point to = _transformations.PhysToDraw(pt);
				painter.DrawLine(from, to, darkness);
				pt[0] += GridResolution;
			}
			pt[1] = 0;
			while (pt[1] < _transformations.MachineArea.YMax) {
				pt[0] = 0;
				Point from = _transformations.PhysToDraw(pt);
				pt[0] = _transformations.MachineArea.XMax;
				Point to = _transformations.PhysToDraw(pt);
				painter.DrawLine(from, to, darkness);
				pt[1] += GridResolution;
			}
			painter.RestorePen();
		}

		// private void DrawMachineMargin(IPainter painter) 
		// Draw machine area

		private void DrawMachineMargin(IPainter painter) {

			// Draw the margin
			Point[] pList = new Point[4];
			double[] pt = new double[3];

			pt[0] = _transformations.MachineArea.XMin;
			pt[1] = _transformations.MachineArea.YMin;
			pt[2] = 0;
			pList[0] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMax;
			pt[1] = _transformations.MachineArea.YMin;
			pt[2] = 0;
			pList[1] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMax;
			pt[1] = _transformations.MachineArea.YMax;
			pt[2] = 0;
			pList[2] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMin;
			pt[1] = _transformations.MachineArea.YMax;
			pt[2] = 0;
			pList[3] = _transformations.PhysToDraw(pt);

			painter.SetPen(NamedPen.MachineMargin);
			painter.DrawPolygon(pList);
			painter.RestorePen();
		}

		// private void FillMachineArea(IPainter painter) 
		// Draw machine area

		private void FillMachineArea(IPainter painter) {

			// Draw the area
			Point[] pList = new Point[4];
			double[] pt = new double[3];

			pt[0] = _transformations.MachineArea.XMin;
			pt[1] = _transformations.MachineArea.YMin;
			pt[2] = 0;
			pList[0] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMax;
			pt[1] = _transformations.MachineArea.YMin;
			pt[2] = 0;
			pList[1] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMax;
			pt[1] = _transformations.MachineArea.YMax;
			pt[2] = 0;
			pList[2] = _transformations.PhysToDraw(pt);

			pt[0] = _transformations.MachineArea.XMin;
			pt[1] = _transformations.MachineArea.YMax;
			pt[2] = 0;
			pList[3] = _transformations.PhysToDraw(pt);

			painter.FillPolygon(NamedBrush.MachineArea, pList);
		}

		// private void PaintCsNull(IPainter painter)
		// Paint the null-marker of the current coordinate system

		private void PaintCsNull(IPainter painter) {
			int x = _transformations.PhysToDrawX(painter.Ucs.NullPt.X);
			int y = _transformations.PhysToDrawY(painter.Ucs.NullPt.Y);
			// Draws a cross with 15-pixel arms rotated by the angle of the coordinate system. The
			// sign of dy is flipped because drawing Y points down.
			int dx = (int)(15 * Math.Cos(painter.Ucs.Angle));
			int dy = (int)(15 * Math.Sin(painter.Ucs.Angle));
			painter.SetPen(NamedPen.CsNull);
			painter.DrawLine(x - dx, y + dy, x + dx, y - dy);
			// This second arm is perpendicular to the first one.
			painter.DrawLine(x + dy, y + dx, x - dy, y - dx);
			painter.RestorePen();
		}

		// ==========Private===========

		private event EventHandler<DataItemChangedEventArgs> PicturesAdded;
		private event EventHandler<DataItemChangedEventArgs> PicturesChanged;
		private event EventHandler<DataItemChangedEventArgs> PicturesRemoved;

		private void UpdateGridResolution() {
			// A step of zero means automatic. The grid spacing is then picked from the scale in
			// decades, so a scale between 1 and 10 gives 10 mm.
			if(this._gridStep == 0) {
				if (this._transformations.MScale < 0.1) {
					GridResolution = 1000;
				} else if (this._transformations.MScale < 1) {
					GridResolution = 100;
				} else if (this._transformations.MScale < 10) {
					GridResolution = 10;
				} else if (this._transformations.MScale < 100) {
					GridResolution = 1;
				} else if (this._transformations.MScale < 1000) {
					GridResolution = 0.1;
				} else if (this._transformations.MScale < 10000) {
					GridResolution = 0.01;
				} else {
					GridResolution = 0.001;
				}
			}
			else {
				// A non-zero step set by the user overrides the automatic choice.
				GridResolution = ((IGridManager)this).Step;
			}
		}

		private readonly int _bitmapMargin;
		bool _csNullVisible;

		private bool _dirty;
		private readonly List<DrawingPicture> _backgroundPictures = new List<DrawingPicture>();
		private Bitmap _bitmap = new Bitmap(1, 1, PixelFormat.Format32bppPArgb);
		private Size _controlSize = new Size(1, 1);
		private int _gridDarkness = 30;
		private double _gridStep; // the distance between each grid line in mm
		private bool _gridVisible = true;
		private bool _picturesVisible = true;
		private int _pictureTransparency = 50;
		private readonly Transformations _transformations;
	}
}
