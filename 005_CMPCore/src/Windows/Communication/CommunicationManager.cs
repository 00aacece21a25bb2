using System;
using CMP.Core.Windows.Communication.Events;
using CMP.Core.Windows.Communication.Interfaces;

namespace CMP.Core.Windows.Communication
{
    /// <summary>
    /// The channel to the robot (TCP on 127.0.0.1) or the moulding machine (GPIO). CommunicationHandler is raised on
    /// the channel's thread.
    /// </summary>
    public static class CommunicationManager
    {
        public static event EventHandler<CommunicationEventArgs> CommunicationHandler;

        /// <summary>
        /// Stored as JSON under SettingOption.CMP_COMMUNICATION_SETTINGS.
        /// </summary>
        public static CommunicationSettings Settings => throw new NotImplementedException();

        /// <summary>
        /// Starts the configured channel: true when it runs (None: true).
        /// </summary>
        public static bool Start()
        {
            throw new NotImplementedException();
        }

        public static void Stop()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Clears busy (TCP: sends READY; GPIO: MoldStep back to 0).
        /// </summary>
        public static void Free()
        {
            throw new NotImplementedException();
        }

        public static void ExternalBusy()
        {
            throw new NotImplementedException();
        }

        public static void Send(ISendData data)
        {
            throw new NotImplementedException();
        }
    }
}
