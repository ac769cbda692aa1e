using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The collider in front of the board that takes the clicks while the hand is enlarged on
    /// mobile, so that only the hand's cards can be touched. It lives in the Game scene.
    /// </summary>
    [RequireComponent(typeof(BoxCollider))]
    public class MobileHandClickBlocker : MonoBehaviour
    {
        private static MobileHandClickBlocker instance;

        private void Awake()
        {
            instance = this;
            SetEnabled(false);
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void SetEnabled(bool bEnabled_)
        {
            if (instance == null)
            {
                return;
            }
            instance.GetComponent<BoxCollider>().enabled = bEnabled_;
        }
    }
}
