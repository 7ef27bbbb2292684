/*
 * Describes a named marker at a physical position and draws it as a small circle with a cross and
 * an optional label. Serialization includes every public property except the computed Description
 * and PosText. Paint maps Position to drawing pixels through the painter's Transformator. It shows
 * the name or the position text only where both the global flag and the mark's own flag allow it.
 */
using CncView.Geometry;
using CncView.Properties;
using CncView.Utilities;
using Newtonsoft.Json;

namespace CncView.XyzDrawing {
    [JsonObject(MemberSerialization.OptOut)]
    public class DrawingMark {
        public DrawingMark(Point3D pt, string name, DrawingMarkSource source) {
            Position = pt;
            Name = name;
            Source = source;

            // Z counts as valid only for marks whose source is Tool.
            IsZValid = source == DrawingMarkSource.Tool;
        }
        
        public bool IsNameVisible { get; set; } = true;

        public bool IsPositionVisible { get; set; } = true;

        public bool IsVisible { get; set; } = true;

        [JsonIgnore]
        public string Description => Name + " " + PosText;

        public bool IsZValid { get; set; }

        public string Name { get; set; }
        
        public Point3D Position { get; set; }

        [JsonIgnore]
        public string PosText => string.Format(Resources.MarkPosText, Position.X.ToStringInvariant("F3"), Position.Y.ToStringInvariant("F3"));

        public DrawingMarkSource Source { get; }

        public void Paint(IPainter painter, bool globalNameVisible, bool globalPositionVisible) {
            if (!IsVisible) {
                return;
            }

            // The circle is 6 px across and the cross arms reach 10 px from this centre.
            var ptDs = new System.Drawing.Point(painter.Transformator.PhysToDrawX(Position.X), painter.Transformator.PhysToDrawY(Position.Y));

            // Circle
            painter.DrawEllipse(ptDs.X - 3, ptDs.Y - 3, 6, 6);

            // Cross
            painter.DrawLine(ptDs.X - 10, ptDs.Y, ptDs.X + 10, ptDs.Y);
            painter.DrawLine(ptDs.X, ptDs.Y - 10, ptDs.X, ptDs.Y + 10);

            // The name comes first with a trailing space, then the position text; when neither
            // part is enabled, no text is drawn.
            var result = string.Empty;
            if (globalNameVisible && IsNameVisible) {
                result += Name + " ";
            }
            if (globalPositionVisible && IsPositionVisible) {
                result += PosText;
            }
            if (!string.IsNullOrEmpty(result)) {
                // The text starts 5 px to the right of and 17 px above the mark's centre.
                painter.DrawString(result, NamedFont.SansSerif10, NamedBrush.Red, ptDs.X + 5, ptDs.Y - 17);
            }
        }
    }
}
