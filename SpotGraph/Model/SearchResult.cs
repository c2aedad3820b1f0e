/*
 * Wraps one page of drive item results plus the link to the following page.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SpotGraph.Model
{
    public class SearchResult
    {
        public List<DriveItem> Items { get; set; }
        public string NextPageUrl  { get; set; }

        public static SearchResult parseJson(JObject json)
        {
            List<DriveItem> items = new List<DriveItem>();
            foreach (JToken item in json["value"])
            {
                items.Add(DriveItem.parseJson(item));
            }
            JToken nextLink = json.Value<JToken>("@odata.nextLink");
            return new SearchResult()
            {
                Items = items,
                NextPageUrl = nextLink?.ToString()
            };
        }
    }
}
