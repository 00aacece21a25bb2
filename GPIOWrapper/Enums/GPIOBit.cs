/*
 * Names bit positions 0 through 7; each member's value equals its position.
 */
namespace GPIOWrapper.Enums
{
    public enum GPIOBit : int
    {
        Bit_0 = 0x0,
        Bit_1 = 0x1,
        Bit_2 = 0x2,
        Bit_3 = 0x3,
        Bit_4 = 0x4,
        Bit_5 = 0x5,
        Bit_6 = 0x6,
        Bit_7 = 0x7
    }
}
