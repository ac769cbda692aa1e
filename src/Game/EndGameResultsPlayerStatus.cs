/*
 * Runs the player status panel on the end-of-match results screen. It is a single instance that
 * other code feeds with before and after match values through static calls. It then plays a flip
 * animation, an XP bar fill and, for ranked multiplayer, the ward, rank, leaderboard rank and
 * league icon changes. Initiate stores the values and shows the pre-match state.
 * PlayRotatingAnimation flips the panel once, and its finish callback starts AnimateGameResults,
 * which chains the XP bar into AnimateWards and the ward coroutines, which in turn call the rank
 * and league updates. Click lets the player skip steps through endClickCount, which both the
 * animations and the clicks raise toward endClickMaxCount.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// One panel is used at a time. Awake stores itself in the static instance, and each public
    /// static entry point forwards to it after a null check, returning without effect when no panel
    /// exists.
    /// </summary>
    public class EndGameResultsPlayerStatus : MonoBehaviour
    {
        /// <summary>
        /// Serializable so Unity lists these entries in the inspector under leagueRiseEffects. Each
        /// entry pairs one league with the particle prefab and the timings used when the player
        /// enters that league.
        /// </summary>
        [System.Serializable]
        private class ChangeLeagueEffect
        {
            /// <summary>
            /// Dictionary key in dicLeagueRiseEffects. It is matched against the after-match league
            /// name parsed to this enum.
            /// </summary>
            public Constants.LeagueNames league;
            /// <summary>
            /// Particle prefab spawned under effectsContainer when the player enters this league.
            /// </summary>
            public GameObject effect;

            /// <summary>
            /// When true, RaiseLeagueIfNeeded deactivates the icon at switch time instead of giving
            /// it the new league's sprite. The skip path in ClickInternal ignores this flag and
            /// always swaps the sprite.
            /// </summary>
            public bool turnOffLeagueIconOnSwitch;

            // Tempo depois do flash de sumir o icone imediatamente no ato de trocar, nota: destroy particles leva no
            // minimo 2 segundos entao com 1.5 estamos durando 3.5 segundos para cada liga e com 15 fica 30.5 segundos
            // o tempo sera restaurado em 10 segundos, nota, quando a liga troca ela tambem "conclui" a sequencia ou
            // seja trocar de liga esta executando desde o pre fim de partida
            public float destroyEffectAfterSeconds = 3.0f;

            // Tempo para esperar essa particle sumir
            public float switchLeagueAfterSeconds = 1.5f;
        }

        /// <summary>
        /// Set by Awake, so the panel that woke last is the one used. The static getters rely on
        /// Unity's object-to-bool conversion, so a destroyed panel reads as missing and they return
        /// false.
        /// </summary>
        private static EndGameResultsPlayerStatus instance;

        /// <summary>
        /// The layer of this container is also passed to every Spawn call, so the spawned particles
        /// take the container's layer.
        /// </summary>
        [SerializeField]
        private GameObject effectsContainer; // To be parent of the instanced particles

        /// <summary>
        /// Spawned only when the level after the match is higher, at the moment the first XP pass
        /// ends. A null prefab only skips the particles; the level text still changes.
        /// </summary>
        [SerializeField]
        private GameObject xpLevelRiseEffect;

        [SerializeField]
        private AudioClip xpLevelRaiseSound;

        [SerializeField]
        private AudioClip xpBarAnimatingSound;

        /// <summary>
        /// Destroy delay passed to Spawn for the level-up particles.
        /// </summary>
        [SerializeField]
        private float destroyXpLevelRiseEffectAfterSeconds = 3.0f;

        /// <summary>
        /// Delay between the level-up particle spawn and the second XP pass, which is started
        /// together with the new level text, the level sound and the bounce.
        /// </summary>
        [SerializeField]
        private float raiseXpLevelAfterSeconds = 1.5f;

        /// <summary>
        /// Played when a ranked win changes the rank or the leaderboard rank, both from RaiseRank
        /// and when a click skips the win ward animation.
        /// </summary>
        [SerializeField]
        private GameObject rankRiseEffect;

        /// <summary>
        /// Used only by ChangeArchonRank, and only when the leaderboard rank differs before and
        /// after the match.
        /// </summary>
        [SerializeField]
        private GameObject leaderBoardRankRiseEffect;

        /// <summary>
        /// Read once, in Awake, to build dicLeagueRiseEffects. Entries that fail validation are
        /// dropped there.
        /// </summary>
        [SerializeField]
        private List<ChangeLeagueEffect> leagueRiseEffects;

        /// <summary>
        /// Unity does not serialize Dictionary fields, so this is always rebuilt in Awake from
        /// leagueRiseEffects rather than loaded from the inspector.
        /// </summary>
        [SerializeField]
        private Dictionary<Constants.LeagueNames, ChangeLeagueEffect> dicLeagueRiseEffects;

        /// <summary>
        /// Set at the end of the flip after a ranked win that changes rank. It is cleared by
        /// RaiseLeagueIfNeeded or by the 15 second timer armed in OnFinishedRotatingAnimation, and
        /// reads false when no panel exists.
        /// </summary>
        public static bool BLeagueUpSequenceInProgress
        {
            get
            {
                return instance && instance._bLeagueUpSequenceInProgress;
            }
        }

        private bool _bLeagueUpSequenceInProgress;

        /// <summary>
        /// Destroy delay for the rank rise particles, reused for the leaderboard rank particles in
        /// ChangeArchonRank.
        /// </summary>
        [SerializeField]
        private float destroyRankRiseEffectAfterSeconds = 3.0f;
        /// <summary>
        /// Delay between spawning the rise particles and writing the new rank. ChangeArchonRank and
        /// the skip path use the same delay.
        /// </summary>
        [SerializeField]
        private float raiseRankAfterSeconds = 1.5f;

        /// <summary>
        /// Extra wait after a win reaches rank 0, between hiding the numbered rank and calling
        /// ChangeArchonRank. With the field defaults the leaderboard rank appears 1.5 + 7.0 = 8.5 s
        /// after RaiseRank, or 10 s when ChangeArchonRank spawns its own effect and waits another
        /// 1.5 s.
        /// </summary>
        [SerializeField]
        private float showArchonRankWHenHiddenByEffectTime = 7.0f;

        [SerializeField]
        private GameObject rankLowerEffect;
        [SerializeField]
        private float destroyRankLowerEffectAfterSeconds = 3.0f;
        /// <summary>
        /// Delay between spawning the lower-rank particles and writing the new rank, in LowerRank
        /// and in the skip path of ClickInternal.
        /// </summary>
        [SerializeField]
        private float lowerRankAfterSeconds = 1.5f;

        /// <summary>
        /// Pause in both ward coroutines between the last ward change for the old rank and the rank
        /// change callback.
        /// </summary>
        [SerializeField]
        private float waitBetweenLevels = 0.7f;
        /// <summary>
        /// Pause after the rank change callback before the ward row is reset for the new rank.
        /// </summary>
        [SerializeField]
        private float waitForRankChangeEffect = 2.0f;

        /// <summary>
        /// Must carry an Animation component, which Awake caches. Attach parents other transforms
        /// under it so they turn with the flip.
        /// </summary>
        [SerializeField]
        private Transform _rotatingObject;
        /// <summary>
        /// League icon. It is cleared for single-player, set to the pre-match league in Initiate,
        /// and later swapped to the new league's sprite or deactivated.
        /// </summary>
        [SerializeField]
        private SpriteRenderer _icon;

        /// <summary>
        /// This text and the leaderboard text are shown one at a time: the numbered rank while the
        /// rank is above 0, and the leaderboard rank when it is 0.
        /// </summary>
        [SerializeField]
        private TextMeshPro _textMesh_rank;
        [SerializeField]
        private TextMeshPro _textMesh_leaderboard_rank;

        [SerializeField]
        private TextMeshPro _textMesh_level;

        [SerializeField]
        private AudioClip _rotationSound;

        /// <summary>
        /// When unassigned, AnimateGameResults skips both the XP stage and the ward stage and only
        /// advances endClickCount once.
        /// </summary>
        [SerializeField]
        private RWXpBar xpBar;

        /// <summary>
        /// Handles to the running win and loss coroutines, kept so ClickInternal can stop the one
        /// in progress when the player skips it.
        /// </summary>
        private Coroutine animateWardsWin;
        private Coroutine animateWardsLose;
        /// <summary>
        /// True while a ward coroutine runs. The second click step in ClickInternal only skips when
        /// this is set, and the coroutines clear it just before their final count increment.
        /// </summary>
        private bool wardsStillAnimating;

        /// <summary>
        /// Holds the three ward markers, Ward1 to Ward3. Most ward code returns early or skips a
        /// marker when the container or a marker is null.
        /// </summary>
        [SerializeField]
        private EndGameResultsWards Wards;

        /// <summary>
        /// Judged by AnimateWardsLose, a rank drop is a larger number after the match. Rank 0 means
        /// no numbered rank, and the leaderboard rank is displayed instead.
        /// </summary>
        private int rankAfterMatch;
        private int rankBeforeMatch;

        /// <summary>
        /// Shown instead of the numbered rank when the rank is 0. A change here alone is enough for
        /// RaiseRank to play the rise effect.
        /// </summary>
        private int leaderboardRankBeforeMatch;
        private int leaderboardRankAfterMatch;

        /// <summary>
        /// Looked up with League.getMyLeagueByRank for multiplayer only and left unset for
        /// single-player. RaiseLeagueIfNeeded treats two leagues as different when their MinRank
        /// differs.
        /// </summary>
        private League leagueAfterMatch;
        private League leagueBeforeMatch;

        /// <summary>
        /// Counts of lit ward markers. Only three slots exist, so values above 3 light at most
        /// three.
        /// </summary>
        private int wardsAfterMatch;
        private int wardsBeforeMatch;

        /// <summary>
        /// XP values passed to xpBar.Setup. The last-level and next-level pairs below are the level
        /// bounds before and after the match.
        /// </summary>
        private int xpAfterMatch;
        private int xpBeforeMatch;

        private int xpToNextLevelAfterMatch;
        private int xpToNextLevelBeforeMatch;

        private int xpToLastLevelAfterMatch;
        private int xpToLastLevelBeforeMatch;

        private int levelAfterMatch;
        private int levelBeforeMatch;

        /// <summary>
        /// Taken from the player's profile, or from the debug settings in Debug. Everything outside
        /// Multiplayer follows the single-player path.
        /// </summary>
        private Constants.MatchType matchType;
        /// <summary>
        /// 1 is a win and -1 a loss. Any other value in ranked multiplayer starts no ward
        /// coroutine, and the skip step only calls SetFinalWards.
        /// </summary>
        private int matchResult;

        private Animation _animation;

        /// <summary>
        /// Once set, InitiateInternal returns early, so later Initiate calls cannot reset the
        /// values or the display shown after the flip.
        /// </summary>
        private bool _bAlreadyRotated;
        public static bool BAlreadyRotated
        {
            get
            {
                if (!instance) { return false; }
                return instance._bAlreadyRotated;
            }
        }

        /// <summary>
        /// Makes the flip, its sound and its finish callback run only once per panel, however often
        /// PlayRotatingAnimation is called.
        /// </summary>
        private bool _bAlreadyClickedRotate;

        private int endClickCount; // 0 = stop first run of xp bar animation
        /// <summary>
        /// Number of steps before BFinishedClicks reads true: 3 for ranked multiplayer and 2
        /// otherwise, set in InitiateInternal or Debug. Animations and clicks both raise the count
        /// and the getter uses &gt;=, so overshooting still reads as finished. For example,
        /// unranked multiplayer reaches 3 (XP end, AnimateChangeArchonRank, AnimateWards) against a
        /// maximum of 2.
        /// </summary>
        private int endClickMaxCount = 3;
        public static bool BFinishedClicks
        {
            get
            {
                if (!instance) { return false; }
                return instance.endClickCount >= instance.endClickMaxCount;
            }
        }

        /// <summary>
        /// Set by the first Initiate call that gets past the rotation check.
        /// </summary>
        private bool _bAlreadyInitialized;
        public static bool BAlreadyInitialized
        {
            get
            {
                if (!instance) { return false; }
                return instance._bAlreadyInitialized;
            }
        }

        /// <summary>
        /// Stores the single instance, caches the flip Animation and hides the panel until Activate
        /// or Initiate shows it. Because the object is deactivated here, Start only runs once it is
        /// first activated.
        /// </summary>
        private void Awake()
        {
            instance = this;
            _animation = _rotatingObject.GetComponent<Animation>();
            gameObject.SetActive(false);
            _bAlreadyRotated = false;
            dicLeagueRiseEffects = new Dictionary<Constants.LeagueNames, ChangeLeagueEffect>();
            // Each league may appear only once among the valid entries, since Dictionary.Add
            // throws on a key that is already present.
            foreach (var iEffect_ in leagueRiseEffects)
            {
                if (iEffect_.IsValid("181 iEffect_"))
                {
                    dicLeagueRiseEffects.Add(iEffect_.league, iEffect_);
                }
            }
        }

        /// <summary>
        /// Both rank texts start hidden. InitiateInternal and the later rank updates decide which
        /// one is enabled.
        /// </summary>
        private void Start()
        {
            _textMesh_rank.SetEnabled(false, "191");
            _textMesh_leaderboard_rank.SetEnabled(false, "192");
        }

        public static void Activate()
        {
            // With no panel, the call is logged by the IsNull helper and ignored.
            if (instance.IsNull("197")) { return; }
            instance.gameObject.SetActive(true);
        }

        /// <summary>
        /// Static entry point for match results. The parameter named rank is the rank after the
        /// match, and wards and xp_ are the after-match counts. Every value is forwarded unchanged.
        /// </summary>
        public static void Initiate(
            string spriteName_,
            int matchResult,

            int leaderboardRankBeforeMatch,
            int leaderboardRankAfterMatch,

            int rankBeforeMatch,
            int rank,

            int wards, int wardsBeforeMatch,

            int xp_, int xpBeforeMatch,

            int xpToLastLevel, int xpToLastLevelBeforeMatch,
            int xpToNextLevel, int xpToNextLevelBeforeMatch,

            int level, int levelBeforeMatch
        )
        {
            if (instance.IsNull("203")) { return; }
            instance.InitiateInternal(
                spriteName_, matchResult,

                leaderboardRankBeforeMatch,
                leaderboardRankAfterMatch,

                rankBeforeMatch,
                rank,

                wards, wardsBeforeMatch,
                xp_, xpBeforeMatch,

                xpToLastLevel, xpToLastLevelBeforeMatch,
                xpToNextLevel, xpToNextLevelBeforeMatch,

                level, levelBeforeMatch
            );
        }

        /// <summary>
        /// Stores the before and after values, shows the pre-match state (rank text, league icon,
        /// XP bar and level), and picks endClickMaxCount. Nothing animates until
        /// PlayRotatingAnimation.
        /// </summary>
        private void InitiateInternal(
            string spriteName_,
            int matchResult_,

            int leaderboardRankBeforeMatch_,
            int leaderboardRankAfterMatch_,

            int rankBeforeMatch_,
            int rank,

            int wards_, int wardsBeforeMatch_, int xp_, int xpBeforeMatch_,
            int xpToLastLevel_, int xpToLastLevelBeforeMatch_,
            int xpToNextLevel_, int xpToNextLevelBeforeMatch_,

            int level_, int levelBeforeMatch_
        )
        {
            // Called before the rotation check, so it runs on every call, including those that
            // change nothing else.
            EndGameResultsDisplay.InstantiateInstance();

            // Once the flip has finished, further calls leave the stored values and the display as
            // they are.
            if (this._bAlreadyRotated)
            {
                return;
            }

            this._bAlreadyInitialized = true;
            gameObject.SetActive(true);

            this.xpToNextLevelAfterMatch      = xpToNextLevel_;
            this.xpToNextLevelBeforeMatch     = xpToNextLevelBeforeMatch_;

            this.xpToLastLevelAfterMatch      = xpToLastLevel_;
            this.xpToLastLevelBeforeMatch     = xpToLastLevelBeforeMatch_;

            this.xpBeforeMatch                = xpBeforeMatch_;
            this.xpAfterMatch                 = xp_;

            this.levelAfterMatch              = level_;
            this.levelBeforeMatch             = levelBeforeMatch_;

            this.rankBeforeMatch              = rankBeforeMatch_;
            this.rankAfterMatch               = rank;

            this.leaderboardRankBeforeMatch   = leaderboardRankBeforeMatch_;
            this.leaderboardRankAfterMatch    = leaderboardRankAfterMatch_;

            this.wardsBeforeMatch             = wardsBeforeMatch_;
            this.wardsAfterMatch              = wards_;

            // When debug mode and the single-player debug settings ask for it, Debug overwrites
            // every value just stored. The rank argument is then only used to choose
            // endClickMaxCount.
            if (GameManager.BDebuggingMode
                && SingleplayerGameManager.instance != null
                && SingleplayerGameManager.instance.debugRankXpLeagueChange.setDebugMatchResults
            )
            {
                Debug(rank);
            }
            else
            {
                this.matchResult = matchResult_;
                // The match type comes from the profile, not from the arguments, so it must
                // already describe this match when Initiate is called.
                this.matchType = UserProfile.CurrentData.MyPlayerParams.LastMatchType;

                gameObject.SetActive(true);

                if (matchType == Constants.MatchType.Multiplayer)
                {
                    // The icon shows the pre-match league until a rank change swaps it.
                    this.leagueBeforeMatch     = League.getMyLeagueByRank(rankBeforeMatch_);
                    this.rankAfterMatch        = rank;

                    _textMesh_rank             .RWSetText(this.rankBeforeMatch              .ToString(), "295");
                    _textMesh_leaderboard_rank .RWSetText(this.leaderboardRankBeforeMatch   .ToString(), "296");

                    if (_icon.IsValid("297"))
                    {
                        _icon.sprite = TexturesStorageManager.GetLeagueIcon(instance.leagueBeforeMatch.Name);
                    }

                    this.leagueAfterMatch = League.getMyLeagueByRank(rank);
                    // Ranked matches need three steps (XP end, ward stage start, ward coroutine
                    // end). Unranked ones need two.
                    if (rank > 0)
                    {
                        this.endClickMaxCount = 3;
                    }
                    else
                    {
                        this.endClickMaxCount = 2;
                    }
                }
                else // single
                {
                    if (_icon.IsValid("313"))
                    {
                        // Single-player shows no league icon and an empty rank text.
                        _icon.sprite = null;
                    }

                    _textMesh_rank.RWSetText(string.Empty, "314");
                    this.endClickMaxCount = 2;
                }

                if (xpBar.IsValid("321"))
                {
                    // Shows the bar at the pre-match state with no completion callback.
                    // AnimateGameResults sets it up again before animating.
                    xpBar.Setup(xpBeforeMatch_, xpToNextLevelBeforeMatch_, xpToLastLevelBeforeMatch_, xpToLastLevelBeforeMatch_, null);
                }

                // The level text shows the pre-match level until the level-up callback in
                // AnimateGameResults changes it.
                _textMesh_level.RWSetText(levelBeforeMatch_.ToString(), "319");
            }

            // A pre-match rank of 0 means the leaderboard number is the one on display. Otherwise
            // the numbered rank is shown.
            if (this.rankBeforeMatch == 0)
            {
                _textMesh_rank.SetEnabled(false, "324");
                _textMesh_leaderboard_rank.SetEnabled(true, "324");
            }
            else
            {
                _textMesh_rank.SetEnabled(true, "329");
                _textMesh_leaderboard_rank.SetEnabled(false, "330");
            }
        }

        /// <summary>
        /// Parents the given transform under the flipping object so it turns with the panel. Null
        /// panels or transforms are ignored.
        /// </summary>
        public static void Attach(Transform transform_)
        {
            if (instance.IsNull("286")) { return; }
            if (transform_.IsNull("333")) { return; }
            transform_.SetParent(instance._rotatingObject);
        }

        public static void PlayRotatingAnimation()
        {
            if (instance.IsNull("346")) { return; }
            instance.PlayRotatingAnimationInternal();
        }

        private void PlayRotatingAnimationInternal()
        {
            // Later calls do nothing, so OnFinishedRotatingAnimation and AnimateGameResults start
            // only once.
            if (!_bAlreadyClickedRotate)
            {
                _bAlreadyClickedRotate = true;

                SoundsManager.Play(_rotationSound, 1.0f);

                // The Play extension is given this component and the callback that runs when the
                // flip ends.
                _animation.Play(this, OnFinishedRotatingAnimation);
            }
        }

        /// <summary>
        /// Runs when the flip ends. It prepares the ward row for ranked multiplayer, hides the rank
        /// text not in use, raises the league-up flag when needed, and starts the result
        /// animations.
        /// </summary>
        private void OnFinishedRotatingAnimation()
        {
            bool isMultiplayerAndRanked = matchType == Constants.MatchType.Multiplayer && rankBeforeMatch > 0;

            if (isMultiplayerAndRanked)
            {
                if (Wards)
                {
                    Wards.Show(isMultiplayerAndRanked);
                }
                // Shows the pre-match wards without effects, so the ward coroutines start from
                // that row.
                SetInitialWards(this.wardsBeforeMatch);
            }

            if (this.rankBeforeMatch == 0)
                _textMesh_rank.SetEnabled(false, "361");
            else
                _textMesh_leaderboard_rank.SetEnabled(false, "365");

            // Only a ranked win that changes the rank can change the league, so only then is the
            // flag raised. RaiseLeagueIfNeeded clears it later.
            if (matchType == Constants.MatchType.Multiplayer
                && rankBeforeMatch > 0
                && matchResult == 1
                && rankBeforeMatch != rankAfterMatch
            )
            {
                _bLeagueUpSequenceInProgress = true;
                // If the flag is still set 15 seconds later, it is cleared here and an error is
                // logged. This happens, for example, when a skip click stops the win coroutine
                // before it reaches RaiseLeagueIfNeeded.
                RWUtils.SetTimer(15.0f, () =>
                {
                    if (_bLeagueUpSequenceInProgress)
                    {
                        RWDebug.LogError("341 _bLeagueUpSequenceInProgress Safe timer was needed! (15 seconds passed)");
                        _bLeagueUpSequenceInProgress = false;
                    }
                });
            }

            // Set before AnimateGameResults, so InitiateInternal is already blocked while the
            // results animate.
            _bAlreadyRotated = true;
            AnimateGameResults();
        }

        public static void Click()
        {
            if (instance.IsNull("381")) { return; }
            instance.ClickInternal();
        }

        /// <summary>
        /// Handles the step at endClickCount. Step 0 ends the XP bar run. Step 1 skips a running
        /// ward animation by jumping to the post-match rank, icon and wards. Higher steps only
        /// advance the count until it reaches endClickMaxCount.
        /// </summary>
        private void ClickInternal()
        {
            var bIncrement = true;

            switch (endClickCount)
            {
                case 0:
                {
                    if (xpBar.IsValid("395"))
                    {
                        xpBar.StopEnd();
                    }
                    break;
                }
                case 1:
                {
                    if (matchType == Constants.MatchType.Multiplayer
                        && wardsStillAnimating
                    )
                    {
                        // The skip click does not advance the count. Since the ward coroutine is
                        // stopped here, its own final increment never runs either.
                        bIncrement = false;

                        // The after-match league name is parsed to the enum, with Bronze passed as
                        // the fallback value.
                        Constants.LeagueNames eLeague = leagueAfterMatch.Name.GetAsEnum("404", Constants.LeagueNames.Bronze);
                        switch (matchResult)
                        {
                            // VITORIA
                            case 1:
                            {
                                // Stopping the win coroutine also prevents its onRankChange
                                // callback, so RaiseRank and RaiseLeagueIfNeeded do not run after
                                // this point.
                                StopCoroutine(animateWardsWin);

                                if (rankRiseEffect.IsValid("378 1")
                                    && effectsContainer.IsValid("378 2")
                                )
                                {
                                    rankRiseEffect.Spawn(effectsContainer.transform, destroyRankRiseEffectAfterSeconds, effectsContainer.GetLayer());
                                }

                                // In the win case, the rank texts and the icon only change when
                                // the new league has an entry in dicLeagueRiseEffects. The icon
                                // always gets the new sprite here, whatever
                                // turnOffLeagueIconOnSwitch says.
                                if (dicLeagueRiseEffects.IsKeyValid(eLeague, "422"))
                                {
                                    ChangeLeagueEffect changeEffect_ = dicLeagueRiseEffects[eLeague];
                                    if (changeEffect_.IsValid("426")
                                        && changeEffect_.effect.IsValid("428")
                                        && effectsContainer.IsValid("430")
                                    )
                                    {
                                        changeEffect_.effect.Spawn(effectsContainer.transform, changeEffect_.destroyEffectAfterSeconds, effectsContainer.GetLayer());
                                    }

                                    // Both texts are written after raiseRankAfterSeconds, so the
                                    // numbers change under the rise particles rather than before
                                    // them.
                                    GameManager.GMSetTimer(
                                        () =>
                                        {
                                            _textMesh_rank.RWSetText(this.rankAfterMatch.ToString(), "444");
                                            _textMesh_leaderboard_rank.RWSetText(this.leaderboardRankAfterMatch.ToString(), "445");
                                        },
                                        raiseRankAfterSeconds
                                    );

                                    if (_icon.IsValid("455"))
                                    {
                                        GameManager.GMSetTimer(
                                            () =>
                                            {
                                                if (_icon.IsValid("459"))
                                                {
                                                    _icon.sprite = TexturesStorageManager.GetLeagueIcon(leagueAfterMatch.Name);
                                                }
                                            },
                                            changeEffect_.switchLeagueAfterSeconds
                                        );
                                    }
                                }
                                break;
                            }
                            // DERROTA
                            case -1:
                            {
                                // Stopping the loss coroutine prevents LowerRank. The new numbers
                                // and icon are set directly below instead.
                                StopCoroutine(animateWardsLose);

                                // With no lower-rank prefab, the new numbers appear at once. With
                                // one, they appear after lowerRankAfterSeconds. The icon switches
                                // immediately in both cases.
                                if (rankLowerEffect != null)
                                {
                                    if (effectsContainer.IsValid("474"))
                                    {
                                        rankLowerEffect.Spawn(effectsContainer.transform, destroyRankLowerEffectAfterSeconds, effectsContainer.GetLayer());
                                    }
                                    GameManager.GMSetTimer(
                                        () =>
                                        {
                                            _textMesh_rank.RWSetText(this.rankAfterMatch.ToString(), "478");
                                            _textMesh_leaderboard_rank.RWSetText(this.leaderboardRankAfterMatch.ToString(), "479");
                                        },
                                        lowerRankAfterSeconds
                                    );
                                }
                                else
                                {
                                    _textMesh_rank.RWSetText(this.rankAfterMatch.ToString(), "485");
                                    _textMesh_leaderboard_rank.RWSetText(this.leaderboardRankAfterMatch.ToString(), "486");
                                }

                                if (_icon.IsValid("489"))
                                {
                                    _icon.sprite = TexturesStorageManager.GetLeagueIcon(leagueAfterMatch.Name);
                                }
                                break;
                            }
                        }

                        // Snaps the row to wardsAfterMatch without effects. The flag is cleared
                        // here because the stopped coroutine never reaches its own clear.
                        SetFinalWards();
                        this.wardsStillAnimating = false;
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }

            if (bIncrement)
            {
                // Clicks are capped at endClickMaxCount. The increments made by the animations are
                // not capped.
                if (endClickCount < endClickMaxCount)
                {
                    endClickCount++;
                }
            }
        }

        /// <summary>
        /// Plays the XP bar from the pre-match to the post-match value, with a level-up break when
        /// the level rose. When the bar ends it advances endClickCount and starts AnimateWards.
        /// </summary>
        private void AnimateGameResults()
        {
            // Without a bar, only one step is counted and the ward stage never starts.
            if (xpBar.IsNull("451 xpBar"))
            {
                endClickCount++;
                return;
            }

            // A rise of several levels still plays a single level-up. For example, going from
            // level 3 to 5 fills the bar once, then sets the level text straight to 5.
            if (levelBeforeMatch < levelAfterMatch)
            {
                // The first pass ends at xpToNextLevelBeforeMatch, and its callback spawns the
                // level-up effect and schedules the second pass.
                xpBar.Setup(xpBeforeMatch, xpToNextLevelBeforeMatch, xpToLastLevelBeforeMatch, xpToNextLevelBeforeMatch,
                    () =>
                    {
                        // When before match Xp animates to the max, Level animates up
                        if (xpLevelRiseEffect != null)
                        {
                            xpLevelRiseEffect.Spawn(effectsContainer.transform, destroyXpLevelRiseEffectAfterSeconds, effectsContainer.GetLayer());
                        }
                        
                        GameManager.GMSetTimer(() =>
                        {
                            // The second pass runs from xpToLastLevelAfterMatch to xpAfterMatch
                            // inside the new level's bounds. Its end advances the count and starts
                            // the ward stage.
                            xpBar.Setup(xpToLastLevelAfterMatch, xpToNextLevelAfterMatch, xpToLastLevelAfterMatch, xpAfterMatch,
                                () =>
                                {
                                    endClickCount++;
                                    AnimateWards();
                                }
                            );
                            _textMesh_level.RWSetText(levelAfterMatch.ToString(), "465");
                            SoundsManager.Play(xpLevelRaiseSound, 1.0f);
                            if (_textMesh_level)
                            {
                                _textMesh_level.transform.Bounce(1.6f, null, 0.1f, 0.5f);
                            }

                            xpBar.Begin();
                        },
                        raiseXpLevelAfterSeconds);
                    }
                );
                
                // The bar sound starts with the first pass. The level-up callback plays its own
                // sound for the second pass.
                SoundsManager.Play(xpBarAnimatingSound, 1.0f);
                xpBar.Begin();
            }
            else
            {
                SoundsManager.Play(xpBarAnimatingSound, 1.0f);
                // With no level change, one pass runs from xpBeforeMatch to xpAfterMatch within
                // the post-match level bounds.
                xpBar.Setup(xpBeforeMatch, xpToNextLevelAfterMatch, xpToLastLevelAfterMatch, xpAfterMatch,
                    () =>
                    {
                        instance.endClickCount++;
                        AnimateWards();
                    }
                );
                xpBar.Begin();
            }
        }

        /// <summary>
        /// Chooses the ward stage for this match, then advances endClickCount once for starting it.
        /// The win and loss coroutines add one more when they end.
        /// </summary>
        private void AnimateWards()
        {
            // Multiplayer Only
            if (matchType == Constants.MatchType.Multiplayer)
            {
                // Ranked games only
                if (rankBeforeMatch > 0)
                {
                    // Last game was a win
                    if (matchResult == 1)
                    {
                        // RaiseRank and RaiseLeagueIfNeeded run inside the coroutine, after the
                        // old rank's row fills, and only when the rank changes.
                        animateWardsWin = StartCoroutine(AnimateWardsWin(() =>
                        {
                            RaiseRank();
                            RaiseLeagueIfNeeded();
                        }));
                    }
                    // Last game was a loss
                    else if (matchResult == -1)
                    {
                        // LowerRank runs inside the coroutine, after the old rank's row empties,
                        // and only when the rank number grows.
                        animateWardsLose = StartCoroutine(AnimateWardsLose(() =>
                        {
                            LowerRank();
                        }));
                    }
                }
                else
                {
                    // Changes Archon Rank to Leaderboard Rank
                    StartCoroutine(AnimateChangeArchonRank());
                }
            }

            // Runs for every match type. In single-player it is the last step: the XP end plus
            // this give 2, which matches endClickMaxCount.
            endClickCount++;
        }

        /// <summary>
        /// Lights the first initialWards markers and darkens the rest, without effects. For
        /// example, with initialWards 1, Ward1 is turned on, then Ward3 and Ward2 are turned off.
        /// Values over 3 light all three, and 0 or less darkens all three.
        /// </summary>
        private void SetInitialWards(int initialWards)
        {
            if (Wards.IsNull("500 Wards")) { return; }
            if (Wards.Ward1.IsNull("501 Wards.Ward1")) { return; }
            if (Wards.Ward2.IsNull("502 Wards.Ward2")) { return; }
            if (Wards.Ward3.IsNull("503 Wards.Ward3")) { return; }

            for (int i = 0; i < initialWards; i++)
            {
                switch (i)
                {
                    case 0:
                        Wards.Ward1.TurnWardOn(false);
                        break;
                    case 1:
                        Wards.Ward2.TurnWardOn(false);
                        break;
                    case 2:
                        Wards.Ward3.TurnWardOn(false);
                        break;
                }
            }

            for (int i = 2; i >= initialWards; i--)
            {
                switch (i)
                {
                    case 0:
                        Wards.Ward1.TurnWardOff(false);
                        break;
                    case 1:
                        Wards.Ward2.TurnWardOff(false);
                        break;
                    case 2:
                        Wards.Ward3.TurnWardOff(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Turns all three markers off and finishes their effects, then lights the first
        /// wardsAfterMatch of them, so a skipped animation still ends in the post-match state.
        /// </summary>
        private void SetFinalWards()
        {
            if (Wards.IsNull("530 Wards")) { return; }
            if (Wards.Ward1.IsNull("531 Wards.Ward1")) { return; }
            if (Wards.Ward2.IsNull("532 Wards.Ward2")) { return; }
            if (Wards.Ward3.IsNull("533 Wards.Ward3")) { return; }

            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        Wards.Ward1.TurnWardOff(false);
                        Wards.Ward1.FinishWardEffects();
                        break;
                    case 1:
                        Wards.Ward2.TurnWardOff(false);
                        Wards.Ward2.FinishWardEffects();
                        break;
                    case 2:
                        Wards.Ward3.TurnWardOff(false);
                        Wards.Ward3.FinishWardEffects();
                        break;
                }
            }

            for (int i = 0; i < instance.wardsAfterMatch; i++)
            {
                switch (i)
                {
                    case 0:
                        Wards.Ward1.TurnWardOn(false);
                        break;
                    case 1:
                        Wards.Ward2.TurnWardOn(false);
                        break;
                    case 2:
                        Wards.Ward3.TurnWardOn(false);
                        break;
                }
            }
        }

        /// <summary>
        /// All the work happens before the first yield, so StartCoroutine runs it at once. It shows
        /// the leaderboard rank and adds one to endClickCount.
        /// </summary>
        IEnumerator AnimateChangeArchonRank()
        {
            wardsStillAnimating = true;
            ChangeArchonRank();
            wardsStillAnimating = false;
            EndGameResultsPlayerStatus.instance.endClickCount++;
            yield return null;
        }

        /// <summary>
        /// Loss animation. When the rank number grows, it empties the old row one marker at a time,
        /// lowers the rank and icon, refills the row for the new rank, then removes markers down to
        /// wardsAfterMatch. Without a rank change it only removes markers.
        /// </summary>
        IEnumerator AnimateWardsLose(System.Action onRankChange)
        {
            if (Wards.IsNull("585 Wards")) yield break;
            if (Wards.Ward1.IsNull("586 Wards")) yield break;
            if (Wards.Ward2.IsNull("587 Wards")) yield break;
            if (Wards.Ward3.IsNull("588 Wards")) yield break;

            wardsStillAnimating = true;
            
            int initialWards = wardsBeforeMatch;
            _textMesh_rank.RWSetText(instance.rankBeforeMatch.ToString(), "585");

            // Only change the rank numbers before animating if the rank is changing too, otherwise, wait until everything is finished
            if (rankBeforeMatch < rankAfterMatch)
            {
                // Empties the old rank's row from the top. Every marker waits
                // Ward1.timeAfterEffectOff, whichever marker was turned off.
                for (int i = initialWards - 1; i >= 0; i--)
                {
                    switch (i)
                    {
                        case 0:
                            if (Wards != null && Wards.Ward1) Wards.Ward1.TurnWardOff(true);
                            break;
                        case 1:
                            if (Wards != null && Wards.Ward2) Wards.Ward2.TurnWardOff(true);
                            break;
                        case 2:
                            if (Wards != null && Wards.Ward3) Wards.Ward3.TurnWardOff(true);
                            break;
                    }

                    if (Wards != null && Wards.Ward1)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(Wards.Ward1.timeAfterEffectOff);
                    }
                }

                yield return CoroutinesYieldsCollection.GetForDuration(waitBetweenLevels);

                // Receives LowerRank from AnimateWards.
                if (onRankChange != null)
                {
                    onRankChange();
                }

                if (_icon.IsValid("740"))
                {
                    _icon.SetSprite(TexturesStorageManager.GetLeagueIcon(leagueAfterMatch.Name), "672");
                }

                yield return CoroutinesYieldsCollection.GetForDuration(waitForRankChangeEffect);

                // The new, lower rank starts with a full row, so all three markers light without
                // effects before the last loop removes the extra ones.
                for (int i = 2; i >= 0; i--)
                {
                    switch (i)
                    {
                        case 0:
                            if (Wards != null && Wards.Ward1) Wards.Ward1.TurnWardOn(false);
                            break;
                        case 1:
                            if (Wards != null && Wards.Ward2) Wards.Ward2.TurnWardOn(false);
                            break;
                        case 2:
                            if (Wards != null && Wards.Ward3) Wards.Ward3.TurnWardOn(false);
                            break;
                    }
                }

                initialWards = 3;
            }

            // For example, rank 10 to 11 with 1 ward before and 2 after: Ward1 goes off, the rank
            // drops, all three light, then only Ward3 goes off. With no rank change, 2 before and
            // 1 after: only Ward2 goes off.
            for (int i = initialWards - 1; i >= wardsAfterMatch; i--)
            {
                switch (i)
                {
                    case 0:
                        if (Wards != null && Wards.Ward1) Wards.Ward1.TurnWardOff(true);
                        break;
                    case 1:
                        if (Wards != null && Wards.Ward2) Wards.Ward2.TurnWardOff(true);
                        break;
                    case 2:
                        if (Wards != null && Wards.Ward3) Wards.Ward3.TurnWardOff(true);
                        break;
                }

                if (Wards != null && Wards.Ward1)
                {
                    yield return CoroutinesYieldsCollection.GetForDuration(Wards.Ward1.timeAfterEffectOff);
                }
            }

            // The flag clear and the increment happen one frame later. Stopping the coroutine from
            // ClickInternal prevents both.
            yield return null;

            wardsStillAnimating = false;
            endClickCount++;
        }

        /// <summary>
        /// Win animation. When the rank changes, it fills the old row, raises the rank and league,
        /// then resets the row for the new rank. In every case it finally lights markers up to
        /// wardsAfterMatch, unless the rank is now 0.
        /// </summary>
        IEnumerator AnimateWardsWin(System.Action onRankChange_)
        {
            if (Wards.IsNull("691 Wards")) yield break;
            if (Wards.Ward1.IsNull("692 Wards")) yield break;
            if (Wards.Ward2.IsNull("693 Wards")) yield break;
            if (Wards.Ward3.IsNull("694 Wards")) yield break;

            wardsStillAnimating = true;

            int initialWards = wardsBeforeMatch;
            _textMesh_rank.RWSetText(instance.rankBeforeMatch.ToString(), "686");

            if (rankBeforeMatch != rankAfterMatch)
            {
                // Fills the remaining markers of the old rank. Each one waits
                // Ward1.timeAfterEffectOn.
                for (int i = initialWards; i < 3; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (Wards != null && Wards.Ward1) Wards.Ward1.TurnWardOn(true);
                            break;
                        case 1:
                            if (Wards != null && Wards.Ward2) Wards.Ward2.TurnWardOn(true);
                            break;
                        case 2:
                            if (Wards != null && Wards.Ward3) Wards.Ward3.TurnWardOn(true);
                            break;
                    }

                    if (Wards != null && Wards.Ward1)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(Wards.Ward1.timeAfterEffectOn);
                    }
                }

                yield return CoroutinesYieldsCollection.GetForDuration(waitBetweenLevels);

                // Receives RaiseRank and RaiseLeagueIfNeeded from AnimateWards.
                if (onRankChange_ != null)
                {
                    onRankChange_();
                }

                // Reaching rank 0 hides the ward row. This matches OnFinishedRotatingAnimation,
                // which only shows the row for a rank above 0.
                if (rankAfterMatch == 0 && Wards)
                {
                    Wards.Show(false);
                }

                yield return CoroutinesYieldsCollection.GetForDuration(waitForRankChangeEffect);

                // A new numbered rank starts with an empty row, so all markers go dark without
                // effects.
                if (rankAfterMatch > 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                if (Wards != null && Wards.Ward1)
                                {
                                    Wards.Ward1.TurnWardOff(false);
                                }
                                break;
                            case 1:
                                if (Wards != null && Wards.Ward2)
                                {
                                    Wards.Ward2.TurnWardOff(false);
                                }
                                break;
                            case 2:
                                if (Wards != null && Wards.Ward3)
                                {
                                    Wards.Ward3.TurnWardOff(false);
                                }
                                break;
                        }
                    }
                }

                initialWards = 0;
            }

            // For example, rank 5 to 4 with 2 wards before and 1 after: Ward3 lights, the rank
            // rises, all three go dark, then Ward1 lights. Without a rank change, 1 before and 3
            // after lights Ward2, then Ward3. At rank 0 nothing is lit.
            if (rankAfterMatch > 0)
            {
                for (int i = initialWards; i < wardsAfterMatch; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (Wards != null && Wards.Ward1) Wards.Ward1.TurnWardOn(true);
                            break;
                        case 1:
                            if (Wards != null && Wards.Ward2) Wards.Ward2.TurnWardOn(true);
                            break;
                        case 2:
                            if (Wards != null && Wards.Ward3) Wards.Ward3.TurnWardOn(true);
                            break;
                    }

                    if (Wards != null && Wards.Ward1)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(Wards.Ward1.timeAfterEffectOn);
                    }
                }
            }
            yield return null;

            wardsStillAnimating = false;
            endClickCount++;
        }

        /// <summary>
        /// Writes the post-loss rank, after lowerRankAfterSeconds when a prefab exists or at once
        /// otherwise. At rank 0 it hides the numbered rank and writes the leaderboard number, but
        /// it does not enable the leaderboard text.
        /// </summary>
        private void LowerRank()
        {
            if (rankLowerEffect != null)
            {
                rankLowerEffect.Spawn(effectsContainer.transform, destroyRankLowerEffectAfterSeconds, effectsContainer.GetLayer());
                GameManager.GMSetTimer(
                    () =>
                    {
                        if (rankAfterMatch == 0)
                        {
                            _textMesh_rank.SetEnabled(false, "798");
                            _textMesh_leaderboard_rank.RWSetText(instance.leaderboardRankAfterMatch.ToString(), "799");
                        }
                        else
                        {
                            _textMesh_rank.RWSetText(instance.rankAfterMatch.ToString(), "803");
                        }
                    },
                    lowerRankAfterSeconds
                );
            }
            else
            {
                if (rankAfterMatch == 0)
                {
                    _textMesh_rank.SetEnabled(false, "812");
                    _textMesh_leaderboard_rank.RWSetText(instance.leaderboardRankAfterMatch.ToString(), "813");
                }
                else
                {
                    _textMesh_rank.RWSetText(rankAfterMatch.ToString(), "817");
                }
            }
        }

        /// <summary>
        /// Switches the display from the numbered rank to the leaderboard rank. With a changed
        /// leaderboard rank and a prefab, the switch waits raiseRankAfterSeconds behind the
        /// particles; otherwise it is immediate.
        /// </summary>
        private void ChangeArchonRank()
        {
            if (leaderboardRankBeforeMatch != leaderboardRankAfterMatch
                && leaderBoardRankRiseEffect != null
            )
            {
                leaderBoardRankRiseEffect.Spawn(effectsContainer.transform, destroyRankRiseEffectAfterSeconds, effectsContainer.GetLayer());
                GameManager.GMSetTimer(
                    () =>
                    {
                        _textMesh_rank.SetEnabled(false, "831");
                        _textMesh_leaderboard_rank.SetEnabled(true, "832");
                        _textMesh_leaderboard_rank.RWSetText(leaderboardRankAfterMatch.ToString(), "833");
                    },
                    raiseRankAfterSeconds
                );
            }
            else
            {
                _textMesh_rank.SetEnabled(false, "839");
                _textMesh_leaderboard_rank.SetEnabled(true, "840");
                _textMesh_leaderboard_rank.RWSetText(instance.leaderboardRankAfterMatch.ToString(), "841");
            }
        }

        /// <summary>
        /// Shows the post-win rank. If either rank changed and a rise prefab exists, it waits
        /// raiseRankAfterSeconds; otherwise it shows it at once. At rank 0 the numbered rank gives
        /// way to the leaderboard rank.
        /// </summary>
        private void RaiseRank()
        {
            if (rankBeforeMatch != rankAfterMatch ||
                leaderboardRankBeforeMatch != leaderboardRankAfterMatch)
            {
                if (rankRiseEffect != null)
                {
                    rankRiseEffect.Spawn(effectsContainer.transform, destroyRankRiseEffectAfterSeconds, effectsContainer.GetLayer());
                    GameManager.GMSetTimer(
                        () =>
                        {
                            // At rank 0 the numbered rank is hidden first. The leaderboard rank
                            // only appears after showArchonRankWHenHiddenByEffectTime, through
                            // ChangeArchonRank.
                            if (rankAfterMatch == 0)
                            {
                                _textMesh_rank.SetEnabled(false, "857");

                                // This delay for showing the Archon rank is to be made after the archon particle effect to appear
                                GameManager.GMSetTimer(
                                    () =>
                                    {
                                        ChangeArchonRank();
                                    },
                                    showArchonRankWHenHiddenByEffectTime
                                );
                            }
                            else
                            {
                                _textMesh_rank.RWSetText(rankAfterMatch.ToString(), "867");
                            }
                        },
                        raiseRankAfterSeconds
                    );
                }
                else
                {
                    if (rankAfterMatch == 0)
                    {
                        _textMesh_rank.SetEnabled(false, "877");
                        _textMesh_leaderboard_rank.SetEnabled(true, "878");
                        _textMesh_leaderboard_rank.RWSetText(instance.leaderboardRankAfterMatch.ToString(), "879");
                    }
                    else
                    {
                        _textMesh_rank.RWSetText(rankAfterMatch.ToString(), "883");
                    }
                }
            }
            else
            {
                if (rankAfterMatch == 0)
                {
                    _textMesh_rank.SetEnabled(false, "877");
                    _textMesh_leaderboard_rank.SetEnabled(true, "878");
                    _textMesh_leaderboard_rank.RWSetText(instance.leaderboardRankAfterMatch.ToString(), "879");
                }
                else
                {
                    _textMesh_rank.RWSetText(rankAfterMatch.ToString(), "883");
                }
            }
        }

        /// <summary>
        /// Ends the league-up sequence. Every path clears _bLeagueUpSequenceInProgress, either at
        /// once or, when the icon changes through a timer, 10 seconds after that change.
        /// </summary>
        private void RaiseLeagueIfNeeded()
        {
            if (leagueBeforeMatch.IsNull("941"))
            {
                _bLeagueUpSequenceInProgress = false;
                return;
            }
            if (leagueAfterMatch.IsNull("942"))
            {
                _bLeagueUpSequenceInProgress = false;
                return;
            }

            // Different leagues
            if (leagueBeforeMatch.MinRank != leagueAfterMatch.MinRank)
            {
                // Same enum parse as in ClickInternal, with Bronze passed as the fallback.
                Constants.LeagueNames leagueToLoad = leagueAfterMatch.Name.GetAsEnum("947", Constants.LeagueNames.Bronze);
                if (dicLeagueRiseEffects.ContainsKey(leagueToLoad))
                {
                    ChangeLeagueEffect changeEffect_ = dicLeagueRiseEffects[leagueToLoad];
                    if (changeEffect_.IsValid("1") && changeEffect_.effect.IsValid("2"))
                    {
                        if (effectsContainer.IsValid("956"))
                        {
                            changeEffect_.effect.gameObject.Spawn(effectsContainer.transform, changeEffect_.destroyEffectAfterSeconds, effectsContainer.GetLayer());
                        }

                        if (_icon.IsValid("958"))
                        {
                            // With the field defaults, the icon changes 1.5 s after this call and
                            // the flag clears 10 s later, 11.5 s in total.
                            RWUtils.SetTimer(
                                changeEffect_.switchLeagueAfterSeconds,
                                () =>
                                {
                                    if (_icon.IsValid("962"))
                                    {
                                        // if option, turn off only if leagues different, specially if having another effect in UI dying script
                                        if (changeEffect_.turnOffLeagueIconOnSwitch)
                                        {
                                            _icon.gameObject.SetActive(false);
                                        }
                                        else
                                        {
                                            _icon.sprite = TexturesStorageManager.GetLeagueIcon(leagueAfterMatch.Name);
                                        }
                                    }

                                    this.SetTimer(10f, () =>
                                    {
                                        _bLeagueUpSequenceInProgress = false;
                                    });
                                }
                            );
                        }
                        else
                        {
                            // desistindo do icone, precisa continuar o sequenciar e mover os botoes de recompensa
                            // assim como a utilidade de tudo isso
                            _bLeagueUpSequenceInProgress = false;
                        }
                    }
                    else
                    {
                        // esta errado,
                        // precisa continuar o sequenciar e mover os botoes de recompensa assim como a utilidade de tudo isso
                        _bLeagueUpSequenceInProgress = false;
                    }
                }
                else
                {
                    // A league with no dictionary entry gets the new icon at once, with no effect.
                    if (_icon.IsValid("990"))
                    {
                        _icon.sprite = TexturesStorageManager.GetLeagueIcon(leagueAfterMatch.Name);
                    }
                    _bLeagueUpSequenceInProgress = false;
                }
            }
            else
            {
                _bLeagueUpSequenceInProgress = false;
            }
        }

        /// <summary>
        /// Replaces every stored before and after value with the debug settings, then repeats the
        /// display set-up of InitiateInternal from them. endClickMaxCount still follows the rank_
        /// argument rather than the debug rank.
        /// </summary>
        private void Debug(int rank_)
        {
            this.matchResult = SingleplayerGameManager.instance.debugRankXpLeagueChange.matchResult;
            this.matchType = SingleplayerGameManager.instance.debugRankXpLeagueChange.matchType;

            this.xpToNextLevelAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xpToNextLevel;
            this.xpToNextLevelBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xpToNextLevelBeforeMatch;

            this.xpToLastLevelAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xpToLastLevel;
            this.xpToLastLevelBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xpToLastLevelBeforeMatch;

            this.xpBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xpBeforeMatch;
            this.xpAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.xp_;

            this.levelAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.level;
            this.levelBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.levelBeforeMatch;

            this.rankBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.rankBeforeMatch;
            this.rankAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.rank;

            this.wardsBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.wardsBeforeMatch;

            this.leaderboardRankBeforeMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.leaderboardRankBeforeMatch;
            this.leaderboardRankAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.leaderboardRankAfterMatch;

            this.wardsAfterMatch = SingleplayerGameManager.instance.debugRankXpLeagueChange.wards;

            if (matchType == Constants.MatchType.Multiplayer)
            {
                this.leagueBeforeMatch = League.getMyLeagueByRank(SingleplayerGameManager.instance.debugRankXpLeagueChange.rankBeforeMatch);
                _textMesh_rank.RWSetText(SingleplayerGameManager.instance.debugRankXpLeagueChange.rankBeforeMatch.ToString(), "251");
                _textMesh_leaderboard_rank.RWSetText(SingleplayerGameManager.instance.debugRankXpLeagueChange.leaderboardRankBeforeMatch.ToString(), "252");

                if (_icon.IsValid("253"))
                {
                    _icon.sprite = TexturesStorageManager.GetLeagueIcon(instance.leagueBeforeMatch.Name);
                }

                this.leagueAfterMatch = League.getMyLeagueByRank(SingleplayerGameManager.instance.debugRankXpLeagueChange.rank);
                if (rank_ > 0)
                {
                    this.endClickMaxCount = 3;
                }
                else
                {
                    this.endClickMaxCount = 2;
                }
            }
            else // single
            {
                if (_icon.IsValid("268"))
                {
                    _icon.sprite = null;
                }

                _textMesh_rank.RWSetText(string.Empty, "269");
                this.endClickMaxCount = 2;
            }

            // The XP bar and the level text are shown at the pre-match state taken from the same
            // debug settings.
            var xpBarData = SingleplayerGameManager.instance.debugRankXpLeagueChange;
            if (xpBarData.IsValid("275"))
            {
                xpBar.Setup(
                    xpBarData.xpBeforeMatch,
                    xpBarData.xpToNextLevelBeforeMatch,
                    xpBarData.xpToLastLevelBeforeMatch,
                    xpBarData.xpToLastLevelBeforeMatch,
                    null
                );

                _textMesh_level.RWSetText(xpBarData.levelBeforeMatch.ToString(), "283");
            }
        }
    }
}
