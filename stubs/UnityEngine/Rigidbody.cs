// Stand-in for UnityEngine.Rigidbody (Unity is not available here).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
