// Stand-in for UnityEngine.WaitForSeconds (Unity is not available here): scaled game time.
namespace UnityEngine
{
    public class WaitForSeconds : YieldInstruction
    {
        readonly float end;

        public WaitForSeconds(float seconds) { end = Time.time + seconds; }

        internal override bool Ready { get { return Time.time >= end; } }
    }
}
