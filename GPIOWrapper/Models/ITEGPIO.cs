/*
 * Drives GPIO pins through an index/data register pair: a register index is written to Base_addr,
 * then its value is read or written at Base_addr + 1, using the single-byte port calls in
 * NativMethods. Init must run first: it opens the driver, reads a 16-bit chip ID, possibly moving
 * Base_addr from 0x2E to 0x4E, and reads the GPIO base address from logical device 7. Port reads
 * and writes go to GPIO_addr plus the port number, while WritePortState goes through the register
 * pair.
 */
namespace GPIOWrapper.Models
{
    using GPIOWrapper.Enums;
    using GPIOWrapper.Helpers;
    using GPIOWrapper.Interfaces;
    using System;

    internal class ITEGPIO : IGPIO
    {
        /// <summary>
        /// Starts at 0x2E; ChipCheck may move it to 0x4E, and every later register access uses the
        /// final value.
        /// </summary>
        private int Base_addr = 0x2E;

        /// <summary>
        /// Built from registers 0x62 (high byte) and 0x63 (low byte) of logical device 7; zero
        /// until GPIOAddress runs.
        /// </summary>
        private int GPIO_addr;

        private int GPIO_ChipID;

        /// <summary>
        /// Fixed at GPIO_6 whatever chip is detected.
        /// </summary>
        public GPIOPort ActivePort => GPIOPort.GPIO_6;

        public bool IsOpen { get; private set; }

        public bool Init()
        {
            try
            {
                // The driver must be open before any port access below; if it is not, IsOpen stays
                // false.
                if (!NativMethods.ITE_DriveOpen()) return IsOpen;
                this.ChipCheck();
                this.GPIOAddress();
                // A zero chip ID or base address leaves IsOpen false, and so does an exception
                // from the native calls, which is swallowed.
                if (GPIO_ChipID > 0 && GPIO_addr > 0) IsOpen = true;
            }
            catch { }

            return IsOpen;
        }

        public int Read(int address)
        {
            return NativMethods.ITE_ReadIoPortByte(address);
        }

        public int ReadPortInputValue(GPIOPort port)
        {
            // Example: with GPIO_addr 0xA00, GPIO_6 reads port 0xA06; the result is one byte, 0 to
            // 255.
            int addr = this.GPIO_addr + (int)port;
            return this.Read(addr);
        }

        public void Stop()
        {
            // Only clears the flag; the driver stays open, and Read and Write do not check IsOpen.
            if (!IsOpen) return;
            else IsOpen = false;
        }

        public void Write(int address, int value)
        {
            // In the default unchecked context only the low 8 bits reach the port, so 0x1FF writes
            // 0xFF.
            NativMethods.ITE_WriteIoPortByte(address, (Byte)value);
        }

        public void WritePortState(GPIOPort port, int state)
        {
            var newport = (int)port;

            // Sets enable register 0xC0 + port to 0xFF before writing state register 200 + port;
            // for GPIO_6 these are 0xC6 and 206 (0xCE).
            this.SetGPIO_enable(newport);

            this.ChangeLDN(7);
            this.Write(Base_addr, 200 + newport);
            this.Read(Base_addr + 1);
            this.Write(Base_addr, 200 + newport);
            this.Write(Base_addr + 1, state);
        }

        public void WritePortValue(GPIOPort port, int value)
        {
            int addr = this.GPIO_addr + (int)port;
            this.Write(addr, value);
        }

        private void EnterPnp()
        {
            // At Base_addr 0x2E the sequence is 0x87, 0x01, 0x55, 0x55; at any other address the
            // last byte is 170 (0xAA).
            int fourthKeyByte = (this.Base_addr == 0x2E) ? 0x55 : 170;
            this.Write(this.Base_addr, 0x87);
            this.Write(this.Base_addr, 1);
            this.Write(this.Base_addr, 0x55);
            this.Write(this.Base_addr, fourthKeyByte);
        }

        private void Get_LDN_BaseAddr(int LDN_Input, out int MSB, out int LSB)
        {
            this.EnterPnp();
            this.Write(this.Base_addr, 7);
            this.Write(this.Base_addr + 1, LDN_Input);
            this.Write(this.Base_addr, 0x62);
            MSB = this.Read(this.Base_addr + 1);
            this.Write(this.Base_addr, 0x63);
            LSB = this.Read(this.Base_addr + 1);
        }

        private void Get_ChipID(out int MSB, out int LSB)
        {
            this.EnterPnp();
            this.Write(this.Base_addr, 0x20);
            MSB = this.Read(this.Base_addr + 1);
            this.Write(this.Base_addr, 0x21);
            LSB = this.Read(this.Base_addr + 1);
        }

        private void ChipCheck()
        {
            Get_ChipID(out int msb, out int lsb);
            // Example: msb 0x87 and lsb 0x28 give 0x8728, whose top 12 bits 0x872 appear in the
            // list below.
            this.GPIO_ChipID = (msb * 256) + lsb;
            // An ID matching none of these 12-bit prefixes and without high byte 0x86 makes the
            // code read again at 0x4E, and that second value is kept without checking it against
            // the list.
            if (
                (this.GPIO_ChipID >> 4) != 0x872 &&
                (this.GPIO_ChipID >> 4) != 0x873 &&
                (this.GPIO_ChipID >> 4) != 0x877 &&
                (this.GPIO_ChipID >> 4) != 0x878 &&
                (this.GPIO_ChipID >> 8) != 0x86 &&
                (this.GPIO_ChipID >> 4) != 0x870 &&
                (this.GPIO_ChipID >> 4) != 0x871 &&
                (this.GPIO_ChipID >> 4) != 0x875)
            {
                this.Base_addr = 0x4E;
                this.Get_ChipID(out msb, out lsb);
            }
            this.GPIO_ChipID = (msb * 0x100) + lsb;
            // Because 0x876 is not in the list above, msb and lsb here always come from the read
            // at 0x4E; a match reads the ID from 0x4E once more.
            if ((this.GPIO_ChipID >> 4) == 0x876)
            {
                this.Base_addr = 0x4E;
                this.Get_ChipID(out msb, out lsb);
                this.GPIO_ChipID = (msb * 0x100) + lsb;
            }
        }

        private void GPIOAddress()
        {
            this.Get_LDN_BaseAddr(7, out int msb, out int lsb);
            // Example: msb 0x0A and lsb 0x00 give GPIO_addr 0xA00.
            this.GPIO_addr = (msb * 0x100) + lsb;
        }

        private void SetGPIO_enable(int Index)
        {
            this.ChangeLDN(7);
            this.Write(this.Base_addr, 0xC0 + Index);
            this.Read(this.Base_addr + 1);
            this.Write(this.Base_addr, 0xC0 + Index);
            this.Write(this.Base_addr + 1, 0xff);
        }

        private void ChangeLDN(int LDN)
        {
            // Each selection sends the entry sequence again, so it does not rely on any earlier
            // register access.
            this.EnterPnp();
            this.Write(this.Base_addr, 7);
            this.Write(this.Base_addr + 1, LDN);
        }
    }
}
