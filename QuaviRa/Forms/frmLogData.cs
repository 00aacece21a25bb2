using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QuaviRa.Helpers;

namespace QuaviRa.Forms
{
    /// <summary>
    /// One day's comparison log (CSVFileLogHelper's file) in a grid, the day chosen with a date picker.
    /// </summary>
    public class frmLogData : CMP.Core.Windows.Forms.frmBase
    {
        private TableLayoutPanel tableLayoutPanel1;
        private DateTimePicker dateTimePickerDay;
        private DataGridView dataGridViewLog;

        public frmLogData()
        {
            InitializeComponent();
            TranslateForm();
            LoadDay();
        }

        /// <summary>
        /// Fills the grid from the chosen day's file: the header gives the columns; no file, no rows.
        /// </summary>
        private void LoadDay()
        {
            dataGridViewLog.Rows.Clear();
            dataGridViewLog.Columns.Clear();
            var path = CSVFileLogHelper.GetLogFilePath(dateTimePickerDay.Value);
            if (!File.Exists(path))
                return;
            var lines = File.ReadAllLines(path);
            foreach (var name in SplitLine(lines[0]))
                dataGridViewLog.Columns.Add(name, name);
            for (int i = 1; i < lines.Length; i++)
                dataGridViewLog.Rows.Add(SplitLine(lines[i]).ToArray());
        }

        /// <summary>
        /// The values of one CSV line, as LogRow writes them (quoted when they hold a comma or a quote).
        /// </summary>
        private static List<string> SplitLine(string line)
        {
            var values = new List<string>();
            var value = new StringBuilder();
            var quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                    value.Append(line[++i]);
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    values.Add(value.ToString());
                    value.Clear();
                }
                else
                    value.Append(c);
            }
            values.Add(value.ToString());
            return values;
        }

        private void dateTimePickerDay_ValueChanged(object sender, EventArgs e)
        {
            LoadDay();
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            dateTimePickerDay = new DateTimePicker();
            dataGridViewLog = new DataGridView();
            SuspendLayout();
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(dateTimePickerDay, 0, 0);
            tableLayoutPanel1.Controls.Add(dataGridViewLog, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
            // dateTimePickerDay
            dateTimePickerDay.Format = DateTimePickerFormat.Short;
            dateTimePickerDay.Size = new System.Drawing.Size(200, 20);
            dateTimePickerDay.ValueChanged += dateTimePickerDay_ValueChanged;
            // dataGridViewLog
            dataGridViewLog.AllowUserToAddRows = false;
            dataGridViewLog.AllowUserToDeleteRows = false;
            dataGridViewLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewLog.BackgroundColor = System.Drawing.Color.White;
            dataGridViewLog.Dock = DockStyle.Fill;
            dataGridViewLog.ReadOnly = true;
            // frmLogData
            ClientSize = new System.Drawing.Size(1000, 600);
            Controls.Add(tableLayoutPanel1);
            Name = "frmLogData";
            Text = "Data log";
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ResumeLayout(false);
        }
    }
}
