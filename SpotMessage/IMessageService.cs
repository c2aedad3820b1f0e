using System;

namespace SpotMessage
{
    /// <summary>
    /// The broker connection: receives what is addressed to Source and sends text to an address.
    /// </summary>
    public interface IMessageService
    {
        event EventHandler<Message> MessageReceived;
        event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged;

        string Source { get; set; }
        StatusType Status { get; }

        void InitAsClient(string uuid, string spotReference);
        void ResetAsClient(string uuid, string spotReference);
        void Send(string destination, string body);
    }
}
