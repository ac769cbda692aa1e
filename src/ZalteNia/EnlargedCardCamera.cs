/*
 * Singleton camera for enlarged cards whose static methods forward to the GameCamera logic on the
 * instance recorded in Awake. Its null checks go through RWUtils.IsNull. The mobile component is
 * added only after the base Start coroutine has finished.
 */
using System.Collections;
using UnityEngine;

namespace ZalteNia
{
    public class EnlargedCardCamera : GameCamera
    {
        private static EnlargedCardCamera instance;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        protected override IEnumerator Start()
        {
            // Yielding the base coroutine runs it to completion first, so the mobile component is
            // added after the one-frame wait and any disabling.
            yield return base.Start();

            if (RWUtils.IsMobile)
                gameObject.AddComponent<HandMobileEnlargedCardCamera>();
        }

        static public void ForceCameraEnableNow()
        {
            if (RWUtils.IsNull(instance, SceneInfo.InGame ? "1" : string.Empty))
                return;

            instance.ForceCameraEnableNowInternal();
        }

        static public void AddGameObject(GameObject gameObject_)
        {
            if (RWUtils.IsNull(instance, SceneInfo.InGame ? "1" : string.Empty))
                return;

            instance.AddGameObjectInternal(gameObject_);
        }
        static public void RemoveGameObject(GameObject gameObject_)
        {
            if (RWUtils.IsNull(instance, SceneInfo.InGame ? "1" : string.Empty))
                return;

            instance.RemoveGameObjectInternal(gameObject_);
        }
    }
}
