using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The base window: a 30 px Header docked on top (subclass content sits at (0,30), at child index 0).
    /// </summary>
    public class frmBase : Form
    {
        private bool accessGranted;

        public frmBase()
        {
            Font = new Font("Arial", 9F);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(Header);
        }

        public FormHeader Header { get; } = new FormHeader();

        /// <summary>
        /// The form asks for the admin password before it is shown and closes on a wrong answer, before it loads.
        /// </summary>
        public bool NeedPassword { get; set; }

        /// <summary>
        /// A user close is cancelled.
        /// </summary>
        public bool DisableCloseEvents { get; set; }

        /// <summary>
        /// Text = Text.T() for the form and its controls.
        /// </summary>
        public void TranslateForm()
        {
            Translate(this);
        }

        internal static void Translate(Control control)
        {
            control.Text = control.Text.T();
            foreach (Control c in control.Controls)
                Translate(c);
        }

        public void ShowMinimizeBox()
        {
            MinimizeBox = true;
        }

        public void ShowSupportButton()
        {
            Header.SupportButton.Visible = true;
        }

        /// <summary>
        /// True when there is no admin password or the typed one is right; a right answer is remembered by the form
        /// unless alwaysAsk.
        /// </summary>
        public bool AllowAccess(bool alwaysAsk)
        {
            if (string.IsNullOrEmpty(GeneralSettingsHelper.AdminPassword) || (accessGranted && !alwaysAsk))
                return true;
            var value = dlgGetValue.GetValue("Access".T(), "Enter the admin password".T(), "", true);
            var allowed = value != null && value.MD5() == GeneralSettingsHelper.AdminPassword;
            if (allowed && !alwaysAsk)
                accessGranted = true;
            return allowed;
        }

        /// <summary>
        /// Keeps the header last, so it docks first: at the top, above every control added later.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Controls.SetChildIndex(Header, Controls.Count - 1);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Header.Text = Text;
        }

        /// <summary>
        /// A modal form ends through DialogResult: Mono's Close does not end ShowDialog before the form is shown.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && NeedPassword && !AllowAccess(false))
            {
                DisableCloseEvents = false;
                DialogResult = DialogResult.Cancel;
                if (!Modal)
                    Close();
                return;
            }
            base.SetVisibleCore(value);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DisableCloseEvents && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }
    }
}
