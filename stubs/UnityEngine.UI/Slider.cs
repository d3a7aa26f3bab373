// Stand-in for UnityEngine.UI.Slider (Unity is not available here); the host fires onValueChanged when it slides one.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
    }
}
