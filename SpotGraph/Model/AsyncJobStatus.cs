/*
 * Turns an async-job status JSON object into an AsyncJobStatus holding the operation, percentage
 * complete, resource id, status and status description.
 */
using Newtonsoft.Json.Linq;
using System;

namespace SpotGraph.Model
{
    public class AsyncJobStatus
    {
        public String Operation { get; set; }
        public Double PercentageComplete { get; set; }
        public String ResourceId { get; set; }
        public String Status { get; set; }
        public String StatusDescription { get; set; }

        /// <summary>
        /// Missing string properties become null through ?.ToString(). A missing percentageComplete
        /// becomes 0.0, so an absent value reads the same as a job that has made no progress.
        /// </summary>
        public static AsyncJobStatus parseJson(JObject json)
        {
            JToken operation = json.Value<JToken>("operation");
            JToken percentageComplete = json.Value<JToken>("percentageComplete");
            JToken resourceId = json.Value<JToken>("resourceId");
            JToken status = json.Value<JToken>("status");
            JToken statusDescription = json.Value<JToken>("statusDescription");

            return new AsyncJobStatus
            {
                Operation = operation ? .ToString(),
                PercentageComplete = percentageComplete != null ? percentageComplete.ToObject<Double>() : 0.0,
                ResourceId = resourceId ? .ToString(),
                Status = status ? .ToString(),
                StatusDescription = statusDescription ? .ToString()
            };
        }
    }
}
