/*
 * Camera for the match history view that records itself as the static instance in Awake and
 * exposes static Add and Remove calls. These forward to GameCamera's registration list, which
 * switches rendering on and off, or they log an error if no instance exists.
 */
using UnityEngine;

namespace ZalteNia
{
    public class MatchHistoryCamera : GameCamera
    {
        private static MatchHistoryCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        static public void AddGameObject(GameObject gameObject_)
        {
            if (instance == null)
            {
                RWDebug.LogError("MatchHistoryCamera.AddGameObject: instance is null!");
                return;
            }

            instance.AddGameObjectInternal(gameObject_);
        }
        static public void RemoveGameObject(GameObject gameObject_)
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
