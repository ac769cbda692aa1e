/*
 * Turns a camera and its optional UICamera on while at least one GameObject is registered with it,
 * and off when none remain. Subclasses keep a static instance and forward their static Add and
 * Remove calls to AddGameObjectInternal and RemoveGameObjectInternal, which share one list of
 * registered objects. Start waits one frame, then switches the camera off if nothing has
 * registered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public class GameCamera : MonoBehaviour
    {
        private Camera _camera = null;
        private UICamera _uiCamera = null;
        /// <summary>
        /// Holds each registered object once, so a duplicate Add is ignored and a single Remove
        /// unregisters the object.
        /// </summary>
        private List<UnityEngine.GameObject> _objectsUsingTheCamera = new List<UnityEngine.GameObject>();

        protected List<UnityEngine.GameObject> ObjectsUsingTheCamera
        {
            get { return _objectsUsingTheCamera; }
        }

        protected virtual void Awake()
        {
            _camera = GetComponent<Camera>();
            _uiCamera = GetComponent<UICamera>();
        }

        /// <summary>
        /// Enables both cameras without registering anything, so the next Remove that leaves the
        /// list empty switches them off again.
        /// </summary>
        protected void ForceCameraEnableNowInternal ()
        {
            if (RWUtils.IsNull(_camera, "20 _camera"))
                return;

            _camera.enabled = true;

            if (_uiCamera)
                _uiCamera.enabled = true;
        }

        protected virtual IEnumerator Start()
        {
            if (RWUtils.IsNull(_camera, "26 _camera"))
                yield break;

            // The one-frame wait lets objects register in their own Awake or Start before an empty
            // list switches the camera off.
            yield return null;
            
            if (_objectsUsingTheCamera.Count == 0)
            {
                _camera.enabled = false;

                if (_uiCamera)
                    _uiCamera.enabled = false;
            }
        }

        public void AddGameObjectInternal(UnityEngine.GameObject gameObject_)
        {
            if (RWUtils.IsNull(_camera, "38 _camera"))
                return;

            if (!_objectsUsingTheCamera.Contains(gameObject_))
            {
                _objectsUsingTheCamera.Add(gameObject_);

                if (!_camera.enabled)
                {
                    _camera.enabled = true;

                    if (_uiCamera)
                        _uiCamera.enabled = true;
                }
            }
        }

        public void RemoveGameObjectInternal(UnityEngine.GameObject gameObject_)
        {
            if (RWUtils.IsNull(_camera, "53 _camera"))
                return;

            if (_objectsUsingTheCamera.Contains(gameObject_))
            {
                _objectsUsingTheCamera.Remove(gameObject_);
            }

            // This also runs when the object was not registered, so a Remove on an empty list
            // switches the camera off too.
            if (_objectsUsingTheCamera.Count == 0 && _camera.enabled)
            {
                _camera.enabled = false;

                if (_uiCamera)
                    _uiCamera.enabled = false;
            }
        }
    }
}
