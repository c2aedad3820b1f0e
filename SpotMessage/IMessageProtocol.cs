namespace SpotMessage
{
    /// <summary>
    /// The commands an app sends to a spot; each goes from source to the spot reference.
    /// </summary>
    public interface IMessageProtocol
    {
        string CurrentAppVersion { get; set; }

        void Connect(string source, string spotReference, string token);
        void Disconnect(string source, string spotReference);
        void SendS4BCredentials(string source, string spotReference, string user, byte[] password);
        void Launch(string source, string spotReference, string command);
        void DeviceLost(string source, string spotReference);
        void KeepAlive(string source, string spotReference);
    }
}
