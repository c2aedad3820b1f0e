// Stand-in for Microsoft Graph's calendar endpoints: the signed-in user's calendars, the calendar
// view of a time window, and events created, answered and deleted in the store.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Graph
{
    static class Calendars
    {
        public static void Map(WebApplication app)
        {
            app.MapGet("/v1.0/me/calendars", (HttpContext ctx) =>
                Api.Json(new JObject { ["value"] = new JArray(Api.Me(ctx).Calendars.Select(c => Store.CalendarJson(Api.Me(ctx), c))) }));

            // "me/calendar" is the user's default calendar, "me/calendars/{id}" any of theirs.
            foreach (var at in new[] { "/v1.0/me/calendar", "/v1.0/me/calendars/{calendarId}" })
            {
                app.MapGet(at + "/calendarView", (HttpContext ctx) =>
                {
                    var calendar = Find(ctx);
                    var styles = DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal;
                    if (calendar == null)
                        return Api.NotFound();
                    if (!DateTime.TryParse(ctx.Request.Query["startDateTime"], CultureInfo.InvariantCulture, styles, out var from)
                        || !DateTime.TryParse(ctx.Request.Query["endDateTime"], CultureInfo.InvariantCulture, styles, out var to))
                        return Api.Error(400, "ErrorInvalidParameter", "This request requires a time window given by startDateTime and endDateTime.");
                    // Stored events are filtered as they are, and recurring series are not
                    // expanded into occurrences as Graph's calendar view does.
                    return Api.Page(ctx, calendar.Events.Where(e => e.Start < to && e.End > from).OrderBy(e => e.Start).Select(Store.EventJson));
                });

                app.MapPost(at + "/events", async (HttpContext ctx) =>
                {
                    var calendar = Find(ctx);
                    var json = await Api.Body(ctx);
                    var me = Api.Me(ctx);
                    if (calendar == null)
                        return Api.NotFound();
                    var e = new Event
                    {
                        Id = Store.NewId(),
                        Subject = (string)json["subject"],
                        ContentType = (string)json["body"]?["contentType"] ?? "text",
                        Body = (string)json["body"]?["content"] ?? "",
                        Location = (string)json["location"]?["displayName"] ?? "",
                        Start = Time(json["start"]),
                        End = Time(json["end"]),
                        Organizer = new Attendee { Name = me.DisplayName, Address = me.Mail },
                        Attendees = (json["attendees"] ?? new JArray()).Select(a => new Attendee
                        {
                            Name = (string)a["emailAddress"]?["name"],
                            Address = (string)a["emailAddress"]?["address"],
                            Type = (string)a["type"] ?? "required"
                        }).ToList()
                    };
                    // The event is stored only in the organizer's calendar, whereas Graph also
                    // sends invitations that place it in each attendee's calendar.
                    calendar.Events.Add(e);
                    return Api.Json(Store.EventJson(e), 201);
                });

                app.MapDelete(at + "/events/{eventId}", (HttpContext ctx) =>
                    FindEvent(ctx) is Event e && Find(ctx).Events.Remove(e) ? Results.NoContent() : Api.NotFound());

                foreach (var (reply, response) in new[] { ("accept", "accepted"), ("decline", "declined") })
                    app.MapPost(at + "/events/{eventId}/" + reply, (HttpContext ctx) =>
                    {
                        var e = FindEvent(ctx);
                        if (e == null)
                            return Api.NotFound();
                        var attendee = e.Attendees.FirstOrDefault(a => string.Equals(a.Address, Api.Me(ctx).Mail, StringComparison.OrdinalIgnoreCase));
                        if (attendee == null)
                            return Api.Error(400, "ErrorInvalidRequest", "Only an invited attendee can respond to this meeting.");
                        attendee.Response = response;
                        return Results.Accepted();
                    });
            }
        }

        static Calendar Find(HttpContext ctx)
        {
            var id = Api.Route(ctx, "calendarId");
            // With no calendar id, the user's first calendar serves as the default, where Graph
            // uses the calendar marked as default.
            return Api.Me(ctx).Calendars.FirstOrDefault(c => id == null || c.Id == id);
        }

        static Event FindEvent(HttpContext ctx) => Find(ctx)?.Events.FirstOrDefault(e => e.Id == Api.Route(ctx, "eventId"));

        static DateTime Time(JToken json) =>
            TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(json["dateTime"].ToObject<DateTime>(), DateTimeKind.Unspecified),
                TimeZoneInfo.FindSystemTimeZoneById((string)json["timeZone"] ?? "UTC"));
    }
}
