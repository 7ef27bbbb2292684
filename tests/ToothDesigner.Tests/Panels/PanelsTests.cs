using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CncView.Geometry;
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
        static ToolStripItem Tool(Control owner, string name) =>
            owner.Controls.OfType<ToolStrip>().Single().Items[name];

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
            Assert.False(linked.IsVisible);
            workspace.ActiveTooth = 1;
            Assert.True(linked.IsVisible);
            workspace.ActiveShape = ShapeType.Shape3;
            Assert.False(linked.IsVisible);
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
            Tool(preview, "realignImageButton").PerformClick();

            Assert.Equal(0.2, picture.Zoom, 6);
            Assert.Equal(-53.13, picture.Rotation, 2);
            Assert.Equal(new Point3D(10.0, 10.0, 0.0), picture.RotationCenter);
            Assert.Equal(Point3D.Zero, picture.Position);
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
            list.Items[1].Selected = true;

            Tool(panel, "removeSelectedButton").PerformClick();

            Assert.Equal(new[] { "a", "c" }, workspace.Pictures.List.Select(p => p.Description));
            Assert.Equal(new[] { "a", "c" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.False(Find<GroupBox>(panel, "pictureModifyBox").Enabled);
        }
    }
}
