/*
 * Reads an upload session JSON object into three string properties.
 */
using Newtonsoft.Json.Linq;
using Web = System.Web.HttpUtility;

namespace SpotGraph.Model
{
    public class UploadSession
    {
        public string UploadUrl { get; set; }
        public string ExpirationDateTime { get; set; }
        public string NextExpectedRanges { get; set; }

        /// <summary>
        /// Each key is copied as text, and a missing key leaves its property null. A token that is
        /// not a string, such as an array, keeps its JSON text rather than being parsed.
        /// </summary>
        public static UploadSession parseJson(JObject json)
        {
            JToken uploadUrl = json.Value<JToken>("uploadUrl");
            JToken expirationDateTime = json.Value<JToken>("expirationDateTime");
            JToken nextExpectedRanges = json.Value<JToken>("nextExpectedRanges");

            return new UploadSession()
            {
                UploadUrl = uploadUrl?.ToString(),
                ExpirationDateTime = expirationDateTime?.ToString(),
                NextExpectedRanges = nextExpectedRanges?.ToString()
            };
        }
    }
}
