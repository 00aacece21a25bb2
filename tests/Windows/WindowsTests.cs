/*
 * Drives the framework's WinForms forms and controls in-process. Because ShowDialog blocks, each
 * modal dialog gets an answering timer started before it opens; the answer finds controls by
 * walking the control tree by type and caption and clicks them. Tests change shared static state,
 * the general settings and the session content, and put it back in finally blocks. The xUnit
 * collection keeps these tests from running in parallel with each other.
 */
using CMP.Core.Enums;
using CMP.Core.Interfaces;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Controls.Shapes;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using CMPSession = CMP.Core.Windows.Session.Session;
using ShapeRectangle = CMP.Core.Models.Shape.Rectangle;

namespace Tests.Windows
{
    /// <summary>
    /// The framework's forms and controls, shown under Xvfb. A modal dialog is answered from a WinForms timer as a user
    /// would: setting its controls and clicking its buttons.
    /// </summary>
    [Collection("Windows")]
    public class WindowsTests
    {
        /// <summary>
        /// Runs answer on the first shown form of type T once it is open; dispose the timer to stop waiting. After 10 s
        /// without one it throws, out of the modal loop that waits for it.
        /// </summary>
        internal static System.Windows.Forms.Timer Answer<T>(Action<T> answer) where T : Form
        {
            // Polls every 50 ms; the 10 s deadline counts from this call, not from when the dialog
            // opens.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            var until = DateTime.Now.AddSeconds(10);
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, so a form that is built but not yet shown, or already
                // hidden, is not picked.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (form == null && DateTime.Now < until)
                    return;
                // Disposed before answer runs: a WinForms timer keeps ticking inside nested
                // message loops, and the answer could otherwise run a second time while its own
                // clicks are still being handled.
                timer.Dispose();
                answer(form ?? throw new TimeoutException(typeof(T).Name + " did not open"));
            };
            timer.Start();
            // Returned so a caller can wrap it in using; when the awaited dialog never opens,
            // disposing it stops the polling instead of letting it fire into later code.
            return timer;
        }

        /// <summary>
        /// Pre-order walk: each child, then all of its descendants, before the next child.
        /// </summary>
        internal static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// First throws when nothing matches, failing the test; with text, the control's Text must
        /// match exactly.
        /// </summary>
        internal static T Find<T>(Control control, string text = null) where T : Control =>
            All(control).OfType<T>().First(x => text == null || x.Text == text);

        /// <summary>
        /// Fills the dialog's first TextBox and presses its AcceptButton, so the dialog must have
        /// an AcceptButton set.
        /// </summary>
        private static void Type(Form dialog, string text)
        {
            Find<TextBox>(dialog).Text = text;
            dialog.AcceptButton.PerformClick();
        }

        private static CPoint P(int x, int y) => new CPoint { X = x, Y = y };

        /// <summary>
        /// Produces a solid one-colour image, 64 by 48 unless sized otherwise.
        /// </summary>
        private static IImage Image(Color color, int width = 64, int height = 48)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                return new BitmapImage(bitmap);
            }
        }

        [Fact]
        public void AdminPasswordGuardsAccess()
        {
            var settings = GeneralSettingsHelper.Settings;
            using (var form = new frmBase { Text = "Guarded" })
            {
                // With an empty password, access is granted and the answer timer is only a guard,
                // disposed by the using.
                settings.AdminPassword = "";
                using (Answer<dlgGetValue>(d => d.Close()))
                    Assert.True(form.AllowAccess(false));
                // The setting holds the MD5 extension's result for "1234", and the later "1234" is
                // accepted while "4321" is not.
                settings.AdminPassword = "1234".MD5();
                try
                {
                    // A form that needs the password closes itself on a wrong one.
                    form.NeedPassword = true;
                    // Started before ShowDialog because ShowDialog blocks; the form asks for the
                    // password when shown and returns Cancel on a wrong one.
                    Answer<dlgGetValue>(d => Type(d, "4321"));
                    Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                    Answer<dlgGetValue>(d => Type(d, "1234"));
                    Assert.True(form.AllowAccess(false));
                    // Closing the prompt still yields true for AllowAccess(false), while pressing
                    // its cancel button yields false for AllowAccess(true).
                    using (Answer<dlgGetValue>(d => d.Close()))
                        Assert.True(form.AllowAccess(false));
                    Answer<dlgGetValue>(d => d.CancelButton.PerformClick());
                    Assert.False(form.AllowAccess(true));
                }
                finally
                {
                    // Cleared again so later tests see no password, even when an assert fails.
                    settings.AdminPassword = "";
                }
            }
        }

        // ShapesControl and ShapePreviewControl driven as frmDefineShapes drives them.
        [Fact]
        public void ShapeIsDrawnSelectedMovedResizedAndItsCellsEdited()
        {
            var scene = new CameraScene("Scene", 1, null);
            var shape = new ShapeRectangle { Number = 1 };
            // One setting is added so the property grid later has a Threshold entry to edit.
            shape.ComparisonSettings.Settings.Add(new CMPSetting());
            scene.AddShape(shape);
            using (var form = new Form { ClientSize = new Size(700, 400) })
            {
                var shapes = new ShapesControl { Dock = DockStyle.Left, Width = 350 };
                var preview = new ShapePreviewControl { Dock = DockStyle.Fill };
                form.Controls.AddRange(new Control[] { preview, shapes });
                form.Show();
                int changes = 0;
                // Subscribed before Scene and BindData, so every change from binding on is
                // counted; seven are expected by the end of the resize steps.
                shapes.DataChanged += (s, e) => changes++;
                shapes.Scene = scene;
                shapes.BindData(1);
                Assert.Same(shape, shapes.SelectedShape);

                // Mouse down, two moves and up draw the rectangle and lock it.
                shapes.ProcessAddUIPoint(P(10, 10));
                shapes.ProcessAddUIPoint(P(30, 20));
                shapes.ProcessAddUIPoint(P(50, 40));
                shapes.ProcessLockPoints();
                Assert.True(shape.PointsLocked);
                Assert.Equal(new[] { (10, 10), (50, 40) }, shape.Points.Select(p => (p.X, p.Y)));

                shapes.BindData(0);
                // (80,80) lies outside 10..50 by 10..40 and clears the selection; (20,20) lies
                // inside and selects the shape again.
                shapes.ProcessSelectShape(P(80, 80));
                Assert.Null(shapes.SelectedShape);
                shapes.ProcessSelectShape(P(20, 20));
                Assert.Same(shape, shapes.SelectedShape);
                // Traced: the move gives (15,5)-(55,35), the width step moves the right edge 55 to
                // 75, and the height step moves the top 5 to 0, giving (15,0)-(75,35).
                shapes.ProcessMoveShape(5, -5);
                shapes.ProcessChangeShapeWidth(55, 75);
                shapes.ProcessChangeShapeHeight(5, 0);
                Assert.Equal(new[] { (15, 0), (75, 35) }, shape.Points.Select(p => (p.X, p.Y)));
                Assert.Equal(7, changes);

                // The grid edits the shape's own setting.
                var grid = Find<PropertyGrid>(shapes);
                // The grid exposes only the selected item, so the walk climbs to the root and then
                // searches the whole tree for the label.
                var root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                var threshold = All(root).First(x => x.Label == "Threshold");
                // Sets the value through the item's descriptor on the parent item's object, the
                // same path an edit in the grid takes.
                threshold.PropertyDescriptor.SetValue(threshold.Parent.Value, 99);
                Assert.Equal(99, shape.ComparisonSettings.Settings[0].Threshold);
                // The grid's converters leave the session JSON alone.
                Assert.Equal(99, scene.ToJson().FromJson<CameraScene>().Shapes[0].ComparisonSettings.Settings[0].Threshold);

                IShape sent = null;
                // The sender of DataChanged is the shape the preview hands back.
                preview.DataChanged += (s, e) => sent = (IShape)s;
                preview.Shape = shape;
                // Every NumericUpDown is set to 2, which the assert below reads back as 2 columns
                // and 2 rows.
                All(preview).OfType<NumericUpDown>().ToList().ForEach(x => x.Value = 2);
                preview.Shape = shapes.SelectedShape;
                // Single needs exactly one Button tagged 3, and the cast needs every Button's Tag
                // to be an int.
                All(preview).OfType<Button>().Single(x => (int)x.Tag == 3).PerformClick();
                // The preview sends a separate object with the same ID and the new layout, with
                // cell 3 deleted, while the bound shape stays unchanged.
                Assert.NotSame(shape, sent);
                Assert.Equal((shape.ID, 2, 2), (sent.ID, sent.Columns, sent.Rows));
                Assert.Equal(new[] { 3 }, sent.DeletedCells);
                Assert.Empty(shape.DeletedCells);
            }
        }

        /// <summary>
        /// Same pre-order walk as the control overload, over grid items.
        /// </summary>
        private static IEnumerable<GridItem> All(GridItem item) =>
            item.GridItems.Cast<GridItem>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void SceneDialogsChangeTheScene()
        {
            var scene = new CameraScene("Scene", 1, Image(Color.Black));
            var major = scene.ImageData;
            var alternatives = new[] { Color.Red, Color.Green }.Select(x => new SceneImageData { Image = Image(x) }).ToList();
            scene.AlternativeImagesData.AddRange(alternatives);
            Answer<dlgSceneImagesReferences>(d =>
            {
                var list = Find<ListBox>(d);
                // The asserts bear out a list with the major image first: index 1 is red and is
                // deleted; index 1 is then green, which becomes major, and the old major moves to
                // the alternatives.
                list.SelectedIndex = 1;
                Find<Button>(d, "Delete").PerformClick();
                list.SelectedIndex = 1;
                Find<Button>(d, "Make major image").PerformClick();
                d.Close();
            });
            using (var dlg = new dlgSceneImagesReferences(scene))
            {
                dlg.ShowDialog();
                Assert.True(dlg.DataChanged);
            }
            Assert.Same(alternatives[1], scene.ImageData);
            Assert.Equal(new[] { major }, scene.AlternativeImagesData);

            var training = new[] { Color.White, Color.Gray }.Select(x => new SceneImageData { Image = Image(x) }).ToList();
            scene.TrainingImagesData.AddRange(training);
            Answer<dlgSceneTrainingImages>(d =>
            {
                // With no selection made, Delete removes the first training image; only the gray
                // one remains.
                Find<Button>(d, "Delete").PerformClick();
                d.Close();
            });
            using (var dlg = new dlgSceneTrainingImages(scene))
            {
                dlg.ShowDialog();
                Assert.True(dlg.DataChanged);
            }
            Assert.Equal(new[] { training[1] }, scene.TrainingImagesData);

            var first = new ShapeRectangle { Number = 1, Points = { P(2, 2), P(20, 20) }, PointsLocked = true };
            var second = new ShapeRectangle { Number = 2, Points = { P(30, 20), P(50, 40) }, PointsLocked = true };
            var setting = new CMPSetting { ComparisonMethod = ComparisonMethod.DeepLearning };
            second.ComparisonSettings.Settings.Add(setting);
            scene.Shapes.AddRange(new[] { first, second });
            Answer<dlgShapesTrainingImages>(d =>
            {
                // Of the two shapes only the second has a setting, a DeepLearning one, and a
                // single picture is shown.
                Assert.Single(All(d).OfType<PictureBox>());
                var ui = new UIQueue();
                SynchronizationContext.SetSynchronizationContext(ui);
                Find<Button>(d, "Train").PerformClick();
                // Closing waits until WaitFor sees the dialog's DataChanged turn true, so the
                // asserted ModelMeanImage has been set by then.
                ui.WaitFor(() => ((dlgShapesTrainingImages)d).DataChanged);
                d.Close();
            });
            using (var dlg = new dlgShapesTrainingImages(scene))
                dlg.ShowDialog();
            Assert.NotNull(setting.ModelMeanImage);

            Answer<dlgSceneRotationShapes>(d =>
            {
                // Only direct child combo boxes, in Controls order; picking second then first
                // gives the ID order asserted below.
                var combos = d.Controls.OfType<ComboBox>().ToList();
                combos[0].SelectedItem = second;
                combos[1].SelectedItem = first;
                d.AcceptButton.PerformClick();
            });
            using (var dlg = new dlgSceneRotationShapes(scene))
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            Assert.Equal(new[] { second.ID, first.ID }, scene.RotationShapesIds);
        }

        [Fact]
        public void BitsOffsetViewListsEveryShapeWithByteAndBit()
        {
            // Rows are filtered on "7-BitsCamera", built from this camera's number and name, so
            // other cameras in the session do not matter.
            var camera = new Camera { Name = "BitsCamera", Number = 7 };
            var scene = new CameraScene("Scene", 1, null);
            // Numbers are added out of order and rows come back sorted. The byte and bit columns
            // match (n-1)/8 and (n-1)%8: 1 gives 0 0, 9 gives 1 0, 12 gives 1 3.
            scene.Shapes.AddRange(new[] { 12, 1, 9 }.Select(x => new ShapeRectangle { Number = x }));
            camera.Scenes.Add(scene);
            // The session content is shared static state, so the camera is removed again in
            // finally.
            CMPSession.Content.Cameras.Add(camera);
            try
            {
                Answer<dlgViewShapesBitsOffset>(d =>
                {
                    var rows = Find<ListView>(d).Items.Cast<ListViewItem>().Where(x => x.SubItems[1].Text == "7-BitsCamera");
                    Assert.Equal(new[] { "1-Rectangle 0 0", "9-Rectangle 1 0", "12-Rectangle 1 3" },
                        rows.Select(x => $"{x.SubItems[0].Text} {x.SubItems[3].Text} {x.SubItems[4].Text}"));
                    d.Close();
                });
                using (var dlg = new dlgViewShapesBitsOffset())
                    dlg.ShowDialog();
            }
            finally
            {
                CMPSession.Content.Cameras.Remove(camera);
            }
        }

        [Fact]
        public void ImageBoxShowsZoomsAndMapsPointsToTheImage()
        {
            using (var form = new Form { ClientSize = new Size(200, 100) })
            {
                var box = new CMPImageBox { Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Show();
                using (var image = Image(Color.Red, 400, 200))
                    box.Image = image;
                // A 400 by 200 image in a 200 by 100 client shows whole at scale 2, so client
                // (100,50) maps to image (200,100).
                Assert.Equal(new Rectangle(0, 0, 400, 200), box.PortView);
                Assert.Equal(new Point(200, 100), box.CalculatePointToOriginImage(new Point(100, 50)));
                using (var shot = new Bitmap(200, 100))
                {
                    box.DrawToBitmap(shot, new Rectangle(0, 0, 200, 100));
                    // Reads the centre pixel as 32-bit ARGB to check that the image was drawn
                    // there.
                    var data = shot.LockBits(new Rectangle(100, 50, 1, 1), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    Assert.Equal(Color.Red.ToArgb(), Marshal.ReadInt32(data.Scan0));
                    shot.UnlockBits(data);
                }

                Find<Button>(box, "+").PerformClick();
                // Zooming in shows 320 by 160 centred: (400-320)/2 = 40 and (200-160)/2 = 20, so
                // client (0,0) maps to image (40,20).
                Assert.Equal(new Rectangle(40, 20, 320, 160), box.PortView);
                Assert.Equal(new Point(40, 20), box.CalculatePointToOriginImage(Point.Empty));
                box.CenterView = new Point(400, 200);
                // The centre is not held inside the image: client centre (200,100) maps to the
                // image's far corner (400,200).
                Assert.Equal(new Point(400, 200), box.CalculatePointToOriginImage(new Point(200, 100)));
                box.FullImage = true;
                // Setting FullImage brings the view back to the whole image.
                Assert.Equal(new Rectangle(0, 0, 400, 200), box.PortView);
            }
        }
    }
}
