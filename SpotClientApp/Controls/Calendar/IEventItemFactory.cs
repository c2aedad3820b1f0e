/*
 * Builds an event item from a calendar item, the graph API and a token string.
 */
using SpotGraph;
using SpotGraph.Model;

namespace SpotClientApp.Controls.Calendar
{
    public interface IEventItemFactory
    {
        IEventItem Create(CalendarItem item, IGraphApi graphApi, string token);
    }
}
