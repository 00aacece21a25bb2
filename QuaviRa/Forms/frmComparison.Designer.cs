using System.Windows.Forms;

namespace QuaviRa.Forms
{
    partial class frmComparison
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.flowLayoutPanelResults = new FlowLayoutPanel();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.tblMoldPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblStep = new System.Windows.Forms.Label();
            this.chkManualMode = new System.Windows.Forms.CheckBox();
            this.gpioPortPanel1 = new CMP.Core.Windows.Controls.GPIOPortPanel();
            this.moldStepPanel1 = new CMP.Core.Windows.Controls.MoldStepPanel();
            this.lblPassCount = new System.Windows.Forms.Label();
            this.lblRejectCount = new System.Windows.Forms.Label();
            this.cmpImageBox1 = new CMP.Core.Windows.Controls.CMPImageBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrevCamera = new CMP.Core.Windows.Controls.ExtendedButton();
            this.btnNextCamera = new CMP.Core.Windows.Controls.ExtendedButton();
            this.lblCameraName = new System.Windows.Forms.Label();
            this.chkStandbyMode = new System.Windows.Forms.CheckBox();
            this.labelMessages = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkMaintenance = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tblMoldPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelResults, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelButtons, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pb, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tblMoldPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelMessages, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(822, 495);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // flowLayoutPanelResults
            // 
            this.flowLayoutPanelResults.AutoScroll = true;
            this.flowLayoutPanelResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelResults.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelResults.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelResults.Name = "flowLayoutPanelResults";
            this.flowLayoutPanelResults.Size = new System.Drawing.Size(522, 415);
            this.flowLayoutPanelResults.TabIndex = 0;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoScroll = true;
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanelButtons, 2);
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 420);
            this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(822, 40);
            this.flowLayoutPanelButtons.TabIndex = 3;
            // 
            // pb
            // 
            this.pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.pb, 2);
            this.pb.Location = new System.Drawing.Point(3, 416);
            this.pb.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(816, 3);
            this.pb.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pb.TabIndex = 4;
            this.pb.Visible = false;
            // 
            // tblMoldPanel
            // 
            this.tblMoldPanel.ColumnCount = 1;
            this.tblMoldPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMoldPanel.Controls.Add(this.chkMaintenance, 0, 9);
            this.tblMoldPanel.Controls.Add(this.lblStep, 0, 1);
            this.tblMoldPanel.Controls.Add(this.chkManualMode, 0, 7);
            this.tblMoldPanel.Controls.Add(this.gpioPortPanel1, 0, 6);
            this.tblMoldPanel.Controls.Add(this.moldStepPanel1, 0, 0);
            this.tblMoldPanel.Controls.Add(this.lblPassCount, 0, 2);
            this.tblMoldPanel.Controls.Add(this.lblRejectCount, 0, 3);
            this.tblMoldPanel.Controls.Add(this.cmpImageBox1, 0, 4);
            this.tblMoldPanel.Controls.Add(this.tableLayoutPanel2, 0, 5);
            this.tblMoldPanel.Controls.Add(this.chkStandbyMode, 0, 8);
            this.tblMoldPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMoldPanel.Location = new System.Drawing.Point(522, 0);
            this.tblMoldPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblMoldPanel.Name = "tblMoldPanel";
            this.tblMoldPanel.RowCount = 10;
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tblMoldPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblMoldPanel.Size = new System.Drawing.Size(300, 415);
            this.tblMoldPanel.TabIndex = 6;
            this.tblMoldPanel.Visible = false;
            // 
            // lblStep
            // 
            this.lblStep.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.lblStep.ForeColor = System.Drawing.Color.White;
            this.lblStep.Location = new System.Drawing.Point(0, 15);
            this.lblStep.Margin = new System.Windows.Forms.Padding(0);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(300, 35);
            this.lblStep.TabIndex = 11;
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkManualMode
            // 
            this.chkManualMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkManualMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(203)))), ((int)(((byte)(24)))));
            this.tblMoldPanel.SetColumnSpan(this.chkManualMode, 8);
            this.chkManualMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkManualMode.FlatAppearance.BorderSize = 0;
            this.chkManualMode.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkManualMode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkManualMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkManualMode.ForeColor = System.Drawing.Color.White;
            this.chkManualMode.Location = new System.Drawing.Point(0, 318);
            this.chkManualMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.chkManualMode.Name = "chkManualMode";
            this.chkManualMode.Size = new System.Drawing.Size(300, 31);
            this.chkManualMode.TabIndex = 10;
            this.chkManualMode.Text = "Manual Mode";
            this.chkManualMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkManualMode.UseVisualStyleBackColor = false;
            this.chkManualMode.Visible = false;
            // 
            // gpioPortPanel1
            // 
            this.gpioPortPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpioPortPanel1.Location = new System.Drawing.Point(0, 168);
            this.gpioPortPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.gpioPortPanel1.Name = "gpioPortPanel1";
            this.gpioPortPanel1.OffStateColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(203)))), ((int)(((byte)(24)))));
            this.gpioPortPanel1.OnStateColor = System.Drawing.Color.White;
            this.gpioPortPanel1.Size = new System.Drawing.Size(300, 150);
            this.gpioPortPanel1.TabIndex = 2;
            this.gpioPortPanel1.Text = "Mold GPIO State";
            this.gpioPortPanel1.Value = ((byte)(255));
            this.gpioPortPanel1.BitClicked += new System.EventHandler<CMP.Core.Windows.Controls.BitEventArgs>(this.gpioPortPanel1_BitClicked);
            // 
            // moldStepPanel1
            // 
            this.moldStepPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moldStepPanel1.Location = new System.Drawing.Point(0, 0);
            this.moldStepPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.moldStepPanel1.Name = "moldStepPanel1";
            this.moldStepPanel1.Size = new System.Drawing.Size(300, 15);
            this.moldStepPanel1.TabIndex = 3;
            // 
            // lblPassCount
            // 
            this.lblPassCount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(203)))), ((int)(((byte)(24)))));
            this.lblPassCount.ForeColor = System.Drawing.Color.White;
            this.lblPassCount.Location = new System.Drawing.Point(0, 50);
            this.lblPassCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblPassCount.Name = "lblPassCount";
            this.lblPassCount.Size = new System.Drawing.Size(300, 35);
            this.lblPassCount.TabIndex = 4;
            this.lblPassCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRejectCount
            // 
            this.lblRejectCount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRejectCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblRejectCount.ForeColor = System.Drawing.Color.White;
            this.lblRejectCount.Location = new System.Drawing.Point(0, 85);
            this.lblRejectCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblRejectCount.Name = "lblRejectCount";
            this.lblRejectCount.Size = new System.Drawing.Size(300, 35);
            this.lblRejectCount.TabIndex = 5;
            this.lblRejectCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmpImageBox1
            // 
            this.cmpImageBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmpImageBox1.FullImage = true;
            this.cmpImageBox1.Location = new System.Drawing.Point(0, 120);
            this.cmpImageBox1.Margin = new System.Windows.Forms.Padding(0);
            this.cmpImageBox1.Name = "cmpImageBox1";
            this.cmpImageBox1.ShowFullImageButton = false;
            this.cmpImageBox1.ShowZoomButtons = false;
            this.cmpImageBox1.Size = new System.Drawing.Size(300, 13);
            this.cmpImageBox1.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.Controls.Add(this.btnPrevCamera, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNextCamera, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCameraName, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 133);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 35);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // btnPrevCamera
            // 
            this.btnPrevCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrevCamera.Location = new System.Drawing.Point(0, 0);
            this.btnPrevCamera.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevCamera.Name = "btnPrevCamera";
            this.btnPrevCamera.Size = new System.Drawing.Size(75, 35);
            this.btnPrevCamera.TabIndex = 0;
            this.btnPrevCamera.Text = "Previous";
            this.btnPrevCamera.UseVisualStyleBackColor = false;
            this.btnPrevCamera.Click += new System.EventHandler(this.btnPrevCamera_Click);
            // 
            // btnNextCamera
            // 
            this.btnNextCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNextCamera.Location = new System.Drawing.Point(225, 0);
            this.btnNextCamera.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextCamera.Name = "btnNextCamera";
            this.btnNextCamera.Size = new System.Drawing.Size(75, 35);
            this.btnNextCamera.TabIndex = 1;
            this.btnNextCamera.Text = "Next";
            this.btnNextCamera.UseVisualStyleBackColor = false;
            this.btnNextCamera.Click += new System.EventHandler(this.btnNextCamera_Click);
            // 
            // lblCameraName
            // 
            this.lblCameraName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCameraName.AutoSize = true;
            this.lblCameraName.Location = new System.Drawing.Point(150, 10);
            this.lblCameraName.Name = "lblCameraName";
            this.lblCameraName.Size = new System.Drawing.Size(0, 14);
            this.lblCameraName.TabIndex = 2;
            this.lblCameraName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkStandbyMode
            // 
            this.chkStandbyMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkStandbyMode.AutoSize = true;
            this.chkStandbyMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.chkStandbyMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkStandbyMode.FlatAppearance.BorderSize = 0;
            this.chkStandbyMode.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkStandbyMode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkStandbyMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkStandbyMode.ForeColor = System.Drawing.Color.White;
            this.chkStandbyMode.Location = new System.Drawing.Point(0, 351);
            this.chkStandbyMode.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.chkStandbyMode.Name = "chkStandbyMode";
            this.chkStandbyMode.Size = new System.Drawing.Size(300, 31);
            this.chkStandbyMode.TabIndex = 12;
            this.chkStandbyMode.Text = "Stand By Mode";
            this.chkStandbyMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkStandbyMode.UseVisualStyleBackColor = false;
            this.chkStandbyMode.CheckedChanged += new System.EventHandler(this.chkStandbyMode_CheckedChanged);
            // 
            // labelMessages
            // 
            this.labelMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelMessages.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.labelMessages, 2);
            this.labelMessages.Location = new System.Drawing.Point(3, 470);
            this.labelMessages.Name = "labelMessages";
            this.labelMessages.Size = new System.Drawing.Size(0, 14);
            this.labelMessages.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chkMaintenance
            // 
            this.chkMaintenance.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkMaintenance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(152)))), ((int)(((byte)(219)))));
            this.chkMaintenance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkMaintenance.FlatAppearance.BorderSize = 0;
            this.chkMaintenance.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkMaintenance.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkMaintenance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMaintenance.ForeColor = System.Drawing.Color.White;
            this.chkMaintenance.Location = new System.Drawing.Point(0, 383);
            this.chkMaintenance.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.chkMaintenance.Name = "chkMaintenance";
            this.chkMaintenance.Size = new System.Drawing.Size(300, 32);
            this.chkMaintenance.TabIndex = 13;
            this.chkMaintenance.Text = "Maintenance Mode";
            this.chkMaintenance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkMaintenance.UseVisualStyleBackColor = false;
            this.chkMaintenance.Visible = false;
            this.chkMaintenance.CheckedChanged += new System.EventHandler(this.chkMaintenance_CheckedChanged);
            // 
            // frmComparison
            // 
            this.ClientSize = new System.Drawing.Size(822, 525);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmComparison";
            this.Text = "Comparison Mode";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tblMoldPanel.ResumeLayout(false);
            this.tblMoldPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar pb;
        private FlowLayoutPanel flowLayoutPanelResults;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Label labelMessages;
        private CMP.Core.Windows.Controls.GPIOPortPanel gpioPortPanel1;
        private TableLayoutPanel tblMoldPanel;
        private CMP.Core.Windows.Controls.MoldStepPanel moldStepPanel1;
        private Label lblPassCount;
        private Label lblRejectCount;
        private CMP.Core.Windows.Controls.CMPImageBox cmpImageBox1;
        private Timer timer1;
        private TableLayoutPanel tableLayoutPanel2;
        private CMP.Core.Windows.Controls.ExtendedButton btnPrevCamera;
        private CMP.Core.Windows.Controls.ExtendedButton btnNextCamera;
        private Label lblCameraName;
        private CheckBox chkManualMode;
        private Label lblStep;
        private CheckBox chkStandbyMode;
        private CheckBox chkMaintenance;
        #endregion
    }
}
