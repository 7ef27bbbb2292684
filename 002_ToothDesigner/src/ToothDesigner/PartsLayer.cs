/*
 * Holds the parts and marks of a drawing, paints them onto an off-screen layer bitmap, and
 * hit-tests part elements against a pixel position. Changes to parts, marks, visibility flags or
 * the active part set Dirty, which raises Invalidated. Paint then redraws only when the layer is
 * dirty or the call is forced, and clears the flag afterwards. Element positions go through the
 * shared Transformations in two steps: WcsToMcs for the part, then PhysToDraw to pixels. Painting
 * and hit tests both use this path. Generated mark names come from a running counter that Add
 * advances and Clear resets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using CncView.XyzDrawing.Elements;

namespace ToothDesigner
{
    internal class PartsLayer : ILayer, IMarksManager, IPartsManager
    {
        /// <summary>
        /// Pixels added on each side by UpdateSize. For example, a view of 800x600 with a margin of
        /// 10 gives an 820x620 bitmap.
        /// </summary>
        private readonly int _bitmapMargin;
        private readonly Transformations _transformations;
        private readonly List<DrawingMark> _marks = new List<DrawingMark>();
        private readonly List<XyzPart> _parts = new List<XyzPart>();
        /// <summary>
        /// A 1x1 bitmap gives LayerBitmap and Dispose an object before the first UpdateSize call.
        /// </summary>
        private Bitmap _bitmap = new Bitmap(1, 1, PixelFormat.Format32bppPArgb);
        /// <summary>
        /// Remembers the element last reported as selected, so reassigning the same active part can
        /// still raise SelectionChanged when only its selected element changed.
        /// </summary>
        private DrawingElement _activeElement;
        private XyzPart _activePart;
        private bool _dirty;
        private bool _markNamesVisible = true;
        private bool _markPositionsVisible = true;
        /// <summary>
        /// Starts at 1 and advances on every Add, including marks loaded whole. Clear resets it,
        /// but Remove does not, so a name is not reused after a removal: after T_1 and P_2,
        /// removing one still gives 3 next.
        /// </summary>
        private int _marksIndex = 1;
        private bool _marksVisible = true;

        public PartsLayer(Transformations transformations, int bitmapMargin)
        {
            _transformations = transformations;
            _bitmapMargin = bitmapMargin;
        }

        public event EventHandler<EventArgs> SelectionChanged;
        /// <summary>
        /// These private events are exposed only through the explicit IMarksManager and
        /// IPartsManager event accessors below.
        /// </summary>
        private event EventHandler<DataItemChangedEventArgs> MarkAdded;
        private event EventHandler<DataItemChangedEventArgs> MarkRemoved;
        private event EventHandler<DataItemChangedEventArgs> MarksChanged;
        private event EventHandler<EventArgs> PartsChanged;

        #region IDataLayer implementation

        private XyzPart ActivePart
        {
            get => _activePart;
            set
            {
                // A different part is accepted only if it is null or already in _parts; any other
                // value is ignored without an event. Reassigning the current part raises
                // SelectionChanged only when its SelectedElement moved, and does not set Dirty.
                if (value != _activePart)
                {
                    if (value == null || _parts.Contains(value))
                    {
                        _activePart = value;
                        SelectionChanged?.Invoke(this, EventArgs.Empty);
                        Dirty = true;
                    }
                }
                // no parent part has changed, check for child element
                else if (value != null && value.SelectedElement != _activeElement)
                {
                    _activeElement = value.SelectedElement;
                    SelectionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void Dispose()
        {
            _bitmap.Dispose();
        }

        #endregion

        #region ILayer implementation

        public bool Dirty
        {
            get => _dirty;
            private set
            {
                // Invalidated fires before _dirty is stored, on every true assignment even when
                // already dirty, so a handler reading Dirty sees the previous value.
                if (value) Invalidated?.Invoke(this, EventArgs.Empty);
                _dirty = value;
            }
        }

        public void Invalidate()
        {
            Dirty = true;
        }

        public event EventHandler<EventArgs> Invalidated;

        public Image LayerBitmap => _bitmap;

        /// <summary>
        /// Parts are drawn first and marks over them in green; marks are drawn only while the
        /// marks-visible flag is on.
        /// </summary>
        public void Paint(IPainter painter, bool force)
        {
            if (!force && !Dirty) return;

            PaintPartList(painter);

            if (_marksVisible)
            {
                painter.SetPen(NamedPen.Green);
                foreach (DrawingMark mark in _marks)
                {
                    mark.Paint(painter, _markNamesVisible, _markPositionsVisible);
                }
                painter.RestorePen();
            }

            Dirty = false;
        }

        public void UpdateSize(Size size)
        {
            // Dirty is set before the old bitmap is disposed, so Invalidated handlers still see
            // the previous bitmap.
            Dirty = true;
            _bitmap.Dispose();
            _bitmap = new Bitmap(
                size.Width + 2 * _bitmapMargin,
                size.Height + 2 * _bitmapMargin,
                PixelFormat.Format32bppPArgb);
        }

        #endregion

        #region IMarksManager implementation

        /// <summary>
        /// Adding a mark clears the active part and reports the new mark's index, which is Count -
        /// 1, through Added.
        /// </summary>
        void IMarksManager.Add(DrawingMark mark)
        {
            _marks.Add(mark);
            _marksIndex++;
            ActivePart = null;

            MarkAdded?.Invoke(this, new DataItemChangedEventArgs(_marks.Count - 1));
            Dirty = true;
        }

        void IMarksManager.Add(Point3D position, DrawingMarkSource source)
        {
            string markName;
            // The prefix follows the source: Tool gives T_, WorkPiece gives P_, and any other
            // source gives M_. With the counter at 3, a tool mark becomes "T_3", and the Add below
            // moves the counter to 4.
            switch (source)
            {
                case DrawingMarkSource.Tool:
                    markName = $"T_{_marksIndex}";
                    break;
                case DrawingMarkSource.WorkPiece:
                    markName = $"P_{_marksIndex}";
                    break;
                default:
                    markName = $"M_{_marksIndex}";
                    break;
            }

            var mark = new DrawingMark(position, markName, source);
            ((IMarksManager)this).Add(mark);
        }

        event EventHandler<DataItemChangedEventArgs> IMarksManager.Added
        {
            add => MarkAdded += value;
            remove => MarkAdded -= value;
        }

        /// <summary>
        /// Raises Removed once with default-constructed arguments rather than once per mark, and
        /// sets the name counter back to 1.
        /// </summary>
        void IMarksManager.Clear()
        {
            _marks.Clear();
            _marksIndex = 1;
            ActivePart = null;

            MarkRemoved?.Invoke(this, new DataItemChangedEventArgs());
            Dirty = true;
        }

        event EventHandler<DataItemChangedEventArgs> IMarksManager.Changed
        {
            add => MarksChanged += value;
            remove => MarksChanged -= value;
        }

        bool IMarksManager.IsNameVisible
        {
            get => _markNamesVisible;
            set
            {
                // Each visibility flag repaints only on a real change; assigning the current value
                // does nothing.
                if (_markNamesVisible != value)
                {
                    _markNamesVisible = value;
                    Dirty = true;
                }
            }
        }

        bool IMarksManager.IsPositionVisible
        {
            get => _markPositionsVisible;
            set
            {
                if (_markPositionsVisible != value)
                {
                    _markPositionsVisible = value;
                    Dirty = true;
                }
            }
        }

        bool IMarksManager.IsVisible
        {
            get => _marksVisible;
            set
            {
                if (_marksVisible != value)
                {
                    _marksVisible = value;
                    Dirty = true;
                }
            }
        }

        ReadOnlyCollection<DrawingMark> IMarksManager.List => _marks.AsReadOnly();

        void IMarksManager.LoadList(ICollection<DrawingMark> marks, bool append)
        {
            // Without append, Clear runs first and sets the counter back to 1. Each mark then goes
            // through Add, so each one raises Added and advances the counter. The final Dirty also
            // invalidates when the collection is empty.
            if (!append)
            {
                ((IMarksManager)this).Clear();
            }

            foreach (DrawingMark mark in marks)
            {
                ((IMarksManager)this).Add(mark);
            }

            Dirty = true;
        }

        void IMarksManager.NotifyDataChanged(int index)
        {
            // Only raises Changed and repaints; the list is not touched, so the index is passed on
            // unchecked.
            MarksChanged?.Invoke(this, new DataItemChangedEventArgs(index));
            Dirty = true;
        }

        void IMarksManager.Remove(int index)
        {
            // An index at or past the end is ignored without an event. The name counter is never
            // lowered here.
            if (index < _marks.Count)
            {
                _marks.RemoveAt(index);
                MarkRemoved?.Invoke(this, new DataItemChangedEventArgs(index));
                Dirty = true;
            }
        }

        event EventHandler<DataItemChangedEventArgs> IMarksManager.Removed
        {
            add => MarkRemoved += value;
            remove => MarkRemoved -= value;
        }

        #endregion

        #region IPartsManager implementation

        XyzPart IPartsManager.ActivePart
        {
            get => ActivePart;
            set => ActivePart = value;
        }

        void IPartsManager.Add(XyzPart part)
        {
            // Appends the part without changing the active part.
            _parts.Add(part);

            PartsChanged?.Invoke(this, EventArgs.Empty);
            Dirty = true;
        }

        /// <summary>
        /// Only visible parts count. A part list with no visible part gives Area.Invalid. Area takes
        /// the values in the order xMin, xMax, yMin, yMax.
        /// </summary>
        Area IPartsManager.BoundingRect()
        {
            // The minimums start at MaxValue and the maximums at MinValue, the most negative
            // double, so the first visible part sets all four. Visible limits (0,10,0,5) and
            // (-2,4,3,8) give (-2,10,0,8).
            const double undefined = double.MaxValue;
            double xMin = undefined;
            double xMax = double.MinValue;
            double yMin = undefined;
            double yMax = double.MinValue;

            if (_parts.Count == 0)
                return Area.Invalid;

            foreach (XyzPart part in _parts)
            {
                if (!part.Visible) continue;

                Area partLimits = part.GetLimits(true, _transformations);
                if (partLimits.XMin < xMin)
                {
                    xMin = partLimits.XMin;
                }
                if (partLimits.XMax > xMax)
                {
                    xMax = partLimits.XMax;
                }
                if (partLimits.YMin < yMin)
                {
                    yMin = partLimits.YMin;
                }
                if (partLimits.YMax > yMax)
                {
                    yMax = partLimits.YMax;
                }
            }

            // xMin still at MaxValue means no visible part contributed.
            if (xMin == undefined)
                return Area.Invalid;

            return new Area(xMin, xMax, yMin, yMax);
        }

        void IPartsManager.Clear()
        {
            _parts.Clear();

            // Changed fires before the active part is cleared, so handlers still see the removed
            // part as active; SelectionChanged follows only if a part was active.
            PartsChanged?.Invoke(this, EventArgs.Empty);
            ActivePart = null;
            Dirty = true;
        }

        XyzPart IPartsManager.FindNearbyPart(Point point, double tolerance, out bool nullTouched, out bool rotCTouched)
        {
            nullTouched = false;
            rotCTouched = false;
            XyzPart partFound = null;

            foreach (XyzPart part in _parts)
            {
                // Every part's selected element is reset, hidden parts included, before testing.
                // After the call, only parts that were hit have a selected element.
                part.SelectedElement = null;
                if (!part.Visible) continue;

                List<DrawingElement> elements = part.Elements.FindAll(e => e.IsVisibleInDrawing());

                foreach (DrawingElement element in elements)
                {
                    // Within a part, the first near element wins. The outer loop continues, so the
                    // returned part is the last hit part in list order, and both flags gather hits
                    // from every part. ActivePart is not changed here.
                    if (IsNear(_transformations.WcsToMcs(part, element.Pos), point, tolerance))
                    {
                        part.SelectedElement = element;
                        partFound = part;
                        if (element is PointElement)
                        {
                            nullTouched = true;
                        }
                        if (element is RotCenterElement)
                        {
                            rotCTouched = true;
                        }

                        break;
                    }
                }
            }

            return partFound;
        }

        ICollection<string> IPartsManager.GetNearbyPointsDescription(Point point, double tolerance)
        {
            var points = new List<string>();
            var ids = new List<int>();
            // Only the first visible part that yields any text contributes. Texts are taken from
            // part.Text at each near element's InfoInx, skipping empty entries and repeated
            // InfoInx values.
            foreach (XyzPart part in _parts.Where(part => part.Visible))
            {
                IEnumerable<DrawingElement> elements = part.Elements.FindAll(e => e.IsVisibleInDrawing());

                foreach (DrawingElement element in elements)
                {
                    if (!IsNear(_transformations.WcsToMcs(part, element.Pos), point, tolerance))
                        continue;

                    if (!ids.Contains(element.InfoInx) && !string.IsNullOrEmpty(part.Text[element.InfoInx]))
                    {
                        points.Add(part.Text[element.InfoInx]);
                        ids.Add(element.InfoInx);
                    }
                    // The check runs after each addition, so the list holds at most 11 texts.
                    if (points.Count > 10)
                        break;
                }
                if (points.Count > 0)
                    break;
            }

            return points;
        }

        event EventHandler<EventArgs> IPartsManager.Changed
        {
            add => PartsChanged += value;
            remove => PartsChanged -= value;
        }

        ReadOnlyCollection<XyzPart> IPartsManager.List => _parts.AsReadOnly();

        void IPartsManager.NotifyDataChanged()
        {
            PartsChanged?.Invoke(this, EventArgs.Empty);
            Dirty = true;
        }

        void IPartsManager.Remove(XyzPart part)
        {
            // Changed fires even when the part was not in the list. The active part is cleared
            // only after handlers have run.
            _parts.Remove(part);

            PartsChanged?.Invoke(this, EventArgs.Empty);
            if (part == ActivePart)
            {
                ActivePart = null;
            }

            Dirty = true;
        }

        #endregion

        /// <summary>
        /// Projects the physical point to drawing pixels and tests the straight-line distance, with
        /// the tolerance inclusive. A target (13,14) against a projected (10,10) gives dx 3, dy 4
        /// and d 5, which is near for a tolerance of 5.
        /// </summary>
        private bool IsNear(Point3D origin, Point target, double tolerance)
        {
            Point pPos = _transformations.PhysToDraw(ref origin);

            int dx = target.X - pPos.X;
            int dy = target.Y - pPos.Y;

            double d = Math.Sqrt(dx * dx + dy * dy);

            return d <= tolerance;
        }

        /// <summary>
        /// The pen is red for the active part, otherwise the dim pen for a dimmed part, otherwise
        /// the normal part pen. prevP takes painter.OldP after each painted element and seeds OldP
        /// for the next part, so the start point carries over between parts.
        /// </summary>
        private void PaintPartList(IPainter painter)
        {
            Point prevP = Point.Empty;
            for (var part = 0; part < _parts.Count; part++)
            {
                XyzPart drawingPart = _parts[part];
                if (!drawingPart.Visible) continue;

                NamedPen newPen;
                if (ActivePart == drawingPart)
                {
                    newPen = NamedPen.Red;
                }
                else if (drawingPart.Dimmed)
                {
                    newPen = NamedPen.DimLines;
                }
                else
                {
                    newPen = NamedPen.XyzPartLines;
                }
                painter.SetPen(newPen);

                painter.OldP = prevP;
                for (var element = 0; element < drawingPart.Elements.Count; element++)
                {
                    DrawingElement drawingElement = drawingPart.Elements[element];
                    // Elements the parent's visibility rule rejects get no position at all.
                    // Elements that pass but are not Visible still set NewP without painting.
                    if (!drawingPart.Parent.AppSpecificVisibility(drawingElement)) continue;

                    Point3D pos = _transformations.WcsToMcs(drawingPart, drawingElement.Pos);
                    painter.NewP = _transformations.PhysToDraw(ref pos);
                    if (drawingElement.Visible)
                    {
                        drawingElement.Paint(painter);
                        prevP = painter.OldP;
                    }
                }
                painter.RestorePen();
            }
        }
    }
}
