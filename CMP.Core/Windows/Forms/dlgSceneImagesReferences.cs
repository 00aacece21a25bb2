/*
 * Lets the user browse a scene's major image and its alternatives, delete an alternative, or swap
 * one with the major image. List item 0 is the major image and item i is AlternativeImagesData[i -
 * 1], so every handler subtracts one. Both buttons are enabled only for alternatives, which keeps
 * index - 1 in range. Each change sets DataChanged and refills the list, and the new selection
 * then fires SelectedIndexChanged to show its image.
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
    /// The scene's major and alternative images: delete an alternative one, make one the major.
    /// </summary>
    public class dlgSceneImagesReferences : dlgBase
    {
        private readonly CameraScene scene;
        private ListBox listBoxImages;
        private CMPImageBox imageBox;
        private ExtendedButton buttonDelete;
        private ExtendedButton buttonMajor;

        public dlgSceneImagesReferences(CameraScene scene)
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
        /// Item 0 is the major image, item i the alternative image i.
        /// </summary>
        private void FillList(int selectedIndex)
        {
            listBoxImages.Items.Clear();
            listBoxImages.Items.Add("Major image".T());
            for (int i = 1; i <= scene.CountAlternativeImagesData; i++)
                listBoxImages.Items.Add("Alternative image".T() + " " + i);
            listBoxImages.SelectedIndex = selectedIndex;
        }

        private void listBoxImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = listBoxImages.SelectedIndex;
            // With no major image, item 0 shows nothing.
            imageBox.Image = index > 0 ? scene.AlternativeImagesData[index - 1].Image : scene.ImageData?.Image;
            buttonDelete.Enabled = buttonMajor.Enabled = index > 0;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int index = listBoxImages.SelectedIndex;
            scene.AlternativeImagesData.RemoveAt(index - 1);
            DataChanged = true;
            // Example: deleting item 3 selects item 2, and deleting item 1 selects the major
            // image.
            FillList(index - 1);
        }

        /// <summary>
        /// The chosen alternative image and the major image change places.
        /// </summary>
        private void buttonMajor_Click(object sender, EventArgs e)
        {
            int index = listBoxImages.SelectedIndex;
            var major = scene.ImageData;
            scene.ImageData = scene.AlternativeImagesData[index - 1];
            // With no major image the alternative is moved rather than swapped, so the list loses
            // one item.
            if (major == null)
                scene.AlternativeImagesData.RemoveAt(index - 1);
            else
                scene.AlternativeImagesData[index - 1] = major;
            DataChanged = true;
            FillList(0);
        }

        private void InitializeComponent()
        {
            listBoxImages = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false };
            imageBox = new CMPImageBox { Dock = DockStyle.Fill, FullImage = true };
            buttonDelete = new ExtendedButton { Text = "Delete", Size = new Size(120, 30), BackColor = Helpers.ColorHelper.FlatRed };
            buttonMajor = new ExtendedButton { Text = "Make major image", Size = new Size(140, 30) };
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            panelButtons.Controls.AddRange(new Control[] { buttonDelete, buttonMajor });
            Text = "Source Images";
            ClientSize = new Size(700, 450);
            Controls.AddRange(new Control[] { imageBox, listBoxImages, panelButtons });
            listBoxImages.SelectedIndexChanged += listBoxImages_SelectedIndexChanged;
            buttonDelete.Click += buttonDelete_Click;
            buttonMajor.Click += buttonMajor_Click;
        }
    }
}
