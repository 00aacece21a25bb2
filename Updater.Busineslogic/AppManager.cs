/*
 * Exposes the updater's appSettings entries and lets one be rewritten in place. Each property
 * reads ConfigurationManager.AppSettings at call time, so it returns null when the key is absent.
 * SetSetting edits the running program's .config file on disk through XMLHelper, then refreshes
 * the cached section.
 */
using System.Configuration;
using System.Reflection;

namespace Updater.Busineslogic
{
   public static class AppManager
    {
        #region Const

        /// <summary>
        /// These are the key attribute names of the config file's add elements; the getters below
        /// use them, and callers pass them to GetSetting and SetSetting.
        /// </summary>
        public const string http_update_xml_file_path = "http_update_xml_file_path";
        public const string download_file_path = "download_file_path";
        public const string start_program_path = "start_program_path";
        public const string local_version = "local_version";
        public const string local_Extract_folder_path = "local_Extract_folder_path";
        public const string applay_update_value = "applay_update_value";
        public const string update_public_key = "update_public_key";
        #endregion

        #region Method
        public static string HttpUpdateXMLFilePath
        { get { return ConfigurationManager.AppSettings[http_update_xml_file_path]; } }

        public static string DownloadedFilesPath
        { get { return ConfigurationManager.AppSettings[download_file_path]; } }

        public static string StartProgramPath
        { get { return ConfigurationManager.AppSettings[start_program_path]; } }

        public static string LocalVersion
        { get { return ConfigurationManager.AppSettings[local_version]; } }

        public static string ExtractFolderPath
        { get { return ConfigurationManager.AppSettings[local_Extract_folder_path]; } }

        public static string UpdateValue
        { get { return ConfigurationManager.AppSettings[applay_update_value]; } }

        public static string UpdatePublicKey
        { get { return ConfigurationManager.AppSettings[update_public_key]; } }

        public static string GetSetting(string key)
        { return ConfigurationManager.AppSettings[key]; }
        public static void SetSetting(string key, string value)
        {
            XMLHelper helper = new XMLHelper(Assembly.GetEntryAssembly().Location + ".config", false);
            // Passing null makes SetValue2 search the whole document recursively, so it updates
            // matching key attributes at any depth; a key not already present is not added.
            helper.SetValue2(null, key, value);
            helper.Save();
            // Without this refresh, AppSettings keeps returning the values it cached before the
            // file was saved.
            ConfigurationManager.RefreshSection("appSettings");
        }

        #endregion
    }
}
