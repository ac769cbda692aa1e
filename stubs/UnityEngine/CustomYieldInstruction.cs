// Stand-in for the Unity engine: CustomYieldInstruction, a yieldable wait that lasts while keepWaiting is true
// (checked once a frame). It is an IEnumerator, so the coroutine runner steps it like a nested coroutine.
using System.Collections;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }
}
