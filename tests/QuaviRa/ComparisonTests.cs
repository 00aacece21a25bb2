using CMP.Core.Enums;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Comparison;
using CMP.Core.Windows.Communication;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using CMPSession = CMP.Core.Windows.Session.Session;
using QuaviRa.Forms;
using QuaviRa.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests.QuaviRa
{
    /// <summary>
    /// Roles compared in frmComparison as the robot and the operator start them, on Virtual cameras over temporary
    /// folders; what the test adds to the session and the day's log is taken away again. No sound: with no sound
    /// device Mono's SystemSounds keep a pool thread playing for good, and the compares after it wait for threads.
    /// </summary>
    [Collection("Session")]
    public class ComparisonTests : IDisposable
    {
        private readonly List<string> folders = new List<string>();
        private readonly List<CMP.Core.Models.Camera.Camera> cameras = new List<CMP.Core.Models.Camera.Camera>();
        private readonly List<CMPRole> roles = new List<CMPRole>();
        private readonly string log = CSVFileLogHelper.GetLogFilePath(DateTime.Now);
        private readonly bool logExisted;

        public ComparisonTests()
        {
            logExisted = File.Exists(log);
            GeneralSettingsHelper.Settings.PlaySound = false;
        }

        public void Dispose()
        {
            GeneralSettingsHelper.Settings.PlaySound = true;
            cameras.ForEach(CMPSession.DeleteCamera);
            roles.ForEach(x => CMPSession.Content.ComparisonRoles.Remove(x));
            CMPSession.WriteSession();
            folders.ForEach(x => Directory.Delete(x, true));
            if (!logExisted)
                File.Delete(log);
        }

        /// <summary>
        /// A role on a scene of a new Virtual camera: the scene's image is a grey frame with a black square, and each
        /// setting has its own shape on the square. The camera's folder holds that frame, or nothing.
        /// </summary>
        private CMPRole Role(int number, bool withFrame, params CMPSetting[] settings)
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            folders.Add(folder);
            var camera = new CMP.Core.Models.Camera.Camera() { Name = "Camera " + number, Number = 70 + number, CameraType = CameraType.Virtual, Source = folder };
            using (var bitmap = new Bitmap(64, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Gray);
                    g.FillRectangle(Brushes.Black, 10, 10, 20, 15);
                }
                if (withFrame)
                    bitmap.Save(Path.Combine(folder, "frame.png"));
                camera.Scenes.Add(new CameraScene("Scene", 1, new BitmapImage(bitmap)));
            }
            for (int i = 0; i < settings.Length; i++)
            {
                var shape = new CMP.Core.Models.Shape.Rectangle() { Number = 700 + 10 * number + i, Name = "Shape" };
                shape.Points.Add(new CPoint() { X = 5, Y = 5 });
                shape.Points.Add(new CPoint() { X = 35, Y = 30 });
                shape.ComparisonSettings.Settings.Add(settings[i]);
                camera.Scenes[0].Shapes.Add(shape);
            }
            var role = new CMPRole() { Name = "Role " + number, Number = number };
            role.ScenesIdsToCompare.Add(camera.Scenes[0].ID);
            CMPSession.AddCamera(camera);
            CMPSession.Content.ComparisonRoles.Add(role);
            cameras.Add(camera);
            roles.Add(role);
            return role;
        }

        /// <summary>
        /// The robot: a client of the manager's TCP channel, whose lines are read on a thread of their own.
        /// </summary>
        private class Robot : IDisposable
        {
            private readonly TcpClient client;
            private readonly StreamWriter writer;
            private readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();

            public Robot()
            {
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                CommunicationManager.Settings.TcpPort = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.TCP;
                Assert.True(CommunicationManager.Start());
                client = new TcpClient("127.0.0.1", CommunicationManager.Settings.TcpPort);
                writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                var reader = new StreamReader(client.GetStream());
                new Thread(() =>
                {
                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                            lines.Enqueue(line);
                    }
                    catch (IOException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public void Send(string line) => writer.WriteLine(line);

            /// <summary>
            /// Sends line (null: none) and runs the window until READY, BUSY or UNKNOWN comes; the lines up to it.
            /// </summary>
            public string Answer(UIQueue ui, string line)
            {
                if (line != null)
                    Send(line);
                var answer = new List<string>();
                ui.WaitFor(() =>
                {
                    while (lines.TryDequeue(out var l))
                        answer.Add(l);
                    return answer.Any(x => x == "READY" || x == "BUSY" || x == "UNKNOWN");
                });
                return string.Join(" | ", answer);
            }

            public void Dispose()
            {
                client.Close();
                CommunicationManager.Stop();
                CommunicationManager.Settings.CommunicationMethod = CMPCommunicationMethod.None;
            }
        }

        /// <summary>
        /// A role compared when frmComparison opens with it: ComparisonHelper compares the frame with the scene, builds
        /// the result control and logs the row.
        /// </summary>
        [Fact]
        public void RoleComparedEndToEndGivesResultControlAndLogRow()
        {
            var role = Role(4, true, new CMPSetting());
            UIQueue.Show(() => new frmComparison(role), ui => ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("4-Role 4")));

            var result = ComparisonHelper.Controls.Single().Value;
            Assert.Equal(cameras[0].Scenes[0].ID, result.SceneId);
            Assert.False(result.IsError);
            Assert.Equal(1, role.ComparisonCount);
            Assert.Matches(",1,[^,]*,4-Role 4,Robot,74-Camera 4,1-Scene,Ok,$", File.ReadAllLines(log).Last());
        }

        /// <summary>
        /// The window the main form opens at start. A COMPARE is the main form's (it leaves the channel free), each START
        /// is compared on a frame grabbed after it and answered (a scene without a frame is not waited for, a rule that
        /// does not parse gives no result), a number that names no role is unknown, and a START that no window takes
        /// leaves the channel free for the next window.
        /// </summary>
        [Fact]
        public void RobotStartIsComparedAndAnsweredInTheWindow()
        {
            var role = Role(1, true, new CMPSetting());
            Role(2, false, new CMPSetting());
            var badRule = Role(5, true, new CMPSetting());
            badRule.ShapeResultConverters.Add(new ShapeResultConverter() { ShapeID = cameras[2].Scenes[0].Shapes[0].ID, RedirectShapeResult = RedirectShapeResult.ForceError, Expression = new ShapeResultExpression() { Text = "750 &" } });
            using (var robot = new Robot())
            {
                UIQueue.Show(() => new frmComparison(null), ui =>
                {
                    Assert.Equal("READY", robot.Answer(ui, null));
                    robot.Send("COMPARE 1");
                    // A rule that does not parse fails the compare, and the window is free again.
                    Assert.Equal("IRLED ON | IRLED OFF | READY", robot.Answer(ui, "START 5"));
                    Assert.Equal("IRLED ON | RESULT 1 OK | IRLED OFF | READY", robot.Answer(ui, "START 1"));
                    Assert.Equal("IRLED ON | RESULT 2 OK | IRLED OFF | READY", robot.Answer(ui, "START 2"));
                    Assert.Equal("UNKNOWN", robot.Answer(ui, "START 7"));
                });
                robot.Send("START 1");
                UIQueue.Show(() => new frmComparison(role), ui =>
                {
                    Assert.Equal("IRLED ON | RESULT 1 OK | IRLED OFF | READY", robot.Answer(ui, "START 1"));

                    // A part without the square comes just after a frame and just before START: the compare waits for
                    // the frame after it.
                    var capture = CMPSession.CamerasVideoCaptures.Single(x => x.Key == cameras[0]).Value;
                    var count = capture.FramesCount;
                    ui.WaitFor(() => capture.FramesCount != count);
                    var frame = Path.Combine(folders[0], "frame.png");
                    using (var bitmap = new Bitmap(64, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        using (var g = Graphics.FromImage(bitmap))
                            g.Clear(Color.Gray);
                        bitmap.Save(frame + ".new", System.Drawing.Imaging.ImageFormat.Png);
                    }
                    File.Replace(frame + ".new", frame, null);
                    Assert.StartsWith("IRLED ON | RESULT 1 ERROR", robot.Answer(ui, "START 1"));
                });
            }
        }

        /// <summary>
        /// In production mode a failing DeepLearning shape offers the train dialog; "Train error shapes" and OK train
        /// it on the frame and count the part as Ok.
        /// </summary>
        [Fact]
        public void FailedDeepLearningShapeIsTrainedFromTheProductionDialog()
        {
            var setting = new CMPSetting() { ComparisonMethod = ComparisonMethod.DeepLearning };
            var role = Role(3, true, new CMPSetting(), setting);
            GeneralSettingsHelper.Settings.ShowTrainDialogAtProductionMode = true;
            try
            {
                UIQueue.Show(() => new frmComparison(role), ui =>
                {
                    Windows.WindowsTests.Answer<dlgCheckTrainShapesWhenError>(d =>
                    {
                        Windows.WindowsTests.Find<CheckBox>(d).Checked = true;
                        d.AcceptButton.PerformClick();
                        // Mono's modal loop leaves its own context on the thread; the awaits after it come back through ui.
                        SynchronizationContext.SetSynchronizationContext(ui);
                    });
                    ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("3-Role 3"));
                });
            }
            finally
            {
                GeneralSettingsHelper.Settings.ShowTrainDialogAtProductionMode = false;
            }
            Assert.EndsWith(",3-Role 3,Robot,73-Camera 3,1-Scene,(Train - continue pressed) Ok,", File.ReadAllLines(log).Last());
            Assert.Equal(1, cameras[0].Scenes[0].CountTrainingImagesData);
            Assert.NotNull(setting.ModelMeanImage);
        }
    }
}
