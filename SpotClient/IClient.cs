/*
 * Operations implemented by Client, so callers can depend on the API calls without the HTTP
 * transport or the stored key.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace SpotClient
{
	public interface IClient
	{
		Task<Model.Welcome> SayHello();
		Task<Model.Spot> FindSpot(int major, int minor);
		Task<Model.Spot> CreateSpot(string name, string location, string company, string hardwareId, string flavour, string reference = "");
		Task<Model.SpotAppearance> GetAppearanceLinks(string partner);
		Task<HttpResponseMessage> GetCustomShortcuts(string partner);
	}
}
