/*
 * Image helpers for IImage values that are BitmapImage underneath; every method casts, so any
 * other IImage throws InvalidCastException. Resize and Rotate render into a fresh 24-bit bitmap
 * and return a new image. The Draw overloads and DrawText paint straight onto the image they are
 * given. Shape drawing maps points from the size they were defined on to this image, adding each
 * shape's offset first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Transform;

namespace CMP.Core.Extensions
{
    public static class ImageExtensions
    {
        /// <summary>
        /// A new image of the given size.
        /// </summary>
        public static IImage Resize(this IImage image, int width, int height)
        {
            // The scratch bitmap is always 24-bit RGB whatever the source format, and it is
            // disposed when the method returns, after BitmapImage has been built from it.
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.InterpolationMode = InterpolationMode.Bilinear;
                    g.DrawImage(((BitmapImage)image).Bitmap, new Rectangle(0, 0, width, height));
                }
                return new BitmapImage(bitmap);
            }
        }

        /// <summary>
        /// A null source does nothing; otherwise destination holds a copy (reused when the size matches).
        /// </summary>
        public static void CopyFromImageTo(this IImage source, ref IImage destination)
        {
            if (source == null)
                return;
            // The pixels are copied in place only when destination is a non-empty BitmapImage of
            // exactly the source size, which avoids a new allocation for each frame; otherwise a
            // fresh clone replaces it.
            if (destination is BitmapImage d && !d.IsEmpty && d.Size == source.Size)
            {
                BitmapImage.CopyPixels(((BitmapImage)source).Bitmap, d.Bitmap);
                return;
            }
            // The old destination is disposed before it is replaced, so no other reference to it
            // may be used afterwards.
            destination?.Dispose();
            destination = source.Clone();
        }

        /// <summary>
        /// A new image rotated by -rotation.Angle about rotation.Center, the background filled with background.
        /// The whole image turns (rotateALL is the only way the program rotates).
        /// </summary>
        public static IImage Rotate(this IImage image, RotationValue rotation, Color background, bool rotateALL = false)
        {
            using (var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    // Clearing first makes the corners that the rotated picture no longer covers
                    // show the background colour.
                    g.Clear(background);
                    // Translating, rotating and translating back makes the turn pivot on Center
                    // instead of the top-left origin. GDI+ turns clockwise for positive degrees,
                    // so after the negation an Angle of 90 turns the picture a quarter turn
                    // counter-clockwise.
                    g.TranslateTransform(rotation.Center.X, rotation.Center.Y);
                    g.RotateTransform(-(float)rotation.Angle);
                    g.TranslateTransform(-rotation.Center.X, -rotation.Center.Y);
                    g.DrawImage(((BitmapImage)image).Bitmap, new Rectangle(0, 0, image.Width, image.Height));
                }
                return new BitmapImage(bitmap);
            }
        }

        /// <summary>
        /// Draws in place each shape's outline, scaled from imageSize to this image and moved by its transformation:
        /// green without error, red with error, orange when selected; outliersOnly draws only the shapes in error.
        /// </summary>
        public static void Draw(this IImage image, Size imageSize, List<IShape> shapes, List<ShapeTransformation> shapesTransformations,
            List<ShapeCMPResult> shapesComparisonResults, bool drawLinks, bool drawShapeName, bool drawNumbers, string selectedItemID, bool outliersOnly)
        {
            // These are the scale factors from shape coordinates to this image: shapes set on
            // 1000x800 and drawn on 500x400 give sx = sy = 0.5.
            float sx = (float)image.Width / imageSize.Width, sy = (float)image.Height / imageSize.Height;
            var drawn = new List<(IShape shape, Point offset, bool error)>();
            // Shapes with fewer than two points are never drawn or linked.
            foreach (var shape in shapes.Where(x => x.Points.Count >= 2))
            {
                // A shape with no matching result counts as not in error, and a shape with no
                // transformation gets a zero offset.
                bool error = shapesComparisonResults?.FirstOrDefault(x => x.ShapeID == shape.ID)?.Error ?? false;
                if (!outliersOnly || error)
                    drawn.Add((shape, shapesTransformations?.FirstOrDefault(x => x.ShapeID == shape.ID)?.Offset ?? Point.Empty, error));
            }

            // The offset is added in shape pixels before scaling: point (100, 50) with offset (10,
            // 0) and scale 0.5 lands at (55, 25).
            PointF Map(CPoint p, Point offset) => new PointF((p.X + offset.X) * sx, (p.Y + offset.Y) * sy);

            // The font grows with the image width but never drops below 8: a 1280-wide image gets
            // 16.
            using (var g = Graphics.FromImage(((BitmapImage)image).Bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(8f, image.Width / 80f)))
            {
                if (drawLinks)
                {
                    using (var pen = new Pen(Color.Yellow, 1))
                    {
                        // Every link shape gets a line from its centre to the centre of every
                        // other drawn shape, other link shapes included. The links are drawn first
                        // so the outlines cover them.
                        foreach (var link in drawn.Where(x => x.shape.IsLinkShape))
                            foreach (var other in drawn.Where(x => x.shape != link.shape))
                                g.DrawLine(pen, Map(link.shape.Center, link.offset), Map(other.shape.Center, other.offset));
                    }
                }

                foreach (var (shape, offset, error) in drawn)
                {
                    // Selection wins over error when the colour is chosen.
                    var color = shape.ID == selectedItemID ? Color.Orange : error ? Color.Red : Color.LimeGreen;
                    var b = shape.Bounds;
                    var topLeft = Map(new CPoint() { X = b.X, Y = b.Y }, offset);
                    using (var pen = new Pen(color, 2))
                    {
                        // Polygons join their mapped points; circles and every other shape use the
                        // scaled, offset Bounds as an ellipse or a rectangle.
                        if (shape is Models.Shape.Polygon)
                            g.DrawPolygon(pen, shape.Points.Select(p => Map(p, offset)).ToArray());
                        else if (shape is Models.Shape.Circle)
                            g.DrawEllipse(pen, topLeft.X, topLeft.Y, b.Width * sx, b.Height * sy);
                        else
                            g.DrawRectangle(pen, topLeft.X, topLeft.Y, b.Width * sx, b.Height * sy);
                    }

                    // With both flags the label is the shape's ToString, which ShapeBase writes as
                    // Number-Name; with neither flag no label is drawn.
                    string label = drawNumbers && drawShapeName ? shape.ToString() : drawNumbers ? shape.Number.ToString() : drawShapeName ? shape.Name : null;
                    if (label != null)
                    {
                        // The label sits one font line above the top-left corner of the shape's
                        // bounds.
                        using (var brush = new SolidBrush(color))
                            g.DrawString(label, font, brush, topLeft.X, topLeft.Y - font.GetHeight(g));
                    }
                }
            }
        }

        /// <summary>
        /// Draws rect as given, in this image's pixels, without scaling.
        /// </summary>
        public static void Draw(this IImage image, Rectangle rect, Color color)
        {
            using (var g = Graphics.FromImage(((BitmapImage)image).Bitmap))
            using (var pen = new Pen(color, 1))
                g.DrawRectangle(pen, rect);
        }

        /// <summary>
        /// Works on a plain System.Drawing.Image with a fixed 12-point font.
        /// </summary>
        public static void DrawText(this Image image, int x, int y, string text, Color color)
        {
            using (var g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 12))
            using (var brush = new SolidBrush(color))
                g.DrawString(text, font, brush, x, y);
        }

        /// <summary>
        /// rect scaled by t.Scale.
        /// </summary>
        public static Rectangle ApplayTransformationToRectangle(this Rectangle rect, Transformation t)
        {
            // Only the scale is applied, truncated toward zero: (10, 20, 30, 40) with scale (0.5,
            // 0.5) becomes (5, 10, 15, 20), and a scale of 0.33 turns 10 into 3.
            return new Rectangle((int)(rect.X * t.Scale.X), (int)(rect.Y * t.Scale.Y), (int)(rect.Width * t.Scale.X), (int)(rect.Height * t.Scale.Y));
        }
    }
}
