using System;

namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: two opposite corners (the first and the last point).
    /// </summary>
    public class Rectangle : ShapeBase
    {
        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                if (Points.Count == 0)
                    return System.Drawing.Rectangle.Empty;
                CPoint a = Points[0], b = Points[Points.Count - 1];
                return new System.Drawing.Rectangle(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
            }
        }
    }
}
