using System.Drawing;
using System.Globalization;
using System.Resources;

namespace CncView.Properties
{
    /// <summary>
    /// Strongly typed access to the library's strings; the toolbar pictures are blank
    /// placeholders.
    /// </summary>
    public static class Resources
    {
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("CncView.Properties.Resources", typeof(Resources).Assembly));

        public static CultureInfo Culture { get; set; }

        public static string DrawingMarkSourceManual => ResourceManager.GetString(nameof(DrawingMarkSourceManual), Culture);

        public static string DrawingMarkSourcePointer => ResourceManager.GetString(nameof(DrawingMarkSourcePointer), Culture);

        public static string DrawingMarkSourceTool => ResourceManager.GetString(nameof(DrawingMarkSourceTool), Culture);

        public static string DrawingMarkSourceUserCreated => ResourceManager.GetString(nameof(DrawingMarkSourceUserCreated), Culture);

        public static string DrawingMarkSourceWorkPiece => ResourceManager.GetString(nameof(DrawingMarkSourceWorkPiece), Culture);

        public static string MarkPosText => ResourceManager.GetString(nameof(MarkPosText), Culture);

        public static Bitmap ZoomObjects => new Bitmap(16, 16);

        public static Bitmap ZoomPage => new Bitmap(16, 16);

        public static Bitmap ZoomPrevious => new Bitmap(16, 16);
    }
}
