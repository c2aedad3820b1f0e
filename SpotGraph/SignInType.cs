/*
 * The sign-in modes passed to IGraphAuth.SignIn; NORMAL is the default.
 */
namespace SpotGraph
{
    public enum SignInType
    {
        NORMAL = 0,
        ONLY_SILENT = 1,
        ONLY_UI = 2
    }
}
