/*
 * Downloads a URL to a local file asynchronously with WebClient, first creating the file's parent
 * directory if it does not exist.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.IO;

namespace Updater.Busineslogic
{
    public class FileDownloader
    {
        public static async Task DownloadFile(string url, string filePath)
        {
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (WebClient wc = new WebClient())
            {
               await wc.DownloadFileTaskAsync(url, filePath);
            }
        }
              
    }
}
