// Stand-in for the Microsoft login service (authorize and token endpoints) and Graph's user and photo
// endpoints: codes and tokens are issued for the users of the store and accepted by the Graph calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Graph
{
    static class Login
    {
        class Grant
        {
            public User User;
            public string ClientId, RedirectUri, Scope;
            public DateTime Expires;
        }

        const int Lifetime = 3600;
        static readonly Dictionary<string, Grant> Codes = new Dictionary<string, Grant>();
        static readonly Dictionary<string, Grant> RefreshTokens = new Dictionary<string, Grant>();
        static readonly Dictionary<string, Grant> AccessTokens = new Dictionary<string, Grant>();
        static string grantsFile;

        /// <summary>Keeps the refresh tokens in the file, so that a signed-in app stays signed in when the service restarts.</summary>
        public static void Keep(string file)
        {
            grantsFile = file;
            if (File.Exists(file))
                foreach (var g in JArray.Parse(File.ReadAllText(file)))
                    RefreshTokens[(string)g["token"]] = new Grant { User = Store.UserByName((string)g["user"]), ClientId = (string)g["client"], RedirectUri = (string)g["redirect"], Scope = (string)g["scope"], Expires = (DateTime)g["expires"] };
        }

        static void Save()
        {
            if (grantsFile != null)
                File.WriteAllText(grantsFile, new JArray(RefreshTokens.Select(r => new JObject
                {
                    ["token"] = r.Key, ["user"] = r.Value.User.UserPrincipalName, ["client"] = r.Value.ClientId,
                    ["redirect"] = r.Value.RedirectUri, ["scope"] = r.Value.Scope, ["expires"] = r.Value.Expires
                })).ToString());
        }

        /// <summary>The user an "Authorization: Bearer" header signs in, or null.</summary>
        public static User UserOf(string authorization)
        {
            var parts = (authorization ?? "").Split(' ', 2);
            return parts.Length == 2 && parts[0].Equals("bearer", StringComparison.OrdinalIgnoreCase)
                && AccessTokens.TryGetValue(parts[1], out var grant) && grant.Expires > DateTime.UtcNow ? grant.User : null;
        }

        static string Issue(Dictionary<string, Grant> to, Grant grant, TimeSpan lifetime)
        {
            var key = Store.NewId() + Store.NewId();
            to[key] = new Grant { User = grant.User, ClientId = grant.ClientId, RedirectUri = grant.RedirectUri, Scope = grant.Scope, Expires = DateTime.UtcNow + lifetime };
            return key;
        }

        public static void Map(WebApplication app)
        {
            // The sign-in page: the user named by login_hint signs in and is sent back to redirect_uri with a code.
            app.MapGet("/common/oauth2/v2.0/authorize", (HttpContext ctx) =>
            {
                var query = ctx.Request.Query;
                string redirect = query["redirect_uri"];
                if (string.IsNullOrEmpty(redirect))
                    return Results.BadRequest("redirect_uri is missing");
                // Signs in the account named by login_hint with no page, password or consent,
                // unlike the Microsoft service, which shows its sign-in page; an unknown account
                // gets access_denied at once.
                var user = Store.UserByName(query["login_hint"]);
                var answer = query["response_type"] != "code" ? "error=unsupported_response_type"
                    : user == null ? "error=access_denied&error_description=" + Uri.EscapeDataString("The account does not exist.")
                    : "code=" + Issue(Codes, new Grant { User = user, ClientId = query["client_id"], RedirectUri = redirect, Scope = query["scope"] }, TimeSpan.FromMinutes(10));
                return Results.Redirect(redirect + (redirect.Contains('?') ? "&" : "?") + answer);
            });

            app.MapPost("/common/oauth2/v2.0/token", async (HttpContext ctx) =>
            {
                var form = await ctx.Request.ReadFormAsync();
                var kind = form["grant_type"].ToString();
                Grant grant = null;
                if (kind == "authorization_code")
                    Codes.Remove(form["code"].ToString(), out grant); // a code is redeemed once
                else if (kind == "refresh_token")
                    RefreshTokens.TryGetValue(form["refresh_token"].ToString(), out grant);
                if (grant == null || grant.Expires < DateTime.UtcNow || grant.ClientId != form["client_id"]
                    || kind == "authorization_code" && grant.RedirectUri != form["redirect_uri"])
                    return Api.Json(new JObject { ["error"] = "invalid_grant", ["error_description"] = $"The {kind} grant is invalid, expired or already used." }, 400);
                var answer = new JObject
                {
                    ["token_type"] = "Bearer",
                    ["scope"] = grant.Scope,
                    ["expires_in"] = Lifetime,
                    ["access_token"] = Issue(AccessTokens, grant, TimeSpan.FromSeconds(Lifetime)),
                    ["refresh_token"] = Issue(RefreshTokens, grant, TimeSpan.FromDays(90))
                };
                Save();
                return Api.Json(answer);
            });

            app.MapGet("/v1.0/me", (HttpContext ctx) => Api.Json(Store.UserJson(Api.Me(ctx))));
            app.MapGet("/v1.0/me/photos/{size}/$value", (HttpContext ctx) => Photo(Api.Me(ctx)));
            app.MapGet("/v1.0/users/{user}/photos/{size}/$value", (HttpContext ctx) => Photo(Store.UserByName(Api.Route(ctx, "user"))));
        }

        /// <summary>
        /// The {size} route value is ignored and the bytes are always labelled image/png, unlike
        /// Graph, which returns the photo at the requested size with the content type it was stored
        /// with.
        /// </summary>
        static IResult Photo(User user) =>
            user?.Photo == null ? Api.Error(404, "ImageNotFound", "The photo wasn't found.") : Results.Bytes(user.Photo, "image/png");
    }
}
