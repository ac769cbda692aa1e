/*
 * Shows the result once placement matches are finished: it prints the new rating, plays a sound,
 * and then swaps in the league icon and effects for that rating. Show(true) reads the static
 * MyParams, so that field must be set first; otherwise the last rating stays, which starts at
 * 1000. Clicks reload the multiplayer scene, but they are ignored while _bInProgress is set. Show
 * sets that flag, and Activate clears it two seconds later. Animations are played by index into
 * the names gathered in Awake.
 */
namespace EndGame
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class EGFinishedPlacementPanel : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer _icon;
        [SerializeField] private TMPro.TextMeshPro _textMesh_rating;
        [SerializeField] private GameObject _endResultVFX;
        [SerializeField] private GameObject _unrankedBreakingVFX;
        [SerializeField] private List<GameObject> _GlowVFX;
        /// <summary>
        /// Seconds from Activate to the icon swap. Show waits this plus 0.4 before calling
        /// Activate, so the icon appears about 2.4 s after Show.
        /// </summary>
        private const float TIME_BEFORE_SWITCHING_ICON = 1.00f;
        /// <summary>
        /// Seconds after Activate before clicks work again. The third animation (index 2) starts
        /// 0.25 s later, at 2.25 s.
        /// </summary>
        private const float TIME_BEFORE_ENABLE_CLICK = 2.00f;
        /// <summary>
        /// Static hand-off read by Show. Assign it before calling Show(true).
        /// </summary>
        public static Params MyParams;
        private bool _bInProgress;
        private Animation anim;
        private List<string> animNames = new List<string>();
        private long rating_After = 1000;

        private void Awake()
        {
            anim = GetComponent<Animation>();
            // Names must be collected before any RWPlay call, because every later call picks a
            // clip by its position in this list.
            animNames = RWUtils.GetAnimationsNames(anim);
            RWUtils.RWPlay(anim, animNames, 1);
        }

        private void OnClick()
        {
            // Blocks the scene change until Activate's unlock timer has fired.
            if(_bInProgress)
            {
                if(RWDebug.IsDebug) RWDebug.LogWarning("In progress...");
                return;
            }
            RWUtils.LoadSceneWithFade(Constants.GetMultiplayerSceneName());
        }

        private void PlaySound_PlacementCompleted_League()
        {
            AudioClip sound_ = SoundsStorageManager.GetSound("EndGame_PlacementCompleted_League", RWAssetBundle.Type.AudioSFX);
            SoundsManager.Play(sound_);
        }

        public void Show(bool bShow_)
        {
            gameObject.SetActive(bShow_);
            if(bShow_)
            {
                SetParams(MyParams);
                _bInProgress = true;
                // The rating text is set right away, before the league icon appears.
                RWUtils.RWSetText(_textMesh_rating, rating_After, "1");
                PlaySound_PlacementCompleted_League();
                // Activate runs after a delay, so the text and sound come first and the icon
                // sequence follows.
                RWUtils.SetTimer(TIME_BEFORE_SWITCHING_ICON + 0.4f, () => { Activate(); }, false);
            }
        }
        
        public void SetParams(Params params_)
        {
            // If this check returns early, rating_After keeps its current value.
            if(RWUtils.IsNull(params_, "1")) return;
            rating_After = params_.ratingAfterMatch;
        }

        private void Activate()
        {
            try
            {
                RWUtils.RWPlay(anim, animNames, 0);
                _unrankedBreakingVFX.SetActive(true);
                RWUtils.SetTimer(TIME_BEFORE_SWITCHING_ICON, () =>
                {
                    RWUtils.Do(_icon, "1", x =>
                    {
                        x.gameObject.SetActive(true);
                        
                        // The league is derived from rating_After at the moment the timer fires,
                        // not when Show was called.
                        League title = League.GetLeagueByRating(rating_After);
                        x.sprite = TexturesStorageManager.GetLeagueIcon(title.name);

                        _endResultVFX.SetActive(true);
                        
                        // Casts the league's name to int to index _GlowVFX, so the list order must
                        // match that enum and cover every value it can take.
                        var _vfx = Instantiate(_GlowVFX[(int) title.name], _icon.gameObject.transform);
                    });
                });
                RWUtils.SetTimer(TIME_BEFORE_ENABLE_CLICK + 0.25f, () =>
                {                    
                    RWUtils.RWPlay(anim, animNames, 2);
                });
            }
            catch(Exception ex)
            {
                RWDebug.LogError("101 " + ex);
            }
            // Scheduled outside the try block, so clicks are still unlocked if setting up the
            // animations or effects throws.
            RWUtils.SetTimer(TIME_BEFORE_ENABLE_CLICK, () =>
            {
                _bInProgress = false;
            });
        }

        /// <summary>
        /// Carries the rating after the match into the panel through MyParams.
        /// </summary>
        public class Params
        {
            public long ratingAfterMatch;
        }
    }
}
