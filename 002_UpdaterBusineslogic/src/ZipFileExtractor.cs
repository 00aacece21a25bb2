using System.IO;
using Ionic.Zip;

namespace Updater.Busineslogic
{
    public class ZipFileExtractor
    {
        public static void Extract(string fromFile, string toDirectory)
        {
            if (!Directory.Exists(Path.GetDirectoryName(toDirectory)))
                Directory.CreateDirectory(Path.GetDirectoryName(toDirectory));

            using (ZipFile zip = ZipFile.Read(fromFile))
            {

                foreach (ZipEntry e in zip)
                {
                    e.Extract(toDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }
    }
}
