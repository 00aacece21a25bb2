using System;
using CMP.Core.Windows.Enums;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// settings.json: SettingOption name -> string.
    /// </summary>
    public static class AppSettingsHelper
    {
        public static void Set(SettingOption option, string value)
        {
            throw new NotImplementedException();
        }

        public static string Get(SettingOption option, string defaultValue)
        {
            throw new NotImplementedException();
        }
    }
}
