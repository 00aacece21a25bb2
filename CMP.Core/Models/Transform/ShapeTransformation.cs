using System;
using System.Drawing;

namespace CMP.Core.Models.Transform
{
    /// <summary>
    /// Where a shape was found in the captured frame: its offset in original-image pixels.
    /// </summary>
    public class ShapeTransformation : IDisposable
    {
        public string ShapeID { get; set; }
        public Point Offset { get; set; }

        public void Dispose()
        {
        }
    }
}
