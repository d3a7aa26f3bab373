// Stand-in for the Facebook SDK's AccessToken (the SDK and Facebook are not available here).
using System.Collections.Generic;

namespace Facebook.Unity
{
    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
        public IEnumerable<string> Permissions { get; internal set; }
    }
}
