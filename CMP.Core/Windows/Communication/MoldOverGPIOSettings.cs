using CMP.Core.Windows.Extensions;

namespace CMP.Core.Windows.Communication
{
    /// <summary>
    /// Inputs bit 0 Start, 1 Robot mode, 2 Alarm; outputs bit 3 IR LED, 4 Pass, 5 Reject, 6 Standby, 7 Maintenance.
    /// </summary>
    public class MoldOverGPIOSettings
    {
        public string BitText0 { get; set; } = "Start";
        public string BitText1 { get; set; } = "Robot mode";
        public string BitText2 { get; set; } = "Alarm";
        public string BitText3 { get; set; } = "IR LED";
        public string BitText4 { get; set; } = "Pass";
        public string BitText5 { get; set; } = "Reject";
        public string BitText6 { get; set; } = "Standby";
        public string BitText7 { get; set; } = "Maintenance";
        public bool EnableMaintenanceMode { get; set; }
        /// <summary>
        /// MD5 hex of the standby password.
        /// </summary>
        public string StandbyModePsw { get; set; } = "".MD5();
        /// <summary>
        /// The role a rising Start bit compares.
        /// </summary>
        public int CompareRoleNumber { get; set; } = 1;
    }
}
