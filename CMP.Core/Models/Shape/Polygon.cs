namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// Points: the vertices.
    /// </summary>
    public class Polygon : ShapeBase
    {
        public override bool IsEmpty => Points.Count < 3;

        /// <summary>
        /// Even-odd rule: a ray from p to the right crosses the edges an odd number of times.
        /// </summary>
        public override bool Contains(CPoint p)
        {
            if (IsEmpty)
                return false;
            bool inside = false;
            for (int i = 0, j = Points.Count - 1; i < Points.Count; j = i++)
            {
                CPoint a = Points[i], b = Points[j];
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (double)(b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }
    }
}
