/*
 * A dark 30 px title bar docked at the top of a form. The form's Text is copied into a title
 * label, and IsLoading shows or hides a Loading... label. A Support button, hidden by default and
 * reachable from inside the assembly, shows the product name and version in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// The 30 px header of frmBase and dlgBase: the form's Text, a loading mark while IsLoading and the Support button.
    /// </summary>
    public class FormHeader : Panel
    {
        private readonly Label labelTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
        private readonly Label labelLoading = new Label { Dock = DockStyle.Right, Width = 90, TextAlign = ContentAlignment.MiddleCenter, Text = "Loading...", Visible = false };
        private bool isLoading;

        public FormHeader()
        {
            Dock = DockStyle.Top;
            Height = 30;
            BackColor = ColorHelper.FlatBlack;
            ForeColor = Color.White;
            Font = new Font("Arial", 10F, FontStyle.Bold);
            SupportButton = new ExtendedButton { Dock = DockStyle.Right, Width = 80, Text = "Support", Visible = false };
            SupportButton.Click += (s, e) => dlgMessageBox.ShowMessage("Support".T(),
                $"{VersionHelper.ProductName} {"version".T()} {Application.ProductVersion}", MessageBoxButtons.OK);
            // Docking runs from the last control back, so Support takes the far right, Loading
            // sits to its left and the title fills the rest.
            Controls.AddRange(new Control[] { labelTitle, labelLoading, SupportButton });
        }

        internal ExtendedButton SupportButton { get; }

        public bool IsLoading
        {
            get { return isLoading; }
            // The chained assignment keeps the field and the label's visibility always in step.
            set { labelLoading.Visible = isLoading = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // A Panel draws no Text of its own, so the title label shows it.
            labelTitle.Text = Text;
        }
    }
}
