// Stand-in for the Facebook SDK's FB (the SDK and Facebook are not available here): a small graph over the
// accounts the host set. Login signs in as the host's chosen account or answers with an Error; API answers the
// paths the game asks from that data; shares and app requests are printed and recorded. Answers arrive later, as
// the SDK's do: the host hands them over after the frame's Updates.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// Unlike the SDK, which also checks that the token has not expired, any current token
        /// counts as logged in here.
        /// </summary>
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        internal static void Reset()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
        }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            Host.replies.Enqueue(() => onInitComplete());
        }

        /// <summary>
        /// Empty here; the SDK's ActivateApp logs an app activation event.
        /// </summary>
        public static void ActivateApp() { }

        static FacebookAccount Account(string id)
        {
            if (id == "me" && IsLoggedIn) id = AccessToken.CurrentAccessToken.UserId;
            return Host.facebookAccounts.Find(a => a.id == id);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            var account = Account(Host.facebookLogin);
            if (account != null) AccessToken.CurrentAccessToken = new AccessToken { UserId = account.id, Permissions = permissions.ToList() };
            Host.replies.Enqueue(() => callback(new Result { Error = account == null ? "Login refused" : null }));
        }

        /// <summary>
        /// The SDK runs a login asking for these permissions; here they are only added to the
        /// current token, and without one the result is an error.
        /// </summary>
        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback = null)
        {
            if (IsLoggedIn) ((List<string>)AccessToken.CurrentAccessToken.Permissions).AddRange(permissions);
            var result = new Result { Error = IsLoggedIn ? null : "Not logged in" };
            if (callback != null) Host.replies.Enqueue(() => callback(result));
        }

        public static void LogOut() { AccessToken.CurrentAccessToken = null; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
        {
            var parts = query.TrimStart('/').Split('?');
            var path = parts[0].Split('/');
            var args = parts.Length > 1 ? parts[1].Split('&').Select(a => a.Split('=')).ToDictionary(a => a[0], a => a[1]) : new Dictionary<string, string>();
            var account = Account(path[0]);
            var result = new Result();
            string edge = path.Length > 1 ? path[1] : "";
            if (account == null || !IsLoggedIn) result.Error = "Unknown object " + path[0];
            else if (edge == "picture") result.Texture = new Texture2D(int.Parse(args["width"]), int.Parse(args["height"]));
            else if (edge == "friends") result.RawResult = Data(account.friends.Select(Account).Select(f => new { id = f.id, name = f.name }));
            else if (edge == "score") result.RawResult = Data(account.score == null ? new object[0] : new object[] { new { score = account.score, user = new { id = account.id, name = account.name } } });
            else if (edge == "scores" && method == HttpMethod.POST && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
            {
                account.score = int.Parse(args["score"]);
                result.RawResult = "{\"success\":true}";
            }
            else if (edge == "") result.RawResult = JsonSerializer.Serialize(new { id = account.id, first_name = account.firstName });
            else result.Error = "Unsupported request " + query;
            if (callback != null) Host.replies.Enqueue(() => callback(result));
        }

        static string Data(IEnumerable<object> items) { return JsonSerializer.Serialize(new { data = items }); }

        /// <summary>
        /// The callback is never called, unlike the SDK, which answers a share with a result.
        /// </summary>
        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Host.Record("Share: " + contentURL + " " + contentTitle);
        }

        public static void AppRequest(string message, string title = "")
        {
            Host.Record("App request: " + title + " " + message);
        }
    }
}
