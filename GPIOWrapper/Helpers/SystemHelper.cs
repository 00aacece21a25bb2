/*
 * Chooses the GPIO chip family, keeping the choice per user under HKCU\SOFTWARE\GPIOSettings as
 * the value IC_Type. GetGPIOType reads that value and, only when it is absent, asks through a
 * modal dialog and saves the numeric choice. ClearGPIOSettings deletes the value so the dialog
 * appears on the next call.
 */
namespace GPIOWrapper.Helpers
{
    using GPIOWrapper.Enums;
    using GPIOWrapper.Interfaces;
    using GPIOWrapper.Models;
    using GPIOWrapper.UI;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Windows.Forms;

    public static class SystemHelper
    {
        internal static GPIOType GetGPIOType()
        {
            // Returned when the dialog is cancelled; nothing is saved then, so the dialog appears
            // again on the next call.
            var gpiotype = GPIOType.FINTEK;

            var keyvalue = GetGPIORegKey();
            if (keyvalue != null)
            {
                // Accepts names or numbers, so a stored "2" gives ITE; on failure TryParse sets
                // gpiotype to 0, which is AutoDetect, not FINTEK.
                Enum.TryParse(keyvalue, out gpiotype);
                return gpiotype;
            }
            else
            {
                var frm = new dlgSelectGPIOType();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    gpiotype = frm.GPIOType;
                    SetGPIORegKey(((int)gpiotype).ToString());
                }
            }

            return gpiotype;
        }

        private static string GetGPIORegKey()
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GPIOSettings"))
                {
                    // OpenSubKey returns null for a missing key, so this throws
                    // NullReferenceException, which is caught and turned into null.
                    var keyValue = key.GetValue("IC_Type");
                    if (keyValue != null && !string.IsNullOrEmpty(keyValue.ToString()) && !string.IsNullOrWhiteSpace(keyValue.ToString()))
                        return keyValue.ToString();
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        private static void SetGPIORegKey(string value)
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GPIOSettings"))
                    key.SetValue("IC_Type", value);
            }
            catch (Exception ex)
            {
            }
        }

        public static void ClearGPIOSettings()
        {
            try
            {
                // A missing key or IC_Type value throws here and is ignored.
                using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GPIOSettings", true))
                    key.DeleteValue("IC_Type");
            }
            catch (Exception ex)
            {
            }
        }
    }
}
