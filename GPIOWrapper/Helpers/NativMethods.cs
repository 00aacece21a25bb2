/*
 * Declares P/Invoke entry points into Fintek.dll (chip ID query and LPC GPIO read and write) and
 * ITEioRW.dll (single-byte I/O port read and write plus a driver-open call). With SetLastError
 * set, callers can fetch the Win32 error through Marshal.GetLastWin32Error after each call.
 */
namespace GPIOWrapper.Helpers
{
    using System.Runtime.InteropServices;

    internal static class NativMethods
    {
        [DllImport("Fintek.dll", EntryPoint = "GetNowICID", SetLastError = true)]
        internal static extern int Fintek_GetNowIcId(out uint icid);

        [DllImport("Fintek.dll", EntryPoint = "GPIO_LPC_R", SetLastError = true)]
        internal static extern int Fintek_ReadGPIO(int addres, out int value);

        [DllImport("Fintek.dll", EntryPoint = "GPIO_LPC_W", SetLastError = true)]
        internal static extern int Fintek_WriteGPIO(int addres, int value);

        /// <summary>
        /// Shared by every caller in the process; once true, ITE_DriveOpen returns at once without
        /// calling the driver again.
        /// </summary>
        private static bool IteDriveOpened = false;

        [DllImport("ITEioRW.dll", EntryPoint = "ReadIoPortByte", SetLastError = true)]
        internal static extern byte ITE_ReadIoPortByte(int addres);

        [DllImport("ITEioRW.dll", EntryPoint = "WriteIoPortByte", SetLastError = true)]
        internal static extern void ITE_WriteIoPortByte(int addres, byte value);

        [DllImport("ITEioRW.dll", EntryPoint = "ITEDrvopen", SetLastError = true)]
        private static extern bool ITEDriveOpen();

        internal static bool ITE_DriveOpen()
        {
            if (IteDriveOpened) return true;
            try
            {
                // A driver that refuses to open (e.g. without admin rights) is not remembered as
                // opened, so the next call tries again.
                IteDriveOpened = ITEDriveOpen();
                return IteDriveOpened;
            }
            catch { }
            // Reached when ITEDriveOpen throws, for example when ITEioRW.dll or its entry point
            // cannot be loaded.
            return false;
        }
    }
}
