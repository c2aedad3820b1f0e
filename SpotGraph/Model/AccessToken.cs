/*
 * Maps a token-response JSON object into an AccessToken, copying access_token, token_type, scope
 * and refresh_token as strings and expires_in as a long.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SpotGraph.Model
{
	public class AccessToken
	{
		public String Token { get; set; }
		public String TokenType { get; set; }
		public String Scope { get; set; }
		public long ExpiresIn { get; set; }
		public String RefreshToken { get; set; }

		/// <summary>
		/// Each absent property leaves its field null, or 0 for ExpiresIn, so a missing expiry
		/// cannot be told apart from one of zero seconds.
		/// </summary>
		public static AccessToken parseJson(JToken json) {
			JToken token = json.Value <JToken>("access_token");
			JToken tType = json.Value <JToken>("token_type");
			JToken scope = json.Value <JToken>("scope");
			JToken expIn = json.Value <JToken>("expires_in");
			JToken rToken = json.Value <JToken>("refresh_token");

			return new AccessToken {
				Token = token != null ? token.ToString() : null,
				TokenType = tType != null ? tType.ToString() : null,
				Scope = scope != null ? scope.ToString() : null,
				ExpiresIn = expIn != null ? expIn.ToObject<long>() : 0,
				RefreshToken = rToken != null ? rToken.ToString() : null

			};
		}
	}
}
