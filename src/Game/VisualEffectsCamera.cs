/*
 * Exposes the visual effects camera through a static instance, so effects can register or
 * unregister as users. The camera is switched on for the first user and off when the last one
 * leaves.
 */
using UnityEngine;

namespace Game
{
    public class VisualEffectsCamera : GameCamera
    {
        private static VisualEffectsCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // A call made before Awake has stored the instance logs an error and does nothing.
            if (instance == null)
            {
                RWDebug.LogError("VisualEffectsCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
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
