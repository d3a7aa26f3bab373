// Stand-in for UnityEngine.Events.UnityEvent (Unity is not available here); listeners the scene adds stand for the
// ones an inspector would set.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}
