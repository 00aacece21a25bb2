using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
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
            Bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            if (image is Bitmap b && b.PixelFormat == PixelFormat.Format24bppRgb)
            {
                CopyPixels(b, Bitmap);
                return;
            }
            using (var g = Graphics.FromImage(Bitmap))
            {
                g.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
            }
        }

        /// <summary>
        /// The image's own bitmap, not a copy.
        /// </summary>
        public Bitmap Bitmap { get; private set; }

        public bool IsEmpty => Bitmap == null || Bitmap.Width == 0 || Bitmap.Height == 0;

        public int Width => Bitmap?.Width ?? 0;

        public int Height => Bitmap?.Height ?? 0;

        public Size Size => new Size(Width, Height);

        public Image SystemImage
        {
            get
            {
                var b = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
                CopyPixels(Bitmap, b);
                return b;
            }
        }

        public IImage Clone()
        {
            return new BitmapImage(Bitmap);
        }

        public void Dispose()
        {
            Bitmap?.Dispose();
            Bitmap = null;
        }

        /// <summary>
        /// Copies the pixels of one 24-bit bitmap into another of the same size.
        /// </summary>
        internal static void CopyPixels(Bitmap from, Bitmap to)
        {
            var rect = new System.Drawing.Rectangle(0, 0, from.Width, from.Height);
            var src = from.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var dst = to.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                var row = new byte[from.Width * 3];
                for (int y = 0; y < from.Height; y++)
                {
                    Marshal.Copy(src.Scan0 + y * src.Stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, dst.Scan0 + y * dst.Stride, row.Length);
                }
            }
            finally
            {
                from.UnlockBits(src);
                to.UnlockBits(dst);
            }
        }
    }
}
