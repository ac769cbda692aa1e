/*
 * Exposes the card-animations camera through a static instance, so any code can register or
 * unregister objects with it. The shared GameCamera logic turns the camera on with the first user
 * and off when the last one leaves.
 */
using UnityEngine;

namespace Game
{
    public class GameCardAnimationsCamera : GameCamera
    {
        private static GameCardAnimationsCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // A call made before Awake has stored the instance only logs an error.
            if (instance == null)
            {
                RWDebug.LogError("GameCardAnimationsCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("GameCardAnimationsCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
