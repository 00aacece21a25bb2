/*
 * Holds the data and geometry all shapes share: the point list, the cell grid, the comparison
 * settings, and a bounding-box hit test that subclasses such as Circle override. Clone gives an
 * independent copy that keeps the same ID and Number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
            // The name defaults to the concrete class name, so a new Circle is named "Circle".
            Name = GetType().Name;
        }

        /// <summary>
        /// Each constructed shape gets a new GUID; MemberwiseClone in Clone copies it, so a clone
        /// keeps the ID of its source.
        /// </summary>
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

        /// <summary>
        /// The box around Points.
        /// </summary>
        [JsonIgnore]
        public virtual System.Drawing.Rectangle Bounds
        {
            get
            {
                if (Points.Count == 0)
                    return System.Drawing.Rectangle.Empty;
                int left = Points.Min(p => p.X), top = Points.Min(p => p.Y);
                // Width and height are the maximum minus the minimum: points (10, 20) and (30, 50)
                // give (10, 20, 20, 30).
                return new System.Drawing.Rectangle(left, top, Points.Max(p => p.X) - left, Points.Max(p => p.Y) - top);
            }
        }

        [JsonIgnore]
        public virtual CPoint Center
        {
            get
            {
                var b = Bounds;
                // Integer halves round down.
                return new CPoint() { X = b.X + b.Width / 2, Y = b.Y + b.Height / 2 };
            }
        }

        /// <summary>
        /// Too few points to make the shape.
        /// </summary>
        [JsonIgnore]
        public virtual bool IsEmpty => Points.Count < 2;

        public virtual bool Contains(CPoint p)
        {
            // Rectangle.Contains leaves out the right and bottom edges, so points lying on the
            // maximum X or Y count as outside.
            return !IsEmpty && Bounds.Contains(p.ToPoint());
        }

        public List<System.Drawing.Rectangle> BoundRectangles(int margin)
        {
            var b = Bounds;
            int cx = b.X + b.Width / 2, cy = b.Y + b.Height / 2;
            // The handle centres run clockwise from the top-left corner, covering the four corners
            // and the four edge midpoints, eight in all.
            var centres = new[]
            {
                new Point(b.Left, b.Top), new Point(cx, b.Top), new Point(b.Right, b.Top), new Point(b.Right, cy),
                new Point(b.Right, b.Bottom), new Point(cx, b.Bottom), new Point(b.Left, b.Bottom), new Point(b.Left, cy)
            };
            // Each handle is a square of side 2 * margin centred on its point; a margin of 4 gives
            // 8 x 8.
            return centres.Select(c => new System.Drawing.Rectangle(c.X - margin, c.Y - margin, 2 * margin, 2 * margin)).ToList();
        }

        /// <summary>
        /// A deep copy.
        /// </summary>
        public IShape Clone()
        {
            var s = (ShapeBase)MemberwiseClone();
            // Points, DeletedCells and the settings list are rebuilt so that editing the clone
            // never changes this shape; each setting is copied through its own Clone.
            s.Points = Points.Select(p => new CPoint() { X = p.X, Y = p.Y }).ToList();
            s.DeletedCells = new List<int>(DeletedCells);
            s.ComparisonSettings = new ShapeComparisonSettings() { Settings = ComparisonSettings.Settings.Select(x => x.Clone()).ToList() };
            return s;
        }

        public override string ToString()
        {
            return $"{Number}-{Name}";
        }
    }
}
