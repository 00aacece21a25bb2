/*
 * Lets Json.NET write an IImage property as a base64 PNG string and read it back as a BitmapImage;
 * a JSON null reads back as null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CMP.Core.Interfaces;
using Newtonsoft.Json;

namespace CMP.Core.Models
{
    /// <summary>
    /// Writes an IImage as a base64 PNG string and reads it back as a BitmapImage.
    /// </summary>
    internal class ImageJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Every IImage type is claimed here, but WriteJson still requires a BitmapImage.
            return typeof(IImage).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            using (var stream = new MemoryStream())
            {
                ((BitmapImage)value).Bitmap.Save(stream, ImageFormat.Png);
                // PNG is lossless, so the pixels read back exactly as they were written.
                writer.WriteValue(Convert.ToBase64String(stream.ToArray()));
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            // A token that is not a string fails the string cast; the stream and the decoded
            // bitmap are disposed when the method returns.
            using (var stream = new MemoryStream(Convert.FromBase64String((string)reader.Value)))
            using (var bitmap = new Bitmap(stream))
                return new BitmapImage(bitmap);
        }
    }
}
