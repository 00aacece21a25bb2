using System;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// A label, a text box (password characters when asked) and OK/Cancel.
    /// </summary>
    public class dlgGetValue : dlgBase
    {
        /// <summary>
        /// The typed value; null on cancel.
        /// </summary>
        public static string GetValue(string title, string prompt, string defaultValue, bool isPassword)
        {
            throw new NotImplementedException();
        }
    }
}
