/*
 * Parses event attendees from JSON, flattening the nested status.response and
 * emailAddress.name/address fields into four strings. Attendees get value equality over those four
 * strings, with a hash built from the same fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace SpotGraph.Model
{
	public class Attendee
	{
		public String Type { get; set; }
		public String Status { get; set; }
		public String Name { get; set; }
		public String Email { get; set; }

		/// <summary>
		/// Accepts either an array or a single object and always returns a list. Each element must
		/// be a JSON object, because the foreach casts each one to JObject, and a single non-array
		/// token is cast the same way.
		/// </summary>
		public static List<Attendee> parseJson(JToken json) {
			List<Attendee> attendees = new List<Attendee>();

			if (json is JArray) {
				foreach (JObject jsonObj in json) {
					attendees.Add(parseJson(jsonObj));
				}
			} else {
				// The cast selects the JObject overload below rather than recursing into this one.
				attendees.Add(parseJson((JObject)json));
			}

			return attendees;
		}

		public static Attendee parseJson(JObject json) {
			JToken type = json.Value<JToken>("type");
			JToken statusObj = json.Value<JToken>("status");
			// A missing status object leaves Status null instead of throwing, and a missing
			// emailAddress does the same for Name and Email.
			JToken status = statusObj ? .Value<JToken>("response");

			JToken emailObj = json.Value<JToken>("emailAddress");
			JToken name = emailObj ? .Value<JToken>("name");
			JToken email = emailObj ? .Value<JToken>("address");

			return new Attendee {
				Type = type != null ? type.ToString() : null,
				Status = status != null ? status.ToString() : null,
				Name = name != null ? name.ToString() : null,
				Email = email != null ? email.ToString() : null

			};
		}

        public override bool Equals(object obj)
        {
            if (!(obj is Attendee other)) return false;

            return Type == other.Type && Status == other.Status && Name == other.Name && Email == other.Email;
        }

        /// <summary>
        /// Combines the same four fields that Equals compares, in the same order, so equal
        /// attendees hash equally; null strings contribute 0.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1973197345;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Type);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Status);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email);
            return hashCode;
        }
    }
}
