// Stand-in for Microsoft Graph: the in-memory store of users, calendars and drives, loaded from
// graph-data.json (an event is on a day counted from today at a UTC time, or "in" minutes from the
// start of the stand-in), and the JSON shapes GraphAPI parses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Graph
{
    class User
    {
        public string Id, DisplayName, GivenName, Surname, UserPrincipalName, Mail;
        public byte[] Photo;
        public List<Calendar> Calendars = new List<Calendar>();
    }

    class Calendar
    {
        public string Id, Name, Color;
        public List<Event> Events = new List<Event>();
    }

    class Attendee
    {
        public string Name, Address, Type = "required", Response = "none";
    }

    class Event
    {
        public string Id, Subject, ContentType, Body, Location;
        public DateTime Start, End;
        public Attendee Organizer;
        public List<Attendee> Attendees = new List<Attendee>();
    }

    class Drive
    {
        public string Id, Name, Description;
        public User Owner;
        public Item Root;
    }

    class Item
    {
        public string Id, Name;
        public Drive Drive;
        public Item Parent;
        public byte[] Content;
        public DateTime Created, Modified;
        public List<string> SharedWith = new List<string>();
        public bool Folder => Content == null;
    }

    static class Store
    {
        public static int PageSize;
        public static readonly List<User> Users = new List<User>();
        public static readonly List<Drive> Drives = new List<Drive>();
        public static readonly List<Item> Items = new List<Item>();

        public static string NewId() => Guid.NewGuid().ToString("N");

        public static string Stamp(DateTime time) => time.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");

        public static User UserByName(string name) =>
            Users.FirstOrDefault(u => string.Equals(u.UserPrincipalName, name, StringComparison.OrdinalIgnoreCase) || u.Id == name);

        public static void Load(string path)
        {
            var data = JObject.Parse(File.ReadAllText(path));
            PageSize = (int)data["pageSize"];
            foreach (var json in data["users"])
            {
                var user = new User
                {
                    Id = NewId(),
                    DisplayName = (string)json["displayName"],
                    GivenName = (string)json["givenName"],
                    Surname = (string)json["surname"],
                    UserPrincipalName = (string)json["userPrincipalName"],
                    Mail = (string)json["mail"],
                    Photo = json["photo"] == null ? null : Convert.FromBase64String((string)json["photo"])
                };
                Users.Add(user);
                foreach (var calendar in json["calendars"])
                    user.Calendars.Add(new Calendar
                    {
                        Id = NewId(),
                        Name = (string)calendar["name"],
                        Color = (string)calendar["color"],
                        Events = calendar["events"].Select(e => new Event
                        {
                            Id = NewId(),
                            Subject = (string)e["subject"],
                            ContentType = "html",
                            Body = (string)e["body"],
                            Location = (string)e["location"],
                            Start = StartOf(e),
                            End = StartOf(e) + TimeSpan.FromMinutes((int)e["minutes"]),
                            Organizer = new Attendee { Address = (string)e["organizer"] ?? user.Mail },
                            Attendees = e["attendees"].Select(a => new Attendee { Address = (string)a }).ToList()
                        }).ToList()
                    });
                AddDrive(json["drive"], user);
            }
            foreach (var json in data["drives"])
                AddDrive(json, null);
        }

        static DateTime StartOf(JToken e) => e["in"] != null ? DateTime.UtcNow.AddMinutes((int)e["in"])
            : DateTime.UtcNow.Date.AddDays((int)e["day"]) + TimeSpan.Parse((string)e["at"]);

        static void AddDrive(JToken json, User owner)
        {
            var drive = new Drive { Id = NewId(), Name = (string)json["name"], Description = (string)json["description"] ?? "", Owner = owner };
            Drives.Add(drive);
            drive.Root = Add(null, "root", null, drive);
            AddItems(drive.Root, json["items"]);
        }

        static void AddItems(Item folder, JToken items)
        {
            foreach (var json in items)
            {
                var item = Add(folder, (string)json["name"], json["items"] == null ? Encoding.UTF8.GetBytes((string)json["text"]) : null);
                item.SharedWith.AddRange(json["sharedWith"]?.Values<string>() ?? Enumerable.Empty<string>());
                if (json["items"] != null)
                    AddItems(item, json["items"]);
            }
        }

        /// <summary>A new file (content given) or folder (content null) in the folder.</summary>
        public static Item Add(Item folder, string name, byte[] content, Drive drive = null)
        {
            var item = new Item { Id = NewId(), Name = name, Parent = folder, Drive = drive ?? folder.Drive, Content = content, Created = DateTime.UtcNow, Modified = DateTime.UtcNow };
            Items.Add(item);
            return item;
        }

        static JObject Address(Attendee who) => new JObject
        {
            ["name"] = who.Name ?? UserByName(who.Address)?.DisplayName ?? who.Address,
            ["address"] = who.Address
        };

        /// <summary>
        /// Only these six properties are given, whereas Graph's user also carries businessPhones,
        /// jobTitle, mobilePhone, officeLocation and preferredLanguage by default.
        /// </summary>
        public static JObject UserJson(User u) => new JObject
        {
            ["id"] = u.Id,
            ["displayName"] = u.DisplayName,
            ["givenName"] = u.GivenName,
            ["surname"] = u.Surname,
            ["userPrincipalName"] = u.UserPrincipalName,
            ["mail"] = u.Mail
        };

        /// <summary>
        /// canShare, canViewPrivateItems and canEdit are always true here, whereas Graph sets them
        /// from the signed-in user's rights on the calendar.
        /// </summary>
        public static JObject CalendarJson(User owner, Calendar c) => new JObject
        {
            ["id"] = c.Id,
            ["name"] = c.Name,
            ["color"] = c.Color,
            ["canShare"] = true,
            ["canViewPrivateItems"] = true,
            ["canEdit"] = true,
            ["owner"] = new JObject { ["name"] = owner.DisplayName, ["address"] = owner.Mail }
        };

        static JObject Time(DateTime time) => new JObject { ["dateTime"] = time.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"), ["timeZone"] = "UTC" };

        public static JObject EventJson(Event e)
        {
            var text = Regex.Replace(Regex.Replace(e.Body ?? "", "<[^>]*>", " "), @"\s+", " ").Trim();
            return new JObject
            {
                ["id"] = e.Id,
                ["subject"] = e.Subject,
                ["bodyPreview"] = text.Length > 255 ? text.Substring(0, 255) : text,
                ["body"] = new JObject { ["contentType"] = e.ContentType, ["content"] = e.Body },
                ["start"] = Time(e.Start),
                ["end"] = Time(e.End),
                ["location"] = new JObject { ["displayName"] = e.Location },
                ["attendees"] = new JArray(e.Attendees.Select(a => new JObject
                {
                    ["type"] = a.Type,
                    ["status"] = new JObject { ["response"] = a.Response },
                    ["emailAddress"] = Address(a)
                })),
                ["organizer"] = new JObject { ["emailAddress"] = Address(e.Organizer) }
            };
        }
    }
}
