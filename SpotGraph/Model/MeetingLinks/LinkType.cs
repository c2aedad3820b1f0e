/*
 * The meeting providers a link can be classified as; Unknown means no provider pattern matched.
 */
namespace SpotGraph.Model.MeetingLinks
{
    public enum LinkType
    {
        Unknown,
        Teams,
        SkypeForBusiness,
        Zoom,
        GoToMeeting,
        BlueJeans,
        Lifesize,
        Webex,
        GoogleMeet,
        Highfive
    }
}
