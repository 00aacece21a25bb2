using CMP.Core.Helpers;
using CMP.Core.Windows.Extensions;
using QuaviRa.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaviRa.Helpers
{
    /// <summary>
    /// Keeps the log rows in one shared list, loaded from the JSON file on first read and written
    /// back to it on every assignment.
    /// </summary>
    public static class LogRowsHelper
    {
        public const string LOG_FILE = "log_rows.json";

        public static List<LogRow> currentLogRows = null;
        public static List<LogRow> CurrentLogRows
        {
            get
            { 
                if (currentLogRows == null)
                    currentLogRows = LoadLogRows();
                return currentLogRows;
            }
            set
            {
                // A null assignment is stored as an empty list, so the getter never hands out null
                // after a set.
                currentLogRows = value ?? new List<LogRow>();
                SaveLogRows(currentLogRows);
            }
        }

        private static Task saving = Task.CompletedTask;

        /// <summary>
        /// Fire-and-forget: the rows are serialized at once, the write runs on a pool thread after
        /// the writes of earlier assignments, and the setter returns before it finishes; a failed
        /// write is silently dropped.
        /// </summary>
        private static async void SaveLogRows(List<LogRow> currentLogRows)
        {
            try
            {
                var json = currentLogRows.ToJson();
                await (saving = saving.ContinueWith(t =>
                {
                    FileHelper.WriteFileContent(LOG_FILE, json);
                }));
            }
            catch { }
        }

        private static List<LogRow> LoadLogRows()
        {
            try
            {
                // A missing file reads as "[]", giving an empty list.
                return FileHelper.ReadFileContent(LOG_FILE, "[]").FromJson<List<LogRow>>();
            }
            catch { }

            // Unreadable or malformed content also yields an empty list rather than an exception.
            return new List<LogRow>();
        }
    }
}
