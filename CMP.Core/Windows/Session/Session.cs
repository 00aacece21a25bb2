using System;
using System.Collections.Generic;
using System.Linq;
using CMP.Core.Enums;
using CMP.Core.Helpers;
using CMP.Core.Models.Camera;
using CMP.Core.Windows.Captures;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Helpers;
using CMP.Core.Windows.Interfaces;

namespace CMP.Core.Windows.Session
{
    /// <summary>
    /// The open session, autosaved to session.cmp and loaded at first use, with one started capture per camera.
    /// </summary>
    public static class Session
    {
        private const string SESSION_FILE = "session.cmp";
        private static readonly object sync = new object();
        private static readonly List<KeyValuePair<Camera, ICameraCapture>> camerasVideoCaptures = new List<KeyValuePair<Camera, ICameraCapture>>();
        private static SessionContent content;

        public static event EventHandler SessionLoading;
        public static event EventHandler SessionLoaded;

        public static SessionContent Content
        {
            get
            {
                LoadAtFirstUse();
                return content;
            }
        }

        /// <summary>
        /// Keyed by the very Camera objects of Content.
        /// </summary>
        public static List<KeyValuePair<Camera, ICameraCapture>> CamerasVideoCaptures
        {
            get
            {
                LoadAtFirstUse();
                return camerasVideoCaptures;
            }
        }

        /// <summary>
        /// Adds the camera to Content and starts its capture; the caller writes the session.
        /// </summary>
        public static void AddCamera(Camera camera)
        {
            Content.Cameras.Add(camera);
            StartCapture(camera);
        }

        /// <summary>
        /// Removes the camera from Content and stops its capture; the caller writes the session.
        /// </summary>
        public static void DeleteCamera(Camera camera)
        {
            Content.Cameras.Remove(camera);
            var kv = camerasVideoCaptures.SingleOrDefault(x => x.Key == camera);
            if (kv.Key == null)
                return;
            kv.Value.Stop();
            camerasVideoCaptures.Remove(kv);
        }

        public static void WriteSession()
        {
            lock (sync)
            {
                FileHelper.WriteFileContent(SESSION_FILE, Content.ToJson());
            }
        }

        /// <summary>
        /// Writes the session and stops the captures; the next use loads session.cmp again.
        /// </summary>
        public static void CloseSession()
        {
            lock (sync)
            {
                if (content == null)
                    return;
                WriteSession();
                StopCaptures();
                content = null;
            }
        }

        /// <summary>
        /// Loads the project at WorkingFileHelper.FilePath (an empty file is an empty project), raising SessionLoading and SessionLoaded.
        /// </summary>
        public static void ReloadSession()
        {
            SessionLoading?.Invoke(null, EventArgs.Empty);
            lock (sync)
            {
                StopCaptures();
                var path = WorkingFileHelper.FilePath;
                Load(string.IsNullOrEmpty(path) ? "" : FileHelper.ReadFileContent(path, ""));
                var json = content.ToJson();
                FileHelper.WriteFileContent(SESSION_FILE, json);
                WorkingFileHelper.SetFileJson(json);
            }
            SessionLoaded?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// The highest shape Number in the session + 1.
        /// </summary>
        public static int GenerateUniqueShapeNumber()
        {
            return Content.Cameras.SelectMany(x => x.Scenes).SelectMany(x => x.Shapes).Select(x => x.Number).DefaultIfEmpty(0).Max() + 1;
        }

        private static void LoadAtFirstUse()
        {
            lock (sync)
            {
                if (content == null)
                    Load(FileHelper.ReadFileContent(SESSION_FILE, ""));
            }
        }

        private static void Load(string json)
        {
            content = json.FromJson<SessionContent>() ?? new SessionContent();
            content.Cameras.ForEach(StartCapture);
        }

        /// <summary>
        /// A capture that cannot start (missing folder or file) is kept without frames and its error logged.
        /// </summary>
        private static void StartCapture(Camera camera)
        {
            ICameraCapture capture;
            if (camera.CameraType == CameraType.Virtual || camera.CameraType == CameraType.Video_File)
                capture = new ImageFolderCapture(camera);
            else
                capture = new DeviceCameraCapture(camera);
            try
            {
                capture.Start();
            }
            catch (Exception ex)
            {
                DebugLogHelper.LogException(ex);
            }
            camerasVideoCaptures.Add(new KeyValuePair<Camera, ICameraCapture>(camera, capture));
        }

        private static void StopCaptures()
        {
            camerasVideoCaptures.ForEach(x => x.Value.Stop());
            camerasVideoCaptures.Clear();
        }
    }
}
