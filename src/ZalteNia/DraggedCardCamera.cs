/*
 * Singleton camera for dragged cards. Awake stores the most recent instance in a static field and,
 * on mobile, adds a HandMobileDraggedCardCamera component. The static Add and Remove calls forward
 * to GameCamera's register-and-toggle logic, and they only log an error when no instance has woken
 * yet.
 */
using UnityEngine;

namespace ZalteNia
{
    public class DraggedCardCamera : GameCamera
    {
        private static DraggedCardCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;

            if (RWUtils.IsMobile)
                gameObject.AddComponent<HandMobileDraggedCardCamera>();
        }

        static public void AddGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("DraggedCardCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }
        static public void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("DraggedCardCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
