/*
 * Opens a URI asynchronously behind an interface; callers await the returned task.
 */
using System;
using System.Threading.Tasks;

namespace SpotClientApp.Wrappers
{
    public interface IUriLauncher
    {
        Task OpenAsync(Uri uri);
    }
}
