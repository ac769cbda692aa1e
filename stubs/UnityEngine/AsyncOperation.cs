// Stand-in for the Unity engine: AsyncOperation, a background operation (a scene load here) that a coroutine
// can yield until isDone. A scene load holds at progress 0.9 while allowSceneActivation is false.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        #region Fields
        private bool _bDone;
        private float _progress;
        private bool _bAllowSceneActivation = true;
        #endregion

        public bool isDone
        {
            get { return _bDone; }
        }

        public float progress
        {
            get { return _progress; }
        }

        public bool allowSceneActivation
        {
            get { return _bAllowSceneActivation; }
            set { _bAllowSceneActivation = value; }
        }

        /// <summary>Sets the progress (0..1) of a running operation; for the stand-ins that run one.</summary>
        internal void SetProgress(float value)
        {
            _progress = value;
        }

        /// <summary>Ends the operation: progress 1, isDone.</summary>
        internal void Complete()
        {
            _progress = 1f;
            _bDone = true;
        }
    }
}
