/*
 * Static access to one cached GeneralSettings object. The first read of Settings loads it from
 * AppSettingsHelper; later reads use the cached object, so changes made to the file afterwards are
 * not seen. Most properties only read it. MaxImageWidth and MaxImageHeight also write the whole
 * object back after a change.
 */
using CMP.Core.Enums;
using CMP.Core.Windows.Enums;
using CMP.Core.Windows.Extensions;

namespace CMP.Core.Windows.Helpers
{
    public static class GeneralSettingsHelper
    {
        /// <summary>
        /// Null until the first read of Settings, or until null is assigned to it.
        /// </summary>
        private static GeneralSettings settings;

        /// <summary>
        /// The stored settings object (loaded at first use).
        /// </summary>
        public static GeneralSettings Settings
        {
            get
            {
                // With no stored value the default "" deserializes to null, and a new
                // GeneralSettings with its initializer defaults is used.
                if (settings == null)
                    settings = AppSettingsHelper.Get(SettingOption.CMP_GENERAL_SETTINGS, "").FromJson<GeneralSettings>() ?? new GeneralSettings();
                return settings;
            }
            // Replaces the cached object without writing it; the stored value changes only when
            // Save runs.
            set { settings = value; }
        }

        public static bool ShowLogWindow => Settings.ShowLogWindow;
        public static string ProjectsDirectory => Settings.ProjectsDirectory;
        public static int MaxCamerasCount => Settings.MaxCamerasCount;

        public static int MaxImageWidth
        {
            get { return Settings.MaxImageWidth; }
            // Each set writes at once, so setting both width and height saves the file twice.
            set
            {
                Settings.MaxImageWidth = value;
                Save();
            }
        }

        public static int MaxImageHeight
        {
            get { return Settings.MaxImageHeight; }
            set
            {
                Settings.MaxImageHeight = value;
                Save();
            }
        }

        public static bool SelectGoodReferanceInDefineMode => Settings.SelectGoodReferanceInDefineMode;
        public static bool SelectGoodReferanceInComparisonMode => Settings.SelectGoodReferanceInComparisonMode;
        public static bool DoubleCheckLink => Settings.DoubleCheckLink;
        public static ReferanceSelectionMethod ReferanceSelectionMethod => Settings.ReferanceSelectionMethod;
        public static int MaxTrainingImagesInScene => Settings.MaxTrainingImagesInScene;
        public static bool EnableMultiComparing => Settings.EnableMultiComparing;
        public static int MultiComparingIterations => Settings.MultiComparingIterations;
        public static int MultiComparingIterationDelay => Settings.MultiComparingIterationDelay;
        public static bool DrawOnlyErrorShapesOnResult => Settings.DrawOnlyErrorShapesOnResult;
        public static bool SaveComparisonImagesWorkingMode => Settings.SaveComparisonImagesWorkingMode;
        public static string CapturedImagesFolderPath => Settings.CapturedImagesFolderPath;
        public static SaveType SaveComparisonImagesType => Settings.SaveComparisonImagesType;
        public static bool ShowTrainDialogAtProductionMode => Settings.ShowTrainDialogAtProductionMode;
        public static bool CountErrorsComparisons => Settings.CountErrorsComparisons;
        public static bool PlaySound => Settings.PlaySound;
        public static string AdminPassword => Settings.AdminPassword;

        /// <summary>
        /// Serializes the whole cached object, so other changes made in memory to Settings are
        /// stored here too.
        /// </summary>
        private static void Save()
        {
            AppSettingsHelper.Set(SettingOption.CMP_GENERAL_SETTINGS, Settings.ToJson());
        }
    }
}
