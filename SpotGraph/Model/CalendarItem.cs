/*
 * Builds a calendar event from an event JSON object. It flattens the nested start, end, body,
 * location and organizer fields, converts times to local time and parses attendees through
 * Attendee.parseJson. Meeting links are gathered with MeetingLinksExtractor from the body and the
 * location. The caller's session token is attached to the item but left out of equality and
 * hashing, so two items differing only in token compare equal.
 */
using Newtonsoft.Json.Linq;
using Spot.Common.ExtensionMethods;
using SpotGraph.Model.MeetingLinks;
using System;
using System.Collections.Generic;

namespace SpotGraph.Model
{
    public class CalendarItem
	{
        /// <summary>
        /// Lists exactly the nine top-level JSON properties that parseJson reads.
        /// </summary>
        public const string SELECT_FIELDS = "id,subject,start,end,body,attendees,location,bodyPreview,organizer";

		public String Id { get; set; }
        public String Subject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public String Description { get; set; }
        public List<Attendee> Attendees { get; set; } = new List<Attendee>();
        public List<MeetingLink> MeetingLinks { get; set; } = new List<MeetingLink>();
        public String Location { get; set; }
        public String BodyPreview { get; set; }
        public String OrganizerName { get; set; }
        public String OrganizerEmail { get; set; }
        public String SessionToken { get; set; }

        public CalendarItem() { }

        /// <summary>
        /// Copies field by field, but Attendees and MeetingLinks are assigned by reference. The
        /// copy and the original therefore share those lists, and a change made through one shows
        /// in the other.
        /// </summary>
        public CalendarItem(CalendarItem item)
        {
			Id = item.Id;
			Subject = item.Subject;
			Start = item.Start;
			End = item.End;
			Description = item.Description;
			MeetingLinks = item.MeetingLinks;
			Attendees = item.Attendees;
			Location = item.Location;
			BodyPreview = item.BodyPreview;
			OrganizerName = item.OrganizerName;
			OrganizerEmail = item.OrganizerEmail;
			SessionToken = item.SessionToken;
		}

        /// <summary>
        /// token is stored unchanged as SessionToken; it is never read from the JSON.
        /// </summary>
        public static CalendarItem parseJson(JToken json, String token) {
			JToken id = json.Value<JToken>("id");
			JToken subj = json.Value<JToken>("subject");
			JToken dtStart = json.Value<JToken>("start")?.Value<JToken>("dateTime");
			JToken dtEnd = json.Value<JToken>("end")?.Value<JToken>("dateTime");
			JToken bodyObj = json.Value<JToken>("body");
			JToken bodyType = bodyObj?.Value<JToken>("contentType");
			JToken body = bodyObj?.Value<JToken>("content");
			JToken attend = json.Value<JToken>("attendees");
			JToken location = json.Value<JToken>("location");
			JToken loc = location?.Value<JToken>("displayName");
			JToken bodyPreview = json.Value<JToken>("bodyPreview");
			JToken org = json.Value<JToken>("organizer")?.Value<JToken>("emailAddress");
            JToken orgName = org?.Value<JToken>("name");
            JToken orgEmail = org?.Value<JToken>("address");

            // Links from the body come first and links found in the location are appended after
            // them, so their order in MeetingLinks follows that sequence.
            List<MeetingLink> links = new List<MeetingLink>();
            MeetingLinksExtractor extractor = new MeetingLinksExtractor();

            // Without a body the list stays empty, and only links from the location can appear.
            if (body != null)
                links = extractor.Extract(body.ToString());

            // The whole location token, serialized as JSON text, is scanned rather than only its
            // displayName; a null result adds nothing.
            var linksFromLocation = extractor.FromText(location.ToString());
            if (linksFromLocation != null)
                links.AddRange(linksFromLocation);

            // DateTime.Parse of an offset-free dateTime yields Kind Unspecified, which ToLocalTime
            // treats as UTC. For example, 12:00 becomes 14:00 on a machine at UTC+2. Missing times
            // stay DateTime.MinValue without conversion, and Description holds the raw body
            // content whatever its contentType.
            return new CalendarItem
            {
                Id = id != null ? id.ToString() : null,
                Subject = subj != null ? subj.ToString() : null,
                Start = dtStart != null ? DateTime.Parse(dtStart.ToString()).ToLocalTime() : DateTime.MinValue,
                End = dtEnd != null ? DateTime.Parse(dtEnd.ToString()).ToLocalTime() : DateTime.MinValue,
                Description = body != null ? body.ToString() : null,
                Attendees = attend != null ? Attendee.parseJson(attend) : new List<Attendee>(),
                MeetingLinks = links,
                Location = loc != null ? loc.ToString() : null,
                BodyPreview = bodyPreview != null ? bodyPreview.ToString() : null,
                OrganizerName = orgName != null ? orgName.ToString() : null,
                OrganizerEmail = orgEmail != null ? orgEmail.ToString() : null,
                SessionToken = token
            };

        }

        public override bool Equals(object obj)
        {
            if (!(obj is CalendarItem other)) return false;

            // SessionToken is not compared; the attendee and meeting-link lists are compared with
            // the EqualsAll extension.
            if (Id == other.Id
                && Subject == other.Subject
                && Start.Equals(other.Start)
                && End.Equals(other.End)
				&& Description == other.Description
                && this.MeetingLinks.EqualsAll(other.MeetingLinks)
                && Attendees.EqualsAll(other.Attendees)
                && Location == other.Location
                && BodyPreview == other.BodyPreview
                && OrganizerName == other.OrganizerName
                && OrganizerEmail == other.OrganizerEmail)
                return true;

            return false;
        }

        /// <summary>
        /// Like Equals, this leaves out SessionToken. Each attendee and each meeting link is folded
        /// in one at a time in list order, and an empty list adds nothing to the hash.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1406932051;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject);
            hashCode = hashCode * -1521134295 + Start.GetHashCode();
            hashCode = hashCode * -1521134295 + End.GetHashCode();

            foreach (var attendee in Attendees)
                hashCode = hashCode * -1521134295 + EqualityComparer<Attendee>.Default.GetHashCode(attendee);

            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);

            foreach (var link in this.MeetingLinks)
                hashCode = hashCode * -1521134295 + EqualityComparer<MeetingLink>.Default.GetHashCode(link);

            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Location);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BodyPreview);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OrganizerName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OrganizerEmail);
            return hashCode;
        }
    }

}
