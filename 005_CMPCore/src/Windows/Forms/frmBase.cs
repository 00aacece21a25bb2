using System;
using System.Windows.Forms;
using CMP.Core.Windows.Controls;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The base window: a 30 px Header docked on top (subclass content sits at (0,30), at child index 0).
    /// </summary>
    public class frmBase : Form
    {
        public frmBase()
        {
        }

        public FormHeader Header { get; } = new FormHeader();

        /// <summary>
        /// The form asks for the admin password when shown and closes on a wrong answer.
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
            throw new NotImplementedException();
        }

        public void ShowMinimizeBox()
        {
            throw new NotImplementedException();
        }

        public void ShowSupportButton()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// True when there is no admin password or the typed one is right; a right answer is remembered by the form
        /// unless alwaysAsk.
        /// </summary>
        public bool AllowAccess(bool alwaysAsk)
        {
            throw new NotImplementedException();
        }
    }
}
