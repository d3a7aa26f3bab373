// Stand-in for UnityEngine.YieldInstruction (Unity is not available here): what a coroutine waits for.
namespace UnityEngine
{
    public abstract class YieldInstruction
    {
        internal abstract bool Ready { get; }
    }
}
