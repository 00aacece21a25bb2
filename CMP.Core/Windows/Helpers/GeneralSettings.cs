/*
 * Holds the general settings serialized as one JSON value. Properties with initializers keep those
 * values when a stored JSON lacks their key; the others default to false, 0 or the enum's zero
 * value.
 */
using CMP.Core.Enums;
using CMP.Core.Windows.Enums;

namespace CMP.Core.Windows.Helpers
{
    /// <summary>
    /// The general settings, stored as JSON under SettingOption.CMP_GENERAL_SETTINGS.
    /// </summary>
    public class GeneralSettings
    {
        public bool ShowLogWindow { get; set; }
        /// <summary>
        /// A relative path, resolved against the process's working directory when used as a path.
        /// </summary>
        public string ProjectsDirectory { get; set; } = "Projects";
        public int MaxCamerasCount { get; set; } = 8;
        public int MaxImageWidth { get; set; }
        public int MaxImageHeight { get; set; }
        public bool SelectGoodReferanceInDefineMode { get; set; }
        public bool SelectGoodReferanceInComparisonMode { get; set; }
        public bool DoubleCheckLink { get; set; }
        public ReferanceSelectionMethod ReferanceSelectionMethod { get; set; }
        public int MaxTrainingImagesInScene { get; set; } = 50;
        public bool EnableMultiComparing { get; set; }
        /// <summary>
        /// With EnableMultiComparing, compare this many times, waiting MultiComparingIterationDelay
        /// between runs.
        /// </summary>
        public int MultiComparingIterations { get; set; } = 1;
        public int MultiComparingIterationDelay { get; set; } = 100;
        public bool DrawOnlyErrorShapesOnResult { get; set; }
        public bool SaveComparisonImagesWorkingMode { get; set; }
        public string CapturedImagesFolderPath { get; set; } = "CapturedImages";
        public SaveType SaveComparisonImagesType { get; set; }
        public bool ShowTrainDialogAtProductionMode { get; set; }
        public bool CountErrorsComparisons { get; set; }
        /// <summary>
        /// Compared by frmBase.AllowAccess with the MD5 lower-case hex of the typed password; the
        /// empty default lets every check pass.
        /// </summary>
        public bool PlaySound { get; set; } = true;
        /// <summary>
        /// MD5 hex; empty: no password.
        /// </summary>
        public string AdminPassword { get; set; } = "";
    }
}
