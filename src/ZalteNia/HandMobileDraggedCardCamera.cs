/*
 * Singleton wrapper letting static code switch enlarged hand mode on this camera; base.Awake runs
 * first so the camera is fetched, and calls before Awake only log an error.
 */
namespace ZalteNia
{
    public class HandMobileDraggedCardCamera : HandMobileCameraDepthAdjuster
    {
        private static HandMobileDraggedCardCamera instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public static void SetHandEnlargedMode(bool bOn_)
        {
            if(instance == null)
            {
                RWDebug.LogError("HandMobileDraggedCardCamera.SetHandEnlargedMode instance is null!");
                return;
            }

            instance.SetHandEnlargedModeInternal(bOn_);
        }
    }
}
