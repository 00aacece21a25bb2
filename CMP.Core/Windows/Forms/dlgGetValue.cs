/*
 * Asks for one line of text in a modal dialog, masked when asked, through the static GetValue. The
 * constructor is private, so the dialog exists only inside that call, which fills the title,
 * prompt and default before showing it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// A label, a text box (password characters when asked) and OK/Cancel.
    /// </summary>
    public class dlgGetValue : dlgBase
    {
        private Label labelPrompt;
        private TextBox textBoxValue;

        private dlgGetValue()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The typed value; null on cancel.
        /// </summary>
        public static string GetValue(string title, string prompt, string defaultValue, bool isPassword)
        {
            using (var dlg = new dlgGetValue())
            {
                dlg.Text = title;
                dlg.labelPrompt.Text = prompt;
                dlg.textBoxValue.Text = defaultValue;
                // '\0' turns masking off.
                dlg.textBoxValue.PasswordChar = isPassword ? '*' : '\0';
                // The text is read before the using block disposes the dialog.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.textBoxValue.Text : null;
            }
        }

        private void InitializeComponent()
        {
            labelPrompt = new Label { Location = new Point(12, 42), AutoSize = true };
            textBoxValue = new TextBox { Location = new Point(12, 64), Width = 296 };
            ClientSize = new Size(320, 140);
            Controls.AddRange(new Control[] { labelPrompt, textBoxValue });
            AddOkCancelButtons();
        }
    }
}
