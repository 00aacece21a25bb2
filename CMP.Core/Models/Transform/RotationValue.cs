using System.Drawing;

namespace CMP.Core.Models.Transform
{
    public class RotationValue
    {
        /// <summary>
        /// Degrees; 0 without rotation shapes.
        /// </summary>
        public double Angle { get; set; }
        public PointF Center { get; set; }
    }
}
