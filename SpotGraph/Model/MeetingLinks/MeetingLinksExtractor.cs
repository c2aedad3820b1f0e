/*
 * Finds meeting links in an HTML or plain-text body and turns each http or https URL into a
 * MeetingLink. Extract loads the text as HTML and falls back to FromText, which scans the raw text
 * with UrlRegex, when the text does not look like HTML. Both paths send each candidate through
 * FromUrl, which validates the URL, classifies it against LinkTypeToLink, patches Teams URLs and
 * builds an app launch URI for Zoom and GoToMeeting. Valid URLs that match no provider are still
 * returned, typed Unknown.
 */
using HtmlAgilityPack;
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;

namespace SpotGraph.Model.MeetingLinks
{
    public class MeetingLinksExtractor
    {
        private readonly ILogger _log = Log.ForContext<MeetingLinksExtractor>();

        /// <summary>
        /// Matches an http or https URL whose host has at least one dot, followed by an optional
        /// path; only FromText uses it.
        /// </summary>
        private static readonly Regex UrlRegex = new Regex(@"(http|https):\/\/([\w\-_]+(?:(?:\.[\w\-_]+)+))([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?");
        private static readonly string MeetingIdGroup = "MEETING_ID";
        private static readonly string PwdGroup = "PWD";

        /// <summary>
        /// The provider patterns that GetTypeFromUrl tries. Only the Zoom and GoToMeeting patterns
        /// define MEETING_ID (Zoom also defines PWD), so only those types can get a launch URI.
        /// Highfive has no entry, so it is never detected.
        /// </summary>
        private static readonly Dictionary<LinkType, Regex> LinkTypeToLink = new Dictionary<LinkType, Regex>
        {
            { LinkType.Teams, new Regex(@"^https:\/\/teams.microsoft.com\/l\/meetup-join\/.+$")},
            { LinkType.SkypeForBusiness, new Regex(@"^https:\/\/meet.lync.com\/.+$") },
            { LinkType.Zoom, new Regex($@"^https:\/\/.*zoom.us\/j\/(?<{MeetingIdGroup}>.[^\?]+)(\&?\??from=msft|$)?(\&?\??pwd=(?<{PwdGroup}>.[^\&]+)|$)?")},
            { LinkType.GoToMeeting, new Regex($@"^https:\/\/global.gotomeeting.com\/join\/(?<{MeetingIdGroup}>.+)$") },
            { LinkType.BlueJeans, new Regex(@"^https:\/\/bluejeans.com\/\d{7,}") },
            { LinkType.Webex, new Regex(@"^.+\.webex\.com\/((.+\/j\.php\?MTID=.+$)|(join\/.+)|(meet\/.+)|(.+\/join\?uuid=.+$))")},
            { LinkType.GoogleMeet, new Regex(@"^https:\/\/meet.google.com\/.+$")},
            { LinkType.Lifesize, new Regex(@"^https:\/\/(go.lifesize.com)|(call.lifesizecloud.com)\/.+$") }
        };

        /// <summary>
        /// Returns an empty list, never null, for null or empty input.
        /// </summary>
        public List<MeetingLink> Extract(string text)
        {
            List<MeetingLink> foundMeetingLinks = new List<MeetingLink>();
            if (string.IsNullOrEmpty(text))
            {
                _log.Debug("Trying to extract from null");
                return foundMeetingLinks;
            }

            var htmlDocument = new HtmlDocument();
            htmlDocument.LoadHtml(text);

            // Text with parse errors, or with no nodes other than text, is handed whole to
            // FromText.
            if (IsNotHtml(htmlDocument))
            {
                _log.Warning("Trying to extract from non-html text");
                return FromText(text);
            }

            // SelectNodes returns null when no anchor has an href, hence the null check.
            var nodesWithHrefAttr = htmlDocument.DocumentNode.SelectNodes("//a[@href]");

            if (nodesWithHrefAttr != null)
            {
                foreach (var link in nodesWithHrefAttr)
                {
                    _log.Debug($@"Parsing href: {link?.OuterHtml}");

                    MeetingLink hrefLink = FromHtmlAttribute(link, "href");
                    if (hrefLink != null)
                    {
                        foundMeetingLinks.Add(hrefLink);
                    }

                    // Each anchor is checked for both href and originalsrc, so one anchor can add
                    // two links, even the same URL twice.
                    var originalSrcLink = FromHtmlAttribute(link, "originalsrc");
                    if (originalSrcLink != null)
                    {
                        foundMeetingLinks.Add(originalSrcLink);
                    }
                }
            }

            return foundMeetingLinks;
        }

        private MeetingLink FromHtmlAttribute(HtmlNode anchor, string attributeName)
        {
            var url = anchor.Attributes[attributeName]?.Value;
            var link = FromUrl(url);

            if(link != null)
            {
                _log.Debug("ADD {Type}:{Link}", link.Type, link.Url);
            }

            return link;
        }

        /// <summary>
        /// A null, empty, relative or non-http(s) URL yields null. Any other URL yields a link,
        /// typed Unknown with an empty MeetingUri when no pattern matches.
        /// </summary>
        public MeetingLink FromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            if (!IsValidUrl(url))
            {
                return null;
            }

            var linkType = GetTypeFromUrl(url);

            // The Teams patch runs before the launch URI is built, and the patched URL is the one
            // stored.
            if (linkType == LinkType.Teams)
            {
                url = TeamsUrlPatch(url);
            }

            string meetingUri = GetMeetingUriFromUrl(linkType, url);
            return new MeetingLink(linkType, url, meetingUri);
        }

        public List<MeetingLink> FromText(string text)
        {
            List<MeetingLink> foundMeetingLinks = new List<MeetingLink>();
            if (string.IsNullOrEmpty(text))
            {
                _log.Debug("Trying to extract from null");
                return foundMeetingLinks;
            }

            // Splitting on ';' first means two URLs joined by ';' are matched separately instead
            // of as one.
            var chunks = text.Split(';');
            foreach (var chunk in chunks)
            {
                var matches = UrlRegex.Matches(chunk);
                foreach (Match match in matches)
                {
                    var link = FromUrl(match.Value);
                    if (link != null)
                    {
                        _log.Debug("ADD {Type}:{Link}", link.Type, link.Url);
                        foundMeetingLinks.Add(link);
                    }
                }
            }

            return foundMeetingLinks;
        }

        private bool IsValidUrl(string url)
        {
            Uri uri;

            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Input counts as HTML only when it parsed with no errors and has at least one node that
        /// is not text.
        /// </summary>
        private bool IsNotHtml(HtmlDocument content)
        {
            var hasErrors = content.ParseErrors.Count() > 0;
            var hasNoTags = content.DocumentNode.Descendants().All(n => n.NodeType == HtmlNodeType.Text);

            return hasNoTags || hasErrors;
        }

        /// <summary>
        /// Returns the key of the first pattern found to match during enumeration, or Unknown when
        /// none match.
        /// </summary>
        private LinkType GetTypeFromUrl(string text)
        {
            foreach (var typeToRegex in LinkTypeToLink)
            {
                if (typeToRegex.Value.IsMatch(text))
                {
                    return typeToRegex.Key;
                }
            }

            return LinkType.Unknown;
        }

        /// <summary>
        /// Only a URL ending in "%7" changes: "d" is appended, so "abc%7" becomes "abc%7d".
        /// </summary>
        private string TeamsUrlPatch(string input)
        {
            if (input.EndsWith("%7"))
            {
                return input + "d";
            }

            return input;
        }

        [SuppressMessage("NewLocalLibrary.LibraryUsage", "OPENBETA002:Retire_Banned_APIs", Justification = "That's what we need to provide compatibility with legacy clients before end of 2023")]
        private string GetMeetingUriFromUrl(LinkType linkType, string url)
        {
            // Unknown has no entry in LinkTypeToLink, so this early return also keeps the
            // dictionary lookup below from throwing KeyNotFoundException.
            if (linkType == LinkType.Unknown)
            {
                return "";
            }

            var match = LinkTypeToLink[linkType].Match(url);
            // A group the pattern lacks, or one that did not match, gives an empty Value, so types
            // without MEETING_ID return "" below.
            string meetingId = match.Groups[MeetingIdGroup]?.Value;
            string pwd = match.Groups[PwdGroup]?.Value;

            if (string.IsNullOrEmpty(meetingId))
            {
                return "";
            }

            switch (linkType)
            {
                case LinkType.Zoom:
                    {
                        // For example, a Zoom URL ending /j/123456?pwd=abc captures 123456 and
                        // abc, giving confno=123456&pwd=abc. Without a pwd part, the &pwd term is
                        // left off.
                        string uri = $@"zoommtg://zoom.us/join?action=join&confno={meetingId}";
                        if (!string.IsNullOrEmpty(pwd))
                        {
                            uri += $@"&pwd={pwd}";
                        }

                        // from=msft is appended whenever it appears anywhere in the URL, whatever
                        // the regex captured.
                        if (url.Contains("from=msft"))
                        {
                            uri += @"&from=msft";
                        }

                        return uri;
                    }

                case LinkType.GoToMeeting:
                    {
                        // For example, a URL ending /join/987654321 gives MeetingID=987654321;
                        // everything after /join/ is taken as the id.
                        return $@"gotomeeting://SALaunch?Action=Join&MeetingID={meetingId}";
                    }
                
                default:
                    {
                        return "";
                    }
            }
        }
    }
}
