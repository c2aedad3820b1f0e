// Stand-in for Microsoft Graph's drive endpoints: drives and their items browsed, searched, shared,
// uploaded (whole or through an upload session), downloaded by ranges, linked, previewed, copied
// (a job polled through its monitor), moved, renamed and deleted in the store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json.Linq;

namespace Graph
{
    static class Drives
    {
        class Session
        {
            public Item Folder;
            public string Name, Behavior;
            public MemoryStream Data = new MemoryStream();
            public DateTime Expires;
        }

        class Job
        {
            public Queue<(Item Source, Item Folder, string Name)> Pending = new Queue<(Item, Item, string)>();
            public int Done, Total;
            public string ResourceId;
        }

        static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        static readonly Dictionary<string, Job> Jobs = new Dictionary<string, Job>();
        static readonly Dictionary<string, (Item Item, DateTime Expires)> Links = new Dictionary<string, (Item, DateTime)>();
        static readonly FileExtensionContentTypeProvider Types = new FileExtensionContentTypeProvider();

        public static void Map(WebApplication app)
        {
            app.MapGet("/v1.0/drives", (HttpContext ctx) =>
                Api.Json(new JObject { ["value"] = new JArray(Store.Drives.Where(d => CanOpen(ctx, d)).Select(d => DriveJson(ctx, d))) }));
            app.MapGet("/v1.0/me/drive", (HttpContext ctx) => Api.Json(DriveJson(ctx, MyDrive(ctx))));
            app.MapGet("/v1.0/me/drive/root", (HttpContext ctx) => Api.Json(ItemJson(ctx, MyDrive(ctx).Root)));
            app.MapGet("/v1.0/me/drive/root/children", (HttpContext ctx) => Children(ctx, MyDrive(ctx).Root));
            app.MapGet("/v1.0/me/drive/items/{id}/children", (HttpContext ctx) => Children(ctx, Resolve(ctx)));
            app.MapGet("/v1.0/drives/{driveId}/root/children", (HttpContext ctx) =>
                Children(ctx, Store.Drives.FirstOrDefault(d => d.Id == Api.Route(ctx, "driveId") && CanOpen(ctx, d))?.Root));
            foreach (var at in new[] { "/v1.0/me/drive/items/{id}", "/v1.0/drives/{driveId}/items/{id}" })
            {
                app.MapGet(at, (HttpContext ctx) => Resolve(ctx) is Item item ? Api.Json(ItemJson(ctx, item)) : Api.NotFound());
                app.MapPost(at + "/preview", (HttpContext ctx) => Resolve(ctx) is Item item
                    ? Api.Json(new JObject { ["getUrl"] = $"{Api.Base(ctx)}/preview/{item.Id}", ["postUrl"] = null, ["postParameters"] = null })
                    : Api.NotFound());
                app.MapPost(at + ":/{name}:/createUploadSession", async (HttpContext ctx) =>
                {
                    var folder = Resolve(ctx);
                    var item = (await Api.Body(ctx))["item"];
                    if (folder == null || !folder.Folder)
                        return Api.NotFound();
                    var id = Store.NewId();
                    var session = Sessions[id] = new Session
                    {
                        Folder = folder,
                        Name = Api.Route(ctx, "name"),
                        Behavior = (string)item?["@microsoft.graph.conflictBehavior"],
                        Expires = DateTime.UtcNow.AddHours(1)
                    };
                    return Api.Json(new JObject
                    {
                        ["uploadUrl"] = $"{Api.Base(ctx)}/upload/{id}",
                        ["expirationDateTime"] = Store.Stamp(session.Expires),
                        ["nextExpectedRanges"] = new JArray("0-")
                    });
                });
            }

            app.MapGet("/v1.0/me/drive/sharedWithMe", (HttpContext ctx) =>
                Api.Json(new JObject
                {
                    ["value"] = new JArray(Store.Items.Where(i => i.SharedWith.Contains(Api.Me(ctx).UserPrincipalName)).Select(i =>
                    {
                        var json = ItemJson(ctx, i);
                        json["remoteItem"] = ItemJson(ctx, i);
                        return json;
                    }))
                }));

            app.MapGet("/v1.0/me/drive/search(q='{q}')", (HttpContext ctx) =>
            {
                var q = Api.Route(ctx, "q").Replace("''", "'");
                var drive = MyDrive(ctx);
                // Only names are matched, as one case-insensitive substring, whereas Graph's
                // search also looks at metadata and file content.
                return Api.Page(ctx, Store.Items.Where(i => i.Drive == drive && i.Parent != null && i.Name.Contains(q, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(i => i.Name).Select(i => ItemJson(ctx, i)));
            });

            app.MapPost("/v1.0/me/drive/items/{id}/children", async (HttpContext ctx) =>
            {
                var folder = Resolve(ctx);
                var json = await Api.Body(ctx);
                if (folder == null || !folder.Folder)
                    return Api.NotFound();
                var name = Place(folder, (string)json["name"], (string)json["@microsoft.graph.conflictBehavior"]);
                return name == null ? Conflict() : Api.Json(ItemJson(ctx, Store.Add(folder, name, null)), 201);
            });

            app.MapDelete("/v1.0/me/drive/items/{id}", (HttpContext ctx) =>
            {
                var item = Resolve(ctx);
                if (item?.Parent == null)
                    return Api.NotFound();
                // The item and everything under it leave the store at once, whereas Graph moves a
                // deleted item to the recycle bin.
                Store.Items.RemoveAll(i => Within(i, item));
                return Results.NoContent();
            });

            // Moves and renames.
            app.MapPatch("/v1.0/me/drive/items/{id}", async (HttpContext ctx) =>
            {
                var item = Resolve(ctx);
                var json = await Api.Body(ctx);
                if (item?.Parent == null)
                    return Api.NotFound();
                var folder = json["parentReference"]?["id"] is JToken id ? Find(item.Drive, (string)id) : item.Parent;
                var name = (string)json["name"] ?? item.Name;
                if (folder == null || !folder.Folder || Within(folder, item))
                    return Api.Error(400, "invalidRequest", "The destination folder is not valid.");
                if (Child(folder, name) is Item other && other != item)
                    return Conflict();
                item.Parent = folder;
                item.Name = name;
                item.Modified = DateTime.UtcNow;
                return Api.Json(ItemJson(ctx, item));
            });

            // A small file in one request, replacing a file of that name.
            app.MapPut("/v1.0/me/drive/items/{id}:/{name}:/content", async (HttpContext ctx) =>
            {
                // No size limit is checked here, unlike Graph, which takes files only up to 250 MB
                // through this single request.
                var folder = Resolve(ctx);
                var data = await Api.Bytes(ctx);
                var name = Api.Route(ctx, "name");
                if (folder == null || !folder.Folder)
                    return Api.NotFound();
                var existing = Child(folder, name);
                if (existing == null)
                    return Api.Json(ItemJson(ctx, Store.Add(folder, name, data)), 201);
                if (existing.Folder)
                    return Conflict();
                existing.Content = data;
                existing.Modified = DateTime.UtcNow;
                return Api.Json(ItemJson(ctx, existing));
            });

            // The chunks of an upload session, in order, each with its Content-Range.
            app.MapPut("/upload/{id}", async (HttpContext ctx) =>
            {
                var data = await Api.Bytes(ctx);
                var range = ctx.Request.GetTypedHeaders().ContentRange;
                if (!Sessions.TryGetValue(Api.Route(ctx, "id"), out var session) || session.Expires < DateTime.UtcNow)
                    return Api.NotFound();
                // Chunks are checked only for order and length, whereas Graph also requires each
                // chunk but the last to be a multiple of 320 KiB.
                if (range?.From != session.Data.Length || range.To - range.From + 1 != data.Length || range.Length == null || range.To >= range.Length)
                    return Api.Error(416, "invalidRange", $"The next expected range starts at {session.Data.Length}.");
                session.Data.Write(data);
                if (session.Data.Length < range.Length)
                    return Api.Json(new JObject
                    {
                        ["expirationDateTime"] = Store.Stamp(session.Expires),
                        ["nextExpectedRanges"] = new JArray($"{session.Data.Length}-")
                    }, 202);
                Sessions.Remove(Api.Route(ctx, "id"));
                var name = Place(session.Folder, session.Name, session.Behavior);
                return name == null ? Conflict() : Api.Json(ItemJson(ctx, Store.Add(session.Folder, name, session.Data.ToArray())), 201);
            });
            app.MapDelete("/upload/{id}", (HttpContext ctx) => Sessions.Remove(Api.Route(ctx, "id")) ? Results.NoContent() : Api.NotFound());

            app.MapPost("/v1.0/me/drive/items/{id}/copy", async (HttpContext ctx) =>
            {
                var item = Resolve(ctx);
                var json = await Api.Body(ctx);
                if (item?.Parent == null)
                    return Api.NotFound();
                var driveId = (string)json["parentReference"]?["driveId"];
                var drive = string.IsNullOrEmpty(driveId) ? item.Drive : Store.Drives.FirstOrDefault(d => d.Id == driveId && CanOpen(ctx, d));
                var folder = drive == null ? null : Find(drive, (string)json["parentReference"]?["id"]);
                var name = (string)json["name"] ?? item.Name;
                if (folder == null || !folder.Folder || Within(folder, item))
                    return Api.Error(400, "invalidRequest", "The destination folder is not valid.");
                if (Child(folder, name) != null)
                    return Conflict();
                var job = new Job { Total = Store.Items.Count(i => Within(i, item)) };
                job.Pending.Enqueue((item, folder, name));
                var id = Store.NewId();
                Jobs[id] = job;
                return Results.Accepted($"{Api.Base(ctx)}/monitor/{id}");
            });

            // Each look at a copy's monitor copies one more item; a finished copy answers 303 See Other.
            app.MapGet("/monitor/{id}", (HttpContext ctx) =>
            {
                if (!Jobs.TryGetValue(Api.Route(ctx, "id"), out var job))
                    return Api.NotFound();
                // Graph goes on copying between polls, but here the copy advances only while the
                // monitor is read, so a client that stops polling leaves it half done.
                if (job.Pending.TryDequeue(out var next))
                {
                    var copy = Store.Add(next.Folder, next.Name, next.Source.Content);
                    job.ResourceId ??= copy.Id;
                    foreach (var child in Store.Items.Where(i => i.Parent == next.Source).ToList())
                        job.Pending.Enqueue((child, copy, child.Name));
                    job.Done++;
                }
                var done = job.Pending.Count == 0;
                return Api.Json(new JObject
                {
                    ["operation"] = "itemCopy",
                    ["percentageComplete"] = 100.0 * job.Done / job.Total,
                    ["resourceId"] = job.ResourceId,
                    ["status"] = done ? "completed" : "inProgress"
                }, done ? 303 : 202);
            });

            app.MapPost("/v1.0/me/drive/items/{id}/createLink", async (HttpContext ctx) =>
            {
                var item = Resolve(ctx);
                var json = await Api.Body(ctx);
                var expires = json["expirationDateTime"]?.ToObject<DateTime>().ToUniversalTime() ?? DateTime.MaxValue;
                if (item == null)
                    return Api.NotFound();
                if (expires <= DateTime.UtcNow)
                    return Api.Error(400, "invalidRequest", "The expiration date and time must be in the future.");
                // Each request makes a new link and answers 201, whereas Graph hands back an
                // existing link of the same type and scope with 200.
                var id = Store.NewId();
                Links[id] = (item, expires);
                return Api.Json(new JObject
                {
                    ["id"] = id,
                    ["roles"] = new JArray((string)json["type"] == "edit" ? "write" : "read"),
                    ["expirationDateTime"] = json["expirationDateTime"],
                    ["link"] = new JObject { ["type"] = json["type"], ["scope"] = json["scope"], ["webUrl"] = $"{Api.Base(ctx)}/links/{id}" }
                }, 201);
            });
            app.MapGet("/links/{id}", (HttpContext ctx) =>
                !Links.TryGetValue(Api.Route(ctx, "id"), out var link) || !Store.Items.Contains(link.Item) ? Api.NotFound()
                : link.Expires < DateTime.UtcNow ? Api.Error(410, "expired", "The link has expired.")
                : Show(link.Item));

            // Pre-authenticated addresses: the download URL (ranges honoured) and the preview and web pages.
            foreach (var at in new[] { "/content/{id}", "/preview/{id}" })
                app.MapGet(at, (HttpContext ctx) => Store.Items.FirstOrDefault(i => i.Id == Api.Route(ctx, "id")) is Item item ? Show(item) : Api.NotFound());
        }

        static IResult Children(HttpContext ctx, Item folder) => folder == null || !folder.Folder ? Api.NotFound()
            : Api.Page(ctx, Store.Items.Where(i => i.Parent == folder).OrderBy(i => i.Name).Select(i => ItemJson(ctx, i)));

        static IResult Conflict() => Api.Error(409, "nameAlreadyExists", "An item with that name already exists in the folder.");

        /// <summary>
        /// Every address that shows an item serves a file's raw bytes, or a folder's child names
        /// one per line, where Graph's preview, web and sharing addresses open viewer pages.
        /// </summary>
        static IResult Show(Item item) => item.Folder
            ? Results.Text(string.Join("\n", Store.Items.Where(i => i.Parent == item).Select(i => i.Name)))
            : Results.Bytes(item.Content, Mime(item.Name), enableRangeProcessing: true);

        static string Mime(string name) => Types.TryGetContentType(name, out var type) ? type : "application/octet-stream";

        static bool CanOpen(HttpContext ctx, Drive drive) => drive.Owner == null || drive.Owner == Api.Me(ctx);

        static bool Shared(HttpContext ctx, Item item) => item != null && (item.SharedWith.Contains(Api.Me(ctx).UserPrincipalName) || Shared(ctx, item.Parent));

        static bool Within(Item item, Item folder) => item != null && (item == folder || Within(item.Parent, folder));

        static Drive MyDrive(HttpContext ctx) => Store.Drives.First(d => d.Owner == Api.Me(ctx));

        static Item Find(Drive drive, string id) => id == "root" ? drive.Root : Store.Items.FirstOrDefault(i => i.Id == id && i.Drive == drive);

        static Item Child(Item folder, string name) => Store.Items.FirstOrDefault(i => i.Parent == folder && i.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The item the route names ("root" for a drive's root), in the user's drive or in one they may open or was shared with them.</summary>
        static Item Resolve(HttpContext ctx)
        {
            var driveId = Api.Route(ctx, "driveId");
            var drive = driveId == null ? MyDrive(ctx) : Store.Drives.FirstOrDefault(d => d.Id == driveId);
            var item = drive == null ? null : Find(drive, Api.Route(ctx, "id"));
            return item != null && (CanOpen(ctx, drive) || Shared(ctx, item)) ? item : null;
        }

        /// <summary>The name a new item takes in the folder: the one asked for, "name 1.ext" and so on under "rename", or null when it is taken.</summary>
        static string Place(Item folder, string name, string behavior)
        {
            var candidate = name;
            for (var n = 1; Child(folder, candidate) != null; n++)
            {
                if (behavior != "rename")
                    return null;
                candidate = $"{Path.GetFileNameWithoutExtension(name)} {n}{Path.GetExtension(name)}";
            }
            return candidate;
        }

        static long Size(Item item) => item.Folder ? Store.Items.Where(i => i.Parent == item).Sum(Size) : item.Content.Length;

        static JObject DriveJson(HttpContext ctx, Drive drive) => new JObject
        {
            ["id"] = drive.Id,
            ["name"] = drive.Name,
            ["description"] = drive.Description,
            ["driveType"] = drive.Owner == null ? "documentLibrary" : "business",
            ["webUrl"] = $"{Api.Base(ctx)}/preview/{drive.Root.Id}",
            ["createdDateTime"] = Store.Stamp(drive.Root.Created),
            ["lastModifiedDateTime"] = Store.Stamp(Store.Items.Where(i => i.Drive == drive).Max(i => i.Modified))
        };

        static JObject ItemJson(HttpContext ctx, Item item)
        {
            var json = new JObject
            {
                ["id"] = item.Id,
                ["name"] = item.Name,
                ["webUrl"] = $"{Api.Base(ctx)}/preview/{item.Id}",
                ["size"] = Size(item),
                ["createdDateTime"] = Store.Stamp(item.Created),
                ["lastModifiedDateTime"] = Store.Stamp(item.Modified),
                ["parentReference"] = new JObject { ["driveId"] = item.Drive.Id, ["id"] = item.Parent?.Id }
            };
            if (item.Folder)
                json["folder"] = new JObject { ["childCount"] = Store.Items.Count(i => i.Parent == item) };
            else
            {
                json["file"] = new JObject { ["mimeType"] = Mime(item.Name) };
                json["@microsoft.graph.downloadUrl"] = $"{Api.Base(ctx)}/content/{item.Id}";
            }
            return json;
        }
    }
}
