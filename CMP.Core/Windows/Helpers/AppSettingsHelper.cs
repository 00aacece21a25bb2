/*
 * Keeps named string settings in one JSON object file. Each Get reads and parses the whole file,
 * and each Set reads it, changes one key and rewrites it.
 */
using System.Collections.Generic;
using CMP.Core.Helpers;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// settings.json: SettingOption name -> string, read on every Get and rewritten on every Set.
    /// </summary>
    public static class AppSettingsHelper
    {
        private const string SETTINGS_FILE = "settings.json";
        private static readonly object sync = new object();

        public static void Set(SettingOption option, string value)
        {
            // The lock keeps the read, change and write of one Set from interleaving with another
            // Set or Get in this process.
            lock (sync)
            {
                var settings = ReadSettings();
                settings[option.ToString()] = value;
                FileHelper.WriteFileContent(SETTINGS_FILE, settings.ToJson());
            }
        }

        public static string Get(SettingOption option, string defaultValue)
        {
            lock (sync)
            {
                // A key that is absent returns defaultValue; a stored empty string is returned as
                // is.
                return ReadSettings().TryGetValue(option.ToString(), out var value) ? value : defaultValue;
            }
        }

        private static Dictionary<string, string> ReadSettings()
        {
            // A null from deserialization, such as a file holding JSON null, becomes an empty
            // dictionary, so callers never get null.
            return FileHelper.ReadFileContent(SETTINGS_FILE, "{}").FromJson<Dictionary<string, string>>() ?? new Dictionary<string, string>();
        }
    }
}
