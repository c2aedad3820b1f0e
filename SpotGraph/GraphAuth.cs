/*
 * Obtains an access token for the listed Scopes through an MSAL public-client application and
 * publishes it. Every assignment to Token, including null on failure or sign-out, raises
 * GraphAuthEvent with the new value. The constructor builds the MSAL application once. SignIn then
 * tries the first cached account silently and, depending on the SignInType, may fall back to the
 * interactive page in AcquireTokenAsync. Parent is handed to MSAL as the owning activity or window
 * of that page. SignOut removes every cached account before clearing the token.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Identity.Client;
using Serilog;
using Spot.Common;

namespace SpotGraph
{
    public class GraphAuth : IGraphAuth
    {
        private static readonly long[] _offuscatedClientId
            = { 0L };

        /// <summary>
        /// The same four scopes are requested on both the silent and the interactive path.
        /// </summary>
        private static readonly string[] Scopes = { "User.Read", "User.ReadBasic.All", "Calendars.Read", "Files.Read" };

        private string _token;
        private IPublicClientApplication PCA;

        public string Token
        {
            get => _token;
            // The event fires on every set, even when the value is null or unchanged, so
            // subscribers see failures and sign-outs as a null token.
            set
            {
                _token = value;
                GraphAuthEvent?.Invoke(this, new GraphAuthEventArgs { Token = value });
            }
        }

        public object Parent { get; set; }

        private string ClientID => OfuscationHelper.Decrypter(_offuscatedClientId);

        public event GraphAuthEventHandler GraphAuthEvent;

        public GraphAuth() : this("") { }

        public GraphAuth(string iosKeychainSecurityGroup)
        {
            // A null or empty group builds the application without a keychain group; the
            // parameterless constructor passes "" and so takes this branch. Both branches use the
            // same client id and the msal<clientId>://auth redirect URI.
            if (string.IsNullOrEmpty(iosKeychainSecurityGroup))
                PCA = PublicClientApplicationBuilder.Create(ClientID)
                    .WithRedirectUri("msal" + ClientID + "://auth")
                    .Build();
            else
                PCA = PublicClientApplicationBuilder.Create(ClientID)
                    .WithRedirectUri("msal" + ClientID + "://auth")
                    .WithIosKeychainSecurityGroup(iosKeychainSecurityGroup)
                    .Build();
        }

        public async Task SignIn(SignInType type = SignInType.NORMAL)
        {
            AuthenticationResult authResult = null;
            // This call is outside the try, so a failure while listing cached accounts propagates
            // to the caller instead of clearing Token.
            var accounts = await PCA.GetAccountsAsync();

            try
            {
                Log.Debug("Authenticating");

                switch (type)
                {
                    case SignInType.NORMAL:
                    case SignInType.ONLY_SILENT:

                        // Only the first cached account is tried; when the cache is empty,
                        // FirstOrDefault passes null to AcquireTokenSilent.
                        IAccount firstAccount = accounts.FirstOrDefault();
                        authResult = await PCA.AcquireTokenSilent(Scopes, firstAccount).ExecuteAsync();

                        Log.Debug($"{GraphAuthEvent}");

                        Token = authResult.AccessToken;
                        return;

                    // Skips the cache and goes straight to the sign-in page. AcquireTokenAsync
                    // catches its own errors, so none of them reach the handlers below.
                    case SignInType.ONLY_UI:
                        await AcquireTokenAsync();
                        break;

                    // Any other SignInType leaves Token untouched and raises no event.
                    default:
                        return;
                }
            }
            catch (NullReferenceException e)
            {
                Log.Error("Null reference: " + e.StackTrace);
                Token = null;
            }
            catch (MsalUiRequiredException)
            {
                // Only NORMAL falls back to the interactive page when MSAL reports that user
                // interaction is required; ONLY_SILENT reports failure through a null Token
                // instead.
                if (type == SignInType.NORMAL)
                    await AcquireTokenAsync();
                else
                    Token = null;
            }
            catch (Exception e)
            {
                Log.Error(e, e.Message);
                Token = null;
            }
        }

        /// <summary>
        /// Shows MSAL's interactive sign-in page, owned by Parent. Any exception is logged and sets
        /// Token to null, which still raises GraphAuthEvent.
        /// </summary>
        private async Task AcquireTokenAsync()
        {
            try
            {
                // Display the Sign In page
                AuthenticationResult authenticationResult = await PCA.AcquireTokenInteractive(Scopes)
                                                                          .WithParentActivityOrWindow(this.Parent)
                                                                          .ExecuteAsync();
                Token = authenticationResult.AccessToken;
            }
            catch (Exception e)
            {
                Log.Error(e, e.Message);
                Token = null;
            }
        }

        public async Task SignOut()
        {
            var accounts = await PCA.GetAccountsAsync();
            // Removes one account at a time and re-reads the cache after each removal, looping
            // until GetAccountsAsync returns an empty list.
            while (accounts.Any())
            {
                await PCA.RemoveAsync(accounts.FirstOrDefault());
                accounts = await PCA.GetAccountsAsync();
            }

            // Cleared only after every account is gone, which also raises GraphAuthEvent with
            // null.
            Token = null;
        }
    }
}
