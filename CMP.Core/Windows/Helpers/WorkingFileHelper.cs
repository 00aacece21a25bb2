using System;
using System.Threading.Tasks;
using CMP.Core.Helpers;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;
using CMP.Core.Windows.Session;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// The project file (*.cmp) the session is saved to. FilePath starts from SettingOption.LastProjectFilePath.
    /// </summary>
    public static class WorkingFileHelper
    {
        private static string filePath = AppSettingsHelper.Get(SettingOption.LastProjectFilePath, "");
        /// <summary>
        /// The session JSON last loaded from or saved to the working file (null: not saved to it yet).
        /// </summary>
        private static string fileJson;
        /// <summary>
        /// False until fileJson is known; it is then read from the working file.
        /// </summary>
        private static bool fileJsonKnown;

        /// <summary>
        /// Raised with the new path as sender.
        /// </summary>
        public static event EventHandler FilePathChanged;

        /// <summary>
        /// Null or empty when there is no working file.
        /// </summary>
        public static string FilePath => filePath;

        /// <summary>
        /// Sets FilePath; with isOpened false the session counts as not yet saved to that file.
        /// </summary>
        public static void SetFilePath(string path, bool isOpened)
        {
            filePath = path;
            fileJson = null;
            fileJsonKnown = !isOpened;
            FilePathChanged?.Invoke(path, EventArgs.Empty);
        }

        /// <summary>
        /// The session's JSON differs from the JSON last loaded from or saved to the working file
        /// (no working file: true when the session has cameras).
        /// </summary>
        public static bool IsFileChanged()
        {
            var content = Session.Session.Content;
            if (string.IsNullOrEmpty(FilePath))
                return content.Cameras.Count > 0;
            if (!fileJsonKnown)
                SetFileJson((FileHelper.ReadFileContent(FilePath, "").FromJson<SessionContent>() ?? new SessionContent()).ToJson());
            return content.ToJson() != fileJson;
        }

        /// <summary>
        /// Writes the session JSON to path; true when written.
        /// </summary>
        public static bool SaveFileTo(string path)
        {
            try
            {
                var json = Session.Session.Content.ToJson();
                FileHelper.WriteFileContent(path, json);
                if (path == FilePath)
                    SetFileJson(json);
                return true;
            }
            catch (Exception ex)
            {
                DebugLogHelper.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// SaveFileTo on a Task, then onDone(ok) on the calling (UI) thread.
        /// </summary>
        public static async Task SaveFileToAsync(string path, Action<bool> onDone)
        {
            var ok = await Task.Run(() => SaveFileTo(path));
            onDone?.Invoke(ok);
        }

        /// <summary>
        /// Called by the session with the JSON it has just loaded from the working file.
        /// </summary>
        internal static void SetFileJson(string json)
        {
            fileJson = json;
            fileJsonKnown = true;
        }
    }
}
