/*
 * ShapeType lists nine shapes. VarioToothValidity reports Ok, an invalid radius or a failed sanity
 * check.
 */
using ToothDesigner.Machines;
using ToothDesigner.Utilities;

namespace ToothDesigner.ToothShapes {
   public enum ShapeType {
      Shape0,
      Shape1,
      Shape2,
      Shape3,
      Shape4,
      Shape5,
      Shape6,
      Shape7,
      Shape8,
   }

   internal enum VarioToothValidity {
      Ok,
      InvalidRadius,
      SanityCheckFailed,
   }
}
