/*
 * Passes error messages and exception texts to LogHandler subscribers with a null sender; when
 * nobody is subscribed the message is dropped.
 */
using System;
using CMP.Core.Events;

namespace CMP.Core.Helpers
{
    public static class DebugLogHelper
    {
        public static event EventHandler<LogEventArgs> LogHandler;

        public static void LogError(string message)
        {
            LogHandler?.Invoke(null, new LogEventArgs() { Message = message });
        }

        public static void LogException(Exception ex)
        {
            LogHandler?.Invoke(null, new LogEventArgs() { Message = ex?.ToString() });
        }
    }
}
