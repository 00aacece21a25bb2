using System;
using CMP.Core.Events;

namespace CMP.Core.Windows.Forms
{
    /// <summary>
    /// One log window, shown on the first AppendLog.
    /// </summary>
    public class dlgLogView : dlgBase
    {
        public static void AppendLog(LogEventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
