// Stand-in for UnityEngine.KeyCode (Unity is not available here).
namespace UnityEngine
{
    public enum KeyCode { LeftArrow, RightArrow }
}
