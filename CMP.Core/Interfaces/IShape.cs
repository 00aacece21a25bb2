using System.Collections.Generic;
using CMP.Core.Models;
using CMP.Core.Models.Shape;

namespace CMP.Core.Interfaces
{
    /// <summary>
    /// A shape drawn on a scene's reference image. Points are in original-image pixels; a cell of the
    /// Columns x Rows grid is numbered row * Columns + column.
    /// </summary>
    public interface IShape
    {
        string ID { get; set; }
        int Number { get; set; }
        string Name { get; set; }
        List<CPoint> Points { get; set; }
        bool PointsLocked { get; set; }
        bool IsLinkShape { get; set; }
        ShapeComparisonSettings ComparisonSettings { get; set; }
        int Columns { get; set; }
        int Rows { get; set; }
        List<int> DeletedCells { get; set; }
        System.Drawing.Rectangle Bounds { get; }
        CPoint Center { get; }
        bool IsEmpty { get; }
        bool Contains(CPoint p);
        /// <summary>
        /// The 8 handle squares on Bounds: 0 top-left, 1 top, 2 top-right, 3 right, 4 bottom-right,
        /// 5 bottom, 6 bottom-left, 7 left.
        /// </summary>
        List<System.Drawing.Rectangle> BoundRectangles(int margin);
        IShape Clone();
    }
}
