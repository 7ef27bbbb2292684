using System.Collections.Generic;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Machines {
   /// <summary>
   /// Describes where each tooth parameter sits inside one parameter block.
   /// </summary>
   interface IParameterMetaProvider {
      /// <summary>
      /// Number of 32-bit values in one tooth's parameter block. This sets the block stride and the
      /// read/write length.
      /// </summary>
      ushort ParamBlockLength { get; }
      /// <summary>
      /// Constant configuration map, preferably created using the Dictionary initializer for easy reading
      /// </summary>
      IReadOnlyDictionary<ToothParameter, int> RegisterMap { get; }

      /// <summary>
      /// Tells whether this machine supports the given parameter.
      /// </summary>
      bool IsParameterAllowed(ToothParameter parameter);
   }
}
