/*
 * Reads an image once into one grey byte per pixel, resizing it first when Of gets a different
 * size; Max returns the brightest value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using CMP.Core.Extensions;
using CMP.Core.Interfaces;

namespace CMP.Core.Models
{
    /// <summary>
    /// The grey values of an image, row by row, read once through LockBits for the comparison.
    /// </summary>
    internal class GreyImage
    {
        public GreyImage(IImage image)
        {
            var bitmap = ((BitmapImage)image).Bitmap;
            Width = bitmap.Width;
            Height = bitmap.Height;
            // The bytes are stored row by row without padding, so pixel (x, y) is at index y *
            // Width + x.
            Pixels = new byte[Width * Height];
            // Locking as 24bppRgb gives three bytes per pixel, in blue, green, red order, whatever
            // the bitmap's own format.
            var data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                // Stride can exceed Width * 3 because rows are padded, so each row is copied whole
                // and only its first Width * 3 bytes are read.
                var row = new byte[data.Stride];
                for (int y = 0; y < Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    int i = y * Width;
                    // The three weights sum to 256, so the shift divides by 256: white (255, 255,
                    // 255) stays 255 and black stays 0.
                    for (int x = 0; x < Width; x++, i++)
                        Pixels[i] = (byte)((row[x * 3] * 29 + row[x * 3 + 1] * 150 + row[x * 3 + 2] * 77) >> 8);
                }
            }
            finally
            {
                // The bits are unlocked even when the copy throws.
                bitmap.UnlockBits(data);
            }
        }

        public int Width { get; }
        public int Height { get; }
        public byte[] Pixels { get; }

        /// <summary>
        /// The grey values of image at size (resized when it differs).
        /// </summary>
        public static GreyImage Of(IImage image, Size size)
        {
            if (image.Size == size)
                return new GreyImage(image);
            // The resized copy is disposed as soon as its grey values have been read.
            using (var resized = image.Resize(size.Width, size.Height))
                return new GreyImage(resized);
        }

        public int Max()
        {
            int max = 0;
            foreach (var p in Pixels)
                max = Math.Max(max, p);
            return max;
        }
    }
}
