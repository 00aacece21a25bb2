using System;

namespace CMP.Core.Helpers
{
    /// <summary>
    /// A relative path is resolved against AppDomain.CurrentDomain.BaseDirectory.
    /// </summary>
    public static class FileHelper
    {
        public static bool CreateFile(string path, string content)
        {
            throw new NotImplementedException();
        }

        public static void WriteFileContent(string path, string content)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns defaultContent when the file is missing.
        /// </summary>
        public static string ReadFileContent(string path, string defaultContent)
        {
            throw new NotImplementedException();
        }
    }
}
