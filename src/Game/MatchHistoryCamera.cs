/*
 * Exposes the match history camera through a static instance, so objects can register or
 * unregister with it. The camera stays on while at least one object is registered and goes off
 * when none remain.
 */
using UnityEngine;

namespace Game
{
    public class MatchHistoryCamera : GameCamera
    {
        private static MatchHistoryCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void AddGameObject(GameObject gameObject_)
        {
            // Calls that come before Awake has stored the instance are logged and dropped.
            if (instance == null)
            {
                RWDebug.LogError("MatchHistoryCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }

        public static void RemoveGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("MatchHistoryCamera.RemoveGameObject: instance is null!");
                return;
            }

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
