/*
 * A circle is stored as a centre point plus a rim point; its radius, bounds, centre and hit test
 * are all derived from those two points.
 */
using System;

namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: the centre and a point on the rim (the first and the last point).
    /// </summary>
    public class Circle : ShapeBase
    {
        private int Radius
        {
            get
            {
                CPoint c = Points[0], r = Points[Points.Count - 1];
                // The radius is the rounded distance from the centre to the last point: centre (0,
                // 0) and rim (3, 4) give 5, and a single point gives 0.
                return (int)Math.Round(Math.Sqrt((r.X - c.X) * (r.X - c.X) + (r.Y - c.Y) * (r.Y - c.Y)));
            }
        }

        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                if (Points.Count == 0)
                    return System.Drawing.Rectangle.Empty;
                int r = Radius;
                // A square of side 2r around the centre.
                return new System.Drawing.Rectangle(Points[0].X - r, Points[0].Y - r, 2 * r, 2 * r);
            }
        }

        public override CPoint Center => Points.Count == 0 ? new CPoint() : new CPoint() { X = Points[0].X, Y = Points[0].Y };

        public override bool Contains(CPoint p)
        {
            if (IsEmpty)
                return false;
            int dx = p.X - Points[0].X, dy = p.Y - Points[0].Y, r = Radius;
            // Squared distances are compared, so a point lying exactly on the rim counts as
            // inside.
            return dx * dx + dy * dy <= r * r;
        }
    }
}
