// Stand-in for UnityEngine.Coroutine (Unity is not available here).
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal YieldInstruction wait;
        internal int frame;
        internal bool stopped;

        internal bool Ready { get { return !stopped && frame < Host.frameCount && (wait == null || wait.Ready); } }

        internal void Step()
        {
            frame = Host.frameCount;
            // Yielded IEnumerators or Coroutines only wait a frame, unlike Unity.
            if (routine.MoveNext()) wait = routine.Current as YieldInstruction;
            else stopped = true;
        }
    }
}
