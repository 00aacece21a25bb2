using System.ComponentModel;
using System.Windows.Forms;

namespace QuaviRa.Forms
{
    partial class dlgAddShape
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonCircle;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonRectangle;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonPolygon;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonCircleLink;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonRectangleLink;
        private CMP.Core.Windows.Controls.ExtendedButton extendedButtonPolygonLink;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgAddShape));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.extendedButtonCircle = new CMP.Core.Windows.Controls.ExtendedButton();
            this.extendedButtonRectangle = new CMP.Core.Windows.Controls.ExtendedButton();
            this.extendedButtonPolygon = new CMP.Core.Windows.Controls.ExtendedButton();
            this.extendedButtonCircleLink = new CMP.Core.Windows.Controls.ExtendedButton();
            this.extendedButtonRectangleLink = new CMP.Core.Windows.Controls.ExtendedButton();
            this.extendedButtonPolygonLink = new CMP.Core.Windows.Controls.ExtendedButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonCircle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonRectangle, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonPolygon, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonCircleLink, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonRectangleLink, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.extendedButtonPolygonLink, 1, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(218, 348);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 172);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 1);
            this.panel1.TabIndex = 0;
            // 
            // extendedButtonCircle
            // 
            this.extendedButtonCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonCircle.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonCircle.Image")));
            this.extendedButtonCircle.IsShapeButton = true;
            this.extendedButtonCircle.Location = new System.Drawing.Point(10, 2);
            this.extendedButtonCircle.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.extendedButtonCircle.Name = "extendedButtonCircle";
            this.extendedButtonCircle.Size = new System.Drawing.Size(198, 54);
            this.extendedButtonCircle.TabIndex = 1;
            this.extendedButtonCircle.Text = "Circle";
            this.extendedButtonCircle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonCircle.UseVisualStyleBackColor = false;
            this.extendedButtonCircle.Click += new System.EventHandler(this.extendedButtonCircle_Click);
            // 
            // extendedButtonRectangle
            // 
            this.extendedButtonRectangle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonRectangle.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonRectangle.Image")));
            this.extendedButtonRectangle.IsShapeButton = true;
            this.extendedButtonRectangle.Location = new System.Drawing.Point(10, 57);
            this.extendedButtonRectangle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.extendedButtonRectangle.Name = "extendedButtonRectangle";
            this.extendedButtonRectangle.Size = new System.Drawing.Size(198, 55);
            this.extendedButtonRectangle.TabIndex = 2;
            this.extendedButtonRectangle.Text = "Rectangle";
            this.extendedButtonRectangle.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonRectangle.UseVisualStyleBackColor = false;
            this.extendedButtonRectangle.Click += new System.EventHandler(this.extendedButtonRectangle_Click);
            // 
            // extendedButtonPolygon
            // 
            this.extendedButtonPolygon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonPolygon.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonPolygon.Image")));
            this.extendedButtonPolygon.IsShapeButton = true;
            this.extendedButtonPolygon.Location = new System.Drawing.Point(10, 113);
            this.extendedButtonPolygon.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.extendedButtonPolygon.Name = "extendedButtonPolygon";
            this.extendedButtonPolygon.Size = new System.Drawing.Size(198, 55);
            this.extendedButtonPolygon.TabIndex = 3;
            this.extendedButtonPolygon.Text = "Polygon";
            this.extendedButtonPolygon.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonPolygon.UseVisualStyleBackColor = false;
            this.extendedButtonPolygon.Click += new System.EventHandler(this.extendedButtonPolygon_Click);
            // 
            // extendedButtonCircleLink
            // 
            this.extendedButtonCircleLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonCircleLink.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonCircleLink.Image")));
            this.extendedButtonCircleLink.IsShapeButton = true;
            this.extendedButtonCircleLink.Location = new System.Drawing.Point(10, 179);
            this.extendedButtonCircleLink.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.extendedButtonCircleLink.Name = "extendedButtonCircleLink";
            this.extendedButtonCircleLink.Size = new System.Drawing.Size(198, 55);
            this.extendedButtonCircleLink.TabIndex = 4;
            this.extendedButtonCircleLink.Text = "Circle Link";
            this.extendedButtonCircleLink.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonCircleLink.UseVisualStyleBackColor = false;
            this.extendedButtonCircleLink.Click += new System.EventHandler(this.extendedButtonCircleLink_Click);
            // 
            // extendedButtonRectangleLink
            // 
            this.extendedButtonRectangleLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonRectangleLink.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonRectangleLink.Image")));
            this.extendedButtonRectangleLink.IsShapeButton = true;
            this.extendedButtonRectangleLink.Location = new System.Drawing.Point(10, 235);
            this.extendedButtonRectangleLink.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.extendedButtonRectangleLink.Name = "extendedButtonRectangleLink";
            this.extendedButtonRectangleLink.Size = new System.Drawing.Size(198, 55);
            this.extendedButtonRectangleLink.TabIndex = 5;
            this.extendedButtonRectangleLink.Text = "Rectangle Link";
            this.extendedButtonRectangleLink.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonRectangleLink.UseVisualStyleBackColor = false;
            this.extendedButtonRectangleLink.Click += new System.EventHandler(this.extendedButtonRectangleLink_Click);
            // 
            // extendedButtonPolygonLink
            // 
            this.extendedButtonPolygonLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendedButtonPolygonLink.Image = ((System.Drawing.Image)(resources.GetObject("extendedButtonPolygonLink.Image")));
            this.extendedButtonPolygonLink.IsShapeButton = true;
            this.extendedButtonPolygonLink.Location = new System.Drawing.Point(10, 291);
            this.extendedButtonPolygonLink.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.extendedButtonPolygonLink.Name = "extendedButtonPolygonLink";
            this.extendedButtonPolygonLink.Size = new System.Drawing.Size(198, 54);
            this.extendedButtonPolygonLink.TabIndex = 6;
            this.extendedButtonPolygonLink.Text = "Polygon Link";
            this.extendedButtonPolygonLink.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.extendedButtonPolygonLink.UseVisualStyleBackColor = false;
            this.extendedButtonPolygonLink.Click += new System.EventHandler(this.extendedButtonPolygonLink_Click);
            // 
            // dlgAddShape
            // 
            this.ClientSize = new System.Drawing.Size(220, 380);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "dlgAddShape";
            this.Text = "New Shape";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
