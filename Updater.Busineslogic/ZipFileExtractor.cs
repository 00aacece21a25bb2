/*
 * Extracts a zip archive into a folder only after checking its RSA signature, overwriting any
 * files already there.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Ionic.Zip;

namespace Updater.Busineslogic
{
    public class ZipFileExtractor
    {
        /// <summary>
        /// Throws, and extracts nothing, unless signature (base64, RSA PKCS#1 v1.5 over SHA-256) is fromFile's, made
        /// with the private key of publicKey (RSAKeyValue XML).
        /// </summary>
        public static void Extract(string fromFile, string toDirectory, string signature, string publicKey)
        {
            using (RSA rsa = RSA.Create())
            {
                rsa.FromXmlString(publicKey);
                // The whole archive is read into memory for verification. A signature that is not
                // valid base64 throws FormatException before any check is made.
                if (!rsa.VerifyData(File.ReadAllBytes(fromFile), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    throw new InvalidDataException("The update files are not signed with the update key.");
            }

            // This creates the parent of toDirectory, not toDirectory itself, when it is missing.
            if (!Directory.Exists(Path.GetDirectoryName(toDirectory)))
                Directory.CreateDirectory(Path.GetDirectoryName(toDirectory));

            using (ZipFile zip = ZipFile.Read(fromFile))
            {

                foreach (ZipEntry e in zip)
                {
                    // Entries are written one at a time, so a failure partway leaves the earlier
                    // entries extracted.
                    e.Extract(toDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }
    }
}
