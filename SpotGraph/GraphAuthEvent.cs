/*
 * Declares the handler signature for IGraphAuth.GraphAuthEvent, which carries GraphAuthEventArgs.
 */
using SpotGraph.Model;

namespace SpotGraph
{
    public delegate void GraphAuthEventHandler(object sender, GraphAuthEventArgs args);
}
