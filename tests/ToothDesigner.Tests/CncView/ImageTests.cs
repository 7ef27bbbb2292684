/*
 * Checks CaptureImage gamma correction and the JSON round trip of DrawingPicture, both on a small
 * gray bitmap.
 */
using System.Drawing;
using CncView;
using CncView.Geometry;
using CncView.XyzDrawing;
using Newtonsoft.Json;
using Xunit;

namespace ToothDesigner.Tests.CncView
{
    public class ImageTests
    {
        private static Bitmap Gray()
        {
            var bitmap = new Bitmap(4, 3);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(128, 128, 128));
            // The bitmap is 4×3 mid-gray at 150 dpi, so its size, its resolution and a change to
            // one pixel can each be checked.
            bitmap.SetResolution(150, 150);
            return bitmap;
        }

        [Fact]
        public void GammaCorrectionChangesPixelsButNotSize()
        {
            using (var corrected = (Bitmap)new CaptureImage(Gray(), 2.0f).GetCorrectedImage())
            {
                Assert.Equal(new Size(4, 3), corrected.Size);
                Assert.Equal(150, corrected.HorizontalResolution, 1);
                // A gamma of 2.0 must move the gray value away from 128, while the size and the
                // 150 dpi stay.
                Assert.NotEqual(128, corrected.GetPixel(1, 1).R);
            }
            // Without an image, the corrected image is null rather than an exception.
            Assert.Null(new CaptureImage(null, 2.0f).GetCorrectedImage());
        }

        [Fact]
        public void PictureImageSurvivesJson()
        {
            var image = Gray();
            // The single red pixel at (0, 0) must come back with the same ARGB value, so at least
            // that pixel is carried through the JSON exactly.
            image.SetPixel(0, 0, Color.Red);
            var json = JsonConvert.SerializeObject(new DrawingPicture(image, new Point3D(1, 2), "d"));

            var picture = JsonConvert.DeserializeObject<DrawingPicture>(json);

            Assert.Equal(new Size(4, 3), picture.Image.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(0, 0).ToArgb());
            Assert.Equal(new Point3D(1, 2), picture.Position);
        }
    }
}
