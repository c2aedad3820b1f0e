/*
 * A spot record as the API sends it inside SpotResponse; FindSpot looks one up by its Major and
 * Minor pair.
 */
namespace SpotClient.Model
{
	using System;

	public class Spot
	{
		public DateTime Creation { get; set; }

		public string Reference { get; set; }
		public int Major { get; set; }
		public int Minor { get; set; }
		public string Name { get; set; }
		public string Location { get; set; }
		public string Company { get; set; }
		public string Room { get; set; }
		public string HardwareId { get; set; }
		public string Flavour { get; set; }
	}
}
