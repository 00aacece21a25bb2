/*
 * Shows crops of the selected shape taken from every training image of a scene, and trains every
 * setting that needs training on every shape. Changing the selection disposes the old crops and
 * builds new ones. Each crop is a cloned bitmap owned by its PictureBox, freed by ClearCrops on
 * the next selection or when the dialog is disposed. Train runs ShapesSceneTrainer's two steps in
 * order, first building the training images and then training, and sets DataChanged only when both
 * have finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Extensions;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Extensions;
using CMP.DeepLearning.Models;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// A shape's crops from the training images and a Train button (ShapesSceneTrainer for every trainable setting of the scene).
    /// </summary>
    public class dlgShapesTrainingImages : dlgBase
    {
        private readonly CameraScene scene;
        private ComboBox comboBoxShapes;
        private FlowLayoutPanel panelCrops;
        private ExtendedButton buttonTrain;

        public dlgShapesTrainingImages(CameraScene scene)
        {
            this.scene = scene;
            InitializeComponent();
            TranslateForm();
            comboBoxShapes.Items.AddRange(scene.Shapes.ToArray<object>());
            if (comboBoxShapes.Items.Count > 0)
                comboBoxShapes.SelectedIndex = 0;
        }

        /// <summary>
        /// True when the scene was changed (the caller writes the session).
        /// </summary>
        public bool DataChanged { get; private set; }

        /// <summary>
        /// Runs on every selection change, so the previous crops are disposed first.
        /// </summary>
        private void ShowCrops()
        {
            ClearCrops();
            var shape = (IShape)comboBoxShapes.SelectedItem;
            foreach (var data in scene.TrainingImagesData)
            {
                using (var image = (Bitmap)data.Image.SystemImage)
                {
                    // The shape's bounds are clipped to the image: bounds (90,90,50,50) on a
                    // 100x100 image give (90,90,10,10); a shape wholly outside gives an empty
                    // rectangle, and that image adds no crop.
                    var bounds = Rectangle.Intersect(shape.Bounds, new Rectangle(Point.Empty, image.Size));
                    if (bounds.Width > 0 && bounds.Height > 0)
                        panelCrops.Controls.Add(new PictureBox { Size = new Size(100, 100), SizeMode = PictureBoxSizeMode.Zoom, Image = image.Clone(bounds, image.PixelFormat) });
                }
            }
        }

        private void ClearCrops()
        {
            // ToList copies the boxes first, because disposing a control removes it from
            // panelCrops.Controls while the loop runs.
            foreach (var box in panelCrops.Controls.OfType<PictureBox>().ToList())
            {
                box.Image.Dispose();
                box.Dispose();
            }
        }

        private async void buttonTrain_Click(object sender, EventArgs e)
        {
            // One pair for each shape and each of its settings whose method needs training; every
            // pair gets its own clone of the shape.
            var shapesTrainingParameters = scene.Shapes.SelectMany(shape => shape.ComparisonSettings.Settings
                .Where(x => x.ComparisonMethod.IsNeedTrain())
                .Select(x => new KeyValuePair<IShape, CMPSetting>(shape.Clone(), x))).ToList();
            // The button stays disabled across both awaits, so a second click cannot start a
            // second trainer while one is running.
            buttonTrain.Enabled = false;
            buttonTrain.Text = "Training...".T();
            var trainer = new ShapesSceneTrainer(scene, shapesTrainingParameters);
            await trainer.BuildTrainingImages();
            await trainer.Train(new TrainingParameters());
            DataChanged = true;
            buttonTrain.Text = "Train".T();
            buttonTrain.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the cloned crop bitmaps, which the form's own disposal would not release
            // through the PictureBoxes.
            if (disposing)
                ClearCrops();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBoxShapes = new ComboBox { Location = new Point(8, 38), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            buttonTrain = new ExtendedButton { Text = "Train", Location = new Point(270, 36), Size = new Size(120, 28) };
            panelCrops = new FlowLayoutPanel { Location = new Point(1, 70), Size = new Size(698, 379), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoScroll = true };
            Text = "Shapes Training";
            ClientSize = new Size(700, 450);
            Controls.AddRange(new Control[] { comboBoxShapes, buttonTrain, panelCrops });
            comboBoxShapes.SelectedIndexChanged += (s, e) => ShowCrops();
            buttonTrain.Click += buttonTrain_Click;
        }
    }
}
