/*
 * Drives one of three end-of-season reward chests. The sequence is drop, then a tap hint, then
 * open to reveal the reward, and after the last open the collect button is enabled. Drop and Open
 * are coroutines built on fixed waits. State shared across instances lives in static fields: the
 * open counter, the clicked map and the button holding the tap hand. ResetStaticVariables clears
 * them for a new screen. SetRewardBundle must be called before opening, since Initiate reads the
 * bundle at the stored index.
 */
using ZalteNia;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace MainMenu
{
    public class EndSeasonRewardsRewardButton : Button3DBase
    {
        private static EndSeasonRewardsRewardButton _currentWithHand;

        private bool _bOpened;
        private const int REWARDS_AMOUNT = 3;
        private RewardBundle _rewardBundle;
        [SerializeField] private SpriteRenderer _rewardIcon;
        [SerializeField] private GameObject _spotlight;
        [SerializeField] private TextMeshPro _amount;
        [SerializeField] private AudioClip _openSound;
        [SerializeField] private AudioClip _droppingSound;
        private int _index;
        public Animation animReward;
        private List<string> animationsNames = new List<string>();

        /// <summary>
        /// Counts opens across all instances and is compared with REWARDS_AMOUNT in Open.
        /// </summary>
        private static int _openedCounter = 0;
        /// <summary>
        /// Each instance adds itself as unclicked in Awake. Open flips its entry, and the map is
        /// used to move the tap hand to a button not yet opened.
        /// </summary>
        private static Dictionary<EndSeasonRewardsRewardButton, bool> _clicked = new Dictionary<EndSeasonRewardsRewardButton, bool>();
        #region Unity Callbacks
        protected override void Awake()
        {
            base.Awake();
            _bInteractable = false;
            animationsNames = animReward.GetAnimationsNames();
            _clicked[this] = false;
        }
        #endregion Unity Callbacks

        public static void ResetStaticVariables()
        {
            _openedCounter = 0;
            _currentWithHand = null;
            _clicked = new Dictionary<EndSeasonRewardsRewardButton, bool>();
        }

        #region Utils
        private void PlayDroppingSound()
        {
            if (!_droppingSound)
                return;

            SoundsManager.Play(_droppingSound);
        }
        private void PlayOpenSound()
        {
            if (!_openSound)
                return;

            SoundsManager.Play(_openSound);
        }

        public void SetRewardBundle(RewardBundle bundle_, int index_)
        {
            _rewardBundle = bundle_;
            _index = index_;
        }
        public void Drop()
        {
            StartCoroutine(DropCoroutine());
        }

        /// <summary>
        /// The tap hint appears 2.5 s after Drop (0.5 + 1.0 + 1.0), and only if the button was not
        /// opened meanwhile and no other button already holds the hand.
        /// </summary>
        private IEnumerator DropCoroutine()
        {
            _spotlight.SetActiveWithLog(false, "1");

            yield return new WaitForSeconds(0.5f);

            EnableChilds();

            _spotlight.SetActiveWithLog(true, "2");

            animReward.RWPlay(animationsNames, 0);

            PlayDroppingSound();

            yield return new WaitForSeconds(1.0f);

            animReward.RWPlay(animationsNames, 1);

            _bInteractable = true;

            yield return new WaitForSeconds(1.0f);

            if (!_bInteractable)
                yield break;

            if (!_currentWithHand)
                ShowHandOnMe();
        }

        private void EnableChilds()
        {
            try
            {
                // Only children without a SpriteRenderer are activated; the reward icon stays
                // hidden until Initiate turns it on.
                foreach (Transform t in gameObject.transform)
                {
                    SpriteRenderer rend = t.gameObject.GetComponent<SpriteRenderer>();
                    if (rend == null)
                        t.gameObject.SetActive(true);
                }
            }
            catch (Exception e)
            {
                RWDebug.LogError("1 " + e);
            }
        }

        private void OnClick()
        {
            if (!_bInteractable)
                return;

            StartCoroutine(Open());
        }

        public void TweenOut(float duration_)
        {
            transform.TweenScaleTo(Vector3.zero, duration_, () =>
            {
                _spotlight.SetActiveWithLog(false, "A");
                gameObject.SetActiveWithLog(false, "1");
            }, GlobalAnimationCurves.Instance.TweenOut);
        }

        private void ShowHandOnMe()
        {
            InstructionsHand.ShowTap(transform.position);
            _currentWithHand = this;
        }
        private IEnumerator Open()
        {
            // This guard makes a second click a no-op, so each button counts at most once toward
            // _openedCounter.
            if (_bOpened)
                yield break;

            _bOpened = true;

            _bInteractable = false;

            _clicked[this] = true;

            // When the opened button held the hand, the hand moves to the first unclicked button
            // found, or is hidden once all are clicked.
            if (_currentWithHand == this)
            {
                if (_clicked.ContainsValue(false))
                {
                    _clicked.Find(x => !x.Value).Key.Do("1", x => x.ShowHandOnMe());
                }
                else
                {
                    InstructionsHand.Hide();
                }
            }

            ++_openedCounter;

            animReward.RWPlay(animationsNames, 3);

            yield return new WaitForSeconds(0.2f);

            PlayOpenSound();

            yield return new WaitForSeconds(1.05f);

            Initiate();

            yield return new WaitForSeconds(1.0f);

            // The third open enables collect 4.25 s after its click (0.2 + 1.05 + 1.0 + 2.0). An
            // earlier button whose check comes after the third open also calls SetEnabled.
            if (_openedCounter >= REWARDS_AMOUNT)
            {
                yield return new WaitForSeconds(2.0f);
                EndSeasonRewardsCollectButton.SetEnabled();
            }
        }
        /// <summary>
        /// Each null guard stops silently, leaving the icon hidden and the amount text unchanged.
        /// </summary>
        private void Initiate()
        {
            if (_rewardBundle.IsNull("1"))
                return;

            RWReward.Params par = _rewardBundle.Parsed.Get(_index, "2");

            if (par.IsNull("3"))
                return;

            Sprite sprite = TexturesStorageManager.GetSmallRewardIconSprite(par);

            // The icon object is activated here because EnableChilds skipped it as a
            // SpriteRenderer child.
            _rewardIcon.Do("4", x =>
            {
                x.gameObject.SetActive(true);
                x.sprite = sprite;
            });

            string desc = par.GetDescription();
            _amount.RWSetTextMultilanguage(desc, "5");
        }
        #endregion Utils
    }
}
