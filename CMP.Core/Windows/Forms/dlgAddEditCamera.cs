/*
 * The shared add/edit camera dialog. Derived classes pass the camera type, which sets the title
 * and the Source label. Clicking the button AddOkCancelButtons returns builds a new Camera from
 * the Name, Number (1-999) and Source fields.
 */
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Enums;
using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The dialog the four dlgAddEdit*Camera share: Name, Number and Source, with a label that fits the type.
    /// </summary>
    public class dlgAddEditCamera : dlgBase
    {
        protected readonly CameraType cameraType;
        private TextBox textBoxName;
        private NumericUpDown numericNumber;
        private TextBox textBoxSource;

        protected dlgAddEditCamera(CameraType cameraType)
        {
            this.cameraType = cameraType;
            InitializeComponent();
            TranslateForm();
        }

        /// <summary>
        /// The camera typed in, after OK.
        /// </summary>
        public Camera Camera { get; protected set; }

        /// <summary>
        /// Canon and uEye fall under the default and are labelled Camera ID.
        /// </summary>
        private string SourceText => cameraType switch
        {
            CameraType.Normal => "Device index",
            CameraType.Virtual => "Images folder",
            _ => "Camera ID"
        };

        private void InitializeComponent()
        {
            textBoxName = new TextBox { Location = new Point(110, 42), Width = 198 };
            numericNumber = new NumericUpDown { Location = new Point(110, 72), Width = 80, Minimum = 1, Maximum = 999 };
            textBoxSource = new TextBox { Location = new Point(110, 102), Width = 198 };
            Text = cameraType + " Camera";
            ClientSize = new Size(320, 180);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Name", Location = new Point(12, 46), AutoSize = true }, textBoxName,
                new Label { Text = "Number", Location = new Point(12, 76), AutoSize = true }, numericNumber,
                new Label { Text = SourceText, Location = new Point(12, 106), AutoSize = true }, textBoxSource
            });
            AddOkCancelButtons().Click += (s, e) => Camera = new Camera
            {
                Name = textBoxName.Text,
                Number = (int)numericNumber.Value,
                Source = textBoxSource.Text
            };
        }
    }
}
