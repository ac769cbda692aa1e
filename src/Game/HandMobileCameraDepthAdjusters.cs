/*
 * Shifts a camera's depth up by 100 when an enlarged-hand mode turns on and back down when it
 * turns off, so that camera draws above or below others. Each subclass stores the instance that
 * last ran Awake in its own static field and exposes a static setter that forwards to it, logging
 * an error and doing nothing if none has awoken yet.
 */
using UnityEngine;

namespace Game
{               
    public abstract class HandMobileCameraDepthAdjuster : MonoBehaviour
    {
        bool _bEnlargedHandMode = false;
        Camera _camera;
        protected virtual void Awake()
        {
            _camera = GetComponent<Camera>();
        }
        protected void SetHandEnlargedModeInternal(bool bOn_)
        {
            // Repeating the current state returns early so depth moves once per change: depth 5
            // becomes 105 on true and returns to 5 on false.
            if (_bEnlargedHandMode == bOn_)
                return;
            _bEnlargedHandMode = bOn_;
            _camera.depth += (bOn_ ? 1 : -1) * 100;
        }
    }
    public class HandMobileDraggedCardCamera : HandMobileCameraDepthAdjuster
    {
        static HandMobileDraggedCardCamera instance;
        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }
        public static void SetHandEnlargedMode(bool bOn_)
        {
            if (instance == null)
            {
                RWDebug.LogError("HandMobileDraggedCardCamera.SetHandEnlargedMode instance is null!");
                return;
            }
            instance.SetHandEnlargedModeInternal(bOn_);
        }
    }
    public class HandMobileEnlargedCardCamera : HandMobileCameraDepthAdjuster
    {
        static HandMobileEnlargedCardCamera instance;
        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }
        public static void SetHandEnlargedMode(bool bOn_)
        {
            if (instance == null)
            {
                RWDebug.LogError("HandEnlargedCardCamera.SetHandEnlargedMode instance is null!");
                return;
            }
            instance.SetHandEnlargedModeInternal(bOn_);
        }
    }
}
