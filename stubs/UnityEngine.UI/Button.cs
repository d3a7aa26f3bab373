// Stand-in for UnityEngine.UI.Button (Unity is not available here); the host invokes onClick when it clicks one.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}
