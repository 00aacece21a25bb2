/*
 * A mutable integer point that can be copied from a CPoint or a System.Drawing.Point and converted
 * back; Set(CPoint) dereferences p, so a null argument throws.
 */
using System.Drawing;

namespace CMP.Core.Models
{
    /// <summary>
    /// A mutable point in original-image pixels.
    /// </summary>
    public class CPoint
    {
        public int X { get; set; }
        public int Y { get; set; }

        public void Set(CPoint p)
        {
            X = p.X;
            Y = p.Y;
        }

        public void Set(Point p)
        {
            X = p.X;
            Y = p.Y;
        }

        public Point ToPoint()
        {
            return new Point(X, Y);
        }
    }
}
