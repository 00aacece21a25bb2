/*
 * Chip family choice; SystemHelper stores its numeric value in the registry as IC_Type.
 */
namespace GPIOWrapper.Enums
{
    public enum GPIOType
    {
        AutoDetect = 0,
        FINTEK = 1,
        ITE = 2
    }
}
