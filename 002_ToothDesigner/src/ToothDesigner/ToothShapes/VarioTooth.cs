/*
 * Keeps an ordered list of tooth references, each a shape type plus a parameter index, and turns
 * it into drawings and a validity verdict. Each reference is looked up in the shared
 * TeethParametersSet, built through ShapeBase.Factory and calculated before use. The move and
 * remove methods rebuild the list through AddTooth, so each N again equals its position. Only
 * Redraw refills Parts, so after edits it must run for Parts to show them.
 */
using System;
using System.Collections.Generic;
using CncView.Geometry;
using CncView.XyzDrawing;

namespace ToothDesigner.ToothShapes
{
    internal partial class VarioTooth
    {
        /// <summary>
        /// Starting value of ProgramNumber.
        /// </summary>
        public const int DefaultNumber = 900;

        /// <summary>
        /// Filled only by Redraw; ClearAll leaves it as it is until the next Redraw.
        /// </summary>
        private readonly List<XyzPart> _parts = new List<XyzPart>();
        /// <summary>
        /// Each entry's N equals its position, because every reorder rebuilds the list through
        /// AddTooth.
        /// </summary>
        private readonly List<ToothIndex> _teeth = new List<ToothIndex>();
        private readonly TeethParametersSet _teethParameters;

        public int GroupRepetitions { get; set; } = 1;

        public string Name { get; set; } = "Vario";

        public int ProgramNumber { get; set; } = DefaultNumber;

        public VarioTooth(TeethParametersSet teethParameters)
        {
            _teethParameters = teethParameters;
        }

        /// <remarks>
        /// Corresponds to TGroup from the Pascal code.
        /// </remarks>
        public bool GroupPush { get; set; }

        /// <remarks>
        /// Corresponds to ZubVarioV from the Pascal code.
        /// </remarks>
        public IReadOnlyList<XyzPart> Parts => _parts.AsReadOnly();

        /// <remarks>
        /// Corresponds to ZubVarioT from the Pascal code.
        /// </remarks>
        public IReadOnlyList<ToothIndex> Teeth => _teeth.AsReadOnly();

        public void AddTooth(ShapeType shape, int index)
        {
            // N is the count before adding, so it equals the new entry's position.
            var ti = new ToothIndex(_teeth.Count, shape, index);
            _teeth.Add(ti);
        }

        /// <summary>
        /// Parts keeps the old drawing until Redraw runs, which then clears it because the list is
        /// empty.
        /// </summary>
        public void ClearAll()
        {
            _teeth.Clear();
        }

        /// <remarks>
        /// Corresponds to ZubVario_zdol_kliknuto from the Pascal code.
        /// </remarks>
        public void MoveToothDown(int index)
        {
            // The index needs a successor: with 3 teeth only 0 and 1 move, and other values are
            // ignored.
            if (index < 0 || index >= _teeth.Count - 1)
                return;

            // Reorders a copy, then rebuilds _teeth through AddTooth so N is renumbered to the new
            // positions.
            var copyTeeth = new List<ToothIndex>(_teeth);

            var tmp = copyTeeth[index];
            copyTeeth.RemoveAt(index);
            copyTeeth.Insert(index + 1, tmp);

            _teeth.Clear();
            foreach (var ti in copyTeeth)
                AddTooth(ti.Shape, ti.Index);
        }

        /// <remarks>
        /// Corresponds to ZubVario_nahoru_kliknuto from the Pascal code.
        /// </remarks>
        public void MoveToothUp(int index)
        {
            // Index 0 and out-of-range values are ignored, since there is no predecessor to swap
            // with.
            if (index < 1 || index >= _teeth.Count)
                return;

            var copyTeeth = new List<ToothIndex>(_teeth);

            var tmp = copyTeeth[index];
            copyTeeth.RemoveAt(index);
            copyTeeth.Insert(index - 1, tmp);

            _teeth.Clear();

            foreach (var ti in copyTeeth)
                AddTooth(ti.Shape, ti.Index);
        }

        /// <summary>
        /// Draws the teeth in a row, each one EndPoint after the previous, between dimmed copies of
        /// the last and the first tooth, their neighbours on the closed band.
        /// </summary>
        /// <remarks>
        /// Corresponds to Update of the older Vario.
        /// </remarks>
        public void Redraw()
        {
            _parts.Clear();
            if (_teeth.Count == 0) return;

            // For teeth A and B: dimmed B is drawn at (0,10) - B.EndPoint, A at (0,10), B at
            // (0,10) + A.EndPoint, and dimmed A at that point plus B.EndPoint.
            var place = new Point2D(0, 10);
            ShapeBase shape = CalculatedShape(_teeth[_teeth.Count - 1]);
            place -= shape.EndPoint();
            DrawTooth(shape, _teeth[_teeth.Count - 1], place, true);
            place += shape.EndPoint();
            foreach (var ti in _teeth)
            {
                shape = CalculatedShape(ti);
                DrawTooth(shape, ti, place, false);
                place += shape.EndPoint();
            }
            DrawTooth(CalculatedShape(_teeth[0]), _teeth[0], place, true);
        }

        /// <summary>
        /// Builds and calculates a new shape on each call, so Redraw computes the last and first
        /// tooth twice.
        /// </summary>
        private ShapeBase CalculatedShape(ToothIndex ti)
        {
            var shape = ShapeBase.Factory(ti.Shape, _teethParameters[ti.Shape][ti.Index]);
            shape.CalculateToothPoints();
            return shape;
        }

        private void DrawTooth(ShapeBase shape, ToothIndex ti, Point2D place, bool dimmed)
        {
            // The element manager receives the ToothIndex, so each drawn part stays tied to its
            // list entry.
            var part = new XyzPart(new VarioElementManager(ti), "Vario") { Dimmed = dimmed };
            shape.DrawToothShape(part, place);
            _parts.Add(part);
        }

        /// <remarks>
        /// Corresponds to ZubVario_smaz_kliknuto from the Pascal code.
        /// </remarks>
        public void RemoveTooth(int index)
        {
            // An out-of-range index is ignored; the rest are renumbered by the rebuild.
            if (index < 0 || index >= _teeth.Count)
                return;

            var copyTeeth = new List<ToothIndex>(_teeth);
            copyTeeth.RemoveAt(index);

            _teeth.Clear();
            foreach (var ti in copyTeeth)
                AddTooth(ti.Shape, ti.Index);
        }

        /// <remarks>
        /// Corresponds to ZubVario_sede_ok from the Pascal code.
        /// </remarks>
        public VarioToothValidity Validate()
        {
            // The first tooth's wheel values are the reference, and later teeth must match them
            // exactly. While PolomerBrusu is 0, the reference stays unset, so the next tooth is
            // taken as the reference instead.
            double oldR1 = 0;
            double oldR2 = 0;
            double oldUhelNapojeniR1R2 = 0;
            double oldTloustkaBrusu = 0;
            double oldUhelNabehu = 0;
            double oldUhelVybehu = 0;

            bool radiiOk = true;
            bool sanityCheckOk = true;

            foreach (var ti in Teeth)
            {
                if (oldR1 == 0)
                {
                    oldR1 = _teethParameters[ti.Shape][ti.Index].PolomerBrusu;
                    oldR2 = _teethParameters[ti.Shape][ti.Index].PolomerBrusu2;
                    oldUhelNapojeniR1R2 = _teethParameters[ti.Shape][ti.Index].UhelNapojeniR1R2;
                    oldTloustkaBrusu = _teethParameters[ti.Shape][ti.Index].TloustkaBrusu;
                    oldUhelNabehu = _teethParameters[ti.Shape][ti.Index].UhelNabehu;
                    oldUhelVybehu = _teethParameters[ti.Shape][ti.Index].UhelVybehu;
                }
                else
                {
                    radiiOk = radiiOk
                              && (oldR1 == _teethParameters[ti.Shape][ti.Index].PolomerBrusu)
                              && (oldR2 == _teethParameters[ti.Shape][ti.Index].PolomerBrusu2)
                              && (oldUhelNapojeniR1R2 == _teethParameters[ti.Shape][ti.Index].UhelNapojeniR1R2)
                              && (oldTloustkaBrusu == _teethParameters[ti.Shape][ti.Index].TloustkaBrusu)
                              && (oldUhelNabehu == _teethParameters[ti.Shape][ti.Index].UhelNabehu)
                              && (oldUhelVybehu == _teethParameters[ti.Shape][ti.Index].UhelVybehu);
                }

                // Every tooth is calculated and checked, even after the radii have already failed.
                var shp = ShapeBase.Factory(ti.Shape, _teethParameters[ti.Shape][ti.Index]);
                shp.CalculateToothPoints();
                sanityCheckOk &= shp.CheckSanity();
            }

            VarioToothValidity result;

            // A radius mismatch is reported ahead of a sanity failure; an empty list gives Ok.
            if (!radiiOk)
            {
                result = VarioToothValidity.InvalidRadius;
            }
            else
            {
                if (sanityCheckOk)
                    result = VarioToothValidity.Ok;
                else
                    result = VarioToothValidity.SanityCheckFailed;
            }

            return result;
        }

        private double ToothDepth(ToothIndex ti)
        {
            return _teethParameters[ti.Shape][ti.Index].Hloubka;
        }
    }
}
