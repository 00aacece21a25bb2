/*
 * Gives the per-axis ratio of two sizes: (640, 480) against (1280, 960) gives (0.5, 0.5), and a
 * zero width or height in b gives infinity or NaN.
 */
using System.Drawing;

namespace CMP.Core.Helpers
{
    public static class MathHelper
    {
        /// <summary>
        /// (a.Width / b.Width, a.Height / b.Height).
        /// </summary>
        public static PointF CalculateFactor(Size a, Size b)
        {
            return new PointF((float)a.Width / b.Width, (float)a.Height / b.Height);
        }
    }
}
