/*
 * Carries the connection status that a status-changed event reports.
 */
using System;

namespace SpotMessage
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        public StatusType Status { get; set; }
    }
}
