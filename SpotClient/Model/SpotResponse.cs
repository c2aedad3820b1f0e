/*
 * Envelope returned by the SearchSpot and CreateSpot endpoints; Client reads only Spot.
 */
namespace SpotClient.Model
{
	public class SpotResponse
	{
		public string Status;
		public Spot Spot;
	}
}
