/*
 * Carries a permission request's code, the permissions asked for and their matching grant results.
 */
using Android.Content.PM;

namespace SpotClientApp.Droid.AndroidSystem
{
    public class RequestPermissionsResultArgs
    {
        public int RequestCode { get; set; }

        public string[] Permissions { get; set; }

        public Permission[] GrantResults { get; set; }
    }
}
