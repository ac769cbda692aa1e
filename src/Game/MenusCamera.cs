/*
 * Lets any code register objects with the menus camera, or remove them, through static calls.
 * GameCamera keeps the camera enabled only while at least one of them is registered.
 */
using UnityEngine;

namespace Game
{
    public class MenusCamera : GameCamera
    {
        private static MenusCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // The request only logs an error if no instance has woken yet.
            if (instance == null)
            {
                RWDebug.LogError("MenusCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("MenusCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
