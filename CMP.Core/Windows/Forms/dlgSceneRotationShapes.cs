/*
 * Lets the user pick up to two of a scene's shapes as its rotation shapes. The constructor fills
 * both combo boxes from scene.Shapes and the current scene.RotationShapesIds, and only OK's Click
 * writes the choice back to the scene.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CMP.Core.Interfaces;
using CMP.Core.Models.Camera;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// Picks the scene's two rotation shapes (CameraScene.RotationShapesIds); OK stores them.
    /// </summary>
    public class dlgSceneRotationShapes : dlgBase
    {
        private readonly CameraScene scene;
        private ComboBox comboBoxFirst;
        private ComboBox comboBoxSecond;

        public dlgSceneRotationShapes(CameraScene scene)
        {
            this.scene = scene;
            InitializeComponent();
            TranslateForm();
            Fill(comboBoxFirst, 0);
            Fill(comboBoxSecond, 1);
        }

        /// <summary>
        /// "None" and the scene's shapes, the one of RotationShapesIds[index] selected.
        /// </summary>
        private void Fill(ComboBox comboBox, int index)
        {
            // Item 0 is the "None" string and the shapes follow as objects; the ?? falls back to
            // "None" when no shape's ID equals the entry at this index.
            comboBox.Items.Add("None");
            comboBox.Items.AddRange(scene.Shapes.ToArray<object>());
            comboBox.SelectedItem = scene.Shapes.FirstOrDefault(x => x.ID == scene.RotationShapesIds.ElementAtOrDefault(index)) ?? comboBox.Items[0];
        }

        /// <summary>
        /// On OK, OfType&lt;IShape&gt; drops "None" and Distinct collapses a repeated pick: the
        /// same shape in both boxes stores one ID, and "None" in both stores an empty list.
        /// </summary>
        private void InitializeComponent()
        {
            comboBoxFirst = new ComboBox { Location = new Point(150, 42), Width = 170, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxSecond = new ComboBox { Location = new Point(150, 72), Width = 170, DropDownStyle = ComboBoxStyle.DropDownList };
            Text = "Rotation variables";
            ClientSize = new Size(332, 150);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "First rotation shape", Location = new Point(12, 46), AutoSize = true }, comboBoxFirst,
                new Label { Text = "Second rotation shape", Location = new Point(12, 76), AutoSize = true }, comboBoxSecond
            });
            AddOkCancelButtons().Click += (s, e) => scene.RotationShapesIds = new[] { comboBoxFirst.SelectedItem, comboBoxSecond.SelectedItem }
                .OfType<IShape>().Select(x => x.ID).Distinct().ToList();
        }
    }
}
