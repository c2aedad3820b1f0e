/*
 * Exposes the runtime platform name string behind an interface.
 */
namespace SpotClientApp.Wrappers
{
    public interface IDevice
    {
        string RuntimePlatform { get; }
    }
}
