// Stand-in for UnityEngine.WaitForSecondsRealtime (Unity is not available here): unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : YieldInstruction
    {
        readonly float end;

        public WaitForSecondsRealtime(float seconds) { end = Time.realtimeSinceStartup + seconds; }

        internal override bool Ready { get { return Time.realtimeSinceStartup >= end; } }
    }
}
