// Stand-in for UnityEngine.WaitUntil (Unity is not available here).
using System;

namespace UnityEngine
{
    public class WaitUntil : YieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }

        internal override bool Ready { get { return predicate(); } }
    }
}
