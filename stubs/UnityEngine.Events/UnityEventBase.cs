// Stand-in for UnityEngine.Events.UnityEventBase (Unity is not available here).
namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
    }
}
