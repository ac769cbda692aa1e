/*
 * Gives the invisible-mask effects camera a static entry point, so objects can sign up to use it
 * and sign off again. GameCamera turns the camera on while anything is registered and off once the
 * list is empty.
 */
using UnityEngine;

namespace Game
{
    public class InvisibleMaskEffectsCamera : GameCamera
    {
        private static InvisibleMaskEffectsCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // Without an instance, the call logs an error and registers nothing.
            if (instance == null)
            {
                RWDebug.LogError("InvisibleMaskEffectsCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("InvisibleMaskEffectsCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
