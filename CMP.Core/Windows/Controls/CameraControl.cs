/*
 * Shows one camera as a card: a header with its name and a Delete button above a scrolling strip
 * of scene thumbnails. Clicking a thumbnail selects its scene. Double-clicking selects it and
 * raises DoubleClicked, and afterwards the thumbnails are rebuilt unless the handler cancelled.
 * The control owns the thumbnail images and frees them whenever it rebuilds or is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;

namespace CMP.Core.Windows.Controls
{
    /// <summary>
    /// The camera's name, a delete button and its scenes as thumbnails; CameraScene is the clicked one (the first at start).
    /// </summary>
    public class CameraControl : UserControl
    {
        /// <summary>
        /// Listed before the header in Controls, so this Fill panel takes only the space the Top
        /// header leaves.
        /// </summary>
        private readonly FlowLayoutPanel panelScenes = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public CameraControl(Camera camera)
        {
            Camera = camera;
            // Null when the camera has no scenes.
            CameraScene = camera.Scenes.FirstOrDefault();
            InitializeComponent();
            RefreshScenes();
        }

        public event EventHandler<CancelEventArgs> DoubleClicked;
        public event EventHandler DeleteClicked;

        public Camera Camera { get; }

        public CameraScene CameraScene { get; private set; }

        public void RefreshScenes()
        {
            ClearScenes();
            foreach (var scene in Camera.Scenes)
            {
                var box = new PictureBox { Size = new Size(200, 150), SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.LightGray };
                // The using block disposes what scene.Image returned. The box keeps its
                // SystemImage, which ClearScenes disposes later.
                using (var image = scene.Image)
                    box.Image = image?.SystemImage;
                // The lambdas capture this pass's scene, since foreach makes a new variable on
                // each pass.
                box.Click += (s, e) => CameraScene = scene;
                box.DoubleClick += (s, e) =>
                {
                    CameraScene = scene;
                    // Goes through the control's own OnDoubleClick, so the thumbnail's
                    // double-click raises DoubleClicked.
                    OnDoubleClick(e);
                };
                panelScenes.Controls.Add(box);
            }
        }

        /// <summary>
        /// Raises DoubleClicked; when the handler leaves it not cancelled (the scene editor was shown) the thumbnails are
        /// redrawn once the clicked one has finished its event.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            var args = new CancelEventArgs();
            DoubleClicked?.Invoke(this, args);
            if (!args.Cancel)
                BeginInvoke((Action)RefreshScenes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClearScenes();
            base.Dispose(disposing);
        }

        private void ClearScenes()
        {
            // ToList takes a copy first, because disposing a box removes it from
            // panelScenes.Controls while the loop runs; the panel ends up empty.
            foreach (var box in panelScenes.Controls.OfType<PictureBox>().ToList())
            {
                box.Image?.Dispose();
                box.Dispose();
            }
        }

        private void InitializeComponent()
        {
            var labelName = new Label { Dock = DockStyle.Fill, Text = Camera.ToString(), TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White };
            var buttonDelete = new ExtendedButton { Dock = DockStyle.Right, Width = 60, Text = "Delete".T(), BackColor = ColorHelper.FlatRed };
            buttonDelete.Click += (s, e) => DeleteClicked?.Invoke(this, EventArgs.Empty);
            var panelHeader = new Panel { Dock = DockStyle.Top, Height = 28, BackColor = ColorHelper.FlatBlack };
            panelHeader.Controls.AddRange(new Control[] { labelName, buttonDelete });
            Size = new Size(222, 190);
            Margin = new Padding(6);
            BackColor = Color.White;
            Font = new Font("Arial", 9F, FontStyle.Bold);
            Controls.AddRange(new Control[] { panelScenes, panelHeader });
        }
    }
}
