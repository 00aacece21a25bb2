using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Controls;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The base dialog: fixed, a 30 px header and 1 px padding (content at (1,31)).
    /// </summary>
    public class dlgBase : Form
    {
        private readonly FormHeader header = new FormHeader();

        public dlgBase()
        {
            Font = new Font("Arial", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(1);
            Controls.Add(header);
        }

        public void TranslateForm()
        {
            frmBase.Translate(this);
        }

        /// <summary>
        /// OK and Cancel at the bottom right of the ClientSize set before; returns OK to hook its Click.
        /// </summary>
        protected ExtendedButton AddOkCancelButtons()
        {
            var buttonOk = new ExtendedButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(80, 28), Location = new Point(ClientSize.Width - 172, ClientSize.Height - 36) };
            var buttonCancel = new ExtendedButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 28), Location = new Point(ClientSize.Width - 88, ClientSize.Height - 36) };
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { buttonOk, buttonCancel });
            return buttonOk;
        }

        /// <summary>
        /// Keeps the header last, so it docks first: at the top, above every control added later.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Controls.SetChildIndex(header, Controls.Count - 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            header.Text = Text;
        }
    }
}
