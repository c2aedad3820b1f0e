using Xamarin.Essentials;

namespace SpotClientApp
{
    /// <summary>
    /// Keeps in the app's preferences whether a call has ever been launched.
    /// </summary>
    public class SpotPreferences : ISpotPreferences
    {
        private const string CallLaunchedKey = "CallLaunched";

        public bool AnyCallLaunched() => Preferences.Get(CallLaunchedKey, false);

        public void CallLaunched() => Preferences.Set(CallLaunchedKey, true);
    }
}
