// Stand-in for UnityEngine.RuntimePlatform (Unity is not available here).
namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android, LinuxPlayer }
}
