/*
 * Covers the static session across project files: saving and reloading cameras, scenes, shapes and
 * roles; Save As and change tracking; and cameras fed by image folders and video files. It also
 * records and plays back a video and sends a report by e-mail to a local SMTP receiver. Each test
 * works in its own temp folder and opens projects through OpenNewProject, which creates an empty
 * file, makes it the working file and reloads the session. Dispose clears the working file and
 * reloads before deleting the folder, so the session no longer points at files about to vanish.
 * WaitFor polls for frame counts.
 */
using CMP.Core.Enums;
using CMP.Core.Helpers;
using CMP.Core.Models;
using CMP.Core.Models.Camera;
using CMP.Core.Models.Shape;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using CMPSession = CMP.Core.Windows.Session.Session;

namespace Tests.SessionFiles
{
    /// <summary>
    /// The static session, the working file and the captures, with project files, image folders and videos in a temp
    /// folder. session.cmp and settings.json sit beside the test assembly, as they sit beside QuaviRa.exe.
    /// </summary>
    [Collection("Session")]
    public class SessionTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, named from a new GUID without dashes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "QuaviRaSession" + Guid.NewGuid().ToString("N"));

        public SessionTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            WorkingFileHelper.SetFilePath(null, true);
            CMPSession.ReloadSession();
            Directory.Delete(dir, true);
        }

        private static Bitmap NewBitmap(int width, int height, Color color)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// "New" as frmMainForm does it: an empty file, opened.
        /// </summary>
        private string OpenNewProject(string name)
        {
            var path = Path.Combine(dir, name);
            FileHelper.CreateFile(path, "");
            // The path is set twice, first with false and then with true, and the session is then
            // reloaded from the empty file.
            WorkingFileHelper.SetFilePath(path, false);
            WorkingFileHelper.SetFilePath(path, true);
            CMPSession.ReloadSession();
            return path;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms, at most 100 times (about 5 seconds), and returns either way, so
            // callers assert the condition afterwards.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void SessionSurvivesRestart()
        {
            OpenNewProject("new.cmp");
            var folder = Directory.CreateDirectory(Path.Combine(dir, "images")).FullName;
            using (var bitmap = NewBitmap(40, 30, Color.Blue))
                bitmap.Save(Path.Combine(folder, "1.png"));
            // The folder's blue 40 by 30 image is this Virtual camera's only frame.
            var camera = new Camera() { Name = "Cam", Number = 1, CameraType = CameraType.Virtual, Source = folder };
            var scene = new CameraScene("Scene", 1, null);
            using (var bitmap = NewBitmap(40, 30, Color.Red))
            using (var image = new BitmapImage(bitmap))
                scene.Image = image;
            // Shape numbers 4 and 7; the link polygon checks that IsLinkShape survives the round
            // trip.
            scene.AddShape(new Circle() { Number = 4 });
            scene.AddShape(new Polygon() { Number = 7, IsLinkShape = true });
            camera.Scenes.Add(scene);
            CMPSession.AddCamera(camera);
            CMPSession.Content.ComparisonRoles.Add(new CMPRole() { Name = "Role", Number = 1, ScenesIdsToCompare = { scene.ID } });
            CMPSession.WriteSession();
            // After closing, Content is loaded again from the written file, so the checks below
            // see what was stored.
            CMPSession.CloseSession();

            var loaded = CMPSession.Content.Cameras.Single();
            var loadedScene = loaded.Scenes.Single();
            Assert.Equal(new Size(40, 30), loadedScene.ImageSize);
            // Each shape comes back as its own type and in its order.
            Assert.IsType<Circle>(loadedScene.Shapes[0]);
            Assert.IsType<Polygon>(loadedScene.Shapes[1]);
            Assert.True(loadedScene.Shapes[1].IsLinkShape);
            Assert.Equal(scene.ID, CMPSession.Content.ComparisonRoles.Single().ScenesIdsToCompare.Single());
            // With shapes 4 and 7 stored, the next unique number expected is 8, one past the
            // highest.
            Assert.Equal(8, CMPSession.GenerateUniqueShapeNumber());
            // Reloading also rebuilds the camera's capture, whose frame is the 40 by 30 folder
            // image.
            using (var frame = CMPSession.CamerasVideoCaptures.Single(x => x.Key == loaded).Value.Image)
                Assert.Equal(new Size(40, 30), frame.Size);
        }

        [Fact]
        public async Task ProjectFileIsSavedOpenedAndTracked()
        {
            var newFile = OpenNewProject("new.cmp");
            Assert.Empty(CMPSession.Content.Cameras);
            // A freshly opened empty project counts as unchanged; adding a camera marks it
            // changed.
            Assert.False(WorkingFileHelper.IsFileChanged());
            CMPSession.AddCamera(new Camera() { Name = "Cam", CameraType = CameraType.Normal });
            Assert.True(WorkingFileHelper.IsFileChanged());

            // Save As: a new working file, saved on a Task.
            var saved = Path.Combine(dir, "saved.cmp");
            WorkingFileHelper.SetFilePath(saved, false);
            bool? ok = null;
            // The callback receives the save's result; ok stays null if it never runs.
            await WorkingFileHelper.SaveFileToAsync(saved, x => ok = x);
            Assert.True(ok);
            Assert.False(WorkingFileHelper.IsFileChanged());

            OpenNewProject("other.cmp");
            var events = new List<string>();
            EventHandler loading = (s, e) => events.Add("loading");
            EventHandler loaded = (s, e) => events.Add("loaded:" + CMPSession.Content.Cameras.Count);
            // The handlers record the order of events; FilePathChanged passes the path as sender.
            EventHandler pathChanged = (s, e) => events.Add("path:" + s);
            CMPSession.SessionLoading += loading;
            CMPSession.SessionLoaded += loaded;
            WorkingFileHelper.FilePathChanged += pathChanged;
            try
            {
                WorkingFileHelper.SetFilePath(saved, true);
                CMPSession.ReloadSession();
            }
            finally
            {
                // Removed in finally, so these static events keep no handlers into later tests.
                CMPSession.SessionLoading -= loading;
                CMPSession.SessionLoaded -= loaded;
                WorkingFileHelper.FilePathChanged -= pathChanged;
            }
            // The path change comes first, then loading, then loaded with the saved project's one
            // camera.
            Assert.Equal(new[] { "path:" + saved, "loading", "loaded:1" }, events);
            var camera = CMPSession.Content.Cameras.Single();
            // The reloaded camera gets its capture, keyed by the same object.
            Assert.Same(camera, CMPSession.CamerasVideoCaptures.Single().Key);
            Assert.False(WorkingFileHelper.IsFileChanged());
            // A rename alone marks the file changed, so the tracking sees edits made to objects in
            // the session.
            camera.Name = "Renamed";
            Assert.True(WorkingFileHelper.IsFileChanged());
            Assert.True(WorkingFileHelper.SaveFileTo(saved));
            Assert.False(WorkingFileHelper.IsFileChanged());
            // Saving to a folder path fails and returns false.
            Assert.False(WorkingFileHelper.SaveFileTo(dir));

            CMPSession.DeleteCamera(camera);
            // Deleting a camera removes its capture too.
            Assert.Empty(CMPSession.CamerasVideoCaptures);
            Assert.Contains("Renamed", File.ReadAllText(saved));
            // The first project stays empty: Save As wrote only the new file.
            Assert.Equal("", File.ReadAllText(newFile));

            // A project whose lists are null opens as an empty one.
            File.WriteAllText(newFile, "{\"Cameras\":null,\"ComparisonRoles\":null}");
            WorkingFileHelper.SetFilePath(newFile, true);
            CMPSession.ReloadSession();
            Assert.Empty(CMPSession.Content.Cameras);
            Assert.Empty(CMPSession.Content.ComparisonRoles);
        }

        [Fact]
        public void VirtualCameraGivesFolderImagesInNameOrder()
        {
            OpenNewProject("new.cmp");
            var folder = Directory.CreateDirectory(Path.Combine(dir, "images")).FullName;
            // Widths follow the first letter (a = 10, b = 20, c = 30), so each frame's width tells
            // which file it came from; notes.txt must be skipped.
            foreach (var file in new[] { "b.png", "a.png", "c.bmp" })
                using (var bitmap = NewBitmap(10 * (file[0] - 'a' + 1), 8, Color.Green))
                    bitmap.Save(Path.Combine(folder, file));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an image");
            var camera = new Camera() { Name = "Virtual", CameraType = CameraType.Virtual, Source = folder };
            CMPSession.AddCamera(camera);
            var capture = CMPSession.CamerasVideoCaptures.Single(x => x.Key == camera).Value;
            using (var first = capture.Image)
                Assert.NotNull(first);

            capture.Pause();
            var widths = new List<int>();
            for (int i = 0; i < 4; i++)
            {
                using (var frame = capture.Image)
                    widths.Add(frame.Width);
                capture.Step(1);
            }
            // The capture may stand at any image, so start is the index of the first width: 10, 20
            // or 30 give 0, 1 or 2.
            var start = widths[0] / 10 - 1;
            // Name order is a, b, c. From start 1 the widths are 20, 30, 10, 20, that is 10 * (x %
            // 3 + 1) for x = 1 to 4.
            Assert.Equal(Enumerable.Range(start, 4).Select(x => 10 * (x % 3 + 1)), widths);

            // Once playing, the capture must advance at least three frames within WaitFor's limit.
            capture.Play();
            var count = capture.FramesCount;
            WaitFor(() => capture.FramesCount >= count + 3);
            Assert.True(capture.FramesCount >= count + 3);
        }

        [Fact]
        public void RecordedVideoPlaysAsVideoFileCamera()
        {
            var file = Path.Combine(dir, "record.mp4");
            // Recording at 64 by 48; each frame of that size must be accepted.
            VideoRecordHelper.Start(file, new Size(64, 48));
            Assert.True(VideoRecordHelper.IsRecord);
            using (var bitmap = NewBitmap(64, 48, Color.Red))
            using (var frame = new BitmapImage(bitmap))
                for (int i = 0; i < 10; i++)
                    Assert.True(VideoRecordHelper.TryAddFrame(frame));
            // A frame of another size must be refused.
            using (var bitmap = NewBitmap(32, 24, Color.Red))
            using (var frame = new BitmapImage(bitmap))
                Assert.False(VideoRecordHelper.TryAddFrame(frame));
            VideoRecordHelper.Stop();
            Assert.False(VideoRecordHelper.IsRecord);

            OpenNewProject("new.cmp");
            var camera = new Camera() { Name = "Video", CameraType = CameraType.Video_File, Source = file };
            CMPSession.AddCamera(camera);
            var capture = CMPSession.CamerasVideoCaptures.Single(x => x.Key == camera).Value;
            using (var frame = capture.Image)
            using (var bitmap = (Bitmap)frame.SystemImage)
            {
                // The first frame keeps the recorded size, and the centre pixel must still read
                // clearly red, the bounds allowing for colour shifts from encoding.
                Assert.Equal(new Size(64, 48), frame.Size);
                var color = bitmap.GetPixel(32, 24);
                Assert.True(color.R > 200 && color.G < 60 && color.B < 60, color.ToString());
            }
            // Ten frames: a count past them means the video looped.
            WaitFor(() => capture.FramesCount > 12);
            Assert.True(capture.FramesCount > 12);
        }

        /// <summary>
        /// Answers one SMTP session with 250s and returns every line the client sent.
        /// </summary>
        private static string ReceiveOneMail(TcpListener listener)
        {
            // Answers 220 on connect, then 250 to each command until QUIT, which gets 221.
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream))
            using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
            {
                var lines = new StringBuilder();
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                {
                    lines.AppendLine(line);
                    // After DATA it sends 354 and records the message lines up to the lone "."
                    // that ends the message, then answers with 250.
                    if (line.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != ".")
                            lines.AppendLine(line);
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
                return lines.ToString();
            }
        }

        [Fact]
        public async Task EmailWithAttachmentGoesThroughConfiguredServer()
        {
            var report = Path.Combine(dir, "Report.csv");
            File.WriteAllText(report, "Date,Result\n2024-01-01,OK\n");
            // Listens on the port a new SmtpClient takes by default, the one the send below is
            // expected to reach.
            var listener = new TcpListener(IPAddress.Loopback, new SmtpClient().Port);
            listener.Start();
            try
            {
                // The receiver starts on another task before sending, so the accept is waiting
                // when the client connects.
                var received = Task.Run(() => ReceiveOneMail(listener));
                // The body is the CSV turned into an HTML table, and the file is also attached.
                await SendEmailHelper.SendAsync("qa@localhost", "Report", "<h1>Report</h1>" + report.FromCSVFiletoHTMLTable(), "", new List<string>() { report });
                var mail = await received;
                // The envelope's sender and recipient and the attachment's file name must all
                // appear in what the server received.
                Assert.Contains("MAIL FROM:<quavira@localhost>", mail);
                Assert.Contains("RCPT TO:<qa@localhost>", mail);
                Assert.Contains("Report.csv", mail);
                File.WriteAllText(report, "Date,Result\n");
            }
            finally
            {
                // Stopped in finally, so the port is freed even when an assertion fails.
                listener.Stop();
            }
        }
    }
}
