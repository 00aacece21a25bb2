/*
 * The bit of a GPIOPortPanel that was clicked, and its state then.
 */
using System;

namespace CMP.Core.Windows.Controls
{
    public class BitEventArgs : EventArgs
    {
        public int BitIndex { get; set; }
        public GPIOBitPanelState CurrentBitState { get; set; }
    }
}
