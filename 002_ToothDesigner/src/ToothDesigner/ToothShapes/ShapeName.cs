/*
 * Wraps a ShapeType so shapes compare and hash by that value alone, with ShortName formatting its
 * integer into a resource template and ToString mapping each value to its own resource string.
 */
using System;
using ToothDesigner.Properties;

namespace ToothDesigner.ToothShapes {
  internal class ShapeName : IEquatable<ShapeName> {
    public ShapeName(ShapeType shapeType) { ShapeType = shapeType; }

    public ShapeType ShapeType { get; }

    public string ShortName => string.Format(Resources.ShapeNameShort, (int)ShapeType);

    public bool Equals(ShapeName other) {
      if (other is null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return ShapeType == other.ShapeType;
    }

    /// <summary>
    /// The static object.Equals handles nulls first: two nulls are equal, and a single null gives
    /// false.
    /// </summary>
    public static bool operator ==(ShapeName left, ShapeName right) => Equals(left, right);

    public static bool operator !=(ShapeName left, ShapeName right) => !Equals(left, right);

    public override bool Equals(object obj) {
      if (obj is null) {
        return false;
      }
      if (ReferenceEquals(this, obj)) {
        return true;
      }
      // The GetType check keeps a subclass instance from equaling a ShapeName with the same
      // ShapeType.
      return obj.GetType() == GetType() && Equals((ShapeName)obj);
    }

    /// <summary>
    /// Matches Equals, which compares only ShapeType.
    /// </summary>
    public override int GetHashCode() => (int)ShapeType;

    public override string ToString() {
      switch (ShapeType) {
        case ShapeType.Shape0: return Resources.ShapeName0;
        case ShapeType.Shape1: return Resources.ShapeName1;
        case ShapeType.Shape2: return Resources.ShapeName2;
        case ShapeType.Shape3: return Resources.ShapeName3;
        case ShapeType.Shape4: return Resources.ShapeName4;
        case ShapeType.Shape5: return Resources.ShapeName5;
        case ShapeType.Shape6: return Resources.ShapeName6;
        case ShapeType.Shape7: return Resources.ShapeName7;
        case ShapeType.Shape8: return Resources.ShapeName8;
        // Values outside Shape0 to Shape8, such as a cast integer, throw.
        default: throw new ArgumentOutOfRangeException();
      }
    }
  }
}
