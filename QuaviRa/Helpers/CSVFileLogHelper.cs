using System;
using System.IO;
using QuaviRa.Models;

namespace QuaviRa.Helpers
{
    /// <summary>
    /// The comparison log: one CSV file a day, Logs/yyyy-MM-dd.csv beside the program (FileHelper's base folder).
    /// </summary>
    public static class CSVFileLogHelper
    {
        /// <summary>
        /// The log file of the given day.
        /// </summary>
        public static string GetLogFilePath(DateTime day)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", day.ToString("yyyy-MM-dd") + ".csv");
        }

        /// <summary>
        /// Appends row.ToString() to the file of the row's day, writing row.GetHeader() first in a new file.
        /// </summary>
        public static void WriteLog(LogRow row)
        {
            var path = GetLogFilePath(row.Date);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (!File.Exists(path))
                File.WriteAllText(path, row.GetHeader());
            File.AppendAllText(path, row.ToString());
        }
    }
}
