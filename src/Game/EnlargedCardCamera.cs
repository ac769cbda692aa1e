/*
 * Lets any code reach the enlarged-card camera through static calls that register or unregister
 * objects using it, or force it on at once. On mobile it also attaches
 * HandMobileEnlargedCardCamera, once the base Start has finished.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class EnlargedCardCamera : GameCamera
    {
        private static EnlargedCardCamera instance;

        public EnlargedCardCamera() { }

        protected override void Awake()
        {
            base.Awake();

            // Each Awake overwrites the static reference, so the static methods reach whichever
            // instance woke last.
            instance = this;
        }

        protected override IEnumerator Start()
        {
            yield return base.Start();

            // This runs only after the base Start has waited its frame and perhaps switched the
            // camera off.
            if (RWUtils.IsMobile)
            {
                gameObject.AddComponent<HandMobileEnlargedCardCamera>();
            }
        }

        public static void ForceCameraEnableNow()
        {
            if (RWUtils.IsNull(instance, "29 instance")) return;

            // The camera is enabled without registering an object, so a later RemoveGameObject
            // that leaves the list empty turns it off again.
            instance.ForceCameraEnableNowInternal();
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("EnlargedCardCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("EnlargedCardCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
