/*
 * Send data carrying only whether maintenance mode is on.
 */
using CMP.Core.Windows.Communication.Interfaces;

namespace CMP.Core.Windows.Communication.Models
{
    public class MaintenanceModeSendData : ISendData
    {
        public bool MaintenanceMode { get; set; }
    }
}
