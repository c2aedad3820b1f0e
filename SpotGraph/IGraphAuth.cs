using SpotGraph.Model;
using System.Threading.Tasks;

namespace SpotGraph
{
    /// <summary>
    /// Tracks access information and performs authentication using OAuth.
    /// </summary>
    public interface IGraphAuth
    {
        /// <summary>
        /// Event that is fired upon sign in
        /// </summary>
        event GraphAuthEventHandler GraphAuthEvent;

        /// <summary>
        /// The access token provided for the auth session.
        /// </summary>
        string Token { get; set; }

        /// <summary>
        /// Sign into the infrastructure to connect to the service.
        /// </summary>
        Task SignIn(SignInType type = SignInType.NORMAL);

        /// <summary>
        /// Sign out from the infrastructure to disconnect.
        /// </summary>
        Task SignOut();
    }
}
