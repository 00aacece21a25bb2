/*
 * Appends log messages to one shared window. A new window opens on the first message, or after the
 * user has closed the last one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Events;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// One log window, shown on the first AppendLog.
    /// </summary>
    public class dlgLogView : dlgBase
    {
        private static dlgLogView view;
        private TextBox textBoxLog;

        private dlgLogView()
        {
            InitializeComponent();
            TranslateForm();
        }

        public static void AppendLog(LogEventArgs e)
        {
            // A modeless form is disposed when it closes, so IsDisposed makes the next message
            // open a fresh window.
            if (view == null || view.IsDisposed)
            {
                view = new dlgLogView();
                view.Show();
            }
            view.textBoxLog.AppendText(e.Message + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            textBoxLog = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White };
            Text = "Log";
            ClientSize = new Size(640, 360);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(textBoxLog);
        }
    }
}
