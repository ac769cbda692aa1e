// Stand-in for the Unity engine: WaitForSeconds, resumes a coroutine after the given game time (scaled by
// Time.timeScale).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }
}
