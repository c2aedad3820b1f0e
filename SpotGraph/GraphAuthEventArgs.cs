/*
 * Carries the new Token value for GraphAuthEvent; it is null after a failed sign-in or a sign-out.
 */
using System;

namespace SpotGraph
{
    public class GraphAuthEventArgs : EventArgs
    {
        public string Token { get; set; }
    }
}
