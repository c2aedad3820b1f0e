// Stand-in for the spot directory service behind SpotClient.Client, which cannot be had here.
// Spots are kept in memory for the run; each partner's appearance links and shortcuts come from
// partners.json beside this program. Usage: SpotApi <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using SpotClient.Model;

namespace SpotApi
{
    public static class Program
    {
        static readonly string Uuid = Guid.NewGuid().ToString();
        static readonly List<Spot> Spots = new List<Spot>();

        public static void Main(string[] args)
        {
            var partners = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "partners.json"))).AsObject();
            var builder = WebApplication.CreateBuilder();
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var url = $"http://127.0.0.1:{args[0]}";
            app.Urls.Add(url);

            app.Use(async (context, next) =>
            {
                if (!context.Request.Headers.ContainsKey("x-functions-key"))
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                else
                    await next();
            });

            app.MapGet("/api/Welcome", () => new { Message = "Welcome to the spot directory", Uuid });

            app.MapPost("/api/CreateSpot", (Spot spot) =>
            {
                lock (Spots)
                {
                    // A beacon carries 16-bit major and minor numbers; both also fit the five digits
                    // each of the spot's ten-digit number.
                    do
                    {
                        spot.Major = Random.Shared.Next(1, 65536);
                        spot.Minor = Random.Shared.Next(1, 65536);
                    }
                    while (Spots.Any(s => s.Major == spot.Major && s.Minor == spot.Minor));
                    if (string.IsNullOrEmpty(spot.Reference))
                        spot.Reference = Guid.NewGuid().ToString();
                    spot.Creation = DateTime.UtcNow;
                    Spots.Add(spot);
                }
                Console.WriteLine($"Created spot {spot.Name} {spot.Major} {spot.Minor}");
                return new { Status = "Created", Spot = spot };
            });

            app.MapGet("/api/SearchSpot", (int major, int minor) =>
            {
                lock (Spots)
                {
                    var spot = Spots.FirstOrDefault(s => s.Major == major && s.Minor == minor);
                    return spot == null ? Results.NotFound(new { Status = "Not found" }) : Results.Ok(new { Status = "Found", Spot = spot });
                }
            });

            app.MapGet("/api/CustomAppearance", (string partner) =>
            {
                var found = partners[partner];
                return new { Logo = found?["Logo"] ?? new JsonArray(), Background = found?["Background"] ?? new JsonArray() };
            });

            app.MapGet("/api/CustomShortcuts", (string partner) =>
                partners[partner] is JsonNode found ? Results.Ok(found["Shortcuts"]) : Results.NotFound());

            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine($"SpotApi listening on {url}, beacon UUID {Uuid}"));
            app.Run();
        }
    }
}
