// Stand-in for UnityEngine.CircleCollider2D (Unity is not available here): only its radius.
namespace UnityEngine
{
    public class CircleCollider2D : Behaviour
    {
        public float radius = 0.5f;
    }
}
