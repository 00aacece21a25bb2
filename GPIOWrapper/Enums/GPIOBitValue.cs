/*
 * Logic level of a GPIO bit, with LOW as 0 and HIGH as 1.
 */
namespace GPIOWrapper.Enums
{
    public enum GPIOBitValue
    {
        LOW = 0,
        HIGH = 1
    }
}
