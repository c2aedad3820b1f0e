using System;
using System.Net.Http;
using System.Threading.Tasks;
using Serilog;

namespace SpotGraph
{
	/// <summary>
	/// Sends requests through one HttpClient kept for the life of this instance.
	/// </summary>
	internal class GraphApiHttpClient : IHttpClient
	{
		private HttpClient client = new HttpClient();

		public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request) {
			// Only exceptions thrown while starting the send are caught here; they are logged and,
			// like faults of the returned task, reach the caller when it awaits.
			try {
				return client.SendAsync(request);
			}
			catch (Exception e) {
				Log.Error(e, e.Message);
				return Task.FromException<HttpResponseMessage>(e);
			}
		}
	}
}
