namespace SpotMessage
{
    /// <summary>
    /// One command between an app and a spot, as it travels in JSON. Source is the sender's
    /// address: the app's instance id or the spot's reference.
    /// </summary>
    public class Message
    {
        public string Command { get; set; }
        public string Source { get; set; }
        public string Version { get; set; }
        public string Payload { get; set; }
    }
}
