/*
 * Base for cameras that sit 100 higher in depth while enlarged hand mode is on; repeat calls with
 * the same state change nothing, so depth 5 goes to 105 and back to 5.
 */
using UnityEngine;

namespace ZalteNia
{
    public abstract class HandMobileCameraDepthAdjuster : MonoBehaviour
    {
        private bool _bEnlargedHandMode;

        private Camera _camera;

        protected virtual void Awake()
        {
            _camera = GetComponent<Camera>();
        }

        protected void SetHandEnlargedModeInternal(bool bOn_)
        {
            if (_bEnlargedHandMode == bOn_)
                return;

            _bEnlargedHandMode = bOn_;

            _camera.depth += (bOn_ ? 1 : -1) * 100;
        }
    }
}
