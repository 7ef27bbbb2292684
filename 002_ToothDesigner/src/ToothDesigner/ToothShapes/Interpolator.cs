using System.Collections.Generic;
using CncView.Geometry;

namespace ToothDesigner.ToothShapes
{
    /// <summary>
    /// Class for insert points between two points.
    /// </summary>
    internal partial class Interpolator
    {
        /// <summary>
        /// Max.delka a přírůstek jednoho kroku pro interpolaci.
        /// </summary>
        private readonly double _step;

        /// <summary>
        /// Poslední bod
        /// </summary>
        private Point2D _last;

        /// <summary>
        /// Seznam bodů tvořící kontur interpolace 
        /// </summary>
        private readonly List<Point2D> _points = new List<Point2D>();

        /// <summary>
        /// Vytvoří instanci třídy <see cref="Interpolator"/>.
        /// </summary>
        /// <param name="step">Max.délka a přírůstek jednoho kroku pro interpolaci.</param>
        public Interpolator(double step)
        {
            // The step is stored as given; it is not checked against zero or negative values.
            _step = step;
        }

        /// <summary>
        /// Vrací seznam bodů.
        /// </summary>
        public IReadOnlyList<Point2D> Points => _points;

        #region Line

        /// <summary>
        /// Přidání lineárního bodu do seznamu.
        /// </summary>
        /// <param name="b">Bod, kam se přesouvá.</param>
        public void AddLine(in Point2D b)
        {
            // Adds the point without the feed flag.
            AddLineSF(b, false);
        } //AddLine

        /// <summary>
        /// Přidání lineárního bodu do seznamu vč. posuvu F.
        /// </summary>
        /// <param name="b">Bod, kam se přesouvá.</param>
        public void AddLineF(in Point2D b)
        {
            // Adds the point with the feed flag.
            AddLineSF(b, true);
        } //AddLineF

        /// <summary>
        /// Sets the start point without adding it to the list.
        /// </summary>
        public void SetPosition(in Point2D position)
        {
            _last = position;
        } //SetPosition
        #endregion

    } //class Interpolator
} //ToothDesigner.ToothShapes
