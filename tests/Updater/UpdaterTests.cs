/*
 * Serves a fresh temp folder over HTTP on a loopback port and drives the updater's classes against
 * it the way an update run would. First it fetches and parses the update XML and decides from
 * version and role rule. Then it downloads the archive, extracts it only after a signature check,
 * and writes the new local version into a config copy. The constructor starts the server, each
 * test writes update.xml into root before calling CheckForUpdate, and all URLs are built from the
 * shared url field. Dispose stops the serving loop and removes everything the test wrote.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml;
using Ionic.Zip;
using Updater.Busineslogic;
using Xunit;

namespace Tests.Updater
{
    /// <summary>
    /// The updater's jobs as 004's MainWindow.run() joins 002's classes, against an HttpListener on loopback serving a temp folder.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own folder; the "N"
        /// format is 32 hex digits without hyphens.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "updater_" + Guid.NewGuid().ToString("N"));
        readonly HttpListener listener = new HttpListener();
        readonly string url;

        public UpdaterTests()
        {
            Directory.CreateDirectory(root);
            // Binding to port 0 lets the OS choose a free port, which is read and then released so
            // the HttpListener can claim it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
            // Background loop handling one request at a time; GetContext blocks until a request
            // arrives.
            Task.Run(() =>
            {
                try
                {
                    // Only ends when listener.Close in Dispose makes GetContext throw, which the
                    // empty catch swallows.
                    while (true)
                    {
                        var c = listener.GetContext();
                        // A request for "/update.zip" trims to "update.zip" and maps to
                        // root/update.zip; deeper paths map into subfolders of root.
                        string file = Path.Combine(root, c.Request.Url.AbsolutePath.TrimStart('/'));
                        // The status must be set before the body is written; a missing file gets a
                        // 404 with an empty body.
                        c.Response.StatusCode = File.Exists(file) ? 200 : 404;
                        if (File.Exists(file))
                        {
                            byte[] data = File.ReadAllBytes(file);
                            c.Response.OutputStream.Write(data, 0, data.Length);
                        }
                        // Closing the response completes it, so the client's read of the body
                        // returns.
                        c.Response.Close();
                    }
                }
                catch { }
            });
        }

        public void Dispose()
        {
            // Closing first makes the blocked GetContext throw and the loop end, then the folder
            // is removed recursively.
            listener.Close();
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Values are concatenated into the attributes unescaped, so callers must pass text without
        /// quotes or angle brackets; the zip path always points at this same server and the
        /// signature defaults to empty.
        /// </summary>
        void WriteUpdateXml(string version, string role, string signature = "")
        {
            File.WriteAllText(Path.Combine(root, "update.xml"),
                "<update><add key=\"updated_version\" value=\"" + version + "\"/>" +
                "<add key=\"updated_files_path\" value=\"" + url + "update.zip\"/>" +
                "<add key=\"updated_files_signature\" value=\"" + signature + "\"/>" +
                "<add key=\"apply_update_role\" value=\"" + role + "\"/></update>");
        }

        /// <summary>Job (a) as run() does it: read the XML, then the version and the rule decide.</summary>
        async Task<XMLManager> CheckForUpdate(string localVersion, string updateValue, Action<bool> needUpdate)
        {
            // The fetched text is parsed here; the four keys written by WriteUpdateXml surface as
            // UpdatedVersion, UpdatedFilesHttpPath, UpdatedFilesSignature and UpdateRole.
            XMLManager cfg = new XMLManager(await new HttpFileReader(url + "update.xml").ReadFileContent(), true);
            RoleManager roleManager = new RoleManager() { Role = cfg.UpdateRole };
            // Versions are compared as plain strings, so any difference counts, not only a higher
            // server version. Because of the short-circuit, the rule is never evaluated when the
            // versions match. The callback is an assertion, so the test fails inside this call.
            needUpdate(cfg.UpdatedVersion != localVersion && roleManager.IsApplayRole(updateValue));
            return cfg;
        }

        [Fact]
        public async Task CheckForUpdate_ReadsServerXmlAndAppliesRule()
        {
            WriteUpdateXml("1.1.0.0", "1.7.0.0.0.0");
            XMLManager cfg = await CheckForUpdate("1.0.0.0", "7", Assert.True);
            Assert.Equal("1.1.0.0", cfg.UpdatedVersion);
            Assert.Equal(url + "update.zip", cfg.UpdatedFilesHttpPath);
            Assert.Equal("1.7.0.0.0.0", cfg.UpdateRole);
        }

        [Fact]
        public async Task SameVersion_NoUpdate()
        {
            // Equal versions make the decision false before the role is looked at.
            WriteUpdateXml("1.0.0.0", "0.0.0.0.0.0");
            await CheckForUpdate("1.0.0.0", "7", Assert.False);
        }

        [Fact]
        public async Task DownloadAndApply_ExtractsZipAndWritesLocalVersion()
        {
            // Written into root so the server serves it at url + "update.zip", the path the XML
            // names.
            string zipFile = Path.Combine(root, "update.zip");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("QuaviRa.exe", "new program");
                zip.AddEntry("Lib/a.txt", "new lib");
                zip.Save(zipFile);
            }
            // The exact bytes that get signed, kept so they can be put back after the tampered
            // round.
            byte[] signedZip = File.ReadAllBytes(zipFile);
            string download = Path.Combine(root, "Downloads", "update.zip");
            string extract = Path.Combine(root, "QuaviRa");

            using (RSA key = RSA.Create())
            {
                // The signature is SHA-256 with PKCS#1 v1.5 padding over the whole archive, stored
                // base64 in the XML. The asserted true shows this role string accepts value "1".
                WriteUpdateXml("1.1.0.0", "0.0.0.0.0.0", Convert.ToBase64String(key.SignData(signedZip, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)));
                XMLManager cfg = await CheckForUpdate("1.0.0.0", "1", Assert.True);

                // An archive other than the signed one is not extracted.
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddEntry("QuaviRa.exe", "other program");
                    zip.Save(zipFile);
                }
                await FileDownloader.DownloadFile(url + "update.zip", download);
                // ToXmlString(false) exports only the public parameters. A mismatch must throw
                // InvalidDataException, and the next assert shows it is raised before the target
                // folder is created.
                Assert.Throws<InvalidDataException>(() => ZipFileExtractor.Extract(download, extract, cfg.UpdatedFilesSignature, key.ToXmlString(false)));
                Assert.False(Directory.Exists(extract));

                // Restoring the signed bytes and downloading again overwrites the rejected copy at
                // the same path.
                File.WriteAllBytes(zipFile, signedZip);
                await FileDownloader.DownloadFile(url + "update.zip", download);
                ZipFileExtractor.Extract(download, extract, cfg.UpdatedFilesSignature, key.ToXmlString(false));
            }
            // Entry names with a slash are extracted into subfolders, so "Lib/a.txt" lands in
            // extract/Lib.
            Assert.Equal("new program", File.ReadAllText(Path.Combine(extract, "QuaviRa.exe")));
            Assert.Equal("new lib", File.ReadAllText(Path.Combine(extract, "Lib", "a.txt")));

            // AppManager.SetSetting's write (it needs an entry assembly, which the test host lacks) on a copy of 004's App.config
            string config = Path.Combine(root, "SoftwareUpdater.exe.config");
            // Climbs four levels from the test output folder to the project's App.config and works
            // on a copy, so the project file stays untouched.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../SoftwareUpdater/App.config"), config);
            XMLHelper helper = new XMLHelper(config, false);
            helper.SetValue2(null, AppManager.local_version, "1.1.0.0");
            // Without Save nothing reaches disk; a separate XmlDocument rereads the file, so the
            // check sees what was written, not the helper's memory.
            helper.Save();
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            Assert.Equal("1.1.0.0", doc.SelectSingleNode("//appSettings/add[@key='local_version']/@value").Value);
        }

        /// <summary>
        /// The first field of a rule picks the comparison and the next fields are operands; the
        /// inline labels name the kinds. The bounds are strict: "2.3.7" rejects both 3 and 7, "3.4"
        /// rejects 4 and "4.4" rejects 4. A two-field rule and an empty one accept anything.
        /// </summary>
        [Fact]
        public void RoleManager_RuleBranches()
        {
            Assert.True(new RoleManager("1.5.0.0.0.0").IsApplayRole("5"));    // EQUAL
            Assert.False(new RoleManager("1.5.0.0.0.0").IsApplayRole("4"));
            Assert.True(new RoleManager("2.3.7.0.0.0").IsApplayRole("5"));    // BETWEEN, bounds excluded
            Assert.False(new RoleManager("2.3.7.0.0.0").IsApplayRole("3"));
            Assert.False(new RoleManager("2.3.7.0.0.0").IsApplayRole("7"));
            Assert.True(new RoleManager("3.4.0.0.0.0").IsApplayRole("5"));    // GREATER_THAN
            Assert.False(new RoleManager("3.4.0.0.0.0").IsApplayRole("4"));
            Assert.True(new RoleManager("4.4.0.0.0.0").IsApplayRole("3"));    // SMALLER_THAN
            Assert.False(new RoleManager("4.4.0.0.0.0").IsApplayRole("4"));
            Assert.True(new RoleManager("1.5").IsApplayRole("9"));            // malformed: always
            Assert.True(new RoleManager("").IsApplayRole("9"));
        }
    }
}
