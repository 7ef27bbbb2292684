using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Machines {
   /// <summary>
   /// Configuration of a tooth generator machine.
   /// Each machine has a big bunch of limit values which may change according to this configuration.
   /// </summary>
   interface IMachineConfig {
      /// <summary>
      /// Which BMS types are permitted is checked through IMachine.IsBmsAllowed.
      /// </summary>
      BmsType BMS { get; set; }
      double LimXN { get; set; }
      double LimXP { get; set; }
      double LimZN { get; set; }
      double LimZP { get; set; }
      bool Orovnavac { get; set; }
      double VMaxMmM { get; set; }
      double VMinMmM { get; set; }
   }

   /// <summary>
   /// Specifies the method of holding the tongs during the grinding process.
   /// </summary>
   public enum BmsType {
      TPPI,
      CPPI,
      CPEI,
      CEEI,
      TPEI,
      TPES,
   }
}
