/*
 * Send data carrying only whether standby mode is on.
 */
using CMP.Core.Windows.Communication.Interfaces;

namespace CMP.Core.Windows.Communication.Models
{
    public class StandbySendData : ISendData
    {
        public bool StandbyMode { get; set; }
    }
}
