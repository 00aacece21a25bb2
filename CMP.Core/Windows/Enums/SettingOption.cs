namespace CMP.Core.Windows.Enums
{
    /// <summary>
    /// The keys of settings.json (AppSettingsHelper).
    /// </summary>
    public enum SettingOption
    {
        LastProjectFilePath,
        CMP_LOG_ROWS,
        CMP_EMAIL_SETTING,
        CMP_GENERAL_SETTINGS,
        CMP_COMMUNICATION_SETTINGS
    }
}
