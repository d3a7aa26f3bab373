// Stand-in for UnityEngine.Rigidbody2D (Unity is not available here): the host gives a non-kinematic body gravity
// and moves it by its velocity each fixed step; no collisions.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) / mass);
        }
    }
}
