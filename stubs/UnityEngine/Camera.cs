// Stand-in for UnityEngine.Camera (Unity is not available here); main is the active camera tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main { get { return Host.FindAll<Camera>().Find(c => c.tag == "MainCamera"); } }
    }
}
