/*
 * On construction, the window fetches an update description over HTTP and compares its version
 * with the locally stored one. When they differ and the role check passes, it downloads an
 * archive, extracts it with the described signature and a public key, stores the new version and
 * deletes the archive. Whatever happens there, it then launches the configured program and closes
 * itself. Each stage writes a status to lblInfo and pauses one second so it can be read, and
 * relative AppManager paths are resolved against the running assembly's directory.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using Path = System.IO.Path;
using System.Reflection;
using Updater.Busineslogic;

namespace SoftwareUpdater
{
    public enum WindowProperty
    {
        LABELTEXT,
        WINDOWCLOSE,
        STARTPROCCES
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // run is async void and returns to here at its first await, so construction finishes
            // while the update keeps running on the UI thread.
            Start();
        }

        private void Start()
        {
            run();
        }

        /// <summary>
        /// Two separate try blocks mean a failure in the update stage only shows its message and
        /// still falls through to launching the program.
        /// </summary>
        private async void run()
        {
            string baseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            try
            {

                string downloadFilesPath = "";
                if (Path.IsPathRooted(AppManager.DownloadedFilesPath))
                {
                    downloadFilesPath = AppManager.DownloadedFilesPath;
                }
                else
                {
                    downloadFilesPath = Path.Combine(baseDir, AppManager.DownloadedFilesPath);
                }

                string extractDirectory = "";
                if (Path.IsPathRooted(AppManager.ExtractFolderPath))
                {
                    extractDirectory = AppManager.ExtractFolderPath;
                }
                else
                {
                    extractDirectory = Path.Combine(baseDir, AppManager.ExtractFolderPath);
                }

                lblInfo.Content = "LOADING...";
                await Task.Delay(1000);

                HttpFileReader fileReader = new HttpFileReader(AppManager.HttpUpdateXMLFilePath);

                var fileData = await fileReader.ReadFileContent();
                XMLManager cfg = new XMLManager(fileData, true);

                RoleManager roleManager = new RoleManager()
                {
                    Role = cfg.UpdateRole
                };

                // Any difference in the version string, not only a higher one, triggers the
                // update, and only if the role check on the update value also passes.
                if (cfg.UpdatedVersion != AppManager.LocalVersion && roleManager.IsApplayRole(AppManager.UpdateValue))
                {
                    // With a blank download path nothing is fetched, and an archive already
                    // sitting at downloadFilesPath, if any, is used instead.
                    if (cfg.UpdatedFilesHttpPath.Trim() != string.Empty)
                    {
                        lblInfo.Content = "Downloading files...";

                        await FileDownloader.DownloadFile(cfg.UpdatedFilesHttpPath, downloadFilesPath);

                    }

                    if (File.Exists(downloadFilesPath))
                    {
                        lblInfo.Content = "Extracting files...";
                        ZipFileExtractor.Extract(downloadFilesPath, extractDirectory, cfg.UpdatedFilesSignature, AppManager.UpdatePublicKey);
                    }

                    // The new version is stored even when no archive was found to extract.
                    AppManager.SetSetting(AppManager.local_version, cfg.UpdatedVersion);

                    // A failed delete is swallowed so the update still reports success.
                    try
                    {
                        if (File.Exists(downloadFilesPath))
                        {
                            File.Delete(downloadFilesPath);
                        }

                    } catch (Exception ex) { }

                    lblInfo.Content = "UPDATED.";
                    await Task.Delay(1000);
                }
                else
                {
                    lblInfo.Content = "You have last version.";
                    await Task.Delay(1000);
                }

            }
            catch(Exception ex)
            {
                this.lblInfo.Content = ex.Message;
                await Task.Delay(1000);
            }
            
            try
            {

                string startProgramPath = "";
                if (Path.IsPathRooted(AppManager.StartProgramPath))
                {
                    startProgramPath = AppManager.StartProgramPath;
                }
                else
                {
                    startProgramPath = Path.Combine(baseDir, AppManager.StartProgramPath);
                }

                // StartProcess returns false only for a missing file; exceptions from
                // Process.Start are caught below.
                if (!this.StartProcess(startProgramPath))
                {
                    this.lblInfo.Content = "Wrong exe file path.";
                    await Task.Delay(1000);
                }

            }
            catch (Exception ex)
            {
                this.lblInfo.Content = ex.Message;
                await Task.Delay(1000);
            }

            // Reached on every path, including both error branches, so the window always closes
            // after one pass.
            this.Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The working directory is set to the program's own folder, so relative paths it uses
        /// resolve there rather than in the updater's folder.
        /// </summary>
        private bool StartProcess(string exePath)
        {
            if (!File.Exists(exePath))
            {
                return false;
            }
            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo()
            {
                FileName = exePath,
                WorkingDirectory = Path.GetDirectoryName(exePath)
            };
            System.Diagnostics.Process.Start(procInfo);

            return true;
        }
    }
}
