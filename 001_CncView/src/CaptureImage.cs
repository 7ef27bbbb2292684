/*
 * Wraps a GDI+ image with a gamma value and makes a gamma-adjusted copy on request, leaving the
 * wrapped image unchanged. GetCorrectedImage draws the original into a new premultiplied 32-bit
 * bitmap of the same size and resolution, through ImageAttributes carrying Gamma. The caller owns
 * that new bitmap. Dispose releases only the wrapped image.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace CncView {
    public class CaptureImage : System.IDisposable {
        public CaptureImage(System.Drawing.Image image, float gamma) {
            Image = image;
            Gamma = gamma;
        }

        public CaptureImage(System.Drawing.Image image) {
            Image = image;
            Gamma = 1;
        }

        public float Gamma { get; set; }
        public System.Drawing.Image Image { get; }

        public System.Drawing.Image GetCorrectedImage() {
            if (Image == null) {
                return null;
            }

            var correctedImage = new Bitmap(Image.Width, Image.Height, PixelFormat.Format32bppPArgb);
            correctedImage.SetResolution(Image.HorizontalResolution, Image.VerticalResolution);

            using (var gr = System.Drawing.Graphics.FromImage(correctedImage)) {
                using var imageAttributes = new ImageAttributes();
                imageAttributes.SetGamma(Gamma);

                // The three points receive the source's upper-left, upper-right and lower-left
                // corners, so the copy is drawn unscaled and unrotated.
                var destPoints = new[] {new Point(0, 0), new Point(Image.Width, 0), new Point(0, Image.Height)};
                var sourceRect = new Rectangle(0, 0, Image.Width, Image.Height);
                gr.DrawImage(Image, destPoints, sourceRect, GraphicsUnit.Pixel, imageAttributes);
            }

            return correctedImage;
        }

        public void Dispose() {
            Image?.Dispose();
        }
    }
}
