/*
 * Keeps a camera enabled only while at least one GameObject is registered as using it. Subclasses
 * reach these methods through static wrappers: the first add turns the camera on, and the removal
 * that empties the list turns it off. Start waits one frame before its check, so objects that
 * register during startup keep the camera on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class GameCamera : MonoBehaviour
    {
        private Camera _camera;

        private List<GameObject> _objectsUsingTheCamera = new List<GameObject>();

        protected List<GameObject> ObjectsUsingTheCamera => _objectsUsingTheCamera;

        protected virtual void Awake()
        {
            _camera = GetComponent<Camera>();
        }

        protected void ForceCameraEnableNowInternal()
        {
            if (RWUtils.IsNull(_camera, "20 _camera")) return;

            _camera.enabled = true;
        }

        protected virtual IEnumerator Start()
        {
            if (RWUtils.IsNull(_camera, "26 _camera")) yield break;

            yield return null;

            if (_objectsUsingTheCamera.Count == 0)
            {
                _camera.enabled = false;
            }
        }

        public void AddGameObjectInternal(GameObject gameObject_)
        {
            if (RWUtils.IsNull(_camera, "38 _camera")) return;

            // Duplicates are ignored, so one RemoveGameObjectInternal undoes any number of adds of
            // the same object.
            if (!_objectsUsingTheCamera.Contains(gameObject_))
            {
                _objectsUsingTheCamera.Add(gameObject_);

                if (!_camera.enabled)
                {
                    _camera.enabled = true;
                }
            }
        }

        public void RemoveGameObjectInternal(GameObject gameObject_)
        {
            if (RWUtils.IsNull(_camera, "53 _camera")) return;

            if (_objectsUsingTheCamera.Contains(gameObject_))
            {
                _objectsUsingTheCamera.Remove(gameObject_);
            }

            // This check runs even when the object was never registered, so removing an unknown
            // object still turns off a camera that was force-enabled with no users.
            if (_objectsUsingTheCamera.Count == 0 && _camera.enabled)
            {
                _camera.enabled = false;
            }
        }
    }
}
