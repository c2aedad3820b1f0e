/*
 * Sends requests to a remote HTTP API through an injected IHttpClient and returns the results as
 * model objects. Each public method builds a URL from BaseURL and attaches the x-functions-key
 * header, whose value comes from ApiKey. It then sends the request and returns what is
 * deserialized. Errors never reach the caller: ApiException details and other exceptions are
 * logged through Serilog, and the method returns null instead. No per-request state is kept, so
 * the methods can be called in any order.
 */
using Newtonsoft.Json;
using Serilog;
using Spot.Common;
using Spot.Common.Wrappers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace SpotClient
{
	public class Client : IClient
	{
		private readonly ILogger _log = Log.ForContext<Client>();
		/// <summary>
		/// Read from the environment on every access, so a change to SPOT_API_URL applies to the
		/// next request; when the variable is unset the built-in default is used.
		/// </summary>
		private static string BaseURL => Environment.GetEnvironmentVariable("SPOT_API_URL") ?? "https://launcher-api.example/api";
		public static readonly string HeaderApiKey = "x-functions-key";

		/// <summary>
		/// Recomputed from _offuscatedApiKey on each access, so no field holds the plain header
		/// value.
		/// </summary>
		private string ApiKey => Spot.Common.OfuscationHelper.Decrypter(_offuscatedApiKey);

		private IHttpClient _httpClient;
		private long[] _offuscatedApiKey;

		/// <summary>
		/// Uses a new HttpClientWrapper as transport; the other overload lets a caller supply any
		/// IHttpClient.
		/// </summary>
		public Client(long[] offuscatedApiKey) : this(offuscatedApiKey, new HttpClientWrapper())
		{

		}

		public Client(long[] offuscatedApiKey, IHttpClient httpClient)
		{
			// Nothing is validated here; both values are first used inside each method's try
			// block, so a bad value surfaces as a logged error and a null result.
			this._offuscatedApiKey = offuscatedApiKey;
			this._httpClient = httpClient;
		}

		public async Task<Model.Welcome> SayHello()
		{
			try
			{
				string url = $"{BaseURL}/Welcome";

				var headers = new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>(HeaderApiKey, ApiKey)
				};

				return await _httpClient.DeserializeJsonStreamCallAsync<Model.Welcome>(HttpMethod.Get, url, headers);
			}
			catch (ApiException aex)
			{
				// ApiException is handled ahead of the general catch so its status code and
				// response body get logged; both handlers then fall through to return null.
				_log.Error($"[SayHello] HttpCode: {aex.StatusCode.ToString()}");
				_log.Error($"[SayHello] Content: {aex.Content}");
			}
			catch (Exception ex)
			{
				_log.Error(ex, ex.Message);
			}
			// Null stands for any failure, so callers must check for it.
			return null;
		}

		public async Task<Model.Spot> FindSpot(int major, int minor)
		{
			try
			{
				// For major 3 and minor 7 this becomes {BaseURL}/SearchSpot?major=3&minor=7;
				// integers need no escaping.
				string url = $"{BaseURL}/SearchSpot?major={major}&minor={minor}";

				var headers = new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>(HeaderApiKey, ApiKey)
				};

				var response = await _httpClient.DeserializeJsonStreamCallAsync<Model.SpotResponse>(HttpMethod.Get, url, headers);

				// Only the Spot part of the envelope is returned; Status is dropped.
				return response.Spot;
			}
			catch (ApiException aex)
			{
				_log.Error($"[FindSpot] HttpCode: {aex.StatusCode.ToString()}");
				_log.Error($"[FindSpot] Content: {aex.Content}");
			}
			catch (Exception ex)
			{
				_log.Error(ex, ex.Message);
			}
			return null;
		}

		public async Task<Model.Spot> CreateSpot(string name, string location, string company, string hardwareId, string flavour, string reference = "")
		{
			try
			{
				string url = $"{BaseURL}/CreateSpot";

				var headers = new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>(HeaderApiKey, ApiKey)
				};

				// Each value is trimmed, so "  Lobby " is sent as "Lobby", while a null argument
				// stays null through ?. and is written as a JSON null. Serialization runs on a
				// thread-pool task.
				var content = new StringContent(await Task.Run(() => JsonConvert.SerializeObject(
					new
					{
						Name = name?.Trim(),
						Location = location?.Trim(),
						Company = company?.Trim(),
						HardwareId = hardwareId?.Trim(),
						Flavour = flavour?.Trim(),
						Reference = reference?.Trim()
					})), Encoding.UTF8, "application/json");

				var response = await _httpClient.DeserializeJsonStreamCallAsync<Model.SpotResponse>(HttpMethod.Post, url, headers, content);

				return response.Spot;
			}
			catch (ApiException aex)
			{
				_log.Error($"[CreateSpot] HttpCode: {aex.StatusCode.ToString()}");
				_log.Error($"[CreateSpot] Content: {aex.Content}");
			}
			catch (Exception ex)
			{
				_log.Error(ex, ex.Message);
			}
			return null;
		}

		public async Task<Model.SpotAppearance> GetAppearanceLinks(string partner)
		{
			try
			{
				// The partner value is escaped, so characters such as & or spaces stay in it.
				string url = $"{BaseURL}/CustomAppearance?partner={Uri.EscapeDataString(partner)}";

				var headers = new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>(HeaderApiKey, ApiKey)
				};

				return await _httpClient.DeserializeJsonStreamCallAsync<Model.SpotAppearance>(HttpMethod.Get, url, headers);
			}
			catch (ApiException aex)
			{
				_log.Error($"[GetAppearanceLinks] HttpCode: {aex.StatusCode.ToString()}");
				_log.Error($"[GetAppearanceLinks] Content: {aex.Content}");
			}
			catch (Exception ex)
			{
				_log.Error(ex, ex.Message);
			}
			return null;
		}

		public async Task<HttpResponseMessage> GetCustomShortcuts(string partner)
		{
			try
			{
				// A null partner makes Uri.EscapeDataString throw ArgumentNullException, which the
				// general catch logs before null is returned.
				string url = $"{BaseURL}/CustomShortcuts?partner={Uri.EscapeDataString(partner)}";

				var headers = new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>(HeaderApiKey, ApiKey)
				};

				// ResponseContentRead buffers the whole body before returning; the caller receives
				// the undisposed response and is responsible for disposing it.
				return await _httpClient.GetAsync(url,
							completionOption: HttpCompletionOption.ResponseContentRead, headers: headers);
			}
			catch (ApiException aex)
			{
				_log.Error($"[GetCustomShortcuts] HttpCode: {aex.StatusCode.ToString()}");
				_log.Error($"[GetCustomShortcuts] Content: {aex.Content}");
			}
			catch (Exception ex)
			{
				_log.Error(ex, ex.Message);
			}
			return null;
		}
	}
}
