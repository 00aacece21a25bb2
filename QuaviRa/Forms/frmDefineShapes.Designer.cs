namespace QuaviRa.Forms
{
  partial class frmDefineShapes
  {
    private System.ComponentModel.IContainer components;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefineShapes));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.extendedButtonPlayPause = new CMP.Core.Windows.Controls.ExtendedButton();
      this.btnDefineTrainingImage = new CMP.Core.Windows.Controls.ExtendedButton();
      this.extendedButtonDefineImage = new CMP.Core.Windows.Controls.ExtendedButton();
      this.btnRotationShapes = new CMP.Core.Windows.Controls.ExtendedButton();
      this.btnShapesBitsOffset = new CMP.Core.Windows.Controls.ExtendedButton();
      this.extendedButtonNewShape = new CMP.Core.Windows.Controls.ExtendedButton();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.imageBoxPreview = new CMP.Core.Windows.Controls.CMPImageBox();
      this.shapesControl = new CMP.Core.Windows.Controls.Shapes.ShapesControl();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.imageBoxSmall = new CMP.Core.Windows.Controls.CMPImageBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.shapePreviewControl1 = new CMP.Core.Windows.Controls.Shapes.ShapePreviewControl();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
      this.extendedButtonImages = new CMP.Core.Windows.Controls.ExtendedButton();
      this.btnTrainingImages = new CMP.Core.Windows.Controls.ExtendedButton();
      this.btnRecord = new CMP.Core.Windows.Controls.ExtendedButton();
      this.lblMessage = new System.Windows.Forms.Label();
      this.timerCamera = new System.Windows.Forms.Timer(this.components);
      this.btnTrainingShapes = new CMP.Core.Windows.Controls.ExtendedButton();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.tableLayoutPanel5.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 2);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 30);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(855, 341);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 6;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel2.Controls.Add(this.extendedButtonPlayPause, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.btnDefineTrainingImage, 2, 0);
      this.tableLayoutPanel2.Controls.Add(this.extendedButtonDefineImage, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.btnRotationShapes, 3, 0);
      this.tableLayoutPanel2.Controls.Add(this.btnShapesBitsOffset, 4, 0);
      this.tableLayoutPanel2.Controls.Add(this.extendedButtonNewShape, 5, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(855, 40);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // extendedButtonPlayPause
      // 
      this.extendedButtonPlayPause.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.extendedButtonPlayPause.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonPlayPause.Image")));
      this.extendedButtonPlayPause.Location = new System.Drawing.Point(0, 0);
      this.extendedButtonPlayPause.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.extendedButtonPlayPause.Name = "extendedButtonPlayPause";
      this.extendedButtonPlayPause.Size = new System.Drawing.Size(100, 40);
      this.extendedButtonPlayPause.TabIndex = 2;
      this.extendedButtonPlayPause.Text = "Live Preview";
      this.extendedButtonPlayPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.extendedButtonPlayPause.UseVisualStyleBackColor = false;
      this.extendedButtonPlayPause.Click += new System.EventHandler(this.extendedButtonPlayPause_Click);
      // 
      // btnDefineTrainingImage
      // 
      this.btnDefineTrainingImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDefineTrainingImage.Image = ((System.Drawing.Image)(resources.GetObject("btnDefineTrainingImage.Image")));
      this.btnDefineTrainingImage.Location = new System.Drawing.Point(202, 0);
      this.btnDefineTrainingImage.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.btnDefineTrainingImage.Name = "btnDefineTrainingImage";
      this.btnDefineTrainingImage.Size = new System.Drawing.Size(100, 40);
      this.btnDefineTrainingImage.TabIndex = 2;
      this.btnDefineTrainingImage.Text = "Define Training Image";
      this.btnDefineTrainingImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnDefineTrainingImage.UseVisualStyleBackColor = false;
      this.btnDefineTrainingImage.Click += new System.EventHandler(this.BtnDefineTrainingImage_Click);
      // 
      // extendedButtonDefineImage
      // 
      this.extendedButtonDefineImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.extendedButtonDefineImage.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonDefineImage.Image")));
      this.extendedButtonDefineImage.Location = new System.Drawing.Point(101, 0);
      this.extendedButtonDefineImage.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.extendedButtonDefineImage.Name = "extendedButtonDefineImage";
      this.extendedButtonDefineImage.Size = new System.Drawing.Size(100, 40);
      this.extendedButtonDefineImage.TabIndex = 1;
      this.extendedButtonDefineImage.Text = "Define Source Image";
      this.extendedButtonDefineImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.extendedButtonDefineImage.UseVisualStyleBackColor = false;
      this.extendedButtonDefineImage.Click += new System.EventHandler(this.extendedButtonDefineImage_Click);
      // 
      // btnRotationShapes
      // 
      this.btnRotationShapes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnRotationShapes.Location = new System.Drawing.Point(303, 0);
      this.btnRotationShapes.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.btnRotationShapes.Name = "btnRotationShapes";
      this.btnRotationShapes.Size = new System.Drawing.Size(100, 40);
      this.btnRotationShapes.TabIndex = 4;
      this.btnRotationShapes.Text = "Rotation variables";
      this.btnRotationShapes.UseVisualStyleBackColor = false;
      this.btnRotationShapes.Click += new System.EventHandler(this.btnRotationShapes_Click);
      // 
      // btnShapesBitsOffset
      // 
      this.btnShapesBitsOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnShapesBitsOffset.Location = new System.Drawing.Point(405, 0);
      this.btnShapesBitsOffset.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnShapesBitsOffset.Name = "btnShapesBitsOffset";
      this.btnShapesBitsOffset.Size = new System.Drawing.Size(99, 40);
      this.btnShapesBitsOffset.TabIndex = 3;
      this.btnShapesBitsOffset.Text = "Shapes Byte/Bit Offset";
      this.btnShapesBitsOffset.UseVisualStyleBackColor = false;
      this.btnShapesBitsOffset.Click += new System.EventHandler(this.btnShapesBitsOffset_Click);
      // 
      // extendedButtonNewShape
      // 
      this.extendedButtonNewShape.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.extendedButtonNewShape.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonNewShape.Image")));
      this.extendedButtonNewShape.Location = new System.Drawing.Point(505, 0);
      this.extendedButtonNewShape.Margin = new System.Windows.Forms.Padding(0);
      this.extendedButtonNewShape.Name = "extendedButtonNewShape";
      this.extendedButtonNewShape.Size = new System.Drawing.Size(350, 40);
      this.extendedButtonNewShape.TabIndex = 0;
      this.extendedButtonNewShape.Text = "New Shape";
      this.extendedButtonNewShape.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.extendedButtonNewShape.UseVisualStyleBackColor = false;
      this.extendedButtonNewShape.Click += new System.EventHandler(this.extendedButtonNewShape_Click);
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
      this.tableLayoutPanel3.Controls.Add(this.imageBoxPreview, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.shapesControl, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 3);
      this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 0, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 40);
      this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 4;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(855, 276);
      this.tableLayoutPanel3.TabIndex = 1;
      // 
      // imageBoxPreview
      // 
      this.imageBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.imageBoxPreview.Location = new System.Drawing.Point(0, 40);
      this.imageBoxPreview.Margin = new System.Windows.Forms.Padding(0);
      this.imageBoxPreview.Name = "imageBoxPreview";
      this.imageBoxPreview.Size = new System.Drawing.Size(505, 66);
      this.imageBoxPreview.TabIndex = 2;
      this.imageBoxPreview.TabStop = false;
      this.imageBoxPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageBoxPreview_MouseDown);
      this.imageBoxPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageBoxPreview_MouseMove);
      this.imageBoxPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageBoxPreview_MouseUp);
      // 
      // shapesControl
      // 
      this.shapesControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shapesControl.Location = new System.Drawing.Point(505, 0);
      this.shapesControl.Margin = new System.Windows.Forms.Padding(0);
      this.shapesControl.Name = "shapesControl";
      this.tableLayoutPanel3.SetRowSpan(this.shapesControl, 4);
      this.shapesControl.Scene = null;
      this.shapesControl.Size = new System.Drawing.Size(350, 276);
      this.shapesControl.TabIndex = 3;
      this.shapesControl.DataChanged += new System.EventHandler(this.shapesControl_DataChanged);
      this.shapesControl.ComboBoxSelectedShapeChanged += new System.EventHandler(this.shapesControl_ComboBoxSelectedShapeChanged);
      // 
      // tableLayoutPanel4
      // 
      this.tableLayoutPanel4.ColumnCount = 3;
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
      this.tableLayoutPanel4.Controls.Add(this.imageBoxSmall, 2, 0);
      this.tableLayoutPanel4.Controls.Add(this.pictureBox1, 1, 0);
      this.tableLayoutPanel4.Controls.Add(this.shapePreviewControl1, 0, 0);
      this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 126);
      this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 1;
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(505, 150);
      this.tableLayoutPanel4.TabIndex = 4;
      // 
      // imageBoxSmall
      // 
      this.imageBoxSmall.Dock = System.Windows.Forms.DockStyle.Fill;
      this.imageBoxSmall.FullImage = true;
      this.imageBoxSmall.Location = new System.Drawing.Point(295, 0);
      this.imageBoxSmall.Margin = new System.Windows.Forms.Padding(0);
      this.imageBoxSmall.Name = "imageBoxSmall";
      this.imageBoxSmall.ShowFullImageButton = false;
      this.imageBoxSmall.ShowZoomButtons = false;
      this.imageBoxSmall.Size = new System.Drawing.Size(210, 150);
      this.imageBoxSmall.TabIndex = 3;
      this.imageBoxSmall.TabStop = false;
      this.imageBoxSmall.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ImageBoxSmall_MouseDoubleClick);
      this.imageBoxSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageBoxSmall_MouseDown);
      this.imageBoxSmall.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageBoxSmall_MouseMove);
      this.imageBoxSmall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageBoxSmall_MouseUp);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pictureBox1.Location = new System.Drawing.Point(145, 0);
      this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(150, 150);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 5;
      this.pictureBox1.TabStop = false;
      // 
      // shapePreviewControl1
      // 
      this.shapePreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shapePreviewControl1.Location = new System.Drawing.Point(0, 0);
      this.shapePreviewControl1.Margin = new System.Windows.Forms.Padding(0);
      this.shapePreviewControl1.Name = "shapePreviewControl1";
      this.shapePreviewControl1.Shape = null;
      this.shapePreviewControl1.Shapes = null;
      this.shapePreviewControl1.Size = new System.Drawing.Size(145, 150);
      this.shapePreviewControl1.TabIndex = 6;
      this.shapePreviewControl1.DataChanged += new System.EventHandler(this.shapePreviewControl1_DataChanged);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BackColor = System.Drawing.Color.LightGray;
      this.panel1.Location = new System.Drawing.Point(20, 115);
      this.panel1.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(465, 1);
      this.panel1.TabIndex = 5;
      // 
      // tableLayoutPanel5
      // 
      this.tableLayoutPanel5.ColumnCount = 5;
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
      this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel5.Controls.Add(this.extendedButtonImages, 1, 0);
      this.tableLayoutPanel5.Controls.Add(this.btnTrainingImages, 2, 0);
      this.tableLayoutPanel5.Controls.Add(this.btnRecord, 0, 0);
      this.tableLayoutPanel5.Controls.Add(this.btnTrainingShapes, 3, 0);
      this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 1);
      this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      this.tableLayoutPanel5.RowCount = 1;
      this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel5.Size = new System.Drawing.Size(505, 39);
      this.tableLayoutPanel5.TabIndex = 6;
      // 
      // extendedButtonImages
      // 
      this.extendedButtonImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.extendedButtonImages.Location = new System.Drawing.Point(101, 0);
      this.extendedButtonImages.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.extendedButtonImages.Name = "extendedButtonImages";
      this.extendedButtonImages.Size = new System.Drawing.Size(100, 39);
      this.extendedButtonImages.TabIndex = 5;
      this.extendedButtonImages.Text = "Source Images";
      this.extendedButtonImages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.extendedButtonImages.UseVisualStyleBackColor = false;
      this.extendedButtonImages.Click += new System.EventHandler(this.ExtendedButtonImages_Click);
      // 
      // btnTrainingImages
      // 
      this.btnTrainingImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnTrainingImages.Location = new System.Drawing.Point(202, 0);
      this.btnTrainingImages.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.btnTrainingImages.Name = "btnTrainingImages";
      this.btnTrainingImages.Size = new System.Drawing.Size(100, 39);
      this.btnTrainingImages.TabIndex = 6;
      this.btnTrainingImages.Text = "Training Images";
      this.btnTrainingImages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnTrainingImages.UseVisualStyleBackColor = false;
      this.btnTrainingImages.Click += new System.EventHandler(this.BtnTrainingImages_Click);
      // 
      // btnRecord
      // 
      this.btnRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRecord.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnRecord.Location = new System.Drawing.Point(0, 0);
      this.btnRecord.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.btnRecord.Name = "btnRecord";
      this.btnRecord.Size = new System.Drawing.Size(100, 39);
      this.btnRecord.TabIndex = 2;
      this.btnRecord.Text = "Record";
      this.btnRecord.UseVisualStyleBackColor = false;
      this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
      // 
      // lblMessage
      // 
      this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblMessage.AutoSize = true;
      this.lblMessage.Location = new System.Drawing.Point(3, 321);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(0, 14);
      this.lblMessage.TabIndex = 2;
      // 
      // timerCamera
      // 
      this.timerCamera.Interval = 50;
      this.timerCamera.Tick += new System.EventHandler(this.timerCamera_Tick);
      // 
      // btnTrainingShapes
      // 
      this.btnTrainingShapes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnTrainingShapes.Location = new System.Drawing.Point(303, 0);
      this.btnTrainingShapes.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.btnTrainingShapes.Name = "btnTrainingShapes";
      this.btnTrainingShapes.Size = new System.Drawing.Size(100, 39);
      this.btnTrainingShapes.TabIndex = 7;
      this.btnTrainingShapes.Text = "Shapes Training";
      this.btnTrainingShapes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnTrainingShapes.UseVisualStyleBackColor = false;
      this.btnTrainingShapes.Click += new System.EventHandler(this.BtnTrainingShapes_Click);
      // 
      // frmDefineShapes
      // 
      this.ClientSize = new System.Drawing.Size(855, 371);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "frmDefineShapes";
      this.Text = "Define Shapes";
      this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.tableLayoutPanel5.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private CMP.Core.Windows.Controls.CMPImageBox imageBoxPreview;
    private System.Windows.Forms.Timer timerCamera;
    private CMP.Core.Windows.Controls.Shapes.ShapesControl shapesControl;
    private CMP.Core.Windows.Controls.ExtendedButton extendedButtonNewShape;
    private CMP.Core.Windows.Controls.ExtendedButton extendedButtonDefineImage;
    private CMP.Core.Windows.Controls.ExtendedButton extendedButtonPlayPause;
    private CMP.Core.Windows.Controls.ExtendedButton btnRecord;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private CMP.Core.Windows.Controls.CMPImageBox imageBoxSmall;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblMessage;
    private CMP.Core.Windows.Controls.ExtendedButton btnShapesBitsOffset;
    private CMP.Core.Windows.Controls.Shapes.ShapePreviewControl shapePreviewControl1;
    private CMP.Core.Windows.Controls.ExtendedButton btnRotationShapes;
    private CMP.Core.Windows.Controls.ExtendedButton extendedButtonImages;
    private CMP.Core.Windows.Controls.ExtendedButton btnDefineTrainingImage;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    private CMP.Core.Windows.Controls.ExtendedButton btnTrainingImages;
    private CMP.Core.Windows.Controls.ExtendedButton btnTrainingShapes;
  }
}
