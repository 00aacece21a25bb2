/*
 * Off or On, the state a GPIOPortPanel bit had when it was clicked.
 */
namespace CMP.Core.Windows.Controls
{
    public enum GPIOBitPanelState
    {
        Off,
        On
    }
}
