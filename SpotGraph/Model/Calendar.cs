/*
 * Reads a calendar's id, name, color, three permission flags and owner name and address from JSON
 * into a Calendar, and defines value equality over all eight fields. Missing strings become null
 * and missing flags become false. As a result, a calendar whose flags are absent compares equal to
 * one where they are explicitly false.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SpotGraph.Model
{
	public class Calendar
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Color { get; set; }
		public bool CanShare { get; set; }
		public bool CanViewPrivateItems { get; set; }
		public bool CanEdit { get; set; }
		public string OwnerName { get; set; }
		public string OwnerAddress { get; set; }

		/// <summary>
		/// owner.name and owner.address are read from the nested owner object; without that object
		/// both owner fields stay null.
		/// </summary>
		public static Calendar parseJson(JToken json) {
			JToken id = json.Value <JToken>("id");
			JToken name = json.Value <JToken>("name");
			JToken color = json.Value <JToken>("color");
			JToken canShare = json.Value <JToken>("canShare");
			JToken canViewPrivateItems = json.Value <JToken>("canViewPrivateItems");
			JToken canEdit = json.Value <JToken>("canEdit");
			JToken owner = json.Value <JToken>("owner");
			JToken ownerName = owner ? .Value <JToken>("name");
			JToken ownerEmail = owner ? .Value <JToken>("address");

			return new Calendar {
				Id = id != null ? id.ToString() : null,
				Name = name != null ? name.ToString() : null,
				Color = color != null ? color.ToString() : null,
				CanShare = canShare != null ? canShare.ToObject<bool>() : false,
				CanViewPrivateItems = canViewPrivateItems != null ? canViewPrivateItems.ToObject<bool>() : false,
				CanEdit = canEdit != null ? canEdit.ToObject<bool>() : false,
				OwnerName = ownerName != null ? ownerName.ToString() : null,
				OwnerAddress = ownerEmail != null ? ownerEmail.ToString() : null
			};
		}

        /// <summary>
        /// Strings are compared with ==, which is ordinal and case-sensitive, so owner addresses
        /// differing only in letter case make two calendars unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Calendar other)) return false;

            return Id == other.Id && Name == other.Name && Color == other.Color && CanShare == other.CanShare
                && CanViewPrivateItems == other.CanViewPrivateItems && CanEdit == other.CanEdit
                && OwnerName == other.OwnerName && OwnerAddress == other.OwnerAddress;
        }

        /// <summary>
        /// Each step multiplies the running value by -1521134295 and adds one field's hash, in the
        /// order Equals lists them, so equal calendars hash equally and swapping two field values
        /// usually changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 562353887;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Color);
            hashCode = hashCode * -1521134295 + CanShare.GetHashCode();
            hashCode = hashCode * -1521134295 + CanViewPrivateItems.GetHashCode();
            hashCode = hashCode * -1521134295 + CanEdit.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OwnerName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OwnerAddress);
            return hashCode;
        }
    }
}
