/*
 * Exposes the notifications camera through a static instance, so objects can add or remove
 * themselves as users. The camera runs only while the shared user list is non-empty.
 */
using UnityEngine;

namespace Game
{
    public class NotificationsCamera : GameCamera
    {
        private static NotificationsCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // If Awake has not stored the instance, the call logs an error and changes nothing.
            if (instance == null)
            {
                RWDebug.LogError("NotificationsCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("NotificationsCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
