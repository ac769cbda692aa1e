// Stand-in for the Unity engine: WaitForSecondsRealtime, resumes a coroutine after the given unscaled time
// (Time.realtimeSinceStartup, which the frame loop advances).
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private float _waitUntil = -1f;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (_waitUntil < 0f)
                {
                    _waitUntil = Time.realtimeSinceStartup + waitTime;
                }
                if (Time.realtimeSinceStartup < _waitUntil)
                {
                    return true;
                }
                _waitUntil = -1f;
                return false;
            }
        }
    }
}
