using System;
using System.Threading.Tasks;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// The project file (*.cmp) the session is saved to. FilePath starts from SettingOption.LastProjectFilePath.
    /// </summary>
    public static class WorkingFileHelper
    {
        /// <summary>
        /// Raised with the new path as sender.
        /// </summary>
        public static event EventHandler FilePathChanged;

        /// <summary>
        /// Null or empty when there is no working file.
        /// </summary>
        public static string FilePath => throw new NotImplementedException();

        /// <summary>
        /// Sets FilePath; with isOpened false the session counts as not yet saved to that file.
        /// </summary>
        public static void SetFilePath(string path, bool isOpened)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The session's JSON differs from the JSON last loaded from or saved to the working file
        /// (no working file: true when the session has cameras).
        /// </summary>
        public static bool IsFileChanged()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes the session JSON to path; true when written.
        /// </summary>
        public static bool SaveFileTo(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveFileTo on a Task, then onDone(ok) on the UI thread.
        /// </summary>
        public static Task SaveFileToAsync(string path, Action<bool> onDone)
        {
            throw new NotImplementedException();
        }
    }
}
