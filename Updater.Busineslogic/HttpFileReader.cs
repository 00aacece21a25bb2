/*
 * Fetches a remote file's text over HTTP and decodes it as UTF-8. A random number below 1000 is
 * appended as a query parameter, so each request URL differs. The response comes from a blocking
 * GetResponse call; only reading the body is awaited.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Updater.Busineslogic
{
    public class HttpFileReader
    {
        public string HttpPath { get; set; }

        public HttpFileReader(string httpPath)
        {
            HttpPath = httpPath;
        }

        public async Task<string> ReadFileContent()
        {
            string xmlContent = "";
            Random rand = new Random(DateTime.Now.Second);
            
            HttpWebRequest request =
                (HttpWebRequest)WebRequest.Create(HttpPath + "?param=" + rand.Next(1000));
            
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream receiveStream = response.GetResponseStream())
            using (StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8))
                xmlContent = await readStream.ReadToEndAsync();
            return xmlContent;
        }
    }
}
