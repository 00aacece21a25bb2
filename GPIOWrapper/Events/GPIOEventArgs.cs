/*
 * Carries one port, bit and level for a GPIO event; all three are fixed at construction.
 */
namespace GPIOWrapper.Events
{
    using GPIOWrapper.Enums;
    using System;

    public class GPIOEventArgs : EventArgs
    {
        public GPIOPort Port { get; }

        public GPIOBit Bit { get; }

        public GPIOBitValue Value { get; }

        public GPIOEventArgs(GPIOPort port, GPIOBit bit, GPIOBitValue value)
        {
            Port = port;
            Bit = bit;
            Value = value;
        }

        public override string ToString()
        {
            // Example: GPIO_6, Bit_3 and HIGH give "GPIO_6/Bit_3 (HIGH)".
            return Port.ToString() + '/' + Bit.ToString() + " (" + Value.ToString() + ')';
        }
    }
}
