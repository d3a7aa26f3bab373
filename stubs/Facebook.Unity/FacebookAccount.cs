// Host-side data for the Facebook stand-in (not SDK API): an account of the small graph it answers from.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public class FacebookAccount
    {
        public string id;
        public string firstName;
        public string name;
        /// <summary>Null until a score is posted.</summary>
        public int? score;
        public List<string> friends = new List<string>();
    }
}
