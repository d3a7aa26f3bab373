// Stand-in for UnityEngine.Physics2D (Unity is not available here): the gravity the host applies.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
    }
}
