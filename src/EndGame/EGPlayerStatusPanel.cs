namespace EndGame
{
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// The end-game panel of a ranked player out of placement: the rating counts from its value
    /// before the match to its value after, with the change beside it and the icon of the league
    /// reached. A click, once the count has finished, goes back to the multiplayer scene.
    /// </summary>
    public class EGPlayerStatusPanel : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer _icon;
        [SerializeField] private TMPro.TextMeshPro _textMesh_rating;
        [SerializeField] private TMPro.TextMeshPro _textMesh_ratingChange;
        private const float TIME_BEFORE_COUNTING = 0.5f;
        private const float COUNTING_DURATION = 1.5f;

        /// <summary>
        /// Must be set before Show(true); while it is null the last values are shown.
        /// </summary>
        public static Params MyParams;

        private bool _bInProgress;
        private long _ratingBefore = 1000;
        private long _ratingAfter = 1000;
        private Coroutine _countingCoroutine;

        private void OnClick()
        {
            // Clicks are ignored until the rating has finished counting.
            if (_bInProgress)
            {
                if (RWDebug.IsDebug) RWDebug.LogWarning("In progress...");
                return;
            }
            RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
        }

        public void Show(bool bShow_)
        {
            gameObject.SetActive(bShow_);
            if (!bShow_)
            {
                return;
            }

            SetParams(MyParams);

            long change_ = _ratingAfter - _ratingBefore;
            RWUtils.RWSetText(_textMesh_ratingChange, (change_ >= 0 ? "+" : string.Empty) + change_, "1");
            SetRating(_ratingBefore);

            _bInProgress = true;
            RWUtils.Stop(_countingCoroutine, this);
            _countingCoroutine = StartCoroutine(CountRating());
        }

        public void SetParams(Params params_)
        {
            if (RWUtils.IsNull(params_, "1")) return;
            _ratingBefore = params_.ratingBeforeMatch;
            _ratingAfter = params_.ratingAfterMatch;
        }

        private IEnumerator CountRating()
        {
            yield return CoroutinesYieldsCollection.GetForDuration(TIME_BEFORE_COUNTING);

            float time_ = 0f;
            while (time_ < COUNTING_DURATION)
            {
                time_ += Time.deltaTime;
                SetRating((long)Mathf.Lerp(_ratingBefore, _ratingAfter, time_ / COUNTING_DURATION));
                yield return null;
            }

            SetRating(_ratingAfter);
            _countingCoroutine = null;
            _bInProgress = false;
        }

        /// <summary>
        /// Writes the rating and shows the icon of its league.
        /// </summary>
        private void SetRating(long rating_)
        {
            RWUtils.RWSetText(_textMesh_rating, rating_, "2");

            RWUtils.Do(_icon, "3", x =>
            {
                League league_ = League.GetLeagueByRating(rating_);
                if (league_ != null)
                {
                    x.sprite = TexturesStorageManager.GetLeagueIcon(league_.name);
                }
            });
        }

        public class Params
        {
            public long ratingBeforeMatch;
            public long ratingAfterMatch;
        }
    }
}
