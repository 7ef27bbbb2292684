/*
 * Lists the machine models, each with a Description text. MachineTypeInfo.FromData maps the
 * identity words read from the controller to one of these models.
 */
using System.ComponentModel;
using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;
using ToothDesigner.Utilities;

namespace ToothDesigner.Machines {
   enum MachineType {
      /// <summary>
      /// First member, so an unset MachineType is Unknown.
      /// </summary>
      [Description("Unknown")]
      Unknown,
      [Description("Test IN-OUT")]
      InOutTest,
      [Description("NBS-80")]
      Nbs80,
      [Description("NBS-100")]
      Nbs100,
      [Description("NBS-81")]
      Nbs81,
      [Description("NBS-101")]
      Nbs101,
      [Description("NBS-82")]
      Nbs82,
      [Description("NBS-200")]
      Nbs200,
      [Description("KBS-100")]
      Kbs100,
      [Description("NBS-300")]
      Nbs300,
      [Description("NBS-800")]
      Nbs800,
   }
}
