/*
 * Builds frmMainForm without showing it and drives it through its controls. The tests check the
 * camera tiles and status bar at start, the New Camera menu action, replacing scene images with
 * captured frames behind the admin password, and when the log window opens. Modal dialogs opened
 * by these actions are answered by Answer, whose timers find the dialog by title on the running
 * message loop and press its accept or Yes button. Each test adds its cameras to the shared static
 * session, then deletes them in finally and writes session.cmp again, so later tests in the
 * collection see it unchanged.
 */
using CMP.Core.Enums;
using CMP.Core.Helpers;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Controls;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Forms;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Session;
using QuaviRa;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using CMPSession = CMP.Core.Windows.Session.Session;

namespace Tests.QuaviRa
{
    /// <summary>
    /// frmMainForm built as Program builds it and not shown: OnShown would start the communication and open the
    /// comparison window. Its modal dialogs are answered from WinForms timers, as in WindowsTests.
    /// </summary>
    [Collection("Session")]
    public class MainFormTests
    {
        private static IEnumerable<Control> All(Control control) => Windows.WindowsTests.All(control);

        /// <summary>
        /// The form is expected to hold exactly one StatusStrip; Single throws otherwise.
        /// </summary>
        private static ToolStripItemCollection StatusItems(Form form) => All(form).OfType<StatusStrip>().Single().Items;

        /// <summary>
        /// Runs answer on the first shown form titled title, from a WinForms timer; dispose the timer to stop waiting.
        /// </summary>
        private static System.Windows.Forms.Timer Answer(string title, Action<Form> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts, so a dialog that exists but is not yet shown is not
                // answered early.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == title);
                if (form == null)
                    return;
                // Disposed before answer runs, so the timer stops ticking and the answer runs only
                // once, even while the dialog stays open or a further modal loop runs.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The frames here are blue, the scene images red.
        /// </summary>
        private static Bitmap Filled(Color color)
        {
            // The 24bpp format has no alpha, so IsFrame's ToArgb comparison with Color.Blue sees
            // only the colour.
            var bitmap = new Bitmap(40, 30, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        private static bool IsFrame(CameraScene scene)
        {
            // Samples the centre pixel (20, 15) of the 40 by 30 picture; both the image and the
            // bitmap taken from it are disposed after reading.
            using (var image = scene.Image)
            using (var bitmap = (Bitmap)image.SystemImage)
                return bitmap.GetPixel(20, 15).ToArgb() == Color.Blue.ToArgb();
        }

        [Fact]
        public void StartShowsATileForEachCameraAndTheWorkingFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "MainForm.cmp");
            CMPSession.AddCamera(new Camera() { Name = "Main camera", Number = 70, CameraType = CameraType.Normal });
            // Closed, the session is loaded again from session.cmp when the form first uses it, as at start.
            CMPSession.CloseSession();
            WorkingFileHelper.SetFilePath(path, true);
            try
            {
                using (var frm = new frmMainForm())
                {
                    Assert.Contains(CMPSession.Content.Cameras, x => x.Name == "Main camera");
                    // Assert.Equal on the sequences checks one tile per camera, in the session's
                    // camera order.
                    Assert.Equal(CMPSession.Content.Cameras, All(frm).OfType<CameraControl>().Select(x => x.Camera));
                    Assert.Contains(StatusItems(frm).OfType<ToolStripStatusLabel>(), x => x.Text == path);
                }
            }
            finally
            {
                // Runs even if the form fails: the camera is deleted, session.cmp rewritten, and
                // the working file and last project path emptied.
                CMPSession.DeleteCamera(CMPSession.Content.Cameras.Single(x => x.Name == "Main camera"));
                CMPSession.WriteSession();
                WorkingFileHelper.SetFilePath(null, true);
                AppSettingsHelper.Set(SettingOption.LastProjectFilePath, "");
            }
        }

        [Fact]
        public void NewCameraButtonAddsTheTypedCamera()
        {
            // Counted inside the using block, while the form and its tiles still exist.
            var tiles = 0;
            using (var frm = new frmMainForm())
            {
                // The menu entry's own action, as its button runs it: a button of a form not shown takes no click.
                using (Answer("New Camera", d =>
                {
                    // Both timers are started before OnClick. The first answers the type dialog
                    // with Virtual, which leads to the "Virtual Camera" dialog that the second
                    // timer names.
                    All(d).OfType<ComboBox>().Single().SelectedItem = CameraType.Virtual;
                    d.AcceptButton.PerformClick();
                }))
                using (Answer("Virtual Camera", d =>
                {
                    All(d).OfType<TextBox>().First().Text = "New camera";
                    d.AcceptButton.PerformClick();
                }))
                    All(frm).OfType<MenuButtonsList>().Single().MenuButtons.Single(x => x.Text == "New Camera").OnClick();
                tiles = All(frm).OfType<CameraControl>().Count(x => x.Camera.Name == "New camera");
            }
            var camera = CMPSession.Content.Cameras.Single(x => x.Name == "New camera");
            try
            {
                Assert.Equal(1, tiles);
                // A new Virtual camera is expected to hold exactly one scene, named "Scene No.1".
                Assert.Equal((CameraType.Virtual, "Scene No.1"), (camera.CameraType, camera.Scenes.Single().Name));
                // The camera must already be written to session.cmp, not only held in memory.
                Assert.Contains("New camera", FileHelper.ReadFileContent("session.cmp", ""));
            }
            finally
            {
                CMPSession.DeleteCamera(camera);
                CMPSession.WriteSession();
            }
        }

        [Fact]
        public void SourceImagesBecomeTheCapturedFramesAfterThePasswordAndYes()
        {
            // A random folder, so runs do not share frame files.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var camera = new Camera() { Name = "Photos camera", Number = 71, CameraType = CameraType.Virtual, Source = folder };
            // Its source is an empty subfolder, created below, so this camera has no frame to
            // take.
            var frameless = new Camera() { Name = "No frames camera", Number = 72, CameraType = CameraType.Virtual, Source = Path.Combine(folder, "empty") };
            var settings = GeneralSettingsHelper.Settings;
            try
            {
                using (var bitmap = Filled(Color.Blue))
                    bitmap.Save(Path.Combine(folder, "frame.png"));
                using (var bitmap = Filled(Color.Red))
                    camera.Scenes.Add(new CameraScene("Photos scene", 1, new BitmapImage(bitmap)));
                CMPSession.AddCamera(camera);
                Directory.CreateDirectory(frameless.Source);
                using (var bitmap = Filled(Color.Red))
                    frameless.Scenes.Add(new CameraScene("Kept scene", 1, new BitmapImage(bitmap)));
                CMPSession.AddCamera(frameless);
                // With an admin password set, the status button asks for it in the "Access"
                // dialog; the answer types the plain "1234" whose MD5 is stored.
                settings.AdminPassword = "1234".MD5();

                var asked = false;
                var ui = new UIQueue();
                using (var frm = new frmMainForm())
                {
                    using (Answer("Access", d =>
                    {
                        asked = true;
                        All(d).OfType<TextBox>().Single().Text = "1234";
                        d.AcceptButton.PerformClick();
                    }))
                    using (Answer("Change source image", d =>
                    {
                        // The message box has made Mono's context current, which posts to the first WinForms thread.
                        SynchronizationContext.SetSynchronizationContext(ui);
                        All(d).OfType<Button>().Single(x => x.Text == "Yes").PerformClick();
                    }))
                        StatusItems(frm).OfType<ToolStripSplitButton>().Single().PerformButtonClick();
                    // The test waits through ui until the first scene of camera shows the blue
                    // frame, before the form is disposed.
                    ui.WaitFor(() => IsFrame(camera.Scenes[0]));
                }

                // The password dialog must have been shown, and the frame must also be in the
                // session.cmp written after the change.
                Assert.True(asked);
                Assert.True(IsFrame(camera.Scenes[0]));
                // A camera without a frame keeps its scene image.
                Assert.False(IsFrame(frameless.Scenes[0]));
                var stored = FileHelper.ReadFileContent("session.cmp", "").FromJson<SessionContent>();
                Assert.True(IsFrame(stored.Cameras.Single(x => x.Name == "Photos camera").Scenes[0]));
            }
            finally
            {
                // Clearing AdminPassword on the shared settings object keeps later tests from
                // meeting the Access dialog.
                settings.AdminPassword = "";
                CMPSession.DeleteCamera(camera);
                CMPSession.DeleteCamera(frameless);
                CMPSession.WriteSession();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LogLineOpensTheLogWindowOnlyWhenAsked()
        {
            var settings = GeneralSettingsHelper.Settings;
            using (new frmMainForm())
            {
                try
                {
                    // With ShowLogWindow off, logging an error opens no dlgLogView.
                    DebugLogHelper.LogError("Hidden line");
                    Assert.Empty(Application.OpenForms.OfType<dlgLogView>());
                    settings.ShowLogWindow = true;
                    DebugLogHelper.LogError("Shown line");
                    // Single also checks that only one log window opened.
                    var view = Application.OpenForms.OfType<dlgLogView>().Single();
                    Assert.Contains("Shown line", All(view).OfType<TextBox>().Single().Text);
                    view.Close();
                }
                finally
                {
                    // Restored in finally, since the settings are shared across the collection.
                    settings.ShowLogWindow = false;
                }
            }
        }
    }
}
