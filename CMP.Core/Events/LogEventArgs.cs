/*
 * Carries one log message to subscribers of DebugLogHelper.LogHandler.
 */
using System;

namespace CMP.Core.Events
{
    public class LogEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
