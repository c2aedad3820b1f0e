/*
 * Tests MeetingLinksExtractor.Extract on HTML bodies and on plain text. Each provider's URL must
 * be found with its LinkType, and only the Zoom and GoToMeeting cases also carry a native app URI.
 * Outlook's originalsrc attribute yields a second link, and a body without links, or null, yields
 * none.
 */
using System.Linq;
using SpotGraph.Model.MeetingLinks;
using Xunit;

namespace Spot.Tests
{
    public class MeetingLinksTests
    {
        /// <summary>
        /// The Zoom row shows the mapping: meeting 8125551234 and pwd abcDEF become
        /// confno=8125551234 and pwd=abcDEF.
        /// </summary>
        [Theory]
        [InlineData("https://teams.microsoft.com/l/meetup-join/19%3ameeting%7d", LinkType.Teams, "")]
        [InlineData("https://meet.lync.com/company/user/ABC123", LinkType.SkypeForBusiness, "")]
        [InlineData("https://us02web.zoom.us/j/8125551234?pwd=abcDEF", LinkType.Zoom, "zoommtg://zoom.us/join?action=join&confno=8125551234&pwd=abcDEF")]
        [InlineData("https://global.gotomeeting.com/join/123456789", LinkType.GoToMeeting, "gotomeeting://SALaunch?Action=Join&MeetingID=123456789")]
        [InlineData("https://bluejeans.com/1234567", LinkType.BlueJeans, "")]
        [InlineData("https://company.webex.com/meet/jane.doe", LinkType.Webex, "")]
        [InlineData("https://meet.google.com/abc-defg-hij", LinkType.GoogleMeet, "")]
        [InlineData("https://call.lifesizecloud.com/123456", LinkType.Lifesize, "")]
        [InlineData("https://example.com/agenda", LinkType.Unknown, "")]
        public void EachKnownLinkIsFoundInAnHtmlBodyAndInPlainText(string url, LinkType type, string meetingUri)
        {
            var extractor = new MeetingLinksExtractor();

            var fromHtml = extractor.Extract($"<html><body><p>Join:</p><a href=\"{url}\">join</a></body></html>");
            var fromText = extractor.Extract($"Join the meeting: {url} ; thanks");

            // The HTML form must give exactly one link equal in type, URL and URI; plain text,
            // where a space and ";" follow the URL, is checked for type only.
            Assert.Equal(new MeetingLink(type, url, meetingUri), Assert.Single(fromHtml));
            Assert.Equal(type, Assert.Single(fromText).Type);
        }

        [Fact]
        public void OutlookOriginalSourceIsReadAndABodyWithoutLinksGivesNone()
        {
            var extractor = new MeetingLinksExtractor();

            var links = extractor.Extract("<div><a href=\"https://safelinks.example/x\" originalsrc=\"https://meet.google.com/abc-defg-hij\">x</a></div>");

            // The href link comes first as Unknown, then the originalsrc link as GoogleMeet.
            Assert.Equal(new[] { LinkType.Unknown, LinkType.GoogleMeet }, links.Select(l => l.Type));
            Assert.Empty(extractor.Extract("<p>No call today</p>"));
            // Null input gives an empty result rather than an exception.
            Assert.Empty(extractor.Extract(null));
        }
    }
}
