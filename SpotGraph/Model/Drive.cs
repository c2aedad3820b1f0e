/*
 * Maps a drive JSON object into a Drive holding id, name, description, web URL and creation and
 * modification times. Drive has value equality over all six fields, with a hash built from the
 * same fields in the same order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SpotGraph.Model
{
    public class Drive
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string WebUrl { get; set; }
        public DateTime CreatedDateTime { get; set; }

        public DateTime LastModifiedDateTime { get; set; }

        /// <summary>
        /// id, name and webUrl must be present or ToString throws; a missing description is null; the
        /// dates fall back to DateTime.MinValue and are not converted to local time, unlike CalendarItem.
        /// </summary>
        public static Drive parseJson(JToken json)
        {
            return new Drive
            {
                Id = json["id"].ToString(),
                Name = json["name"].ToString(),
                Description = json["description"]?.ToString(),
                WebUrl = json["webUrl"].ToString(),
                CreatedDateTime = json["createdDateTime"] != null ? DateTime.Parse(json["createdDateTime"].ToString()) : DateTime.MinValue,
                LastModifiedDateTime = json["lastModifiedDateTime"] != null ? DateTime.Parse(json["lastModifiedDateTime"].ToString()) : DateTime.MinValue
            };
        }

        /// <summary>
        /// Uses as, so null or a non-Drive argument returns false. The DateTime comparisons use
        /// Equals, which compares ticks only, so two times with equal ticks but a different Kind
        /// still match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Drive;
            if (other == null)
            {
                return false;
            }

            if (Id == other.Id
                && Name == other.Name
                && Description == other.Description
                && WebUrl == other.WebUrl
                && CreatedDateTime.Equals(other.CreatedDateTime)
                && LastModifiedDateTime.Equals(other.LastModifiedDateTime))
                return true;

            return false;
        }

        /// <summary>
        /// Combines the fields in Equals order with the multiplier -1521134295; a null Description
        /// contributes 0, and MinValue dates from missing JSON hash like any other date.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 890825578;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(WebUrl);
            hashCode = hashCode * -1521134295 + CreatedDateTime.GetHashCode();
            hashCode = hashCode * -1521134295 + LastModifiedDateTime.GetHashCode();
            return hashCode;
        }
    }
}
