/*
 * UI tests for the marks and pictures panels, the picture preview, and the pictures layer. Tool
 * finds a button on the owner's only ToolStrip, and Find searches all nested controls for a name
 * that must occur exactly once. Panel tests place the panel in a form, link it to a workspace and
 * show it before acting. They then check that the workspace lists and the list views agree.
 * Preview tests act through its toolstrip buttons, or through the protected mouse handlers reached
 * by reflection, and read the result back from the picture and its PictureTag.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CncView.Geometry;
using CncView.XyzDrawing;
using Newtonsoft.Json.Linq;
using ToothDesigner.Controls;
using ToothDesigner.ToothShapes;
using Xunit;

namespace ToothDesigner.Tests.Panels
{
    using ToothDesigner.Utilities;

    /// <summary>
    /// The screens of marks and pictures, each shown in a form so that the list views raise their
    /// selection events.
    /// </summary>
    public class PanelsTests
    {
        /// <summary>
        /// Single() throws unless the owner holds exactly one ToolStrip; the string indexer returns
        /// null for an unknown item name, so a misspelt name surfaces as a null reference on
        /// PerformClick.
        /// </summary>
        static ToolStripItem Tool(Control owner, string name) =>
            owner.Controls.OfType<ToolStrip>().Single().Items[name];

        /// <summary>
        /// The search is recursive; Single fails the test when the name is missing or repeated, and
        /// the cast fails if the control is of another type.
        /// </summary>
        static T Find<T>(Control owner, string name) where T : Control =>
            (T)owner.Controls.Find(name, true).Single();

        [Fact]
        public void MarkAddedAndRenamedInThePanelLandsInTheWorkspace()
        {
            using var workspace = new Workspace(new Size(400, 300));
            using var form = new Form();
            var panel = new MarksPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            panel.Link(workspace);
            form.Show();

            // The add button creates one mark, and typing into the name box renames it; the
            // asserts check that both the workspace list and the first list view row follow the
            // edit.
            Tool(panel, "addNewButton").PerformClick();
            Find<TextBox>(panel, "nameTextBox").Text = "Tip";

            Assert.Equal("Tip", Assert.Single(workspace.Marks.List).Name);
            Assert.Equal("Tip", Find<ListView>(panel, "marksBox").Items[0].Text);
        }

        [Fact]
        public void PictureLinkedToAToothShowsOnlyWithThatTooth()
        {
            using var workspace = new Workspace(new Size(400, 300));
            var linked = workspace.Pictures.Add(new Bitmap(8, 8), "linked", Point3D.Zero);
            var free = workspace.Pictures.Add(new Bitmap(8, 8), "free", Point3D.Zero);
            ((PictureTag)linked.Tag).ToothLink = new PictureToothLink(ShapeType.Shape2, 1);

            workspace.ActiveShape = ShapeType.Shape2;
            // Matching the shape alone is not enough while the active tooth is still a number
            // other than 1.
            Assert.False(linked.IsVisible);
            workspace.ActiveTooth = 1;
            Assert.True(linked.IsVisible);
            workspace.ActiveShape = ShapeType.Shape3;
            Assert.False(linked.IsVisible);
            // A picture with no tooth link stays visible whatever shape is active.
            Assert.True(free.IsVisible);
        }

        [Fact]
        public void RealignScalesAndTurnsThePictureFromTwoPointsAndADistance()
        {
            using var workspace = new Workspace(new Size(400, 300));
            var bitmap = new Bitmap(100, 100);
            bitmap.SetResolution(25.4f, 25.4f);
            var picture = workspace.Pictures.Add(bitmap, "scan", new Point3D(5, 5));
            ((PictureTag)picture.Tag).DrawingData = new PictureDrawingData { FitStart = new Point(10, 90), FitEnd = new Point(40, 50) };

            // One pixel is one millimetre: the points lie 50 mm apart at 53.13 degrees.
            using var preview = new DrawingPicturePreview(picture, workspace.Pictures, 10);
            // The fit points are 30 pixels apart across and 40 down, so they are 50 mm apart.
            // Realign maps that span onto the distance 10 given to the preview, so the zoom
            // becomes 10 / 50 = 0.2. It turns the picture by -53.13 degrees, the angle whose
            // tangent is 40 / 30.
            Tool(preview, "realignImageButton").PerformClick();

            Assert.Equal(0.2, picture.Zoom, 6);
            Assert.Equal(-53.13, picture.Rotation, 2);
            Assert.Equal(new Point3D(10.0, 10.0, 0.0), picture.RotationCenter);
            // After realigning, the position set at (5, 5) is back at zero.
            Assert.Equal(Point3D.Zero, picture.Position);
        }

        [Fact]
        public void ClickInDrawModeStoresALineAtTheClickedPoint()
        {
            using var workspace = new Workspace(new Size(400, 300));
            var picture = workspace.Pictures.Add(new Bitmap(100, 100), "scan", Point3D.Zero);
            using var preview = new DrawingPicturePreview(picture, workspace.Pictures, 10);
            Tool(preview, "drawingEnableButton").PerformClick();
            var box = preview.Controls.Find("previewBox", true).Single();
            // OnMouseDown and the other handlers are protected on Control, so reflection calls
            // them directly on the preview box with a left-button event and no real mouse.
            void Mouse(string name, int x, int y) =>
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

            // A drag, then a click with no move: the click's line starts and ends where it was made.
            Mouse("OnMouseDown", 20, 20);
            Mouse("OnMouseMove", 40, 40);
            Mouse("OnMouseUp", 40, 40);
            Mouse("OnMouseDown", 60, 60);
            Mouse("OnMouseUp", 60, 60);

            // Each line is turned into a JObject so that its StartPoint and EndPoint can be
            // compared as text without naming the line's type.
            var lines = ((PictureTag)picture.Tag).DrawingData.DrawnLines.Select(JObject.FromObject).ToList();
            Assert.Equal(2, lines.Count);
            Assert.NotEqual(lines[0]["StartPoint"].ToString(), lines[0]["EndPoint"].ToString());
            Assert.Equal(lines[1]["StartPoint"].ToString(), lines[1]["EndPoint"].ToString());
        }

        [Fact]
        public void AppendedPicturesMarkTheLayerForRepaint()
        {
            using var workspace = new Workspace(new Size(400, 300));
            var invalidated = 0;
            ((BackgroundLayer)workspace.Pictures).Invalidated += (sender, e) => invalidated++;

            // The test name treats a true second argument as appending to the list.
            workspace.Pictures.LoadList(new[] { new DrawingPicture(new Bitmap(8, 8), Point3D.Zero, "scan") }, true);

            // Exactly one repaint is expected for the whole load, so either a missing or a
            // repeated invalidation fails.
            Assert.Equal(1, invalidated);
        }

        [Fact]
        public void RemovingTheActivePictureKeepsTheListInStep()
        {
            using var workspace = new Workspace(new Size(400, 300));
            using var form = new Form();
            var panel = new PicturesPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            panel.Link(workspace);
            form.Show();
            foreach (var name in new[] { "a", "b", "c" })
                workspace.Pictures.Add(new Bitmap(8, 8), name, Point3D.Zero);
            var list = Find<ListView>(panel, "picturesBox");
            // Selecting the middle item makes "b" the picture that the remove button acts on.
            list.Items[1].Selected = true;

            Tool(panel, "removeSelectedButton").PerformClick();

            Assert.Equal(new[] { "a", "c" }, workspace.Pictures.List.Select(p => p.Description));
            Assert.Equal(new[] { "a", "c" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            // With the selected picture gone, the edit group is disabled instead of showing a
            // neighbour.
            Assert.False(Find<GroupBox>(panel, "pictureModifyBox").Enabled);
        }
    }
}
