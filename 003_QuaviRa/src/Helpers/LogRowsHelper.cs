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

        /// <summary>
        /// Fire-and-forget: the write runs on a pool thread and the setter returns before it
        /// finishes; a failed write is silently dropped.
        /// </summary>
        private static async void SaveLogRows(List<LogRow> currentLogRows)
        {
            try
            {
                await Task.Run(() =>
                {
                    FileHelper.WriteFileContent(LOG_FILE, currentLogRows.ToJson());
                });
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
