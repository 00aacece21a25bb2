/*
 * Shows one comparison result as a small image, framed red on error and green otherwise, with the
 * camera and scene names below. Double-clicking opens BigImage in a modal 900×700 window. The
 * control disposes all three images together with itself, so callers must not dispose or reuse
 * them after handing them over.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// A comparison result image in a red or green frame with the camera and scene names; double-click shows BigImage in
    /// a window. It owns the images.
    /// </summary>
    public class ComparisonResultControl : UserControl
    {
        private readonly IImage image;

        public ComparisonResultControl(IImage image, IImage bigImage, IImage trainImage, string cameraFullName, string sceneFullName,
            string sceneId, bool isError, List<ShapeCMPResult> errorShapesResults)
        {
            this.image = image;
            BigImage = bigImage;
            TrainImage = trainImage;
            CameraFullName = cameraFullName;
            SceneFullName = sceneFullName;
            SceneId = sceneId;
            IsError = isError;
            InitializeComponent();
        }

        public IImage BigImage { get; }
        public IImage TrainImage { get; }
        public string CameraFullName { get; }
        public string SceneFullName { get; }
        public string SceneId { get; }
        public bool IsError { get; }

        private void ShowBigImage()
        {
            // The using block disposes only the window once ShowDialog returns. BigImage is kept
            // for the next double-click and freed in Dispose.
            using (var form = new frmBase { Text = CameraFullName + " / " + SceneFullName, ClientSize = new Size(900, 700) })
            {
                form.Controls.Add(new CMPImageBox { Dock = DockStyle.Fill, Image = BigImage });
                form.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                image?.Dispose();
                BigImage?.Dispose();
                TrainImage?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var box = new CMPImageBox { Dock = DockStyle.Fill, FullImage = true, ShowFullImageButton = false, ShowZoomButtons = false, Image = image };
            box.DoubleClick += (s, e) => ShowBigImage();
            var labelNames = new Label { Dock = DockStyle.Bottom, Height = 20, Text = CameraFullName + " / " + SceneFullName, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
            Padding = new Padding(4);
            BackColor = IsError ? ColorHelper.FlatRed : ColorHelper.FlatGreen;
            Controls.AddRange(new Control[] { box, labelNames });
        }
    }
}
