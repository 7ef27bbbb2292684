/*
 * Holds the editing state: machine model, tooth parameter set, view transformations and a fixed
 * stack of drawing layers. Update rebuilds everything drawn from the parameters of the active
 * shape and tooth. It fills the parts layer, sets up both grind wheel layers from an interpolated
 * tool path, and reports the sanity check through SanityChecked. Changing the active shape or
 * tooth, or a Machine.Changed event, triggers Update. The constructor builds the layers and Vario
 * before its first Update, because Update writes to both.
 */
using System;
using System.Linq;
using CncView.XyzDrawing;
using System.Collections.Generic;
using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;
using ToothDesigner.Properties;
using System.Drawing;

namespace ToothDesigner {
	class Workspace : IWorkspace, IDisposable {
		readonly BackgroundLayer _backgroundLayer;
		readonly List<ILayer> _layers;
		readonly MachinePositionLayer _machinePositionLayer;
		readonly PartsLayer _partsLayer;

		ShapeType _activeShape = ShapeType.Shape1;

		int _activeTooth;


		public Workspace(Size initialSize) {
			Connection = new ConnectionManager(string.Empty);

			Machine = new Machine();
			// Cycles and Vectors start switched off.
			Visibility = new Visibility { Tooth = true, Tool = true, Positions = true };
			Machine.Changed += OnMachineChanged;
			// Machine.Config serves as the meta provider here and is reassigned in
			// OnMachineChanged.
			TeethParameters = new TeethParametersSet(Machine.Config);

			Transformations = new Transformations(initialSize);
			_backgroundLayer = new BackgroundLayer(Transformations, Constants.BitmapBoundary);
			_partsLayer = new PartsLayer(Transformations, Constants.BitmapBoundary);
			_machinePositionLayer = new MachinePositionLayer(Transformations, Constants.BitmapBoundary) { Visible = false };
			WheelLayer = new GrindWheelLayer(Transformations, Constants.BitmapBoundary);
			WheelAreaLayer = new GrindWheelAreaLayer(Transformations, Constants.BitmapBoundary);

			// Layers yields them in this order, background first and machine position last.
			_layers = new List<ILayer> {
				_backgroundLayer,
				WheelAreaLayer,
				WheelLayer,
				_partsLayer,
				_machinePositionLayer
			};
			foreach (ILayer lLayer in _layers) {
				lLayer.UpdateSize(initialSize);
			}

			// The area is built from the Z limits first, then the X limits; OnMachineChanged
			// rebuilds it the same way.
			Transformations.MachineArea = new Area(
				Machine.Config.LimZN,
				Machine.Config.LimZP,
				Machine.Config.LimXN,
				Machine.Config.LimXP
			);

			Palette = Palette.Load();
			// Vario must exist before Update, which calls Vario.Redraw.
			Vario = new VarioTooth(TeethParameters);
			Update();

			// Runs after Update has filled Parts, so the view is centred on the first drawing when
			// its bounds are valid.
			Area lPartsArea = Parts.BoundingRect();
			if (lPartsArea.IsValid) {
				Transformations.CenterAndSetViewArea(ref lPartsArea);
			}

			PositionReader = new MachinePositionReader(_machinePositionLayer, Connection);
		}

		/// <summary>
		/// Indexed by shape first, then by tooth column.
		/// </summary>
		public ToothParameters ActiveParameters => TeethParameters[ActiveShape][ActiveTooth];

		public ShapeType ActiveShape {
			get => _activeShape;
			// An unchanged value does nothing; otherwise linked pictures are re-shown or hidden
			// before the redraw.
			set {
				if (_activeShape != value) {
					_activeShape = value;
					SetPictureAutoVisibility();
					Update();
				}
			}
		}

		public int ActiveTooth {
			get => _activeTooth;
			set {
				if (_activeTooth != value) {
					_activeTooth = value;
					SetPictureAutoVisibility();
					Update();
				}
			}
		}

		public ConnectionManager Connection { get; }

		public IGridManager Grid => _backgroundLayer;

		public Machine Machine { get; }

		public IMarksManager Marks => _partsLayer;

		public Palette Palette { get; }

		public IPictureManager Pictures => _backgroundLayer;

		public MachinePositionReader PositionReader { get; }

		/// <summary>
		/// Trojiste parametry zubu.
		/// Sloupce jsou jednotlive zuby.
		/// </summary>
		public TeethParametersSet TeethParameters { get; }

		/// <summary>
		/// True only between the start and end of Update.
		/// </summary>
		public bool Updating { get; private set; }

		public VarioTooth Vario { get; set; }

		public Visibility Visibility { get; }

		public GrindWheelAreaLayer WheelAreaLayer { get; }

		public GrindWheelLayer WheelLayer { get; }

		/// <summary>
		/// Raised at the end of each Update, carrying the negation of CheckSanity's result.
		/// </summary>
		public event EventHandler<SanityCheckedEventArgs>? SanityChecked;

		public void Dispose() {
			// The position reader is released first, then each layer, then the palette.
			PositionReader.Dispose();

			_backgroundLayer.Dispose();
			_machinePositionLayer.Dispose();
			_partsLayer.Dispose();
			WheelLayer.Dispose();
			WheelAreaLayer.Dispose();

			Palette.Dispose();
		}

		/// <summary>
		/// Nacte nastaveni z registru.
		/// </summary>
		public void LoadSettings() {
			// Update later overwrites InAngle, OutAngle and W from the active parameters, so only
			// the visibility flags and StoneAngle outlast the next Update.
			WheelLayer.Visible = Settings.Default.GrindWheelVisible;
			WheelLayer.InAngle = Settings.Default.GrindWheelInAngle;
			WheelLayer.OutAngle = Settings.Default.GrindWheelOutAngle;
			WheelLayer.StoneAngle = Settings.Default.GrindWheelStoneAngle;
			WheelLayer.W = Settings.Default.GrindWheelThickness;
			WheelAreaLayer.Visible = Settings.Default.GrindWheelAreaVisible;
		}

		/// <summary>
		/// Ulozi nastaveni do registru.
		/// </summary>
		public void SaveSettings() {
			Settings.Default.GrindWheelVisible = WheelLayer.Visible;
			Settings.Default.GrindWheelInAngle = WheelLayer.InAngle;
			Settings.Default.GrindWheelOutAngle = WheelLayer.OutAngle;
			Settings.Default.GrindWheelStoneAngle = WheelLayer.StoneAngle;
			Settings.Default.GrindWheelThickness = WheelLayer.W;
			Settings.Default.GrindWheelAreaVisible = WheelAreaLayer.Visible;
		}

		public void Update() {
			Updating = true;
			WheelLayer.StopAnimation();

			// A fresh shape is built on every call from the active parameter column.
			ShapeBase lShape = ShapeBase.Factory(_activeShape, TeethParameters[ActiveShape][ActiveTooth]);
			lShape.CalculateToothPoints();
			// The result is held back until the event at the end, after everything is redrawn.
			bool lCheck = lShape.CheckSanity();

			// Parts is cleared first so the new tooth and trajectories replace the old ones
			// instead of piling up.
			Parts.Clear();

			XyzPart lTooth = lShape.DrawToothShapeFull(Visibility.Cycles);
			XyzPart lMainTrajectory = lShape.DrawToolTrajectoryFull(Visibility.Cycles);
			XyzPart lHelpTrajectory = lShape.DrawHelpTrajectory();

			lMainTrajectory.PositionsVisible = Visibility.Positions;
			lMainTrajectory.Visible = Visibility.Tool;
			lMainTrajectory.VectorsVisible = Visibility.Vectors;

			lHelpTrajectory.PositionsVisible = Visibility.Positions;
			lHelpTrajectory.Visible = Visibility.Tool;
			lHelpTrajectory.VectorsVisible = Visibility.Vectors;

			// The tooth gets no VectorsVisible setting, unlike the trajectories.
			lTooth.Visible = Visibility.Tooth;
			lTooth.PositionsVisible = Visibility.Positions;

			Parts.Add(lTooth);
			Parts.Add(lMainTrajectory);
			Parts.Add(lHelpTrajectory);

			Vario.Redraw();

			// Vario parts only take the Positions flag; their other visibility is left as Redraw
			// set it.
			foreach (XyzPart lPart in Vario.Parts) {
				lPart.PositionsVisible = Visibility.Positions;
				Parts.Add(lPart);
			}

			// Wheel geometry follows the active tooth, overriding values from LoadSettings.
			WheelLayer.R1 = ActiveParameters[ToothParameter.PolomerBrusu];
			WheelLayer.R2 = ActiveParameters[ToothParameter.PolomerBrusu2];
			WheelLayer.AngleR1R2 = ActiveParameters[ToothParameter.UhelNapojeniR1R2];
			WheelLayer.W = ActiveParameters[ToothParameter.TloustkaBrusu];
			WheelLayer.InAngle = ActiveParameters[ToothParameter.UhelNabehu];
			WheelLayer.OutAngle = ActiveParameters[ToothParameter.UhelVybehu];
			// Sync runs after the wheel properties are set, so the area layer receives the current
			// values.
			WheelAreaLayer.Sync(WheelLayer);

			// Both wheel layers get the same points, sampled along the full tool trajectory at
			// Constants.InterpolationStep.
			Interpolator lInterpolator = new Interpolator(Constants.InterpolationStep);
			lShape.InterpolateToolTrajectoryFull(lInterpolator);
			WheelLayer.SetPoints(lInterpolator.Points);
			WheelAreaLayer.SetPoints(lInterpolator.Points);

			SanityChecked?.Invoke(this, new SanityCheckedEventArgs(!lCheck));
			Updating = false;
		}


		/// <summary>
		/// A machine change can alter limits and parameter metadata, so both are rebound before the
		/// redraw.
		/// </summary>
		void OnMachineChanged(object? sender, EventArgs e) {
			TeethParameters.MetaProvider = Machine.Config;

			Transformations.MachineArea = new Area(
				Machine.Config.LimZN,
				Machine.Config.LimZP,
				Machine.Config.LimXN,
				Machine.Config.LimXP
			);

			Update();
		}

		/// <summary>
		/// Nastavi viditelnost vsech obrazku.
		/// Vsechny obrazky je mozne urcit svazanim s konkretnim zubem
		/// nebo jako Free.
		/// Pokud je obrazek volny, je vzdy viditelny.
		/// </summary>
		void SetPictureAutoVisibility() {
			// Each picture's Tag is cast to PictureTag. Pictures with no ToothLink fall into
			// neither query, so they are never shown or hidden here.
			var shown = from p in Pictures.List
						select new { p, tag = (Utilities.PictureTag)p.Tag } into a
						where a.tag.ToothLink is not null
						where a.tag!.ToothLink.Shape == _activeShape && a.tag!.ToothLink.Index == _activeTooth
						select a.p;

			var hidden = from p in Pictures.List
						 select new { p, tag = (Utilities.PictureTag)p.Tag } into a
						 where a.tag!.ToothLink is not null
						 where a.tag.ToothLink.Shape != _activeShape || a.tag.ToothLink.Index != _activeTooth
						 select a.p;

			// show
			foreach (var p in shown) {
				// Pictures already in the wanted state are skipped, so no change notice is sent
				// for them.
				if (p.IsVisible) {
					continue;
				}

				p.IsVisible = true;

				// Notices go by the picture's position in Pictures.List.
				int i = Pictures.List.IndexOf(p);
				Pictures.NotifyDataChanged(i);
			}

			// hide
			foreach (var p in hidden) {
				if (!p.IsVisible) {
					continue;
				}

				p.IsVisible = false;

				int i = Pictures.List.IndexOf(p);
				Pictures.NotifyDataChanged(i);
			}
		}

		/// <summary>
		/// Callers get a read-only view and cannot add or remove layers.
		/// </summary>
		public IEnumerable<ILayer> Layers => _layers.AsReadOnly();

		IPalette IWorkspace.Palette => Palette;
		public IPartsManager Parts => _partsLayer;

		public Transformations Transformations { get; }
	}
}
