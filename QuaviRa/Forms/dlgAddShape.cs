/*
 * Lets the user choose one of six shape kinds: each button builds a Circle, Rectangle or Polygon,
 * with the link variants marked IsLinkShape, and passes it to CreateShape. That method appends a
 * default comparison setting, assigns a session-unique number, stores the shape in Shape and
 * closes with DialogResult.OK, so callers should read Shape after ShowDialog returns OK.
 */
using CMP.Core.Helpers;
using CMP.Core.Models.Comparison;
using CMP.Core.Models.Shape;
using CMP.Core.Windows.Session;
using System;
using System.Windows.Forms;

namespace QuaviRa.Forms
{
    public partial class dlgAddShape : CMP.Core.Windows.Forms.dlgBase
    {
        /// <summary>
        /// Stays null unless a button is clicked, because only CreateShape sets it.
        /// </summary>
        public CMP.Core.Interfaces.IShape Shape { get; private set; }

        public dlgAddShape()
        {
            InitializeComponent();
            Translate();
            Style();
        }

        void Style()
        {
        }

        void Translate()
        {
            TranslateForm();
        }

        void CreateShape(CMP.Core.Interfaces.IShape s)
        {
            s.ComparisonSettings.Settings.Add(new CMPSetting());
            s.Number = Session.GenerateUniqueShapeNumber();
            // Shape is set before DialogResult and Close so it is already filled in when the modal
            // call returns to the caller.
            this.Shape = s;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void extendedButtonCircle_Click(object sender, EventArgs e)
        {
            CreateShape(new Circle());
        }

        private void extendedButtonRectangle_Click(object sender, EventArgs e)
        {
            CreateShape(new Rectangle());
        }

        private void extendedButtonPolygon_Click(object sender, EventArgs e)
        {
            CreateShape(new Polygon());
        }

        private void extendedButtonCircleLink_Click(object sender, EventArgs e)
        {
            CreateShape(new Circle() { IsLinkShape = true });
        }

        private void extendedButtonRectangleLink_Click(object sender, EventArgs e)
        {
            CreateShape(new Rectangle() { IsLinkShape = true });
        }

        private void extendedButtonPolygonLink_Click(object sender, EventArgs e)
        {
            CreateShape(new Polygon() { IsLinkShape = true });
        }
    }
}
