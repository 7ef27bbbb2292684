/*
 * Round-trip tests for saving workspace state to disk and reading it back. The first test builds a
 * project in a temporary folder with its image in an images subfolder and saves it through
 * MainFormFileHelper. It then moves the whole folder and loads the project again, which checks
 * that the picture is found through the relative hint written in the JSON. The second test writes
 * a WorkspaceDocument with one mark and one picture, reads it back down to a single pixel, and
 * then checks that saving an empty document over a larger file gives the same bytes as saving it
 * to a fresh file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using CncView.Geometry;
using CncView.XyzDrawing;
using Xunit;

namespace ToothDesigner.Tests.Panels
{
    using ToothDesigner.Utilities;

    public class FilesTests
    {
        [Fact]
        public void ProjectFindsItsPictureByTheRelativeHintAfterAMove()
        {
            // A random name under the temp folder keeps this folder and its later "-moved" sibling
            // from clashing with other runs.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "images"));
            var image = Path.Combine(dir, "images", "scan.png");
            // An 8 by 8 bitmap is saved as PNG so that the picture points at a real file on disk.
            new Bitmap(8, 8).Save(image, ImageFormat.Png);
            var project = Path.Combine(dir, "project.json");
            using (var workspace = new Workspace(new Size(400, 300)))
            {
                var picture = workspace.Pictures.Add(image, "scan", new Point3D(1, 2));
                ((PictureTag)picture.Tag).SourceFile = image;
                picture.Zoom = 0.5;
                workspace.Marks.Add(new Point3D(3, 4), DrawingMarkSource.Manual);
                // Saving runs inside the using block, while the workspace still holds the picture
                // and the mark; the helper gets null as its second argument.
                new MainFormFileHelper(workspace, null).SaveProject(project);
            }

            // The hint is relative to the project file and uses forward slashes, and it is what
            // lets the load below succeed after the move.
            Assert.Contains("\"FileHint\": \"./images/scan.png\"", File.ReadAllText(project));
            // After the move the absolute path stored in SourceFile no longer exists, so only the
            // relative hint can lead to the image.
            Directory.Move(dir, dir + "-moved");

            using (var workspace = new Workspace(new Size(400, 300)))
            {
                new MainFormFileHelper(workspace, null).LoadProject(Path.Combine(dir + "-moved", "project.json"));
                var picture = Assert.Single(workspace.Pictures.List);
                // The source path must be rebuilt under the moved folder, from the hint joined to
                // the new project location.
                Assert.Equal(Path.Combine(dir + "-moved", "images", "scan.png"), ((PictureTag)picture.Tag).SourceFile);
                Assert.Equal(0.5, picture.Zoom);
                Assert.Equal(new Point3D(3, 4), Assert.Single(workspace.Marks.List).Position);
            }
        }

        [Fact]
        public void WorkspaceDocumentKeepsMarksAndPicturesWithTheirImages()
        {
            var file = Path.GetTempFileName();
            var bitmap = new Bitmap(4, 3);
            bitmap.SetPixel(1, 1, Color.Red);
            new WorkspaceDocument
            {
                Marks = { new DrawingMark(new Point3D(1, 2), "A", DrawingMarkSource.Manual) },
                Pictures = { new DrawingPicture(bitmap, new Point3D(5, 6), "scan") { Zoom = 0.25 } }
            }.SaveToFile(file);

            var loaded = WorkspaceDocument.LoadFromFile(file);

            Assert.Equal(new Point3D(1, 2), Assert.Single(loaded.Marks).Position);
            var picture = Assert.Single(loaded.Pictures);
            Assert.Equal(new Point3D(5, 6), picture.Position);
            Assert.Equal(0.25, picture.Zoom);
            // Comparing ARGB values checks that the bitmap data itself survived, not only the
            // picture's position and zoom.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(1, 1).ToArgb());

            // A smaller workspace saved over it leaves nothing of the larger one behind.
            var empty = Path.GetTempFileName();
            new WorkspaceDocument().SaveToFile(empty);
            new WorkspaceDocument().SaveToFile(file);
            // The same empty document is written to a fresh file and over the larger one, so any
            // leftover tail from the earlier write would make the bytes differ.
            Assert.Equal(File.ReadAllBytes(empty), File.ReadAllBytes(file));
        }
    }
}
