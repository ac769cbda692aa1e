/*
 * Keeps the most recently awakened camera in a static field so that any code can hand game objects
 * to it through static add and remove calls, which forward to the inherited internal methods. On
 * mobile it also attaches a mobile dragged-card helper component when it wakes.
 */
using UnityEngine;

namespace Game
{
    public class DraggedCardCamera : GameCamera
    {
        private static DraggedCardCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
            
            if(RWUtils.IsMobile)
            {
                gameObject.AddComponent<HandMobileDraggedCardCamera>();
            }
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // Calls made before any camera has awakened log an error and do nothing.
            if(instance == null)
            {
                RWDebug.LogError("DraggedCardCamera.AddGameObject: instance is null!"); 
                return;
            }
            
            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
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
