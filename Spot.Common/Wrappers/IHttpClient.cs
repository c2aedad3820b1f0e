/*
 * Declares the HTTP operations HttpClientWrapper implements. These are GET and send calls
 * returning the response, a send returning JSON deserialised as T, and a conversion that throws
 * ApiException on failure status.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Spot.Common.Wrappers
{
    public interface IHttpClient
    {
        Task<HttpResponseMessage> GetAsync(string url, HttpCompletionOption completionOption, IList<KeyValuePair<string, string>> headers = null);

        Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, IList<KeyValuePair<string, string>> headers = null, StringContent content = null);

        Task<T> DeserializeJsonStreamCallAsync<T>(HttpMethod method, string url, IList<KeyValuePair<string, string>> headers = null,
            StringContent content = null);

        Task<T> ProcessResponse<T>(HttpResponseMessage response);
    }
}
