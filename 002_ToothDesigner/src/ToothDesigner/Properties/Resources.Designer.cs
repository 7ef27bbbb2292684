namespace ToothDesigner.Properties {
    using System;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ToothDesigner.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Add {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap AddDirect {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string BackupLoad {
            get {
                return ResourceManager.GetString("BackupLoad", resourceCulture);
            }
        }
        
        internal static string BackupLoadQuestion {
            get {
                return ResourceManager.GetString("BackupLoadQuestion", resourceCulture);
            }
        }
        
        internal static string BackupReport {
            get {
                return ResourceManager.GetString("BackupReport", resourceCulture);
            }
        }
        
        internal static string BackupSchema {
            get {
                return ResourceManager.GetString("BackupSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Browse {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string CancelEmptyVario {
            get {
                return ResourceManager.GetString("CancelEmptyVario", resourceCulture);
            }
        }
        
        internal static string CannotGenerateCncCode {
            get {
                return ResourceManager.GetString("CannotGenerateCncCode", resourceCulture);
            }
        }
        
        internal static string CncCodeGenNotSupported {
            get {
                return ResourceManager.GetString("CncCodeGenNotSupported", resourceCulture);
            }
        }
        
        internal static string CommandError {
            get {
                return ResourceManager.GetString("CommandError", resourceCulture);
            }
        }
        
        internal static string CommunicationError {
            get {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }
        
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Delete {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string DifferentP28Radiuses {
            get {
                return ResourceManager.GetString("DifferentP28Radiuses", resourceCulture);
            }
        }
        
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Edit {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string ErrorConnectionOpen {
            get {
                return ResourceManager.GetString("ErrorConnectionOpen", resourceCulture);
            }
        }
        
        internal static string ErrorInvalidMachineType {
            get {
                return ResourceManager.GetString("ErrorInvalidMachineType", resourceCulture);
            }
        }
        
        internal static string ErrorReadingValue {
            get {
                return ResourceManager.GetString("ErrorReadingValue", resourceCulture);
            }
        }
        
        internal static string ErrorWritingValues {
            get {
                return ResourceManager.GetString("ErrorWritingValues", resourceCulture);
            }
        }
        
        internal static string ExtCommNotReady {
            get {
                return ResourceManager.GetString("ExtCommNotReady", resourceCulture);
            }
        }
        
        internal static string FailedImages {
            get {
                return ResourceManager.GetString("FailedImages", resourceCulture);
            }
        }
        
        internal static string FavoriteDelete {
            get {
                return ResourceManager.GetString("FavoriteDelete", resourceCulture);
            }
        }
        
        internal static string FavoriteOffline {
            get {
                return ResourceManager.GetString("FavoriteOffline", resourceCulture);
            }
        }
        
        internal static string FavoriteOnline {
            get {
                return ResourceManager.GetString("FavoriteOnline", resourceCulture);
            }
        }
        
        internal static string FileError {
            get {
                return ResourceManager.GetString("FileError", resourceCulture);
            }
        }
        
        internal static string FileNoMatchingData {
            get {
                return ResourceManager.GetString("FileNoMatchingData", resourceCulture);
            }
        }
        
        internal static string FileOpenError {
            get {
                return ResourceManager.GetString("FileOpenError", resourceCulture);
            }
        }
        
        internal static string FileSaveError {
            get {
                return ResourceManager.GetString("FileSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Help {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string MachineNotIdentified {
            get {
                return ResourceManager.GetString("MachineNotIdentified", resourceCulture);
            }
        }
        
        internal static string NoHostnameProvided {
            get {
                return ResourceManager.GetString("NoHostnameProvided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap OpenFile {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Options {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string PicturePreviewTitle {
            get {
                return ResourceManager.GetString("PicturePreviewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Preview {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string ProgramNumber {
            get {
                return ResourceManager.GetString("ProgramNumber", resourceCulture);
            }
        }
        
        internal static string RealignImageHelp {
            get {
                return ResourceManager.GetString("RealignImageHelp", resourceCulture);
            }
        }
        
        internal static string RealignImageHelpTitle {
            get {
                return ResourceManager.GetString("RealignImageHelpTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap RemoveAll {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string ReportCreated {
            get {
                return ResourceManager.GetString("ReportCreated", resourceCulture);
            }
        }
        
        internal static string ReportDescription {
            get {
                return ResourceManager.GetString("ReportDescription", resourceCulture);
            }
        }
        
        internal static string ReportGrindingParameters {
            get {
                return ResourceManager.GetString("ReportGrindingParameters", resourceCulture);
            }
        }
        
        internal static string ReportProgramNumber {
            get {
                return ResourceManager.GetString("ReportProgramNumber", resourceCulture);
            }
        }
        
        internal static string ReportShapeParameters {
            get {
                return ResourceManager.GetString("ReportShapeParameters", resourceCulture);
            }
        }
        
        internal static string ReportToothParameters {
            get {
                return ResourceManager.GetString("ReportToothParameters", resourceCulture);
            }
        }
        
        internal static string ReportToothPreview {
            get {
                return ResourceManager.GetString("ReportToothPreview", resourceCulture);
            }
        }
        
        internal static string ReportToothTitle {
            get {
                return ResourceManager.GetString("ReportToothTitle", resourceCulture);
            }
        }
        
        internal static string ReportVarioConfiguration {
            get {
                return ResourceManager.GetString("ReportVarioConfiguration", resourceCulture);
            }
        }
        
        internal static string ReportVarioHeader {
            get {
                return ResourceManager.GetString("ReportVarioHeader", resourceCulture);
            }
        }
        
        internal static string ReportVarioTitle {
            get {
                return ResourceManager.GetString("ReportVarioTitle", resourceCulture);
            }
        }
        
        internal static string SanityCheckFailed {
            get {
                return ResourceManager.GetString("SanityCheckFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap SaveAs {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string SavingImageError {
            get {
                return ResourceManager.GetString("SavingImageError", resourceCulture);
            }
        }
        
        internal static string ShapeName0 {
            get {
                return ResourceManager.GetString("ShapeName0", resourceCulture);
            }
        }
        
        internal static string ShapeName1 {
            get {
                return ResourceManager.GetString("ShapeName1", resourceCulture);
            }
        }
        
        internal static string ShapeName2 {
            get {
                return ResourceManager.GetString("ShapeName2", resourceCulture);
            }
        }
        
        internal static string ShapeName3 {
            get {
                return ResourceManager.GetString("ShapeName3", resourceCulture);
            }
        }
        
        internal static string ShapeName4 {
            get {
                return ResourceManager.GetString("ShapeName4", resourceCulture);
            }
        }
        
        internal static string ShapeName5 {
            get {
                return ResourceManager.GetString("ShapeName5", resourceCulture);
            }
        }
        
        internal static string ShapeName6 {
            get {
                return ResourceManager.GetString("ShapeName6", resourceCulture);
            }
        }
        
        internal static string ShapeName7 {
            get {
                return ResourceManager.GetString("ShapeName7", resourceCulture);
            }
        }
        
        internal static string ShapeName8 {
            get {
                return ResourceManager.GetString("ShapeName8", resourceCulture);
            }
        }
        
        internal static string ShapeNameShort {
            get {
                return ResourceManager.GetString("ShapeNameShort", resourceCulture);
            }
        }
        
        internal static string ToothMetaBackAngle {
            get {
                return ResourceManager.GetString("ToothMetaBackAngle", resourceCulture);
            }
        }
        
        internal static string ToothMetaBackLength {
            get {
                return ResourceManager.GetString("ToothMetaBackLength", resourceCulture);
            }
        }
        
        internal static string ToothMetaBodyThickness {
            get {
                return ResourceManager.GetString("ToothMetaBodyThickness", resourceCulture);
            }
        }
        
        internal static string ToothMetaChamferingDepth {
            get {
                return ResourceManager.GetString("ToothMetaChamferingDepth", resourceCulture);
            }
        }
        
        internal static string ToothMetaChamferingMethod {
            get {
                return ResourceManager.GetString("ToothMetaChamferingMethod", resourceCulture);
            }
        }
        
        internal static string ToothMetaChamferingMethodTip {
            get {
                return ResourceManager.GetString("ToothMetaChamferingMethodTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaChamferingWidth {
            get {
                return ResourceManager.GetString("ToothMetaChamferingWidth", resourceCulture);
            }
        }
        
        internal static string ToothMetaCooling {
            get {
                return ResourceManager.GetString("ToothMetaCooling", resourceCulture);
            }
        }
        
        internal static string ToothMetaCuttingKerf {
            get {
                return ResourceManager.GetString("ToothMetaCuttingKerf", resourceCulture);
            }
        }
        
        internal static string ToothMetaDepthOfTooth {
            get {
                return ResourceManager.GetString("ToothMetaDepthOfTooth", resourceCulture);
            }
        }
        
        internal static string ToothMetaEnableHeightDiff {
            get {
                return ResourceManager.GetString("ToothMetaEnableHeightDiff", resourceCulture);
            }
        }
        
        internal static string ToothMetaFaceAngle {
            get {
                return ResourceManager.GetString("ToothMetaFaceAngle", resourceCulture);
            }
        }
        
        internal static string ToothMetaFaceLength {
            get {
                return ResourceManager.GetString("ToothMetaFaceLength", resourceCulture);
            }
        }
        
        internal static string ToothMetaFaster {
            get {
                return ResourceManager.GetString("ToothMetaFaster", resourceCulture);
            }
        }
        
        internal static string ToothMetaFasterTip {
            get {
                return ResourceManager.GetString("ToothMetaFasterTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaFeedProfile {
            get {
                return ResourceManager.GetString("ToothMetaFeedProfile", resourceCulture);
            }
        }
        
        internal static string ToothMetaFeedProfileTip {
            get {
                return ResourceManager.GetString("ToothMetaFeedProfileTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaFirstToothMissing {
            get {
                return ResourceManager.GetString("ToothMetaFirstToothMissing", resourceCulture);
            }
        }
        
        internal static string ToothMetaGapLength {
            get {
                return ResourceManager.GetString("ToothMetaGapLength", resourceCulture);
            }
        }
        
        internal static string ToothMetaGrinding {
            get {
                return ResourceManager.GetString("ToothMetaGrinding", resourceCulture);
            }
        }
        
        internal static string ToothMetaGrindingFeed {
            get {
                return ResourceManager.GetString("ToothMetaGrindingFeed", resourceCulture);
            }
        }
        
        internal static string ToothMetaGrindingTip {
            get {
                return ResourceManager.GetString("ToothMetaGrindingTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaHeightDifference {
            get {
                return ResourceManager.GetString("ToothMetaHeightDifference", resourceCulture);
            }
        }
        
        internal static string ToothMetaLaeppfase {
            get {
                return ResourceManager.GetString("ToothMetaLaeppfase", resourceCulture);
            }
        }
        
        internal static string ToothMetaLeadInOut {
            get {
                return ResourceManager.GetString("ToothMetaLeadInOut", resourceCulture);
            }
        }
        
        internal static string ToothMetaMethod {
            get {
                return ResourceManager.GetString("ToothMetaMethod", resourceCulture);
            }
        }
        
        internal static string ToothMetaMethodTip {
            get {
                return ResourceManager.GetString("ToothMetaMethodTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaNumberOfCycles {
            get {
                return ResourceManager.GetString("ToothMetaNumberOfCycles", resourceCulture);
            }
        }
        
        internal static string ToothMetaNumberOfCyclesTip {
            get {
                return ResourceManager.GetString("ToothMetaNumberOfCyclesTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaNumberOfTeeth {
            get {
                return ResourceManager.GetString("ToothMetaNumberOfTeeth", resourceCulture);
            }
        }
        
        internal static string ToothMetaNumberOfTeethTip {
            get {
                return ResourceManager.GetString("ToothMetaNumberOfTeethTip", resourceCulture);
            }
        }
        
        internal static string ToothMetaPitchOfTeeth {
            get {
                return ResourceManager.GetString("ToothMetaPitchOfTeeth", resourceCulture);
            }
        }
        
        internal static string ToothMetaRadius1 {
            get {
                return ResourceManager.GetString("ToothMetaRadius1", resourceCulture);
            }
        }
        
        internal static string ToothMetaRadius2 {
            get {
                return ResourceManager.GetString("ToothMetaRadius2", resourceCulture);
            }
        }
        
        internal static string ToothMetaRadius3 {
            get {
                return ResourceManager.GetString("ToothMetaRadius3", resourceCulture);
            }
        }
        
        internal static string ToothMetaRadius4 {
            get {
                return ResourceManager.GetString("ToothMetaRadius4", resourceCulture);
            }
        }
        
        internal static string ToothMetaRadius5 {
            get {
                return ResourceManager.GetString("ToothMetaRadius5", resourceCulture);
            }
        }
        
        internal static string ToothMetaSawBladeDiameter {
            get {
                return ResourceManager.GetString("ToothMetaSawBladeDiameter", resourceCulture);
            }
        }
        
        internal static string ToothMetaStepInX {
            get {
                return ResourceManager.GetString("ToothMetaStepInX", resourceCulture);
            }
        }
        
        internal static string ToothMetaStepInZ {
            get {
                return ResourceManager.GetString("ToothMetaStepInZ", resourceCulture);
            }
        }
        
        internal static string ToothMetaTloustkaBrusu {
            get {
                return ResourceManager.GetString("ToothMetaTloustkaBrusu", resourceCulture);
            }
        }
        
        internal static string ToothMetaToolRadius {
            get {
                return ResourceManager.GetString("ToothMetaToolRadius", resourceCulture);
            }
        }
        
        internal static string ToothMetaToolRadius2 {
            get {
                return ResourceManager.GetString("ToothMetaToolRadius2", resourceCulture);
            }
        }
        
        internal static string ToothMetaUhelNabehu {
            get {
                return ResourceManager.GetString("ToothMetaUhelNabehu", resourceCulture);
            }
        }
        
        internal static string ToothMetaUhelNapojeniR1R2 {
            get {
                return ResourceManager.GetString("ToothMetaUhelNapojeniR1R2", resourceCulture);
            }
        }
        
        internal static string ToothMetaUhelVybehu {
            get {
                return ResourceManager.GetString("ToothMetaUhelVybehu", resourceCulture);
            }
        }
        
        internal static string ToothMetaZimniCyklu {
            get {
                return ResourceManager.GetString("ToothMetaZimniCyklu", resourceCulture);
            }
        }
        
        internal static string ToothMetaZimniHloubka {
            get {
                return ResourceManager.GetString("ToothMetaZimniHloubka", resourceCulture);
            }
        }
        
        internal static string ToothMetaZimniSirka {
            get {
                return ResourceManager.GetString("ToothMetaZimniSirka", resourceCulture);
            }
        }
        
        internal static string ToothNameTemplate {
            get {
                return ResourceManager.GetString("ToothNameTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Transparent {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        internal static string UnexpectedCommandError {
            get {
                return ResourceManager.GetString("UnexpectedCommandError", resourceCulture);
            }
        }
        
        internal static string UnitArcDegrees {
            get {
                return ResourceManager.GetString("UnitArcDegrees", resourceCulture);
            }
        }
        
        internal static string UnitMillimeters {
            get {
                return ResourceManager.GetString("UnitMillimeters", resourceCulture);
            }
        }
        
        internal static string UnitMmPerMinute {
            get {
                return ResourceManager.GetString("UnitMmPerMinute", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap Zoom100Percent {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap ZoomOptimal {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
        
        /// <summary>
        ///   Blank placeholder image.
        /// </summary>
        internal static global::System.Drawing.Bitmap ZoomPage {
            get {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }
    }
}
