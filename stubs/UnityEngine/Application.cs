// Stand-in for UnityEngine.Application (Unity is not available here): a non-Apple platform; OpenURL prints the URL
// and the host records it.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url)
        {
            Host.Record(url);
        }
    }
}
