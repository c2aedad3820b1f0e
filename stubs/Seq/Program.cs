// Stand-in for the Seq log server that Spot.Common.Logger writes to (http://localhost:5341), which
// cannot be had here: it accepts the batches the Seq sink posts and appends each event, one JSON
// object a line, to a file it names on start. Usage: Seq [port] [file], 5341 and seq-events.clef by default.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Seq
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = $"http://127.0.0.1:{(args.Length > 0 ? args[0] : "5341")}";
            var file = Path.GetFullPath(args.Length > 1 ? args[1] : "seq-events.clef");
            var app = WebApplication.CreateBuilder().Build();
            app.Urls.Add(url);

            app.MapPost("/api/events/raw", async (HttpRequest request) =>
            {
                var body = await new StreamReader(request.Body).ReadToEndAsync();
                // The sink posts CLEF: one JSON event a line.
                var lines = body.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                lock (app)
                    File.AppendAllLines(file, lines);
                return Results.Text("{\"MinimumLevelAccepted\":null}", "application/json", statusCode: StatusCodes.Status201Created);
            });

            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine($"Seq listening on {url}, events appended to {file}"));
            app.Run();
        }
    }
}
