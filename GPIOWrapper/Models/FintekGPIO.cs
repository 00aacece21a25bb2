namespace GPIOWrapper.Models
{
    using GPIOWrapper.Enums;
    using GPIOWrapper.Helpers;
    using GPIOWrapper.Interfaces;

    /// <summary>
    /// Drives the Fintek Super I/O through the vendor driver; port n's registers start at 0x80 + 0x10 * n:
    /// output enable, then output value (+1), then input status (+2).
    /// </summary>
    internal class FintekGPIO : IGPIO
    {
        public GPIOPort ActivePort => GPIOPort.GPIO_6;

        public bool IsOpen { get; private set; }

        public bool Init()
        {
            try
            {
                // A zero IC id counts as "no chip found"; a missing driver is seen through the catch.
                NativMethods.Fintek_GetNowIcId(out uint icid);
                if (icid != 0) IsOpen = true;
            }
            catch { }

            return IsOpen;
        }

        public int Read(int address)
        {
            NativMethods.Fintek_ReadGPIO(address, out int value);
            return value;
        }

        public int ReadPortInputValue(GPIOPort port)
        {
            return this.Read(PortAddress(port) + 2);
        }

        public void Stop()
        {
            IsOpen = false;
        }

        public void Write(int address, int value)
        {
            NativMethods.Fintek_WriteGPIO(address, value);
        }

        public void WritePortState(GPIOPort port, int state)
        {
            this.Write(PortAddress(port), state);
        }

        public void WritePortValue(GPIOPort port, int value)
        {
            this.Write(PortAddress(port) + 1, value);
        }

        private int PortAddress(GPIOPort port)
        {
            return 0x80 + (0x10 * (int)port);
        }
    }
}
