using System;
using System.Collections.Generic;
using CMP.Core.Interfaces;
using Newtonsoft.Json;

namespace CMP.Core.Models.Shape
{
    /// <summary>
    /// The shape base class: Points in original-image pixels, a Columns x Rows cell grid and the comparison settings.
    /// </summary>
    public abstract class ShapeBase : IShape
    {
        protected ShapeBase()
        {
            Name = GetType().Name;
        }

        public string ID { get; set; } = Guid.NewGuid().ToString();
        public int Number { get; set; }
        public string Name { get; set; }
        public List<CPoint> Points { get; set; } = new List<CPoint>();
        public bool PointsLocked { get; set; }
        public bool IsLinkShape { get; set; }
        public ShapeComparisonSettings ComparisonSettings { get; set; } = new ShapeComparisonSettings();
        public int Columns { get; set; } = 1;
        public int Rows { get; set; } = 1;
        public List<int> DeletedCells { get; set; } = new List<int>();

        [JsonIgnore]
        public virtual System.Drawing.Rectangle Bounds => throw new NotImplementedException();

        [JsonIgnore]
        public virtual CPoint Center => throw new NotImplementedException();

        /// <summary>
        /// Too few points to make the shape.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsEmpty => throw new NotImplementedException();

        public virtual bool Contains(CPoint p)
        {
            throw new NotImplementedException();
        }

        public List<System.Drawing.Rectangle> BoundRectangles(int margin)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A deep copy.
        /// </summary>
        public IShape Clone()
        {
            throw new NotImplementedException();
        }

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
