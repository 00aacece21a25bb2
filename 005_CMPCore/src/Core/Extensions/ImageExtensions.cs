using System;
using System.Collections.Generic;
using System.Drawing;
using CMP.Core.Interfaces;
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
            throw new NotImplementedException();
        }

        /// <summary>
        /// A null source does nothing; otherwise destination holds a copy (reused when the size matches).
        /// </summary>
        public static void CopyFromImageTo(this IImage source, ref IImage destination)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A new image rotated by -rotation.Angle about rotation.Center, the background filled with background.
        /// </summary>
        public static IImage Rotate(this IImage image, RotationValue rotation, Color background, bool rotateALL = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Draws in place each shape's outline, scaled from imageSize to this image and moved by its transformation.
        /// </summary>
        public static void Draw(this IImage image, Size imageSize, List<IShape> shapes, List<ShapeTransformation> shapesTransformations,
            List<ShapeCMPResult> shapesComparisonResults, bool drawLinks, bool drawShapeName, bool drawNumbers, string selectedItemID, bool outliersOnly)
        {
            throw new NotImplementedException();
        }

        public static void Draw(this IImage image, Rectangle rect, Color color)
        {
            throw new NotImplementedException();
        }

        public static void DrawText(this Image image, int x, int y, string text, Color color)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// rect scaled by t.Scale.
        /// </summary>
        public static Rectangle ApplayTransformationToRectangle(this Rectangle rect, Transformation t)
        {
            throw new NotImplementedException();
        }
    }
}
