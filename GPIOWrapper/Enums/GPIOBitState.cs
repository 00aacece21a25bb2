/*
 * Two direction choices for a GPIO bit: Input (0) and Output (1).
 */
namespace GPIOWrapper.Enums
{
    public enum GPIOBitState
    {
        Input,
        Output
    }
}
