using System;
using QuaviRa.Models;

namespace QuaviRa.Helpers
{
    /// <summary>
    /// The comparison log: one CSV file a day, Logs/yyyy-MM-dd.csv.
    /// </summary>
    public static class CSVFileLogHelper
    {
        /// <summary>
        /// Appends row.ToString(), writing row.GetHeader() first in a new file.
        /// </summary>
        public static void WriteLog(LogRow row)
        {
            throw new NotImplementedException();
        }
    }
}
