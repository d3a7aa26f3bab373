// Stand-in for UnityEngine.Time (Unity is not available here); the host advances it each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float time;
        public static float realtimeSinceStartup;
    }
}
