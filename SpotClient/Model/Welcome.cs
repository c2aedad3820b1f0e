/*
 * Reply of the Welcome endpoint, holding a message and a Uuid string.
 */
namespace SpotClient.Model
{
	public class Welcome
	{
		public string Message { get; set; }

		public string Uuid { get; set; }
	}
}
