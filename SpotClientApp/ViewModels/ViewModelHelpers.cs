/*
 * Event-argument types: one carries a spot service event type, and the other carries an error code
 * with a description for developers.
 */
namespace SpotClientApp.ViewModels
{
    using System;

    public class SpotServiceEventArgs : EventArgs
    {
        public SpotServiceEventType Type { get; set; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorCodes Code { get; set; }
        public string DevDescription { get; set; }
    }
}
