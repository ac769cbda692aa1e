// Stand-in for the Unity engine: Coroutine, a running coroutine of a MonoBehaviour. Yielding it from another
// coroutine waits until it ends. Holds the stack of nested enumerators that Engine steps each frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        #region Fields (kept by Engine)
        internal MonoBehaviour _owner;
        internal IEnumerator _root;
        internal string _methodName;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _bDone;
        /// <summary>What the coroutine waits for: null (next frame), a Coroutine, an AsyncOperation,
        /// a WaitForEndOfFrame, or the time in _resumeTime.</summary>
        internal object _waitFor;
        internal float _resumeTime = -1f;
        internal int _lastStepFrame = -1;
        #endregion

        internal Coroutine()
        {
        }
    }
}
