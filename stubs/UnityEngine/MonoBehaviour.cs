// Stand-in for UnityEngine.MonoBehaviour (Unity is not available here): message state and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool isOn;
        internal bool started;

        /// <summary>Runs to the first yield at once; the host resumes it each frame after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }
}
