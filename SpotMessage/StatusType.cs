/*
 * The two states a broker connection reports; RabbitService starts in Disconnected.
 */
namespace SpotMessage
{
    public enum StatusType
    {
        Disconnected,
        Connected
    }
}
