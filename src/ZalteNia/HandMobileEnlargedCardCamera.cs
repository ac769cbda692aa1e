/*
 * Singleton wrapper letting static code switch enlarged hand mode on this camera; base.Awake runs
 * first so the camera is fetched, and calls before Awake only log an error.
 */
namespace ZalteNia
{
    public class HandMobileEnlargedCardCamera : HandMobileCameraDepthAdjuster
    {
        private static HandMobileEnlargedCardCamera instance;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public static void SetHandEnlargedMode(bool bOn_)
        {
            if (instance == null)
            {
                RWDebug.LogError("HandEnlargedCardCamera.SetHandEnlargedMode instance is null!");
                return;
            }

            instance.SetHandEnlargedModeInternal(bOn_);
        }
    }
}
