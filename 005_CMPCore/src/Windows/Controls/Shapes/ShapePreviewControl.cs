using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CMP.Core.Interfaces;

namespace CMP.Core.Windows.Controls.Shapes
{
    /// <summary>
    /// Columns, Rows and a cell grid where a click toggles a deleted cell of a copy of Shape; DataChanged has that copy
    /// as sender. It rebuilds only when the shape ID changes.
    /// </summary>
    public class ShapePreviewControl : UserControl
    {
        public ShapePreviewControl()
        {
        }

        public event EventHandler DataChanged;

        public List<IShape> Shapes
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public IShape Shape
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }
    }
}
