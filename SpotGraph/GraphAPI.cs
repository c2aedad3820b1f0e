/*
 * Wraps the Graph REST service and the login service's OAuth2 token endpoint behind one class:
 * token exchange and refresh, user profile and photo, calendars and events, drive browsing,
 * sharing links, previews, chunked download and upload, and copy, move and search. Each public
 * call builds an HttpRequestMessage carrying a bearer token, sends it through the injected
 * IHttpClient, runs CheckAuthorizedResponse so that a 401 becomes an AccessTokenExpiredException,
 * then parses the JSON body into a model type. Any other failure is logged and turned into a null
 * or false result. ManageException rethrows only the expired-token exception, so callers must
 * catch that one type and treat null or false as every other kind of failure. Listing calls that
 * page follow @odata.nextLink, transfers move in byte ranges and raise progress events, and
 * photoCache is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Collections.Specialized;
using System.Web;
using Spot.Common;
using SpotGraph.Model;
using Calendar = SpotGraph.Model.Calendar;
using ILogger = Serilog.ILogger;
using LogContext = Serilog.Log;

namespace SpotGraph
{
	public class GraphAPI : IGraphApi
	{
		/// <summary>
		/// Sends every request. It is set once by a constructor and shared by all calls on the
		/// instance.
		/// </summary>
		private readonly IHttpClient _client;
		/// <summary>
		/// File system access used by DownloadItem and UploadFile to create, delete, size and open
		/// local files.
		/// </summary>
		private readonly IFile _file;
		/// <summary>
		/// Clock used only when CreateLink computes an expiry time.
		/// </summary>
		private readonly INetworkTime _networkTime;
		/// <summary>
		/// Base address for Graph calls. The environment variable is read again each time the
		/// property is used, so changing it at runtime redirects later requests; when it is unset,
		/// the public Graph host is used.
		/// </summary>
		private static string GraphUrl => Environment.GetEnvironmentVariable("SPOT_GRAPH_URL") ?? "https://graph.microsoft.com";
		/// <summary>
		/// Base address for the token endpoint. Like GraphUrl, it is resolved from the environment
		/// on each use.
		/// </summary>
		private static string LoginUrl => Environment.GetEnvironmentVariable("SPOT_LOGIN_URL") ?? "https://login.microsoftonline.com";

		/// <summary>
		/// Raised once for each byte range that DownloadItem writes. It fires on whatever thread
		/// resumes after the await.
		/// </summary>
		public event EventHandler<DownloadProgressEventArgs> DownloadProgress;
		/// <summary>
		/// Raised once for each byte range that UploadFile sends successfully.
		/// </summary>
		public event EventHandler<UploadProgressEventArgs> UploadProgress;

		/// <summary>
		/// Builds a logger tagged with this class as its source context each time it is read.
		/// </summary>
		private ILogger Log => LogContext.ForContext<GraphAPI>();
    
		/// <summary>
		/// Wires the concrete HTTP, file and network-time implementations.
		/// </summary>
		public GraphAPI()
		{
			_client = new GraphApiHttpClient();
			_file = new GraphApiFile();
			_networkTime = new NetworkTime();
		}

		/// <summary>
		/// Lets callers supply their own HTTP, file and clock implementations. The arguments are
		/// stored as given, with no null check.
		/// </summary>
		public GraphAPI(IHttpClient httpClient, IFile file, INetworkTime networkTime)
		{
			_client = httpClient;
			_file = file;
			_networkTime = networkTime;
		}

		/// <summary>
		/// Logs the description and the raw response body at Error level, and the request URL at
		/// Debug level. When a token is passed, only a redacted marker is written, never the token
		/// value.
		/// </summary>
		private void LogStatusCodeError(string errorDescription, HttpRequestMessage message, string responseString, string token = "")
		{
			Log.Error($"{errorDescription} - {responseString}");
			if (!string.IsNullOrEmpty(token))
				Log.Debug("Using token [redacted]");
			Log.Debug($"Using url {message.RequestUri}");
		}

		/// <summary>
		/// Exchanges an authorization code at the "common" tenant token endpoint. The three values
		/// are inserted into the form body as given, so callers must pass them already
		/// form-encoded. This method has no 401 check, so it never raises the expired-token
		/// exception and returns null for every failure.
		/// </summary>
		public async Task<AccessToken> AccessTokenFromAuthorizationCode(string authorizationCode, string clientId, string redirectUri)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Post, $"{LoginUrl}/common/oauth2/v2.0/token")
				{
					Content = new StringContent($"client_id={clientId}&redirect_uri={redirectUri}&code={authorizationCode}&grant_type=authorization_code")
				};

				// The token endpoint expects a form post. Without this header, StringContent would
				// be labelled text/plain.
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

				var response = await _client.SendAsync(message);
				var responseString = await response.Content.ReadAsStringAsync();

				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get access token from authorization code", message, responseString);
					return null;
				}

				var json = JObject.Parse(responseString);
				return AccessToken.parseJson(json);
			}
			catch (Exception e)
			{
				Log.Error(e, e.Message);
			}

			 // Could not get token from authorization code
			return null;
		}

		/// <summary>
		/// Same request as AccessTokenFromAuthorizationCode, but with grant_type refresh_token. It
		/// has the same encoding precondition, and every failure, including a thrown exception,
		/// ends in null.
		/// </summary>
		public async Task<AccessToken> RefreshToken(string refreshToken, string clientId, string redirectUri)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Post, $"{LoginUrl}/common/oauth2/v2.0/token")
				{
					Content = new StringContent($"client_id={clientId}&redirect_uri={redirectUri}&refresh_token={refreshToken}&grant_type=refresh_token")
				};

				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");

				var response = await _client.SendAsync(message);
				var responseString = await response.Content.ReadAsStringAsync();

				// Only a success status is parsed. Otherwise execution falls through to logging
				// and then returns null.
				if (response.IsSuccessStatusCode)
				{
					var json = JObject.Parse(responseString);
					return AccessToken.parseJson(json);
				}

				LogStatusCodeError("Failed to refresh token", message, responseString);
			}
			catch (Exception e)
			{
				Log.Error(e, e.Message);
			}

			// Could not refresh token
			return null;
		}

    /// <summary>
    /// Turns a 401 response into AccessTokenExpiredException, using the response body as its
    /// message, and lets every other status pass. Each Graph call awaits this right after
    /// SendAsync, before its own success check, so an expired token is never reported as an
    /// ordinary null result.
    /// </summary>
    private async Task CheckAuthorizedResponse(HttpResponseMessage response)
    {
			if (response.StatusCode == HttpStatusCode.Unauthorized)
				throw new AccessTokenExpiredException(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Catch-block helper for all Graph calls. It logs every exception but rethrows only
    /// AccessTokenExpiredException, so that exception escapes the calling method while any other
    /// exception is swallowed and the method returns its null or false fallback.
    /// </summary>
    private void ManageException(Exception e)
    {
			Log.Error(e, e.Message);
      if (e is AccessTokenExpiredException eat)
        throw eat;
    }

		/// <summary>
		/// Reads the signed-in user's profile from /me. If any of the six properties is missing,
		/// indexing yields null and ToString throws; the catch logs that and the method returns
		/// null.
		/// </summary>
		public async Task<User> UserInfo(string token)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/me");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();

				if (response.IsSuccessStatusCode)
				{
					var json = JObject.Parse(responseString);

					return new User
					{
						DisplayName = json["displayName"].ToString(),
						GivenName = json["givenName"].ToString(),
						Id = json["id"].ToString(),
						Surname = json["surname"].ToString(),
						UserPrincipalName = json["userPrincipalName"].ToString(),
						Mail = json["mail"].ToString()
					};
				}

				LogStatusCodeError("Failed to get user info", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get user info or exception thrown
			return null;
		}

		/// <summary>
		/// Lists the user's calendars from the value array of a single response. No nextLink is
		/// followed here.
		/// </summary>
		public async Task<List<Calendar>> GetCalendars(string token)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/me/calendars");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();

				if (response.IsSuccessStatusCode)
				{
					var json = JObject.Parse(responseString);

					// Each element of value is mapped through Calendar.parseJson. If value is
					// missing, enumerating null throws and the method returns null.
					return (from JToken calendar in json["value"]
						select Calendar.parseJson(calendar)).ToList();
				}

				LogStatusCodeError("Failed to get user calendars", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get user calendars or exception thrown
			return null;
		}

		/// <summary>
		/// Reads events that fall between startDate and endDate, sorted by start time. An empty
		/// calendarId targets the default calendar, and any other id targets that calendar. All
		/// pages are collected into one list.
		/// </summary>
		public async Task<List<CalendarItem>> CalendarInfo(string token, DateTime startDate, DateTime endDate, string calendarId = "")
		{
			try
			{
				var items = new List<CalendarItem>();

        UriBuilder builder;
        if (calendarId == "")
				  builder = new UriBuilder($"{GraphUrl}/v1.0/me/calendar/calendarView");
        else
          builder = new UriBuilder($"{GraphUrl}/v1.0/me/calendars/{calendarId}/calendarView");

				// The collection returned by ParseQueryString URL-encodes its values in ToString,
				// so the select list and timestamps reach the query string escaped.
				NameValueCollection query = HttpUtility.ParseQueryString(builder.Query);
				// The round-trip "o" format keeps fractional seconds and writes the offset, or a
				// trailing Z for UTC values, according to the DateTime Kind.
				query["startDateTime"] = startDate.ToString("o");
				query["endDateTime"] = endDate.ToString("o");
        query["select"] = CalendarItem.SELECT_FIELDS;
        query["orderby"] = "start/dateTime";
				builder.Query = query.ToString();
				var url = builder.ToString();

        var message = new HttpRequestMessage(HttpMethod.Get, url);
        message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

        var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

        var responseString = await response.Content.ReadAsStringAsync();
				if (response.IsSuccessStatusCode)
				{
          // Paging loop. Each page's value items are appended, and nextLink is used as a complete
          // URL that already carries the query. The loop stops when a page has no nextLink or a
          // follow-up request fails; in both cases the items gathered so far are returned.
          JToken nextPageToken;
          do
          {
						var json = JObject.Parse(responseString);

						foreach (JToken calendarItem in json["value"])
							AddObjectToList(CalendarItem.parseJson(calendarItem, token), items);

						nextPageToken = json.Value<JToken>("@odata.nextLink");
						var nextPageUrl = nextPageToken?.ToString();
						if (nextPageUrl != null)
						{
							message = new HttpRequestMessage(HttpMethod.Get, nextPageUrl);
							message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
							// Follow-up pages do not pass through CheckAuthorizedResponse. A 401
							// here only sets responseString to null, which ends the loop with the
							// items collected so far.
							response = await _client.SendAsync(message);

							responseString = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null;
						}

					} while (nextPageToken != null && responseString != null);

					return items;
				}

				// Reached only when the first request returned a non-success status other than
				// 401.
				LogStatusCodeError("Failed to get calendar info", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get calendar info or error thrown
			return null;
		}

		/// <summary>
		/// Creates an event in the default calendar when calendarId is empty, or in the given
		/// calendar otherwise. Every attendee is sent as "required", and the body is sent as HTML.
		/// A null attendees list throws in the foreach, which makes the method return null.
		/// </summary>
		public async Task<CalendarItem> CreateEvent(string token, DateTime startDate, DateTime endDate, string subject, string body, List<Attendee> attendees, string calendarId = "")
		{
			try
			{
				var message = calendarId == "" 
					? new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendar/events")
					: new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendars/{calendarId}/events");

				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var attendeesList = new JArray();
				foreach (var attendee in attendees)
					attendeesList.Add(new JObject
					{
						new JProperty("emailAddress",
							new JObject
							{
								new JProperty("address", attendee.Email),
								new JProperty("name", attendee.Name)
							}),
						new JProperty("type", "required")
					});

				var requestJson = new JObject
				{
					new JProperty("subject", subject),
					new JProperty("body",
						new JObject
						{
							new JProperty("contentType", "HTML"),
							new JProperty("content", body)
						}),
					new JProperty("start",
						new JObject
						{
							new JProperty("dateTime", startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
							new JProperty("timeZone", "Etc/GMT")
						}),
					new JProperty("end",
						new JObject
						{
							new JProperty("dateTime", endDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
							new JProperty("timeZone", "Etc/GMT")
						}),
					new JProperty("attendees", attendeesList)
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
				// StringContent encodes as UTF-8 by default, so the UTF-8 byte count matches the
				// bytes actually sent, even when the subject or body contains multi-byte
				// characters.
				message.Content.Headers.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestJson);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (response.IsSuccessStatusCode)
				{
					var json = JObject.Parse(responseString);
					// The created event is parsed from the response, so the returned item carries
					// its server-assigned id.
					return CalendarItem.parseJson(json, token);
				}

				LogStatusCodeError("Failed to create event", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not create event or error thrown
			return null;
		}

		/// <summary>
		/// Deletes an event from the default calendar or from the given calendar. Only 204
		/// NoContent counts as success; any other status, including other 2xx codes, is logged and
		/// gives false.
		/// </summary>
		public async Task<bool> DeleteEvent(string token, string calendarItemId, string calendarId = "")
		{
			try
			{
				var message = calendarId == ""
				  ? new HttpRequestMessage(HttpMethod.Delete, $"{GraphUrl}/v1.0/me/calendar/events/{calendarItemId}")
				  : new HttpRequestMessage(HttpMethod.Delete, $"{GraphUrl}/v1.0/me/calendars/{calendarId}/events/{calendarItemId}");

				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (response.StatusCode == HttpStatusCode.NoContent)
					return true;

				LogStatusCodeError("Failed to delete event", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			return false;
		}

		/// <summary>
		/// Posts an accept reply with the comment and sendResponse flag. Any 2xx status gives true.
		/// The calendarId choice works as in DeleteEvent.
		/// </summary>
		public async Task<bool> AcceptEvent(string token, string calendarItemId, string comment, bool sendResponse = true, string calendarId = "")
		{
			try
			{
				HttpRequestMessage message;
				if (calendarId == "")
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendar/events/{calendarItemId}/accept");
				else
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendars/{calendarId}/events/{calendarItemId}/accept");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
			
				var requestJson = new JObject
				{
					new JProperty("comment", comment),
					new JProperty("sendResponse", sendResponse)
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
				message.Content.Headers.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestJson);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (response.IsSuccessStatusCode)
					return true;

				LogStatusCodeError("Failed to accept event", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not accept event or error thrown
			return false;
		}

		/// <summary>
		/// Same as AcceptEvent except that the path ends in /decline.
		/// </summary>
		public async Task<bool> DeclineEvent(string token, string calendarItemId, string comment, bool sendResponse = true, string calendarId = "")
		{
			try
			{
        HttpRequestMessage message;
				if (calendarId == "")
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendar/events/{calendarItemId}/decline");
				else
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/calendars/{calendarId}/events/{calendarItemId}/decline");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var requestJson = new JObject
				{
					new JProperty("comment", comment),
					new JProperty("sendResponse", sendResponse)
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
				message.Content.Headers.ContentLength = System.Text.Encoding.UTF8.GetByteCount(requestJson);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);


				var responseString = await response.Content.ReadAsStringAsync();
				if (response.IsSuccessStatusCode)
					return true;

				LogStatusCodeError("Failed to decline event", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not decline event or error thrown
			return false;
		}

		/// <summary>
		/// Photos of other users, keyed by user principal name. Entries are added only after a
		/// successful fetch and nothing in the class removes them, so they last for the life of the
		/// instance. Failed fetches are not stored, so they are retried on the next call.
		/// </summary>
		private Dictionary<string, byte[]> photoCache = new Dictionary<string, byte[]>();

		/// <summary>
		/// Returns the caller's own photo at 96x96 when userPrincipalName is empty, or another
		/// user's photo at 48x48. The empty key is never stored, so the caller's own photo is
		/// fetched on every call. A null name makes ContainsKey throw, which ends in null. A
		/// non-success status returns null without logging.
		/// </summary>
		public async Task<byte[]> GetPhoto(string token, string userPrincipalName = "")
		{
			try
			{
				if (photoCache.ContainsKey(userPrincipalName))
					return photoCache[userPrincipalName];

				HttpRequestMessage message;

				// If no id is provided, get current users photo
				if (userPrincipalName == "")
					message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/me/photos/96x96/$value");
				else
					message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/users/{userPrincipalName}/photos/48x48/$value");

				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				// The body is read as raw bytes because it is image data, not JSON.
				var responseBytes = await response.Content.ReadAsByteArrayAsync();
				if (response.IsSuccessStatusCode)
				{
          if (!string.IsNullOrEmpty(userPrincipalName))
					  photoCache[userPrincipalName] = responseBytes;
					return responseBytes;
				}
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get photo or error thrown
			return null;
		}

		/// <summary>
		/// Lists drives from the value array of a single response. Items are added one by one
		/// through AddObjectToList.
		/// </summary>
		public async Task<List<Drive>> DrivesList(string token)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/drives");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get drives list", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				var drives = new List<Drive>();
				foreach (JToken drive in json["value"])
					AddObjectToList(Drive.parseJson(drive), drives);

				return drives;
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get drives list or error thrown
			return null;
		}

		/// <summary>
		/// Reads the signed-in user's default drive as one Drive object.
		/// </summary>
		public async Task<Drive> CurrentUserDrive(string token)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/me/drive");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get current user drive", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				return Drive.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get drive or error thrown
			return null;
		}

		/// <summary>
		/// Children of the root folder of a specific drive, collected across all pages by
		/// DriveItemsCall.
		/// </summary>
		public async Task<List<DriveItem>> DriveItems(string token, string driveId)
		{
			return await DriveItemsCall(token, $"{GraphUrl}/v1.0/drives/{driveId}/root/children");
		}

		/// <summary>
		/// Reads the root folder item of the user's drive, limited to the fields in
		/// DriveItem.SELECT_FIELDS, so the result has the same shape as the items from
		/// DriveItemsCall.
		/// </summary>
		public async Task<DriveItem> CurrentUserRoot(string token)
		{
			try
			{
				var builder = new UriBuilder($"{GraphUrl}/v1.0/me/drive/root");
				NameValueCollection query = HttpUtility.ParseQueryString(builder.Query);
				query["select"] = DriveItem.SELECT_FIELDS;
				builder.Query = query.ToString();
				var url = builder.ToString();

				var message = new HttpRequestMessage(HttpMethod.Get, url);
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get current user root", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				return DriveItem.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get drive information or exception thrown
			return null;
		}

		/// <summary>
		/// Children of the user's own drive root, collected across all pages.
		/// </summary>
		public async Task<List<DriveItem>> CurrentUserRootDriveItems(string token)
		{
			return await DriveItemsCall(token, $"{GraphUrl}/v1.0/me/drive/root/children");
		}

		/// <summary>
		/// Children of one folder in the user's drive, collected across all pages.
		/// </summary>
		public async Task<List<DriveItem>> FolderChildren(string token, string folderId)
		{
			return await DriveItemsCall(token, $"{GraphUrl}/v1.0/me/drive/items/{folderId}/children");
		}

		/// <summary>
		/// Shared pager for drive listings. It adds the select list to the given URL, checks only
		/// the first response for 401 and failure, and then follows nextLink the same way
		/// CalendarInfo does. A failed follow-up page ends the loop and returns the partial list.
		/// </summary>
		private async Task<List<DriveItem>> DriveItemsCall(string token, string request)
		{
			try
			{
				var builder = new UriBuilder(request);
				NameValueCollection query = HttpUtility.ParseQueryString(builder.Query);
        query["select"] = DriveItem.SELECT_FIELDS;
        builder.Query = query.ToString();
				var url = builder.ToString();

				var message = new HttpRequestMessage(HttpMethod.Get, url);
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get drive items", message, responseString, token);
					return null;
				}

				var driveItems = new List<DriveItem>();

				JToken nextPageToken;
				do
				{
					var json = JObject.Parse(responseString);

					foreach (JToken driveItem in json["value"])
						AddObjectToList(DriveItem.parseJson(driveItem), driveItems);

					// When the property is absent, Value<JToken> returns null, which ends the
					// do/while after the current page.
					nextPageToken = json.Value<JToken>("@odata.nextLink");
					var nextPageUrl = nextPageToken?.ToString();
					if (nextPageUrl != null)
					{
						message = new HttpRequestMessage(HttpMethod.Get, nextPageUrl);
						message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

						response = await _client.SendAsync(message);

						responseString = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null;
					}

				} while (nextPageToken != null && responseString != null);

				return driveItems;
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get drive items or error thrown
			return null;
		}

		/// <summary>
		/// Creates an anonymous, view-only sharing link for an item in the user's drive. The expiry
		/// is minutesToExpire after the network clock's current time. Missing fields in the
		/// response become null, but a missing link object makes the indexing throw, which ends in
		/// null.
		/// </summary>
		public async Task<CreateLinkInfo> CreateLink(string token, string itemId, int minutesToExpire, string driveId = "")
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/drive/items/{itemId}/createLink");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

        var currentTime = GetCurrentTimeFromWindowsTimeService();

				// Example: a network time of 10:00:00 UTC with minutesToExpire 30 gives an
				// expirationDateTime ending in T10:30:00Z. The "s" format omits the offset, so the
				// Z is appended by hand.
				currentTime = currentTime.AddMinutes(minutesToExpire);
				var requestJson = new JObject
				{
						new JProperty("scope", "anonymous"),
						new JProperty("type", "view"),
						new JProperty("expirationDateTime", $"{currentTime.ToString("s")}Z")
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to create link", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				var link = json["link"];
				return new CreateLinkInfo
				{
					Id = json["id"]?.ToString(),
					GetUrl = link["webUrl"]?.ToString(),
					Type = link["type"]?.ToString(),
					Scope = link["scope"]?.ToString()
				};
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get link url
			return null;
		}

    /// <summary>
    /// Any failure of the network clock is logged and replaced by the local DateTime.UtcNow. Link
    /// creation therefore goes ahead, with an expiry based on the machine's own clock.
    /// </summary>
    private DateTime GetCurrentTimeFromWindowsTimeService()
    {
      try
      {
        return _networkTime.GetNetworkUtcTime();
      }
      catch (Exception e)
      {
        Log.Error(e, e.Message);
        return DateTime.UtcNow;
      }
    }

		/// <summary>
		/// Requests an embeddable preview for an item, from the user's drive when driveId is empty
		/// or from the given drive otherwise. A null driveId throws on Length and ends in null. All
		/// three response fields must be present; if any is missing, ToString throws and the method
		/// returns null.
		/// </summary>
		public async Task<PreviewInfo> ItemPreview(string token, string itemId, string driveId = "")
		{
			try
			{
				HttpRequestMessage message;

				// If no drive id is provided, get its items preview from users OneDrive
				if (driveId.Length == 0)
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/drive/items/{itemId}/preview");
				else
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/drives/{driveId}/items/{itemId}/preview");

				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var requestJson = new JObject
				{
					new JProperty("allowEdit", true),
					new JProperty("viewer", "office")
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get item preview", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				return new PreviewInfo
				{
					GetUrl = json["getUrl"].ToString(),
					PostParameters = json["postParameters"].ToString(),
					PostUrl = json["postUrl"].ToString()
				};
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get preview
			return null;
		}

		/// <summary>
		/// Downloads an item in two phases. First a metadata GET supplies DownloadUrl and Size.
		/// Then ranged GETs to DownloadUrl are appended to the local file in order. downloadPath is
		/// joined to fileName by plain concatenation, so it must already end with a separator. A
		/// chunkSize of 0 selects the default.
		/// </summary>
		public async Task<bool> DownloadItem(string token, string itemId, string downloadPath, string fileName, string driveId = "", uint chunkSize = 0)
		{
			try
			{
        UriBuilder builder;
				if (driveId.Length == 0)
					builder = new UriBuilder($"{GraphUrl}/v1.0/me/drive/items/{itemId}");
				else
					builder = new UriBuilder($"{GraphUrl}/v1.0/drives/{driveId}/items/{itemId}");
				NameValueCollection query = HttpUtility.ParseQueryString(builder.Query);
				query["select"] = DriveItem.SELECT_FIELDS;
				builder.Query = query.ToString();
				var url = builder.ToString();

        var message = new HttpRequestMessage(HttpMethod.Get, url);
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to download item", message, responseString, token);
					return false;
				}

				var json = JObject.Parse(responseString);

				var item = DriveItem.parseJson(json);
				if (item.DownloadUrl == null)
					return false;

				// Any existing file at the target path is removed before a fresh one is created.
				if (_file.Exists(downloadPath + fileName)) 
					_file.Delete(downloadPath + fileName);

				chunkSize = chunkSize == 0 ? 5242879 : chunkSize; // 5MB
				using (var fs = _file.Create(downloadPath + fileName))
				{
					// An empty file has no byte to ask for: the file just created is all of it.
					if (item.Size == 0)
						return true;

					long rangeFrom = 0;
					// Range ends are inclusive. Example with Size 12 and chunkSize 5: the requests
					// cover 0-5, 6-10 and 11-11, and the loop stops when rangeFrom reaches 12. The
					// first range holds chunkSize+1 bytes. With Size 3, the first range is 0-2 and
					// it is the only one.
					long rangeTo = item.Size < chunkSize ? item.Size - 1 : chunkSize;
					do
					{
						// The range requests carry no Authorization header. They rely on
						// DownloadUrl alone.
						message = new HttpRequestMessage(HttpMethod.Get, item.DownloadUrl);
						message.Headers.Range = new RangeHeaderValue(rangeFrom, rangeTo);

						response = await _client.SendAsync(message);
						// A failed range returns false and leaves the bytes already written in the
						// file, which the using block closes.
						if (!response.IsSuccessStatusCode)
						{
							LogStatusCodeError("Failed to download item", message, responseString, token);
							return false;
						}

						var progress = new DownloadProgressEventArgs
						{
							ItemId = item.Id,
							DownloadedSize = rangeTo,
							TotalSize = item.Size
						};
						OnDownloadProgress(progress);

						var data = await response.Content.ReadAsStreamAsync();

						// The stream is rewound before copying. A stream that cannot seek would
						// throw here, and the catch then turns that into false.
						data.Seek(0, SeekOrigin.Begin);
						data.CopyTo(fs);

						rangeFrom = rangeTo + 1;  // Update start position
						if (item.Size < rangeTo + chunkSize)  // If reached the end of the file, only download the remaining
							rangeTo = item.Size - 1;
						else
							rangeTo += chunkSize;
					} while (rangeFrom < item.Size && response.StatusCode == HttpStatusCode.PartialContent);
				}

				return true;
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not download file
			return false;
		}

		/// <summary>
		/// Raises DownloadProgress with the null-conditional operator, so it does nothing when
		/// there are no subscribers. Subclasses can override it to observe progress.
		/// </summary>
		protected virtual void OnDownloadProgress(DownloadProgressEventArgs e)
		{
			DownloadProgress?.Invoke(this, e);
		}

		/// <summary>
		/// Creates a child folder under parentItemId. The empty "folder" object marks the new item
		/// as a folder, and conflictBehavior "rename" makes a clash with an existing name produce a
		/// renamed folder instead of an error.
		/// </summary>
		public async Task<DriveItem> CreateFolder(string token, string folderName, string parentItemId)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/drive/items/{parentItemId}/children");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var requestJson = new JObject
				{
					new JProperty("name", folderName),
					new JProperty("folder", new JObject {}),
					new JProperty("@microsoft.graph.conflictBehavior", "rename")
				}.ToString();

				message.Content = new StringContent(requestJson);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to create folder", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				return DriveItem.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not create folder
			return null;
		}

		/// <summary>
		/// Deletes a drive item. As with DeleteEvent, only 204 NoContent counts as success.
		/// </summary>
		public async Task<bool> DeleteItem(string token, string itemId)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Delete, $"{GraphUrl}/v1.0/me/drive/items/{itemId}");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (response.StatusCode == HttpStatusCode.NoContent)
					return true;

				LogStatusCodeError("Failed to delete item", message, responseString, token);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not delete item
			return false;
		}

		/// <summary>
		/// Uploads a whole stream in one PUT to a path-style address built from the folder id and
		/// the escaped file name. The content type is text/plain whatever the file holds. The
		/// stream is read while the request is sent.
		/// </summary>
		public async Task<DriveItem> UploadSmallFile(string token, string fileName, string folderId, Stream fileContent) 
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Put, $"{GraphUrl}/v1.0/me/drive/items/{folderId}:/{Uri.EscapeDataString(fileName)}:/content");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				message.Content = new StreamContent(fileContent);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to upload small file", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);
				return DriveItem.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not upload file
			return null;
		}

		/// <summary>
		/// Uploads a local file in two phases. First it creates an upload session; then it PUTs
		/// consecutive byte ranges, each with a Content-Range header, to the session URL. Chunk
		/// requests carry no bearer header. If a chunk fails, the session is deleted and the method
		/// returns null. A chunkSize of 0 selects the default.
		/// </summary>
		public async Task<DriveItem> UploadFile(string token, string filePath, string fileName, string folderId, string driveId = "", int chunkSize = 0)
		{
			try
			{
				HttpRequestMessage message;
				if (driveId.Length == 0) // If no drive id is provided, upload on users OneDrive
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/drive/items/{folderId}:/{Uri.EscapeDataString(fileName)}:/createUploadSession");
				else
					message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/drives/{driveId}/items/{folderId}:/{Uri.EscapeDataString(fileName)}:/createUploadSession");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				// The body is an object holding the "item" property. conflictBehavior "rename" makes
				// the service pick a new name instead of failing when fileName already exists in the folder.
				var bodyJson = new JObject { new JProperty("item", new JObject
				{
					new JProperty("@odata.type", "microsoft.graph.driveItemUploadableProperties"),
					new JProperty("@microsoft.graph.conflictBehavior", "rename"),
					new JProperty("name", fileName ?? ""),
				}) };

				message.Content = new StringContent(bodyJson.ToString());
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();

				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to upload item", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);
				var uploadSession = UploadSession.parseJson(json);
				if (uploadSession.UploadUrl == null)
					return null;

				var fileLength = _file.FileLength(filePath);
				using (var fs = _file.OpenRead(filePath))
				{
					chunkSize = chunkSize == 0 ? 5242879 : chunkSize; // 5MB
					long rangeFrom = 0;
					// Example with fileLength 12 and chunkSize 5: the chunks are 0-5 (6 bytes),
					// 6-10 and 11-11. With fileLength equal to chunkSize, say 5, the single chunk
					// is 0-4. The <= here and in the update below differs from DownloadItem's <.
					long rangeTo = fileLength <= chunkSize ? fileLength - 1 : chunkSize;
					do
					{
						long count = rangeTo - rangeFrom + 1;

						// The buffer is sized to the inclusive range length, and the cast to int
						// requires each chunk to fit in an int.
						byte[] buffer = new byte[count];
						await fs.ReadAsync(buffer, 0, (int)count);

						message = new HttpRequestMessage(HttpMethod.Put, uploadSession.UploadUrl)
						{
							Content = new ByteArrayContent(buffer)
						};
						message.Content.Headers.ContentLength = count;
						// Content-Range states the range and the full file length so the service
						// can place each chunk and know when the file is complete.
						message.Content.Headers.ContentRange = new ContentRangeHeaderValue(rangeFrom, rangeTo, fileLength);

						response = await _client.SendAsync(message);
						if (!response.IsSuccessStatusCode)
						{
							LogStatusCodeError("Failed to upload item", message, responseString, token);
							await DeleteUploadSession(token, uploadSession);
							return null;
						}

						var progress = new UploadProgressEventArgs
						{
							FileName = fileName,
							UploadedSize = rangeTo,
							TotalSize = fileLength
						};
						OnUploadProgress(progress);

						rangeFrom = rangeTo + 1;  // Update start position
						if (fileLength <= rangeTo + chunkSize)  // If reached the end of the file, only upload the remaining
							rangeTo = fileLength - 1;
						else
							rangeTo += chunkSize;

					} while (rangeFrom < fileLength && response.StatusCode == HttpStatusCode.Accepted);

					// The last response holds the finished item. If the final status is some other
					// success code, json still holds the upload-session response, and that is what
					// gets parsed below.
					if (response.StatusCode == HttpStatusCode.Created || response.StatusCode == HttpStatusCode.OK 
						|| response.StatusCode == HttpStatusCode.Accepted)
					{
						responseString = await response.Content.ReadAsStringAsync();
						json = JObject.Parse(responseString);
					}
				}
        
				return DriveItem.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not upload file
			return null;
		}

		/// <summary>
		/// Cancels an upload session by sending DELETE to its URL. A 401 is rethrown through
		/// ManageException; any other failure is only logged.
		/// </summary>
		private async Task DeleteUploadSession(string token, UploadSession uploadSession)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Delete, uploadSession.UploadUrl);
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
				var response = await _client.SendAsync(message);      
        await CheckAuthorizedResponse(response);
			}
			catch (Exception e)
			{
				ManageException(e);
			}
		}

		/// <summary>
		/// Raises UploadProgress only when there are subscribers. Subclasses can override it.
		/// </summary>
		protected virtual void OnUploadProgress(UploadProgressEventArgs e)
		{
			UploadProgress?.Invoke(this, e);
		}

		/// <summary>
		/// Starts a server-side copy of an item in the user's drive into folderId on driveId,
		/// renaming it when newItemName is non-empty. The copy runs on the server, so the method
		/// returns only a monitor holding the Location header URL for StatusMonitor to poll. A
		/// missing Location header throws and ends in null.
		/// </summary>
		public async Task<AsyncJobStatusMonitor> CopyItem(string token, string itemId, string driveId, string folderId, string newItemName = "")
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Post, $"{GraphUrl}/v1.0/me/drive/items/{itemId}/copy");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var requestJson = new JObject(
					new JProperty("parentReference",
						new JObject
							{
								new JProperty("driveId", driveId),
								new JProperty("id", folderId)
							})
					);

				if (newItemName.Length > 0)
					requestJson.Add("name", newItemName);

				message.Content = new StringContent(requestJson.ToString());
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to copy item", message, responseString, token);
					return null;
				}

				return new AsyncJobStatusMonitor
				{
					MonitorUrl = response.Headers.Location.ToString()
				};
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not copy item
			return null;
		}

		/// <summary>
		/// Polls a copy job at its monitor URL without an Authorization header. Besides success
		/// codes, 303 See Other is accepted and its body is parsed as the job status.
		/// </summary>
		public async Task<AsyncJobStatus> StatusMonitor(AsyncJobStatusMonitor statusMonitor)
		{
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, statusMonitor.MonitorUrl);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);
        
        var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode && response.StatusCode != HttpStatusCode.RedirectMethod)
				{
					LogStatusCodeError("Failed to get status monitor", message, responseString);
					return null;
				}

				var json = JObject.Parse(responseString);
				return AsyncJobStatus.parseJson(json);
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get job status
			return null;
		}

    /// <summary>
    /// Moves an item to folderId with a PATCH of parentReference, renaming it when newItemName is
    /// non-empty. The response is the updated item.
    /// </summary>
    public async Task<DriveItem> MoveItem(string token, string itemId, string folderId, string newItemName = "")
    {
			try
			{
				var message = new HttpRequestMessage(new HttpMethod("PATCH"), $"{GraphUrl}/v1.0/me/drive/items/{itemId}");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var requestJson = new JObject(
					new JProperty("parentReference",
						new JObject(
							new JProperty("id", folderId)
						))
				);

				if (newItemName.Length > 0)
					requestJson.Add("name", newItemName);

				message.Content = new StringContent(requestJson.ToString());
				message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

				var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to move item", message, responseString, token);
					return null;
				}
        
				return DriveItem.parseJson(JObject.Parse(responseString));
			}
			catch (Exception e)
			{
        ManageException(e);
			}

			// Could not move item
			return null;
    }

    public async Task<SearchResult> SearchItems(string token, string searchQuery)
    {
			try
			{
				// Single quotes are doubled because the query is placed inside a quoted OData
				// string literal; for example, O'Brien becomes O''Brien before escaping. A null
				// query is searched as an empty string.
				var escapedQuery = Uri.EscapeDataString((searchQuery ?? "").Replace("'", "''"));
				var message = new HttpRequestMessage(HttpMethod.Get, $"{GraphUrl}/v1.0/me/drive/search(q='{escapedQuery}')");
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

        var responseString = await response.Content.ReadAsStringAsync();

				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to search items", message, responseString, token);
					return null;
        }

				// Paging links in the result are handed back to the caller, who continues with
				// NextPageResults.
				return SearchResult.parseJson(JObject.Parse(responseString));
			}
			catch (Exception e)
			{
        ManageException(e);
			}

			// Could not search
			return null;
    }

    /// <summary>
    /// Fetches a full URL exactly as given, such as a paging link from an earlier SearchResult, and
    /// parses it the same way SearchItems does.
    /// </summary>
    public async Task<SearchResult> NextPageResults(string token, string nextPageUrl)
    {
			try
			{
				var message = new HttpRequestMessage(HttpMethod.Get, nextPageUrl);
				message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

				var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

        var responseString = await response.Content.ReadAsStringAsync();

				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get next page results", message, responseString, token);
					return null;
        }

        return SearchResult.parseJson(JObject.Parse(responseString));
			}
			catch (Exception e)
			{
        ManageException(e);
      }

			// Could not get search result
      return null;
    }

		/// <summary>
		/// Lists items shared with the user from the value array of a single response, limited to
		/// DriveItem.SELECT_FIELDS.
		/// </summary>
		public async Task<List<DriveItem>> GetSharedItems(string token)
		{
			try
			{
				var builder = new UriBuilder($"{GraphUrl}/v1.0/me/drive/sharedWithMe");
				NameValueCollection query = HttpUtility.ParseQueryString(builder.Query);
        query["select"] = DriveItem.SELECT_FIELDS;
        builder.Query = query.ToString();
				var url = builder.ToString();

        var message = new HttpRequestMessage(HttpMethod.Get, url);
        message.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);

        var response = await _client.SendAsync(message);
        await CheckAuthorizedResponse(response);

        var responseString = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
				{
					LogStatusCodeError("Failed to get shared items", message, responseString, token);
					return null;
				}

				var json = JObject.Parse(responseString);

				var driveItems = new List<DriveItem>();
				foreach (JToken driveItem in json["value"])
					AddObjectToList(DriveItem.parseJson(driveItem), driveItems);

				return driveItems;
			}
			catch (Exception e)
			{
				ManageException(e);
			}

			// Could not get shared items or error thrown
			return null;
		}

		/// <summary>
		/// Any exception thrown while adding is logged and the item is skipped, so the rest of the
		/// page is still collected. A parse failure in the argument happens before this method runs
		/// and is not caught here; it reaches the caller's catch.
		/// </summary>
		private void AddObjectToList<T>(T obj, List<T> list)
		{
			try
			{
				list.Add(obj);
			}
			catch (Exception e)
			{
        Log.Error(e, e.Message);
      }
		}
	}
}
