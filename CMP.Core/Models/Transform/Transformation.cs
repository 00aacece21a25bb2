/*
 * Per-axis scale factors, defaulting to (1, 1), which leaves sizes unchanged.
 */
using System.Drawing;

namespace CMP.Core.Models.Transform
{
    public class Transformation
    {
        public PointF Scale { get; set; } = new PointF(1, 1);
    }
}
