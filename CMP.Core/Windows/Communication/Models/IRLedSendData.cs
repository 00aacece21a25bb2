/*
 * Send data whose one field, Enable, turns the setting on or off.
 */
using CMP.Core.Windows.Communication.Interfaces;

namespace CMP.Core.Windows.Communication.Models
{
    public class IRLedSendData : ISendData
    {
        public bool Enable { get; set; }
    }
}
