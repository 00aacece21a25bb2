using CMP.Core.Windows.Communication.Interfaces;

namespace CMP.Core.Windows.Communication.Models
{
    public class ToggleBitSendData : ISendData
    {
        public int BitIndex { get; set; }
        /// <summary>
        /// The bit's state before the toggle.
        /// </summary>
        public bool IsCurrentStateOn { get; set; }
    }
}
