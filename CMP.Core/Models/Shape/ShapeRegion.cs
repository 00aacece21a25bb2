using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CMP.Core.Interfaces;

namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// The pixels of a shape inside the image, outside its deleted cells, each with its cell, and the
    /// differences the comparison measures on them.
    /// </summary>
    internal class ShapeRegion
    {
        private readonly int width;
        private readonly int[] xs, ys, cells, indices;

        public ShapeRegion(IShape shape, Size imageSize)
        {
            Bounds = shape.Bounds;
            CellCount = shape.Columns * shape.Rows;
            width = imageSize.Width;
            var xs = new List<int>();
            var ys = new List<int>();
            var cells = new List<int>();
            if (!shape.IsEmpty && Bounds.Width > 0 && Bounds.Height > 0)
            {
                var deleted = new HashSet<int>(shape.DeletedCells);
                var p = new CPoint();
                for (int y = Math.Max(0, Bounds.Top); y < Math.Min(imageSize.Height, Bounds.Bottom); y++)
                {
                    for (int x = Math.Max(0, Bounds.Left); x < Math.Min(imageSize.Width, Bounds.Right); x++)
                    {
                        p.X = x;
                        p.Y = y;
                        int cell = (y - Bounds.Y) * shape.Rows / Bounds.Height * shape.Columns + (x - Bounds.X) * shape.Columns / Bounds.Width;
                        if (deleted.Contains(cell) || !shape.Contains(p))
                            continue;
                        xs.Add(x);
                        ys.Add(y);
                        cells.Add(cell);
                    }
                }
            }
            this.xs = xs.ToArray();
            this.ys = ys.ToArray();
            this.cells = cells.ToArray();
            indices = xs.Select((x, i) => ys[i] * width + x).ToArray();
        }

        public System.Drawing.Rectangle Bounds { get; }

        public int CellCount { get; }

        public int Count => xs.Length;

        /// <summary>
        /// Adds to sum and count the absolute grey differences between the region in reference and the region moved by
        /// (dx, dy) in captured, every step-th pixel; pixels moved out of the image are left out.
        /// </summary>
        public void AddDifferences(GreyImage reference, GreyImage captured, int dx, int dy, int step, ref long sum, ref int count)
        {
            byte[] r = reference.Pixels, c = captured.Pixels;
            int h = reference.Height, shift = dy * width + dx;
            long s = 0;
            int n = 0;
            for (int i = 0; i < indices.Length; i += step)
            {
                if ((uint)(xs[i] + dx) >= (uint)width || (uint)(ys[i] + dy) >= (uint)h)
                    continue;
                int j = indices[i], d = r[j] - c[j + shift];
                s += d < 0 ? -d : d;
                n++;
            }
            sum += s;
            count += n;
        }

        public double MeanDifference(GreyImage reference, GreyImage captured, int dx, int dy, int step)
        {
            long sum = 0;
            int count = 0;
            AddDifferences(reference, captured, dx, dy, step, ref sum, ref count);
            return count == 0 ? 255 : (double)sum / count;
        }

        /// <summary>
        /// The offset within +-range with the lowest mean difference: every second offset on a sample of the pixels,
        /// then the offsets around the best one on (nearly) all of them. Ties go to the smaller offset.
        /// </summary>
        public Point FindOffset(GreyImage reference, GreyImage captured, int range, out double difference)
        {
            var best = Search(reference, captured, Point.Empty, range, 2, Math.Max(1, Count / 2000), out difference);
            return Search(reference, captured, best, 2, 1, Math.Max(1, Count / 10000), out difference);
        }

        private Point Search(GreyImage reference, GreyImage captured, Point centre, int range, int offsetStep, int pixelStep, out double difference)
        {
            var best = centre;
            difference = double.MaxValue;
            for (int dy = centre.Y - range; dy <= centre.Y + range; dy += offsetStep)
            {
                for (int dx = centre.X - range; dx <= centre.X + range; dx += offsetStep)
                {
                    double d = MeanDifference(reference, captured, dx, dy, pixelStep);
                    if (d < difference || (d == difference && dx * dx + dy * dy < best.X * best.X + best.Y * best.Y))
                    {
                        difference = d;
                        best = new Point(dx, dy);
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// Per cell: the reference's mean grey over the captured mean grey at offset (1 without pixels); gain is the
        /// same over the whole region.
        /// </summary>
        public double[] CellGains(GreyImage reference, GreyImage captured, Point offset, out double gain)
        {
            var referenceSums = new double[CellCount];
            var capturedSums = new double[CellCount];
            int w = reference.Width;
            for (int i = 0; i < xs.Length; i++)
            {
                int x = xs[i] + offset.X, y = ys[i] + offset.Y;
                if (x < 0 || y < 0 || x >= w || y >= reference.Height)
                    continue;
                referenceSums[cells[i]] += reference.Pixels[ys[i] * w + xs[i]];
                capturedSums[cells[i]] += captured.Pixels[y * w + x];
            }

            double referenceTotal = 0, capturedTotal = 0;
            var gains = new double[CellCount];
            for (int c = 0; c < CellCount; c++)
            {
                gains[c] = capturedSums[c] > 0 ? referenceSums[c] / capturedSums[c] : 1;
                referenceTotal += referenceSums[c];
                capturedTotal += capturedSums[c];
            }
            gain = capturedTotal > 0 ? referenceTotal / capturedTotal : 1;
            return gains;
        }

        /// <summary>
        /// Per cell: the mean absolute difference between the expected grey values (row by row, width expectedWidth,
        /// starting at origin) and the captured ones at offset, each times its cell's gain (gains null: 1).
        /// </summary>
        public double[] CellDifferences(byte[] expected, Point origin, int expectedWidth, GreyImage captured, Point offset, double[] gains)
        {
            var sums = new double[CellCount];
            var counts = new int[CellCount];
            for (int i = 0; i < xs.Length; i++)
            {
                int x = xs[i] + offset.X, y = ys[i] + offset.Y;
                if (x < 0 || y < 0 || x >= captured.Width || y >= captured.Height)
                    continue;
                int c = cells[i];
                double value = captured.Pixels[y * captured.Width + x] * (gains == null ? 1 : gains[c]);
                sums[c] += Math.Abs(value - expected[(ys[i] - origin.Y) * expectedWidth + xs[i] - origin.X]);
                counts[c]++;
            }
            for (int c = 0; c < CellCount; c++)
                sums[c] = counts[c] == 0 ? 0 : sums[c] / counts[c];
            return sums;
        }
    }
}
