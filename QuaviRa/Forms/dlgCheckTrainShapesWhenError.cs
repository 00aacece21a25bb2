using System.Windows.Forms;
using CMP.Core.Windows.Controls;

namespace QuaviRa.Forms
{
    /// <summary>
    /// A message, a "Train error shapes" check box and OK/Cancel, shown when a comparison in production mode fails.
    /// </summary>
    public class dlgCheckTrainShapesWhenError : CMP.Core.Windows.Forms.dlgBase
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblMessage;
        private CheckBox chkTrainErrorShapes;
        private ExtendedButton btnOK;
        private ExtendedButton btnCancel;

        public dlgCheckTrainShapesWhenError()
        {
            InitializeComponent();
            TranslateForm();
        }

        /// <summary>
        /// The check box, read after OK.
        /// </summary>
        public bool TrainErrorShapes => chkTrainErrorShapes.Checked;

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblMessage = new Label();
            chkTrainErrorShapes = new CheckBox();
            btnOK = new ExtendedButton();
            btnCancel = new ExtendedButton();
            SuspendLayout();
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.Controls.Add(lblMessage, 0, 0);
            tableLayoutPanel1.Controls.Add(chkTrainErrorShapes, 0, 1);
            tableLayoutPanel1.Controls.Add(btnOK, 0, 2);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 2);
            tableLayoutPanel1.SetColumnSpan(lblMessage, 2);
            tableLayoutPanel1.SetColumnSpan(chkTrainErrorShapes, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(1, 31);
            // lblMessage
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Text = "Some shapes failed the comparison. OK continues and counts this part as Ok; Cancel keeps the error.";
            lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chkTrainErrorShapes
            chkTrainErrorShapes.Dock = DockStyle.Fill;
            chkTrainErrorShapes.Text = "Train error shapes";
            // btnOK
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Dock = DockStyle.Fill;
            btnOK.Text = "OK";
            // btnCancel
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Text = "Cancel";
            // dlgCheckTrainShapesWhenError
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(340, 180);
            Controls.Add(tableLayoutPanel1);
            Name = "dlgCheckTrainShapesWhenError";
            Text = "Comparison error";
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            ResumeLayout(false);
        }
    }
}
