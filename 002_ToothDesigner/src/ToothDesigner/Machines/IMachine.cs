/*
 * Describes a machine model. It joins the limits of IMachineConfig with the ParamBlockLength and
 * RegisterMap of IParameterMetaProvider, and adds two feature flags, the OpenCom and CloseCom
 * characters, string-valued Tp and Rp properties, and integer AppErr_ values. CopyFrom takes
 * settings from another IMachineConfig, IsBmsAllowed reports whether a BmsType is allowed, and
 * LoadParameters reads values asynchronously through any IConnection.
 */
using System.Threading.Tasks;
using ToothDesigner.Communication;
using ToothDesigner.ToothShapes;

namespace ToothDesigner.Machines {
   interface IMachine : IMachineConfig, IParameterMetaProvider {
      bool AllowDresser { get; }
      bool AllowPositionDisplay { get; }

      char CloseCom { get; }
      char OpenCom { get; }

      string TpClampingTime { get; }
      string TpDressingDeltaR { get; }
      string TpDressingPeriod { get; }
      string TpGrindPosY { get; }
      string TpGrWhAngle { get; }
      string TpGrWhDiam { get; }
      string TpOilingPeriod { get; }
      string TpToolRadius1 { get; }
      string TpToolRadius2 { get; }
      string TpToothDepthToA { get; }
      string TpTpesDist1 { get; }
      string TpTpesDist2 { get; }
      string TpTpesTime { get; }
      string TpSawFeedSpeed { get; }
      string TpXbyZ100 { get; }
      string TpUhelNapojeniR1R2 { get; }
      string TpGrWhWidth { get; }
      string TpGrWhShapeAngle0 { get; }
      string TpGrWhShapeAngle1 { get; }

      string RpParEdited { get; }
      string RpActPocetPrujezdu { get; }
      string RpActOdjehleniOnOff { get; }
      string RpActTloustkaTela { get; }
      string RpActReznaSpara { get; }
      string RpActTeethToDo { get; }
      string RpObsPocetPrujezdu { get; }
      string RpObsOdjehleniOnOff { get; }
      string RpObsTloustkaTela { get; }
      string RpObsReznaSpara { get; }
      string RpObsTeethToDo { get; }

      /// <summary>
      /// These are integers, unlike the string Tp and Rp members, and each is named after a tooth
      /// parameter such as Radius1 or UhelNapojeniR1R2.
      /// </summary>
      int AppErr_Radius1 { get; }
      int AppErr_Radius2 { get; }
      int AppErr_UhelNapojeniR1R2 { get; }
      int AppErr_Width { get; }
      int AppErr_Angle0 { get; }
      int AppErr_Angle1 { get; }

      void CopyFrom(IMachineConfig config);
      bool IsBmsAllowed(BmsType type);
      Task LoadParameters(IConnection connection);
   }
}
