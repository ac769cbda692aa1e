// Stand-in for the Unity engine: WaitForFixedUpdate, resumes a coroutine on the next frame (the stand-in has
// no separate physics step).
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
