/*
 * A modal dialog offering four camera types; after OK the caller reads CameraType.
 */
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Enums;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Normal, Virtual, uEye or Canon.
    /// </summary>
    public class dlgSelectCameraType : dlgBase
    {
        private ComboBox comboBoxType;

        public dlgSelectCameraType()
        {
            InitializeComponent();
            TranslateForm();
        }

        /// <summary>
        /// Index 0 is preselected and DropDownList allows no typed text, so the cast receives one
        /// of the four listed values.
        /// </summary>
        public CameraType CameraType => (CameraType)comboBoxType.SelectedItem;

        private void InitializeComponent()
        {
            var labelType = new Label { Text = "Camera type", Location = new Point(12, 46), AutoSize = true };
            comboBoxType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 42), Width = 158 };
            comboBoxType.Items.AddRange(new object[] { CameraType.Normal, CameraType.Virtual, CameraType.uEye, CameraType.Canon });
            comboBoxType.SelectedIndex = 0;
            Text = "New Camera";
            ClientSize = new Size(280, 120);
            Controls.AddRange(new Control[] { labelType, comboBoxType });
            AddOkCancelButtons();
        }
    }
}
