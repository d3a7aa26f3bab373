// Stand-in for the Facebook SDK's results (the SDK and Facebook are not available here): the raw JSON text and
// its parse by MiniJSON.
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
    class Result : ILoginResult, IGraphResult, IShareResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; } = "";
        public Texture2D Texture { get; set; }

        public IDictionary<string, object> ResultDictionary { get { return Json.Deserialize(RawResult) as Dictionary<string, object>; } }

        public override string ToString() { return RawResult; }
    }
}
