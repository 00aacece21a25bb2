using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace CMP.Core.Windows.Extensions
{
    /// <summary>
    /// Newtonsoft.Json with TypeNameHandling.Auto, so shapes keep their class.
    /// </summary>
    public static class JsonExtensions
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };

        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        /// <summary>
        /// Default (null for a class) when json is empty.
        /// </summary>
        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        /// <summary>
        /// The CSV file at csvFilePath as an HTML table: the first line as the header row, cells split at commas.
        /// </summary>
        public static string FromCSVFiletoHTMLTable(this string csvFilePath)
        {
            var html = new StringBuilder("<table border=\"1\">");
            var lines = File.ReadAllLines(csvFilePath).Where(x => x.Length > 0).ToList();
            for (int i = 0; i < lines.Count; i++)
            {
                var tag = i == 0 ? "th" : "td";
                html.Append("<tr>");
                foreach (var cell in lines[i].Split(','))
                    html.Append($"<{tag}>{WebUtility.HtmlEncode(cell)}</{tag}>");
                html.Append("</tr>");
            }
            html.Append("</table>");
            return html.ToString();
        }
    }
}
