/*
 * Exercises QuaviRa's forms and helpers against the shared session and settings. The tests cover
 * the log data form reading a day's CSV log, the file LogRowsHelper keeps for the current rows,
 * and the settings form's close and save paths. Row builds a log row with fixed fields, so only
 * the date and file name vary between rows. Each test restores what it changed in finally: its log
 * file, the current rows, or the settings objects with their stored JSON, the role list and
 * session.cmp.
 */
using CMP.Core.Enums;
using CMP.Core.Helpers;
using CMP.Core.Models.Camera;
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
using System.IO;
using System.Linq;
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

        private static IEnumerable<Control> All(Control control) => Windows.WindowsTests.All(control);

        private static T First<T>(Control control, string text = null) where T : Control => Windows.WindowsTests.Find<T>(control, text);

        [Fact]
        public void LogDataShowsTheChosenDaysRows()
        {
            var day = new DateTime(2001, 2, 4, 8, 0, 0);
            // The path depends on the day, so deleting it first leaves only the row written here.
            var path = CSVFileLogHelper.GetLogFilePath(day);
            File.Delete(path);
            // A comma and quotes in the file name must survive the CSV write and the read back
            // into the grid.
            CSVFileLogHelper.WriteLog(Row(day, "a, \"b\""));
            try
            {
                using (var frm = new frmLogData())
                {
                    var grid = First<DataGridView>(frm);
                    // Picking the next day must empty the grid, and going back must reload the one
                    // row.
                    First<DateTimePicker>(frm).Value = day.AddDays(1);
                    Assert.Equal(0, grid.Rows.Count);
                    First<DateTimePicker>(frm).Value = day;

                    // Nine columns, with the file name in column 2 and the role name in column 3.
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

        /// <summary>
        /// The rows a report waits for: the file holds the list assigned last, also when a long one came just before.
        /// </summary>
        [Fact]
        public void LogRowsFileHoldsTheLastAssignedRows()
        {
            // The 5000 rows make a larger write just before the one-row list, which the file must
            // still end up holding.
            LogRowsHelper.CurrentLogRows = Enumerable.Range(0, 5000).Select(x => Row(DateTime.Now, "Report")).ToList();
            LogRowsHelper.CurrentLogRows = new List<LogRow>() { Row(DateTime.Now, "Last") };
            // Gives the writing time to finish before the file is read.
            Thread.Sleep(1000);
            Assert.Equal("Last", FileHelper.ReadFileContent(LogRowsHelper.LOG_FILE, "").FromJson<List<LogRow>>().Single().FileName);
            // Reset so other tests see no current rows.
            LogRowsHelper.CurrentLogRows = null;
        }

        /// <summary>
        /// Settings closed without Save leave the program as it was; Save applies and stores the edits.
        /// </summary>
        [Fact]
        public void SettingsSaveKeepsTheRoleAndTheHashedStandbyPassword()
        {
            var shape = new CMP.Core.Models.Shape.Rectangle() { Number = 901, Name = "Settings shape" };
            var scene = new CameraScene("Settings scene", 1, null);
            scene.Shapes.Add(shape);
            var camera = new CMP.Core.Models.Camera.Camera() { Name = "Settings camera", Number = 90, CameraType = CameraType.Normal };
            camera.Scenes.Add(scene);
            // Added to the list directly, with shape 901 in its only scene, so the Roles tab can
            // offer the scene and the grid can name the shape.
            CMPSession.Content.Cameras.Add(camera);
            var general = GeneralSettingsHelper.Settings;
            var communication = CommunicationManager.Settings;
            var roles = CMPSession.Content.ComparisonRoles;
            var held = new CMPRole() { Name = "Held role", Number = 92 };
            // Prepend and ToList make a new list, so roles keeps the original roles for restoring,
            // and rolesCount is their count plus the held role.
            CMPSession.Content.ComparisonRoles = roles.Prepend(held).ToList();
            int maxCameras = general.MaxCamerasCount, rolesCount = roles.Count + 1;
            try
            {
                using (var frm = new frmSettings())
                {
                    frm.Show();
                    All(frm).OfType<PropertyGrid>().Select(x => x.SelectedObject).OfType<GeneralSettings>().Single().MaxCamerasCount = maxCameras + 1;
                    First<Button>(frm, "Add").PerformClick();
                    // Closed without Save, so the max camera count and the role count checked
                    // below must be unchanged, though a role was added in the form.
                    frm.Close();
                }
                Assert.Equal(maxCameras, GeneralSettingsHelper.MaxCamerasCount);
                Assert.Equal(rolesCount, CMPSession.Content.ComparisonRoles.Count);

                using (var frm = new frmSettings())
                {
                    frm.Show();
                    // The property grids' selected objects are the settings the form edits.
                    var grids = All(frm).OfType<PropertyGrid>().Select(x => x.SelectedObject).ToList();
                    grids.OfType<GeneralSettings>().Single().MaxCamerasCount = maxCameras + 1;
                    grids.OfType<CommunicationSettings>().Single().MoldOverGPIOSettings.StandbyModePsw = "1234";
                    var tab = First<TabPage>(frm, "Roles");
                    First<TabControl>(frm).SelectedTab = tab;
                    // Lets the tab switch be processed before the tab's controls are used.
                    Application.DoEvents();
                    // The tab's first text box names the selected role, here the held role at the
                    // head of the list; after Add it names the new role.
                    First<TextBox>(tab).Text = "Held renamed";
                    First<Button>(frm, "Add").PerformClick();
                    First<TextBox>(tab).Text = "Settings role";
                    First<NumericUpDown>(tab).Value = 91;
                    var scenes = First<CheckedListBox>(tab);
                    // Checks the last scene in the list, which the assertions expect to be the
                    // scene added above.
                    scenes.SetItemChecked(scenes.Items.Count - 1, true);
                    // Columns: shape number, redirect and expression; the saved role must turn the
                    // number 901 into that shape's ID.
                    First<DataGridView>(tab).Rows.Add("901", "ForceError", "!901");
                    First<Button>(frm, "Save").PerformClick();
                    Assert.True(frm.IsDisposed || !frm.Visible);
                }
                Assert.Contains(held, CMPSession.Content.ComparisonRoles);
                Assert.Equal("Held renamed", held.Name);
                var role = CMPSession.Content.ComparisonRoles.Single(x => x.Name == "Settings role");
                Assert.Equal(91, role.Number);
                Assert.Equal(new[] { scene.ID }, role.ScenesIdsToCompare);
                var converter = role.ShapeResultConverters.Single();
                Assert.Equal(shape.ID, converter.ShapeID);
                Assert.Equal(RedirectShapeResult.ForceError, converter.RedirectShapeResult);
                Assert.Equal("!901", converter.Expression.Text);
                Assert.Contains("Settings role", FileHelper.ReadFileContent("session.cmp", ""));
                Assert.Equal(maxCameras + 1, GeneralSettingsHelper.MaxCamerasCount);
                // The standby password is stored as the MD5 hash of what was typed.
                Assert.Equal("1234".MD5(), CommunicationManager.Settings.MoldOverGPIOSettings.StandbyModePsw);
                // The communication settings in memory and those in the app settings store must
                // match.
                Assert.Equal(CommunicationManager.Settings.ToJson(), AppSettingsHelper.Get(SettingOption.CMP_COMMUNICATION_SETTINGS, ""));
            }
            finally
            {
                // The original objects go back and their JSON is written again, undoing the saved
                // edits.
                GeneralSettingsHelper.Settings = general;
                CommunicationManager.Settings = communication;
                AppSettingsHelper.Set(SettingOption.CMP_GENERAL_SETTINGS, general.ToJson());
                AppSettingsHelper.Set(SettingOption.CMP_COMMUNICATION_SETTINGS, communication.ToJson());
                CMPSession.Content.ComparisonRoles = roles;
                CMPSession.Content.Cameras.Remove(camera);
                CMPSession.WriteSession();
            }
        }
    }
}
