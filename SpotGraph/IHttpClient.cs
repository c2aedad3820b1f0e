/*
 * A single-method abstraction that sends an HttpRequestMessage and asynchronously returns the
 * response.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace SpotGraph
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request);
    }
}
