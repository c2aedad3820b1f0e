/*
 * An immutable record of one detected meeting link: the provider type, the URL, and an app launch
 * URI that defaults to empty. Equality and hashing use all three fields.
 */
namespace SpotGraph.Model.MeetingLinks
{
    public class MeetingLink
    {
        public readonly LinkType Type;
        public readonly string Url;
        public readonly string MeetingUri;

        /// <summary>
        /// True only for Webex links.
        /// </summary>
        public bool MustApplyNativeAppWorkaround => Type == LinkType.Webex;

        public MeetingLink(LinkType type, string url, string meetingUri = "")
        {
            Type = type;
            Url = url;
            MeetingUri = meetingUri;
        }

        /// <summary>
        /// Returns false for null or a non-MeetingLink; otherwise compares type, URL and launch URI
        /// by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            var link = obj as MeetingLink;
            if (link == null)
            {
                return false;
            }

            return Type == link.Type
                && Url == link.Url
                && MeetingUri == link.MeetingUri;
        }

        public override int GetHashCode()
        {
            var hashCode = unchecked(1873297742);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<LinkType>.Default.GetHashCode(Type);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Url);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(MeetingUri);
            return hashCode;
        }
    }
}
