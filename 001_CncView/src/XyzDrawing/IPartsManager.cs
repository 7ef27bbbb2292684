/*
 * Declares the manager of the document's XyzPart list. Besides adding, removing and clearing
 * parts, it holds an active part, computes a bounding area and finds parts or point descriptions
 * near a screen point within a tolerance. Unlike the mark and picture managers, NotifyDataChanged
 * takes no index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

using CncView.Geometry;

namespace CncView.XyzDrawing
{
    public interface IPartsManager : IDataManager
    {
        XyzPart ActivePart { get; set; }
        ReadOnlyCollection<XyzPart> List { get; }

        void Add(XyzPart part);

        Area BoundingRect();

        void Clear();

        /// <summary>
        /// Returns the part found and also reports, through the nullTouched and rotCTouched out
        /// flags, which of those points lay within the tolerance.
        /// </summary>
        XyzPart FindNearbyPart(Point point, double tolerance, out bool nullTouched, out bool rotCTouched);

        ICollection<string> GetNearbyPointsDescription(Point point, double tolerance);

        event EventHandler<EventArgs> Changed;
        void NotifyDataChanged();

        void Remove(XyzPart part);

        event EventHandler<EventArgs> SelectionChanged;
    }
}
