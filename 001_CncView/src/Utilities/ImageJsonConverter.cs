/*
 * Converts any Image to PNG bytes for JSON and reads them back as a Bitmap. Json.NET writes the
 * byte array as a base64 string, and ReadJson accepts either that string or a raw bytes token.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Newtonsoft.Json;

namespace CncView.Utilities
{
    /// <summary>
    /// Writes an image as base64 PNG bytes and reads it back as a bitmap keeping its resolution.
    /// </summary>
    public class ImageJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(Image).IsAssignableFrom(objectType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null gives a null image.
            if (reader.TokenType == JsonToken.Null) return null;
            var bytes = reader.TokenType == JsonToken.Bytes
                ? (byte[])reader.Value
                : Convert.FromBase64String((string)reader.Value);
            using (var stream = new MemoryStream(bytes))
            using (var image = Image.FromStream(stream))
            {
                // An image from Image.FromStream needs its stream to stay open. Copying into a new
                // Bitmap lets both the stream and the source image be disposed here.
                var bitmap = new Bitmap(image);
                // The copied bitmap does not keep the source DPI, so the source resolution is set
                // on it again.
                bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                return bitmap;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            using (var stream = new MemoryStream())
            {
                ((Image)value).Save(stream, ImageFormat.Png);
                writer.WriteValue(stream.ToArray());
            }
        }
    }
}
