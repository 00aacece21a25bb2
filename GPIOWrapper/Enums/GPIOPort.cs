/*
 * Port numbers 0 to 8; ITEGPIO adds the numeric value to its GPIO base address.
 */
namespace GPIOWrapper.Enums
{
    public enum GPIOPort : int
    {
        GPIO_0,
        GPIO_1,
        GPIO_2,
        GPIO_3,
        GPIO_4,
        GPIO_5,
        GPIO_6,
        GPIO_7,
        GPIO_8
    }
}
