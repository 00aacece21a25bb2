using System;
using System.Drawing;
using CMP.Core.Interfaces;

namespace CMP.Core.Models
{
    /// <summary>
    /// The IImage over a 24-bit System.Drawing.Bitmap. Pixel work locks Bitmap (LockBits), never
    /// GetPixel/SetPixel.
    /// </summary>
    public class BitmapImage : IImage
    {
        /// <summary>
        /// Copies image into a new 24-bit bitmap; the caller keeps and disposes image.
        /// </summary>
        public BitmapImage(Image image)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The image's own bitmap, not a copy.
        /// </summary>
        public Bitmap Bitmap { get; private set; }

        public bool IsEmpty => Bitmap == null || Bitmap.Width == 0 || Bitmap.Height == 0;

        public int Width => Bitmap?.Width ?? 0;

        public int Height => Bitmap?.Height ?? 0;

        public Size Size => new Size(Width, Height);

        public Image SystemImage => throw new NotImplementedException();

        public IImage Clone()
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }
    }
}
