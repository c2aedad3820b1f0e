/*
 * Records that a call was launched (CallLaunched) and reports whether any was (AnyCallLaunched).
 */
namespace SpotClientApp
{
    public interface ISpotPreferences
    {
        bool AnyCallLaunched();
        void CallLaunched();
    }
}
