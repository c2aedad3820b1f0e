/*
 * Sends HTTP requests through one Polly retry policy that retries on any exception, creating a
 * fresh HttpClient on every attempt. GetAsync and SendAsync return the raw response.
 * DeserializeJsonStreamCallAsync also turns a response into T via ProcessResponse, which throws
 * ApiException with the status code and body on a failure status. Null headers and null content
 * are normalised before the retry loop runs. Each send method's 20-second cancellation deadline
 * spans all of its attempts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Polly;
using Polly.Retry;
using Serilog;

namespace Spot.Common.Wrappers
{
    public class HttpClientWrapper : IHttpClient
    {
        private AsyncRetryPolicy _policy;

        private const int RETRIES = 3;
        private const int CANCELLATION_SECONDS = 20;

        private ILogger Log => Serilog.Log.ForContext<HttpClientWrapper>();

        public HttpClientWrapper()
        {
            SetPolicies();
        }

        private void SetPolicies()
        {
            // Waits are 2^attempt seconds, so 2, 4 and then 8: up to four attempts and 14 s of
            // waiting. When the third retry also fails, its exception propagates to the caller.
            _policy = Policy
               .Handle<Exception>()
               .WaitAndRetryAsync(
                 RETRIES, // Number of retries
                 attempt => TimeSpan.FromSeconds(Math.Pow(2, attempt))// exponential back off
                 );
        }

        public async Task<HttpResponseMessage> GetAsync(string url, HttpCompletionOption completionOption, IList<KeyValuePair<string, string>> headers = null)
        {
            HttpResponseMessage msg = null;
            var headersParsed = ParseHeaders(headers);
            // No cancellation token is passed here, and a non-success status code returns
            // normally, so it is not retried.
            await _policy.ExecuteAsync(async () =>
            {
                using (var client = new HttpClient())
                {
                    // Headers go onto DefaultRequestHeaders of this per-attempt client, so they do
                    // not carry over into other calls.
                    AddHeaders(headersParsed, client);
                    msg = await client.GetAsync(url, completionOption);
                }
            });
            // msg holds the response from the attempt that completed without throwing.
            return msg;
        }

        public async Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, IList<KeyValuePair<string, string>> headers = null, StringContent content = null)
        {
            HttpResponseMessage response = null;
            // The token is created once before the retry loop, so its 20 s covers all attempts and
            // waits. After 14 s of back-off, only about 6 s remain for the requests themselves.
            var cancellationToken = GetCancellationToken();
            var headersParsed = ParseHeaders(headers);
            var contentParsed = ParseContent(content);
            await _policy.ExecuteAsync(async token =>
            {
                // The request is built inside the lambda because a sent HttpRequestMessage cannot
                // be sent again. The same content object is attached on every attempt.
                var request = new HttpRequestMessage(method, url);
                {
                    AddHeaders(headersParsed, request);
                    request.Content = contentParsed;

                    using (var client = new HttpClient())
                    {
                        // ResponseHeadersRead completes once the headers arrive, leaving the body
                        // for the caller to read.
                        response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    }
                }
            }, cancellationToken);

            return response;
        }

        public async Task<T> DeserializeJsonStreamCallAsync<T>(HttpMethod method, string url, IList<KeyValuePair<string, string>> headers = null,
            StringContent content = null)
        {
            T result = default;
            HttpResponseMessage response = null;
            var cancellationToken = GetCancellationToken();
            var headersParsed = ParseHeaders(headers);
            var contentParsed = ParseContent(content);
            await _policy.ExecuteAsync(async token =>
            {
                var request = new HttpRequestMessage(method, url);
                {
                    AddHeaders(headersParsed, request);
                    request.Content = contentParsed;

                    using (var client = new HttpClient())
                    {
                        response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                        // Deserialising inside the retried lambda means an ApiException or a JSON
                        // error also triggers a retry.
                        result = await ProcessResponse<T>(response);
                    }
                }
            }, cancellationToken);

            return result;
        }

        private async Task<string> StreamToStringAsync(Stream stream)
        {
            string content = null;

            if (stream != null)
            {
                using (var sr = new StreamReader(stream))
                {
                    content = await sr.ReadToEndAsync();
                }
            }

            return content;
        }

        public async Task<T> ProcessResponse<T>(HttpResponseMessage response)
        {
            if (response == null)
            {
                return default;
            }

            // The body stream is consumed once: it is deserialised on success, or read as text for
            // the exception otherwise.
            var stream = await response.Content.ReadAsStreamAsync();

            if (response.IsSuccessStatusCode)
            {
                return DeserializeJsonFromStream<T>(stream);
            }

            var content = await StreamToStringAsync(stream);

            // Any non-2xx status ends here, carrying the numeric status and the raw body text.
            throw new ApiException
            {
                StatusCode = (int)response.StatusCode,
                Content = content
            };
        }

        private T DeserializeJsonFromStream<T>(Stream stream)
        {
            if (stream == null || !stream.CanRead)
            {
                return default;
            }

            using (var sr = new StreamReader(stream))
            using (var jtr = new JsonTextReader(sr))
            {
                // With TypeNameHandling.None, $type entries in the JSON do not choose the .NET
                // type, so T alone decides.
                var js = new JsonSerializer { TypeNameHandling = TypeNameHandling.None };
                return js.Deserialize<T>(jtr);
            }
        }

        private CancellationToken GetCancellationToken()
        {
            // Each call gets its own source, and CancelAfter takes milliseconds, so 20 * 1000 =
            // 20,000 ms.
            CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
            cancelTokenSource.CancelAfter(CANCELLATION_SECONDS * 1000);  //Set the timeout for 20 seconds
            return cancelTokenSource.Token;
        }

        private IList<KeyValuePair<string, string>> ParseHeaders(IList<KeyValuePair<string, string>> headers)
        {
            if (headers == null)
            {
                // An empty list replaces null so the AddHeaders loops need no null check.
                return new List<KeyValuePair<string, string>>();
            }

            return headers;
        }

        private StringContent ParseContent(StringContent content)
        {
            if (content == null)
            {
                // Null becomes an empty StringContent, so every sent request carries a body
                // whatever its method.
                return new StringContent(string.Empty);
            }

            return content;
        }

        private void AddHeaders(IList<KeyValuePair<string, string>> headers, HttpRequestMessage request)
        {
            foreach (var header in headers)
            {
                // Request.Headers.Add validates header names, so content headers such as
                // Content-Type throw here and belong on the StringContent instead.
                request.Headers.Add(header.Key, header.Value);
            }
        }

        private void AddHeaders(IList<KeyValuePair<string, string>> headers, HttpClient client)
        {
            foreach (var header in headers)
            {
                client.DefaultRequestHeaders.Add(header.Key, header.Value);
            }
        }
    }
}
