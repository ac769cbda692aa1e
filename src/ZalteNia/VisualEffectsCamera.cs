/*
 * Singleton camera for visual effects. Awake stores the instance, and the static Add and Remove
 * methods register or unregister objects with GameCamera, which enables the camera while any
 * remain. Calls made before Awake only log an error.
 */
using UnityEngine;

namespace ZalteNia
{
    public class VisualEffectsCamera : GameCamera
    {
        private static VisualEffectsCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        static public void AddGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("VisualEffectsCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }
        static public void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("VisualEffectsCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
