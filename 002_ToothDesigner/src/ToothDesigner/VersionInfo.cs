/*
 * Compile-time constants: a version string, a compatibility number and an update feed address.
 */
namespace ToothDesigner
{
    static class VersionInfo
    {
        public const string SoftwareVersion = "25.03.27.0";

        public const int CompatibilityMark = 4;
        public const string UpdateUrl = "https://cloud.example/apps/tooth-designer-6/appcast.json";
    }
}
