/*
 * Per-turn countdown for the player whose turn it is. StartTimer resets the seconds label and the
 * board's remaining time, starts the profile turn and runs a coroutine that lowers the board's
 * time once a second and updates the label. While counting, it triggers the opponent's hurry-up
 * emote and match status checks, and at 10 seconds left it shows the time-up-soon object.
 * StopTimer halts the coroutine and resets to full time; game end calls it through a handler added
 * in Start. In modes where the timer is off, the label is still reset but no countdown starts.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using ZalteNia.UserControllers.UserAvatars;

namespace ZalteNia
{
    public class GameTurnTimer : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro _text;

        [SerializeField]
        private GameObject _timeUpSoon;

        private const int HURRY_UP_AFTER = 25;
        private const int TIMER_SOUND_IN = 10;

        private UserObject.Owner Player { get { return RWUtils.GManager.CurrentPlayerTurn; } }
        private int TurnTime
        {
            get {
                // The debug override applies only in debugging mode; -1 means none is set, and
                // then the board's own turn time is used.
                if (GameManager.BDebuggingMode && GamePlaySettingsManager.DebuggingModeTurnTime != -1)
                    return GamePlaySettingsManager.DebuggingModeTurnTime;
                return UserBoardFunctions.GetTurnTime(OwnerTools.GetBoard(Player)); }
        }

        public static bool BShouldTimerWork
        {
            get {
                // Checks run in order, so online or bot games time turns even when the later
                // single-player or no-time-limit conditions also hold.
                if (GameManager.BOnlineMode || GameManager.BBotOpponentMode)
                {
                    return true;
                }

                if(GameManager.BSinglePlayerMode)
                {
                    return false;
                }

                if(GameManager.BDebuggingMode && GamePlaySettingsManager.BNoTimeLimit)
                {
                    return false;
                }

                return true;
            }
        }

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            IGameManager gManager_ = RWUtils.GManager;
            gManager_.OnGameEndAction += (() =>
            {
                StopTimer();
            });

            if (BShouldTimerWork == false)
            {
                RWUtils.SetEnabled(_text, false, "1");
            }
        }

        public static void StopTimer()
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            instance.StopTimerInternal();
        }
        public static void StopVisualTimer()
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            // Stops only the coroutine; the board's remaining time and the label stay where they
            // were.
            RWUtils.Stop(instance._timerCoroutineCache, RWUtils.GManagerMB);
        }
        public void StopTimerInternal()
        {
            StopVisualTimer();

            ResetTimer();
        }

        public static void StartTimer()
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            instance.StartTimerInternal();
        }
        public void StartTimerInternal()
        {
            // Reset comes first so the label shows full time even when the timer is off and the
            // method returns early.
            ResetTimer();

            if (BShouldTimerWork == false)
            {
                return;
            }

            UserProfile.StartTurn(TurnTime);

            RWDebug.Log(Player.ToString());

            StartVisualTimer();
        }

        public static void StartVisualTimer()
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            instance.StartVisualTimerIntenral();
        }
        private void StartVisualTimerIntenral()
        {
            TimerScript.StartTimer(Player, TurnTime);

            _timerCoroutineCache = GameManager.MB.StartCoroutine(TimerCoroutine());
        }

        public void ResetTimer()
        {
            int turnTime_ = TurnTime;
            SetSecondsLabel(turnTime_);
            // The coroutine counts down this board value, so setting it here restarts the
            // countdown from full time.
            OwnerTools.GetBoard(Player).CurrentTurnTimeLeft = turnTime_;
            ActivateTimeUpSoon(false);
        }

        private Coroutine _timerCoroutineCache;
        private IEnumerator TimerCoroutine()
        {
            if(BShouldTimerWork)
            {
                int turnTime_ = TurnTime;
                // Starts at 0 so the first tick never looks like a jump.
                int lastTimeLeft_ = 0;

                WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(1.0f);

                // The remaining time lives on the board and is read and written each tick, so
                // anything else writing it between ticks changes the countdown.
                while (OwnerTools.GetBoard(Player).CurrentTurnTimeLeft > 0)
                {
                    int timeLeft_ = OwnerTools.GetBoard(Player).CurrentTurnTimeLeft;
                    timeLeft_--;
                    OwnerTools.GetBoard(Player).CurrentTurnTimeLeft = timeLeft_;


                    // Each tick normally lowers the time by 1; a bigger drop means it was changed
                    // elsewhere, and the visual timer is forced to the elapsed time. With
                    // turnTime_ 60, lastTimeLeft_ 40 and the board set to 35, timeLeft_ is 34, the
                    // gap is 6, and ForceTime gets 26.
                    if (lastTimeLeft_ - timeLeft_ > 1.5f)
                    {
                        int timeFires = turnTime_ - timeLeft_;
                        TimerScript.ForceTime(timeFires);
                    }

                    // TurnTime is read again here; with a 60-second turn this fires at 35 seconds
                    // left, after 25 seconds, and only if the current player has not moved yet.
                    if (timeLeft_ == TurnTime - HURRY_UP_AFTER && GameManager.MeMB.BCurrentPlayerAlreadyMadeAMove == false)
                    {
                        if(GameManager.BShouldCheckMatchStatus)
                        {
                            RWMatchManager.CheckMatchStatus();
                        }
                        ShowHurryUpMessage();
                    }
                    if (timeLeft_ == TIMER_SOUND_IN)
                    {
                        if(GameManager.BShouldCheckMatchStatus)
                        {
                            RWMatchManager.CheckMatchStatus();
                        }

                        ActivateTimeUpSoon(true);
                    }

                    if (timeLeft_ < 0)
                        timeLeft_ = 0;

                    SetSecondsLabel(timeLeft_);
                    yield return wait_;

                    lastTimeLeft_ = timeLeft_;
                }

                // Reached when the time runs out; hides the warning object.
                ActivateTimeUpSoon(false);
            }

            yield break;
        }

        private void ShowHurryUpMessage()
        {
            // The emote plays on the panel of the opponent of the player whose turn is running.
            UserObject.Owner opponent_ = OwnerTools.GetOpponent(GameManager.MeMB.CurrentPlayerTurn);
            HeroPlayEmotesPanel emotesPanel_ = SideMonoBehaviour<HeroPlayEmotesPanel>.Get(opponent_);

            if (emotesPanel_)
            {
                int randomIndex = 0;

                // The sound index stays 0 except for the one hero ID checked here, which takes it
                // from the bot emotes response manager.
                if (OwnerTools.GetHeroID(opponent_) == 2263)
                {
                    randomIndex = MultiplayerBotEmotesResponseManager.GetRandomIndexForSound(true);
                }

                emotesPanel_.PlayEmote(HeroEmoteType.HurryUp, null, randomIndex);
            }
        }

        private void ActivateTimeUpSoon(bool bPlay_)
        {
            RWUtils.SetActiveWithLog(_timeUpSoon, bPlay_, "1");
        }

        public void SetSecondsLabel(int seconds_)
        {
            RWUtils.RWSetText(_text, seconds_.ToString(), "1");
        }

        private static GameTurnTimer instance;
    }
}
