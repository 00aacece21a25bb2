/*
 * Lists a scene's training images by number, previews the selected one and deletes it from
 * scene.TrainingImagesData. Each delete rebuilds the list, keeps a nearby row selected and sets
 * DataChanged for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Extensions;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// The scene's training images: delete one.
    /// </summary>
    public class dlgSceneTrainingImages : dlgBase
    {
        private readonly CameraScene scene;
        private ListBox listBoxImages;
        private CMPImageBox imageBox;
        private ExtendedButton buttonDelete;

        public dlgSceneTrainingImages(CameraScene scene)
        {
            this.scene = scene;
            InitializeComponent();
            TranslateForm();
            FillList(0);
        }

        /// <summary>
        /// True when the scene was changed (the caller writes the session).
        /// </summary>
        public bool DataChanged { get; private set; }

        /// <summary>
        /// The selection is clamped to the new count: after deleting the last of 3 rows (index 2)
        /// index 1 is selected; an empty list gives -1, which disables Delete.
        /// </summary>
        private void FillList(int selectedIndex)
        {
            listBoxImages.Items.Clear();
            for (int i = 1; i <= scene.CountTrainingImagesData; i++)
                listBoxImages.Items.Add("Training image".T() + " " + i);
            listBoxImages.SelectedIndex = Math.Min(selectedIndex, listBoxImages.Items.Count - 1);
            buttonDelete.Enabled = listBoxImages.SelectedIndex >= 0;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = listBoxImages.SelectedIndex;
            // The list box index is used directly as the data index, so row i must stay image i;
            // FillList rebuilds all rows after every removal to keep that true.
            scene.TrainingImagesData.RemoveAt(index);
            DataChanged = true;
            FillList(index);
        }

        private void InitializeComponent()
        {
            listBoxImages = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false };
            imageBox = new CMPImageBox { Dock = DockStyle.Fill, FullImage = true };
            buttonDelete = new ExtendedButton { Text = "Delete", Size = new Size(120, 30), BackColor = Helpers.ColorHelper.FlatRed };
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            panelButtons.Controls.Add(buttonDelete);
            Text = "Training Images";
            ClientSize = new Size(700, 450);
            Controls.AddRange(new Control[] { imageBox, listBoxImages, panelButtons });
            listBoxImages.SelectedIndexChanged += (s, e) =>
                imageBox.Image = listBoxImages.SelectedIndex >= 0 ? scene.TrainingImagesData[listBoxImages.SelectedIndex].Image : null;
            buttonDelete.Click += buttonDelete_Click;
        }
    }
}
