/*
 * Defines an immutable axis-aligned rectangle of doubles with a sentinel value for "no area", plus
 * a bounded stack of such rectangles. Area.Invalid is the only value whose IsValid is false; the
 * public constructor always sets IsValid to true and keeps the bounds as given, without reordering
 * them. AreaStack keeps at most its capacity entries, discarding the oldest on overflow, and
 * returns them newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CncView.XyzDrawing {
    public readonly struct Area : IEquatable<Area> {
        public static readonly Area Invalid = new Area(false);

        public Area(double xMin, double xMax, double yMin, double yMax) {
            XMin = xMin;
            XMax = xMax;
            YMin = yMin;
            YMax = yMax;

            IsValid = true;
        }

        private Area(bool isValid) {
            XMin = 0;
            XMax = 0;
            YMin = 0;
            YMax = 0;

            IsValid = isValid;
        }

        public double XMax { get; }

        public double XMin { get; }

        public double YMax { get; }

        public double YMin { get; }

        public bool IsValid { get; }

        #region Equality

        /// <summary>
        /// Compares the four bounds with double.Equals, under which NaN equals NaN; IsValid takes
        /// no part in the comparison.
        /// </summary>
        public bool Equals(Area other) => XMin.Equals(other.XMin) && XMax.Equals(other.XMax) && YMin.Equals(other.YMin) && YMax.Equals(other.YMax);

        /// <summary>
        /// The in parameters pass both structs by read-only reference, and the default comparer
        /// routes the call to Equals(Area).
        /// </summary>
        public static bool operator ==(in Area area1, in Area area2) => EqualityComparer<Area>.Default.Equals(area1, area2);

        public static bool operator !=(in Area area1, in Area area2) => !(area1 == area2);

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }

            return obj is Area area && Equals(area);
        }

        public override int GetHashCode() {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
            // checked build.
            unchecked {
                var hashCode = 329707362;
                hashCode = hashCode * -1521134295 + XMin.GetHashCode();
                hashCode = hashCode * -1521134295 + XMax.GetHashCode();
                hashCode = hashCode * -1521134295 + YMin.GetHashCode();
                hashCode = hashCode * -1521134295 + YMax.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }

    public class AreaStack {
        private readonly List<Area> _areas;
        private readonly int _capacity;

        public AreaStack(int capacity) {
            _capacity = capacity;
            _areas = new List<Area>(_capacity);
        }

        public bool NotEmpty => _areas.Count != 0;

        /// <summary>
        /// The stack must not be empty (check NotEmpty first), because Last throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        public Area Pop() {
            var area = _areas.Last();
            _areas.RemoveAt(_areas.Count - 1);
            return area;
        }

        public void Push(in Area area) {
            // When the stack is full, the oldest entry at index 0 is dropped; e.g. with capacity
            // 2, pushing A, B, C leaves B, C, and Pop returns C and then B. With capacity 0, the
            // first Push calls RemoveAt(0) on an empty list, which throws.
            if (_areas.Count >= _capacity) {
                _areas.RemoveAt(0);
            }

            _areas.Add(area);
        }
    }
}
