// Stand-in for UnityEngine.WaitWhile (Unity is not available here).
using System;

namespace UnityEngine
{
    public class WaitWhile : YieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }

        internal override bool Ready { get { return !predicate(); } }
    }
}
