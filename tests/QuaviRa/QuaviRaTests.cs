using CMP.Core.Enums;
using CMP.Core.Helpers;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using CMPSession = CMP.Core.Windows.Session.Session;
using QuaviRa.Forms;
using QuaviRa.Helpers;
using QuaviRa.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.QuaviRa
{
    /// <summary>
    /// QuaviRa's own jobs as the program joins them. The log files sit in Logs/ beside the program (the test output
    /// folder) under days no run uses, and are deleted; the session and settings are shared, hence the collection.
    /// </summary>
    [Collection("Session")]
    public class QuaviRaTests
    {
        private static LogRow Row(DateTime date, string fileName) => new LogRow()
        {
            Date = date,
            ComparisonCount = 3,
            FileName = fileName,
            ComparisonRoleName = "1-Role",
            GenerateBy = LogGeneratedBy.UI,
            CamerasNumbersNames = "1-Cam",
            CamerasScenesNumbersNames = "1-Scene",
            ComparisonResult = "Ok",
            ErrorShapesNumbersNames = ""
        };

        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        private static void OnNewThread(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); } catch (Exception e) { error = e; }
            });
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        [Fact]
        public void LogDataShowsTheChosenDaysRows()
        {
            var day = new DateTime(2001, 2, 4, 8, 0, 0);
            var path = CSVFileLogHelper.GetLogFilePath(day);
            File.Delete(path);
            CSVFileLogHelper.WriteLog(Row(day, "a, \"b\""));
            try
            {
                using (var frm = new frmLogData())
                {
                    var grid = Find<DataGridView>(frm, "dataGridViewLog");
                    Find<DateTimePicker>(frm, "dateTimePickerDay").Value = day.AddDays(1);
                    Assert.Equal(0, grid.Rows.Count);
                    Find<DateTimePicker>(frm, "dateTimePickerDay").Value = day;

                    Assert.Equal(9, grid.Columns.Count);
                    Assert.Equal("File name", grid.Columns[2].HeaderText);
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal("a, \"b\"", grid.Rows[0].Cells[2].Value);
                    Assert.Equal("1-Role", grid.Rows[0].Cells[3].Value);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TrainDialogAnswersOkWithTheCheckBox()
        {
            using (var dlg = new dlgCheckTrainShapesWhenError())
            {
                dlg.Shown += (s, e) =>
                {
                    Find<CheckBox>(dlg, "chkTrainErrorShapes").Checked = true;
                    Find<Button>(dlg, "btnOK").PerformClick();
                };
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.True(dlg.TrainErrorShapes);
            }
        }

        [Fact]
        public void SettingsSaveKeepsTheRoleAndTheHashedStandbyPassword()
        {
            var shape = new CMP.Core.Models.Shape.Rectangle() { Number = 901, Name = "Settings shape" };
            var scene = new CameraScene("Settings scene", 1, null);
            scene.Shapes.Add(shape);
            var camera = new CMP.Core.Models.Camera.Camera() { Name = "Settings camera", Number = 90, CameraType = CameraType.Normal };
            camera.Scenes.Add(scene);
            CMPSession.Content.Cameras.Add(camera);
            CommunicationSettings communication;
            using (var frm = new frmSettings())
            {
                frm.Show();
                communication = (CommunicationSettings)Find<PropertyGrid>(frm, "propertyGridCommunication").SelectedObject;
                communication.MoldOverGPIOSettings.StandbyModePsw = "1234";
                Find<TabControl>(frm, "tabControl1").SelectedIndex = 3;
                Application.DoEvents();
                Find<Button>(frm, "btnAddRole").PerformClick();
                Find<TextBox>(frm, "txtRoleName").Text = "Settings role";
                Find<NumericUpDown>(frm, "numRoleNumber").Value = 91;
                var scenes = Find<CheckedListBox>(frm, "checkedListBoxScenes");
                scenes.SetItemChecked(scenes.Items.Count - 1, true);
                Find<DataGridView>(frm, "dataGridViewConverters").Rows.Add("901", "ForceError", "!901");
                Find<Button>(frm, "btnSave").PerformClick();
                Assert.True(frm.IsDisposed || !frm.Visible);
            }
            var role = CMPSession.Content.ComparisonRoles.Single(x => x.Name == "Settings role");
            try
            {
                Assert.Equal(91, role.Number);
                Assert.Equal(new[] { scene.ID }, role.ScenesIdsToCompare);
                var converter = role.ShapeResultConverters.Single();
                Assert.Equal(shape.ID, converter.ShapeID);
                Assert.Equal(RedirectShapeResult.ForceError, converter.RedirectShapeResult);
                Assert.Equal("!901", converter.Expression.Text);
                Assert.Contains("Settings role", FileHelper.ReadFileContent("session.cmp", ""));
                Assert.Equal("1234".MD5(), AppSettingsHelper.Get(SettingOption.CMP_COMMUNICATION_SETTINGS, "")
                    .FromJson<CommunicationSettings>().MoldOverGPIOSettings.StandbyModePsw);
            }
            finally
            {
                communication.MoldOverGPIOSettings.StandbyModePsw = "";
                AppSettingsHelper.Set(SettingOption.CMP_COMMUNICATION_SETTINGS, communication.ToJson());
                CMPSession.Content.ComparisonRoles.Remove(role);
                CMPSession.Content.Cameras.Remove(camera);
                CMPSession.WriteSession();
            }
        }

        /// <summary>
        /// A role compared from frmComparison: ComparisonHelper compares the virtual camera's frame with its scene, builds
        /// the result control and logs the row.
        /// </summary>
        [Fact]
        public void RoleComparedEndToEndGivesResultControlAndLogRow()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var log = CSVFileLogHelper.GetLogFilePath(DateTime.Now);
            var logExisted = File.Exists(log);
            var camera = new CMP.Core.Models.Camera.Camera() { Name = "E2E camera", Number = 80, CameraType = CameraType.Virtual, Source = folder };
            var role = new CMPRole() { Name = "E2E role", Number = 81 };
            try
            {
                using (var bitmap = new Bitmap(64, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.Gray);
                        g.FillRectangle(Brushes.Black, 10, 10, 20, 15);
                    }
                    bitmap.Save(Path.Combine(folder, "frame.png"));
                    var scene = new CameraScene("E2E scene", 1, new BitmapImage(bitmap));
                    var shape = new CMP.Core.Models.Shape.Rectangle() { Number = 801, Name = "E2E shape" };
                    shape.Points.Add(new CPoint() { X = 5, Y = 5 });
                    shape.Points.Add(new CPoint() { X = 35, Y = 30 });
                    shape.ComparisonSettings.Settings.Add(new CMPSetting());
                    scene.Shapes.Add(shape);
                    camera.Scenes.Add(scene);
                    role.ScenesIdsToCompare.Add(scene.ID);
                }
                CMPSession.AddCamera(camera);
                CMPSession.Content.ComparisonRoles.Add(role);

                OnNewThread(() =>
                {
                    using (var frm = new frmComparison(role))
                    {
                        var ui = new UIQueue();
                        SynchronizationContext.SetSynchronizationContext(ui);
                        frm.Show();
                        ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("81-E2E role"));
                        frm.Close();
                    }
                });

                var result = ComparisonHelper.Controls.Single().Value;
                Assert.Equal(camera.Scenes[0].ID, result.SceneId);
                Assert.False(result.IsError);
                Assert.Equal(1, role.ComparisonCount);
                var line = File.ReadAllLines(log).Last();
                Assert.Contains(",1,", line);
                Assert.EndsWith(",81-E2E role,Robot,80-E2E camera,1-E2E scene,Ok,", line);
            }
            finally
            {
                CMPSession.DeleteCamera(camera);
                CMPSession.Content.ComparisonRoles.Remove(role);
                CMPSession.WriteSession();
                Directory.Delete(folder, true);
                if (!logExisted) File.Delete(log);
            }
        }
    }
}
