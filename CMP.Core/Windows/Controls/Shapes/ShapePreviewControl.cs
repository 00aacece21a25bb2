/*
 * Edits the grid of one shape. Columns and rows run from 1 to 20, and cell i sits at column i %
 * Columns, row i / Columns. Setting Shape works on a clone, so edits reach the caller only through
 * the sender of DataChanged. Changing the size clears every deleted cell and rebuilds the grid.
 * Clicking a cell toggles it in DeletedCells and recolours just that cell. While a shape loads,
 * the binding flag stops the numeric boxes' own ValueChanged from counting as user edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls.Shapes
{
    /// <summary>
    /// Columns, Rows and a cell grid where a click toggles a deleted cell of a copy of Shape; DataChanged has that copy
    /// as sender. It rebuilds only when the shape ID changes.
    /// </summary>
    public class ShapePreviewControl : UserControl
    {
        private IShape shape;
        private NumericUpDown numericColumns;
        private NumericUpDown numericRows;
        private TableLayoutPanel tableCells;
        private bool binding;

        public ShapePreviewControl()
        {
            InitializeComponent();
        }

        public event EventHandler DataChanged;

        /// <summary>
        /// The scene's shapes (copies), set with Shape.
        /// </summary>
        public List<IShape> Shapes { get; set; }

        /// <summary>
        /// The selected shape, set every 50 ms: a new ID (or null) takes a new copy and rebuilds the grid.
        /// </summary>
        public IShape Shape
        {
            set
            {
                // A repeated set with the same ID keeps the edited clone instead of replacing it
                // with the caller's copy.
                if (value?.ID == shape?.ID)
                    return;
                shape = value?.Clone();
                binding = true;
                // A Columns or Rows outside 1-20 makes the Value setter throw. A null shape shows
                // 1×1 with both boxes disabled.
                numericColumns.Value = shape?.Columns ?? 1;
                numericRows.Value = shape?.Rows ?? 1;
                binding = false;
                numericColumns.Enabled = numericRows.Enabled = shape != null;
                BuildCells();
            }
        }

        /// <summary>
        /// A new grid size renumbers the cells, so the deleted cells are cleared.
        /// </summary>
        private void GridSizeChanged()
        {
            if (binding || shape == null)
                return;
            shape.Columns = (int)numericColumns.Value;
            shape.Rows = (int)numericRows.Value;
            shape.DeletedCells.Clear();
            BuildCells();
            DataChanged?.Invoke(shape, EventArgs.Empty);
        }

        private void BuildCells()
        {
            // Layout is suspended so that adding up to 400 cells costs one layout pass at
            // ResumeLayout.
            tableCells.SuspendLayout();
            tableCells.DisposeContentOnly();
            tableCells.ColumnStyles.Clear();
            tableCells.RowStyles.Clear();
            if (shape != null)
            {
                tableCells.ColumnCount = shape.Columns;
                tableCells.RowCount = shape.Rows;
                // Each column gets an equal share; for example, 4 columns get 25% each.
                for (int c = 0; c < shape.Columns; c++)
                    tableCells.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / shape.Columns));
                for (int r = 0; r < shape.Rows; r++)
                    tableCells.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / shape.Rows));
                for (int i = 0; i < shape.Columns * shape.Rows; i++)
                {
                    // Tag holds the cell index that DeletedCells stores.
                    var cell = new Button { Dock = DockStyle.Fill, Margin = new Padding(1), FlatStyle = FlatStyle.Flat, Tag = i };
                    cell.FlatAppearance.BorderSize = 0;
                    cell.Click += Cell_Click;
                    ShowCell(cell);
                    tableCells.Controls.Add(cell, i % shape.Columns, i / shape.Columns);
                }
            }
            tableCells.ResumeLayout();
        }

        private void ShowCell(Button cell)
        {
            // Deleted cells show dim gray and kept cells green.
            cell.BackColor = shape.DeletedCells.Contains((int)cell.Tag) ? Color.DimGray : ColorHelper.FlatGreen;
        }

        private void Cell_Click(object sender, EventArgs e)
        {
            var cell = (Button)sender;
            // Remove returns false when the index was not deleted, so the same click adds it.
            // Example: with {3}, clicking 3 empties the set and clicking 5 gives {3, 5}.
            if (!shape.DeletedCells.Remove((int)cell.Tag))
                shape.DeletedCells.Add((int)cell.Tag);
            ShowCell(cell);
            DataChanged?.Invoke(shape, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            numericColumns = new NumericUpDown { Location = new Point(62, 2), Width = 50, Minimum = 1, Maximum = 20, Enabled = false };
            numericRows = new NumericUpDown { Location = new Point(62, 28), Width = 50, Minimum = 1, Maximum = 20, Enabled = false };
            numericColumns.ValueChanged += (s, e) => GridSizeChanged();
            numericRows.ValueChanged += (s, e) => GridSizeChanged();
            var panelSize = new Panel { Dock = DockStyle.Top, Height = 54 };
            panelSize.Controls.AddRange(new Control[]
            {
                new Label { Text = "Columns".T(), Location = new Point(2, 5), AutoSize = true }, numericColumns,
                new Label { Text = "Rows".T(), Location = new Point(2, 31), AutoSize = true }, numericRows
            });
            tableCells = new TableLayoutPanel { Dock = DockStyle.Fill };
            Controls.AddRange(new Control[] { tableCells, panelSize });
        }
    }
}
