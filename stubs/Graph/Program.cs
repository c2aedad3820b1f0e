// Stand-in for Microsoft Graph and its login service, which cannot be had here: it answers the
// requests of GraphAPI (SpotGraph) and of stubs/Microsoft.Identity.Client on 127.0.0.1 from an
// in-memory store that starts from graph-data.json beside it. Usage: Graph <port> [file keeping the sign-ins]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Graph
{
    static class Program
    {
        static readonly SemaphoreSlim Gate = new SemaphoreSlim(1);

        static void Main(string[] args)
        {
            Store.Load(Path.Combine(AppContext.BaseDirectory, "graph-data.json"));
            if (args.Length > 1)
                Login.Keep(args[1]);
            var builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls($"http://127.0.0.1:{int.Parse(args[0])}");
            var app = builder.Build();
            // One request at a time over the store; Graph's own calls need the token the login service issued.
            app.Use(async (ctx, next) =>
            {
                await Gate.WaitAsync();
                try
                {
                    if (ctx.Request.Path.StartsWithSegments("/v1.0") && (ctx.Items["user"] = Login.UserOf(ctx.Request.Headers.Authorization)) == null)
                        await Api.Error(401, "InvalidAuthenticationToken", "The access token is missing, unknown or expired.").ExecuteAsync(ctx);
                    else
                        try
                        {
                            await next();
                        }
                        catch (JsonReaderException) when (!ctx.Response.HasStarted)
                        {
                            await Api.Error(400, "BadRequest", "The request body is not a JSON object.").ExecuteAsync(ctx);
                        }
                }
                finally
                {
                    Gate.Release();
                }
                Console.WriteLine($"{ctx.Request.Method} {ctx.Request.Path}{ctx.Request.QueryString} {ctx.Response.StatusCode}");
            });
            Login.Map(app);
            Calendars.Map(app);
            Drives.Map(app);
            app.Start();
            Console.WriteLine($"Graph listening on http://127.0.0.1:{args[0]}");
            app.WaitForShutdown();
        }
    }

    static class Api
    {
        public static User Me(HttpContext ctx) => (User)ctx.Items["user"];

        public static string Route(HttpContext ctx, string key) => (string)ctx.Request.RouteValues[key];

        /// <summary>This service's own address, for the links it hands out.</summary>
        public static string Base(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}";

        public static IResult Json(JToken json, int status = 200) => Results.Content(json.ToString(), "application/json", null, status);

        public static IResult Error(int status, string code, string message) =>
            Json(new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } }, status);

        public static IResult NotFound() => Error(404, "itemNotFound", "The resource could not be found.");

        /// <summary>The request's JSON object; any other body throws JsonReaderException, which the gate answers with 400.</summary>
        public static async Task<JObject> Body(HttpContext ctx) => JObject.Parse(await new StreamReader(ctx.Request.Body).ReadToEndAsync());

        public static async Task<byte[]> Bytes(HttpContext ctx)
        {
            var data = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(data);
            return data.ToArray();
        }

        /// <summary>One page of the list, with an @odata.nextLink to the same request for the rest.</summary>
        public static IResult Page(HttpContext ctx, IEnumerable<JToken> items)
        {
            var all = items.ToList();
            int.TryParse(ctx.Request.Query["$skip"], out var skip);
            var page = new JObject { ["value"] = new JArray(all.Skip(skip).Take(Store.PageSize)) };
            if (skip + Store.PageSize < all.Count)
                page["@odata.nextLink"] = Base(ctx) + ctx.Request.Path.ToUriComponent() + QueryString.Create(ctx.Request.Query
                    .Where(p => p.Key != "$skip").Append(new KeyValuePair<string, StringValues>("$skip", (skip + Store.PageSize).ToString())));
            return Json(page);
        }
    }
}
