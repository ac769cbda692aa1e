using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// An arrow at the edge of the adventure map that points at a stage reward still to open. It
    /// shows while the player has rewards waiting and turns towards the first of them.
    /// </summary>
    public class AdventureMapAvailableRewardDirectionIndicator : MonoBehaviour
    {
        private static AdventureMapAvailableRewardDirectionIndicator instance;

        [SerializeField]
        private GameObject _arrow;

        private void Awake()
        {
            instance = this;
            if (_arrow == null)
            {
                _arrow = transform.childCount > 0 ? transform.GetChild(0).gameObject : gameObject;
            }
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        private void Update()
        {
            Refresh();
        }

        /// <summary>
        /// A reward was opened: the arrow turns to the next one or hides.
        /// </summary>
        public static void OnRewardOpen()
        {
            if (instance == null)
            {
                return;
            }
            instance.Refresh();
        }

        private void Refresh()
        {
            Transform reward_ = RWPlayer.Me.AvailableAdventureRewardsByStages.Count > 0 ? AdventureMapReward.GetRewardToOpenTransform() : null;
            bool bShow_ = reward_ != null;
            if (_arrow != gameObject)
            {
                _arrow.SetActive(bShow_);
            }
            if (!bShow_)
            {
                return;
            }
            Vector3 direction_ = reward_.position - transform.position;
            float angle_ = Mathf.Atan2(direction_.y, direction_.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, angle_);
        }
    }
}
