// Stand-in for the sign-in service of Microsoft.Identity.Client (MSAL), which cannot be had here.
// Interactive sign-in signs in the account named by SPOT_SIGNIN_USER (unset: the user cancels),
// through the authorization-code flow of the login service at SPOT_LOGIN_URL (stubs/Graph); the
// account and its refresh token are kept in a file, as the phone keeps them, so a later silent
// sign-in succeeds; RemoveAsync forgets the account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.Identity.Client
{
    public interface IAccount
    {
        string Username { get; }
    }

    public interface IPublicClientApplication
    {
        Task<IEnumerable<IAccount>> GetAccountsAsync();
        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);
        AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);
        Task RemoveAsync(IAccount account);
    }

    public class AuthenticationResult
    {
        public string AccessToken { get; internal set; }
        public IAccount Account { get; internal set; }
    }

    public class MsalException : Exception
    {
        public string ErrorCode { get; }
        public MsalException(string errorCode, string message) : base(message) => ErrorCode = errorCode;
    }

    public class MsalUiRequiredException : MsalException
    {
        public MsalUiRequiredException(string errorCode, string message) : base(errorCode, message) { }
    }

    public class MsalClientException : MsalException
    {
        public MsalClientException(string errorCode, string message) : base(errorCode, message) { }
    }

    public class PublicClientApplicationBuilder
    {
        string clientId, redirectUri;

        public static PublicClientApplicationBuilder Create(string clientId) => new PublicClientApplicationBuilder { clientId = clientId };

        public PublicClientApplicationBuilder WithRedirectUri(string redirectUri)
        {
            this.redirectUri = redirectUri;
            return this;
        }

        /// <summary>
        /// The keychain group is ignored; MSAL uses it to share its token cache between iOS apps.
        /// </summary>
        public PublicClientApplicationBuilder WithIosKeychainSecurityGroup(string keychainSecurityGroup) => this;

        public IPublicClientApplication Build() => new PublicClientApplication(clientId, redirectUri);
    }

    public class AcquireTokenSilentParameterBuilder
    {
        readonly Func<Task<AuthenticationResult>> run;
        internal AcquireTokenSilentParameterBuilder(Func<Task<AuthenticationResult>> run) => this.run = run;
        public Task<AuthenticationResult> ExecuteAsync() => run();
    }

    public class AcquireTokenInteractiveParameterBuilder
    {
        readonly Func<Task<AuthenticationResult>> run;
        internal AcquireTokenInteractiveParameterBuilder(Func<Task<AuthenticationResult>> run) => this.run = run;
        /// <summary>
        /// The parent is ignored, since no browser is shown; in MSAL on Android it is the activity
        /// that the sign-in page is shown from.
        /// </summary>
        public AcquireTokenInteractiveParameterBuilder WithParentActivityOrWindow(object parent) => this;
        public Task<AuthenticationResult> ExecuteAsync() => run();
    }

    class Account : IAccount
    {
        public string Username { get; set; }
        public string RefreshToken { get; set; }
    }

    class PublicClientApplication : IPublicClientApplication
    {
        readonly string clientId, redirectUri;

        internal PublicClientApplication(string clientId, string redirectUri)
        {
            this.clientId = clientId;
            this.redirectUri = redirectUri;
        }

        static string LoginUrl => Environment.GetEnvironmentVariable("SPOT_LOGIN_URL") ?? "https://login.microsoftonline.com";

        // The phone's token cache: one file of the app's, SPOT_SIGNIN_CACHE where the host names it.
        static string CacheFile => Environment.GetEnvironmentVariable("SPOT_SIGNIN_CACHE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "spot-signin.json");

        static List<Account> Load() =>
            File.Exists(CacheFile) ? JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(CacheFile)) ?? new List<Account>() : new List<Account>();

        static void Save(List<Account> accounts)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(CacheFile)));
            File.WriteAllText(CacheFile, JsonConvert.SerializeObject(accounts));
        }

        public Task<IEnumerable<IAccount>> GetAccountsAsync() => Task.FromResult(Load().Cast<IAccount>());

        public Task RemoveAsync(IAccount account)
        {
            Save(Load().Where(a => a.Username != account?.Username).ToList());
            return Task.CompletedTask;
        }

        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account) =>
            new AcquireTokenSilentParameterBuilder(async () =>
            {
                // Every silent call redeems the cached refresh token at the token endpoint, unlike
                // MSAL, which answers from its cache while the access token kept there is still
                // valid.
                var cached = Load().FirstOrDefault(a => account != null && a.Username == account.Username)
                    ?? throw new MsalUiRequiredException("user_null", "No account or login hint was passed to the AcquireTokenSilent call.");
                return await Redeem(cached.Username, scopes, "refresh_token", "refresh_token", cached.RefreshToken,
                    error => new MsalUiRequiredException("invalid_grant", error));
            });

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes) =>
            new AcquireTokenInteractiveParameterBuilder(async () =>
            {
                var user = Environment.GetEnvironmentVariable("SPOT_SIGNIN_USER");
                if (string.IsNullOrEmpty(user))
                    throw new MsalClientException("authentication_canceled", "User canceled authentication.");

                // The sign-in page: the login service answers with a redirect that carries the code.
                using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
                // Only the app's scopes are asked for and no PKCE challenge is sent, whereas MSAL
                // adds openid, profile and offline_access and uses PKCE.
                var authorize = $"{LoginUrl}/common/oauth2/v2.0/authorize?client_id={Uri.EscapeDataString(clientId)}&response_type=code"
                    + $"&redirect_uri={Uri.EscapeDataString(redirectUri)}&scope={Uri.EscapeDataString(string.Join(" ", scopes))}&login_hint={Uri.EscapeDataString(user)}";
                var response = await http.GetAsync(authorize);
                var query = HttpUtility.ParseQueryString(response.Headers.Location?.Query ?? "");
                if (query["code"] == null)
                    throw new MsalClientException(query["error"] ?? "authentication_failed", query["error_description"] ?? response.StatusCode.ToString());
                return await Redeem(user, scopes, "authorization_code", "code", query["code"], error => new MsalClientException("invalid_grant", error));
            });

        async Task<AuthenticationResult> Redeem(string user, IEnumerable<string> scopes, string grant, string field, string value, Func<string, MsalException> failure)
        {
            using var http = new HttpClient();
            var response = await http.PostAsync($"{LoginUrl}/common/oauth2/v2.0/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["client_id"] = clientId,
                ["redirect_uri"] = redirectUri,
                ["scope"] = string.Join(" ", scopes),
                ["grant_type"] = grant,
                [field] = value
            }));
            var body = await response.Content.ReadAsStringAsync();
            if (response.StatusCode != HttpStatusCode.OK)
                throw failure(body);

            var json = JObject.Parse(body);
            var accounts = Load().Where(a => a.Username != user).ToList();
            var account = new Account { Username = user, RefreshToken = (string)json["refresh_token"] };
            accounts.Add(account);
            Save(accounts);
            return new AuthenticationResult { AccessToken = (string)json["access_token"], Account = account };
        }
    }
}

namespace Microsoft.Identity.Client
{
    public static class AuthenticationContinuationHelper
    {
        /// <summary>
        /// The browser's answer to an interactive sign-in, handed back by the activity. The stand-in's
        /// interactive sign-in completes without leaving the app, so no sign-in waits for one.
        /// </summary>
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
        }
    }
}
