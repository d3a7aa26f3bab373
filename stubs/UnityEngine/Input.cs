// Stand-in for UnityEngine.Input (Unity is not available here): reads what the host holds pressed.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetButton(string buttonName) { return Host.pressed.Contains(buttonName); }
        public static bool GetKey(KeyCode key) { return Host.pressed.Contains(key.ToString()); }
    }
}
