// Stand-in for UnityEngine.ForceMode2D (Unity is not available here).
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
}
