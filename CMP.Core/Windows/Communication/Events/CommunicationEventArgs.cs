/*
 * Event data for one communication event. Type says which kind it is. The file name, role and
 * message carry its details, and the GPIO state region carries the raw port byte, the mode flags,
 * the mould step and the pass and reject counters.
 */
using System;
using CMP.Core.Windows.Communication.Enums;
using CMP.Core.Windows.Models;

namespace CMP.Core.Windows.Communication.Events
{
    public class CommunicationEventArgs : EventArgs
    {
        public CommunicationEventType Type { get; set; }
        public string FileName { get; set; }
        public CMPRole Role { get; set; }
        public string Message { get; set; }

        #region GPIO state

        /// <summary>
        /// The port byte.
        /// </summary>
        public byte GPIOState { get; set; }
        public bool RobotMode { get; set; }
        public bool Alarm { get; set; }
        public bool Reject { get; set; }
        public bool Standby { get; set; }
        public bool MaintenanceMode { get; set; }
        /// <summary>
        /// 0 waiting, 1 comparing, 2 passed, 3 rejected.
        /// </summary>
        public int MoldStep { get; set; }
        public int PassCount { get; set; }
        public int RejectCount { get; set; }

        #endregion
    }
}
