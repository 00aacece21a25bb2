using System;
using System.IO;

namespace CMP.Core.Helpers
{
    /// <summary>
    /// A relative path is resolved against AppDomain.CurrentDomain.BaseDirectory.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Creates the file (and its folder), overwriting an existing one; true when it exists afterwards.
        /// </summary>
        public static bool CreateFile(string path, string content)
        {
            var fullPath = GetFullPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.WriteAllText(fullPath, content);
            return File.Exists(fullPath);
        }

        public static void WriteFileContent(string path, string content)
        {
            File.WriteAllText(GetFullPath(path), content);
        }

        /// <summary>
        /// Returns defaultContent when the file is missing.
        /// </summary>
        public static string ReadFileContent(string path, string defaultContent)
        {
            var fullPath = GetFullPath(path);
            return File.Exists(fullPath) ? File.ReadAllText(fullPath) : defaultContent;
        }

        private static string GetFullPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
