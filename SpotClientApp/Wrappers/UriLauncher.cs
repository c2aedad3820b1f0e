/*
 * Opens a URI with the Xamarin.Essentials Launcher behind the IUriLauncher interface.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace SpotClientApp.Wrappers
{
    class UriLauncher : IUriLauncher
    {
        public Task OpenAsync(Uri uri)
        {
            return Launcher.OpenAsync(uri);
        }
    }
}
