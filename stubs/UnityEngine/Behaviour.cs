// Stand-in for UnityEngine.Behaviour (Unity is not available here).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
