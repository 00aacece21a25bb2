using System;

namespace CMP.Core.Windows.Extensions
{
    /// <summary>
    /// Newtonsoft.Json with TypeNameHandling.Auto, so shapes keep their class.
    /// </summary>
    public static class JsonExtensions
    {
        public static string ToJson(this object obj)
        {
            throw new NotImplementedException();
        }

        public static T FromJson<T>(this string json)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The CSV file at csvFilePath as an HTML table.
        /// </summary>
        public static string FromCSVFiletoHTMLTable(this string csvFilePath)
        {
            throw new NotImplementedException();
        }
    }
}
