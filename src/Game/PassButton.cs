/*
 * Drives the 3D pass button, where a human passes by holding a press until a progress value
 * reaches 1. That value is drawn through a shader float on the normal mesh, and the pass is then
 * sent over the network after a 0.1 second timer. The single instance lives in a static field set
 * in Awake, so the static getters and setters return false or do nothing while it is null.
 * PassImplement applies a pass for any owner: it marks the board as passed, flags the move as
 * made, records it and ends the turn.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class PassButton : Button3DBase
    {
        /// <summary>
        /// Enable flag set through SetBPassButtonCanBeClickedByHuman; it is only one part of the
        /// click rule in GetBPassButtonCanBeClickedByHuman.
        /// </summary>
        private bool _bBPassButtonCanBeClickedByHuman = false;
        /// <summary>
        /// Set when a hold completes and cleared at every turn start through OnTurnBegin.
        /// </summary>
        private bool _bPassClickedByHumanThisTurn = false;

        private Coroutine _progressAnimationCoroutine;
        [SerializeField] private Animation _animation_loadingCircle;
        [SerializeField] private AudioClip _loadingAnimationFinishedSound;

        private static PassButton instance;

        public PassButton() : base() { }

        public static bool GetBPassClickedByHumanThisTurn()
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return false;
            }

            return instance._bPassClickedByHumanThisTurn;
        }

        public static bool GetBPassButtonCanBeClickedByHuman()
        {
            // False when no instance exists, or when the current player already made a move this
            // turn, even if the flag is set.
            return (instance != null && instance._bBPassButtonCanBeClickedByHuman && 
                       !GameManager.GetInterfaceInstance().BCurrentPlayerAlreadyMadeAMove);
        }

        public static void SetBPassButtonCanBeClickedByHuman(bool bEnabled_)
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return;
            }

            RWDebug.Log("PassButton.SetEnabled set to: " + bEnabled_);
            instance._bBPassButtonCanBeClickedByHuman = bEnabled_;
            // Disabling both hides the widget fully (alpha 0) and switches the button to the
            // Disabled state.
            instance._widget.alpha = (bEnabled_ == false) ? 0 : 1;
            instance.SetState((bEnabled_ == false) ? State.Disabled : State.Normal);
        }

        public static void DisableForCardDragging(bool b_disable_)
        {
            if(RWUtils.IsNull(instance, "1"))
            {
                return;
            }

            // A button that is not clickable is left untouched, so ending a drag cannot bring it
            // back to Normal.
            if(GetBPassButtonCanBeClickedByHuman() == false)
            {
                return;
            }
            
            instance.SetState(b_disable_ == false ? State.Normal : State.Disabled);
        }

        protected override void Awake()
        {
            base.Awake();
            
            instance = this;

            // The button starts hidden and disabled.
            SetBPassButtonCanBeClickedByHuman(false);
        }

        protected override void Start()
        {
            base.Start();

            var manager_ = GameManager.GetInterfaceInstance();
            manager_.OnTurnBeginAction += OnTurnBegin;
        }

        private void OnTurnBegin()
        {
            _bPassClickedByHumanThisTurn = false;
        }

        public static void RefreshAfterApplyingGameImage()
        {
            var owner = GameManager.GetInterfaceInstance().CurrentPlayerTurn;
            var board = OwnerTools.GetBoard(owner);
            // Clickable only when the board has no unpassable turns left and the turn belongs to
            // the local player; for example, a counter of 2 keeps the button disabled even on the
            // local turn.
            var bCanBeClickedByHuman = (board.CachedUnPassableTurnsCounter == 0) && (owner == RWNetworkManager.GetMyPlayer());

            SetBPassButtonCanBeClickedByHuman(bCanBeClickedByHuman);
        }

        private void PassByHumanClick(bool bDuoTimeUp_ = false)
        {
            if(RWDebug.IsDebug)
            {
                RWDebug.Log("Pass");
            }

            SoundsManager.Play(_loadingAnimationFinishedSound, 1.0f);

            _bPassClickedByHumanThisTurn = true;
            // Disabled at once so the button cannot start a second pass while the timed network
            // call is pending.
            SetBPassButtonCanBeClickedByHuman(false);
            GameCard.RefreshInteractionPermissions();

            // The pass is sent 0.1 seconds later for whichever player holds the turn at that
            // moment.
            GameManager.GMSetTimer(() => RWNetworkManager.Pass(RWUtils.GManager.CurrentPlayerTurn, bDuoTimeUp_), 0.1f);
        }

        public static void PassImplement(UserObject.Owner player_, bool bDuoTimeUp_)
        {
            var manager_ = GameManager.GetInterfaceInstance();
            // Rejects a second action in the same turn, except in network automatic debugging
            // mode.
            if (manager_.BCurrentPlayerAlreadyMadeAMove && !SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
            {
                if (RWDebug.IsDebug)
                {
                    RWDebug.LogWarning(string.Format("PassButton.PassImplement: player_: {0} gManager_.BCurrentPlayerAlreadyMadeAMove", player_));
                }

                return;
            }
            
            if (!OpponentAI.InSimulatingMode)
            {
                GameManager.GetRealGameInstance().CurrentTurnMovesCounter++;
            }
            
            UserBoardFunctions.SetPlayerPassed(OwnerTools.GetBoard(player_));
            
            GameManagerFunctions.SetBCurrentPlayerAlreadyMadeAMove(manager_, true);

            if (RWDebug.IsDebug)
            {
                RWDebug.GameStory("player_: " + player_ + " passed this round");
            }

            if (!GameRecorder.IsPlaying && !OpponentAI.InSimulatingMode)
            {
                GameRecorder.GetCurrent().AddPass(bDuoTimeUp_);
            }

            // A pass caused by duo time running out leaves the current player's missed turns count
            // unchanged.
            if (!bDuoTimeUp_)
            {
                GameActions.SetMissedTurnsCount(GameManager.GetInterfaceInstance().CurrentPlayerTurn, 0);
            }
            GameActions.EndTurn();
        }

        protected override void OnHover(bool isOver)
        {
            if (!GetBPassButtonCanBeClickedByHuman())
            {
                return;
            }

            if (CurrentState == State.Disabled)
            {
                return;
            }

            base.OnHover(isOver);
        }

        protected override void OnPress(bool isPressed)
        {
            if (!GetBPassButtonCanBeClickedByHuman())
            {
                return;
            }

            if (CurrentState == State.Disabled)
            {
                return;
            }

            // Every press or release cancels the running progress, so each press starts again from
            // 0.
            RWUtils.Stop(_progressAnimationCoroutine, this);

            if (RWUtils.IsValid(_animation_loadingCircle, "150"))
            {
                _animation_loadingCircle.Stop();
            }

            if (isPressed)
            {
                if(RWUtils.IsValid(_animation_loadingCircle, "154"))
                {
                    _animation_loadingCircle.gameObject.SetActive(true);
                    _animation_loadingCircle.Play();
                }
                
                _progressAnimationCoroutine = StartCoroutine(AnimateProgress());
            }
            else
            {
                if (RWUtils.IsValid(_animation_loadingCircle, "164"))
                {
                    _animation_loadingCircle.gameObject.SetActive(false);
                }

                // Releasing before completion resets the drawn progress to 0, so a pass needs one
                // continuous hold.
                SetProgressValue(0.0f);

                if (RWUtils.GetIsUnderTheMouseCursor(this))
                {
                    // Hover is restored one frame later, after base.OnPress has already changed
                    // the state.
                    RWUtils.ExecuteNextFrame(this, () => SetState(State.Hover));
                }
            }

            base.OnPress(isPressed);
        }

        private IEnumerator AnimateProgress()
        {
            var value_ = 0.0f;
            var bAlreadyClicked_ = false;

            while (true)
            {
                SetProgressValue(value_);

                if (RWUtils.IsValid(_animation_loadingCircle, "193"))
                {
                    // With the animation present, the value reaches 1 after clip length / 1.3
                    // seconds; for example, a 1.3 s clip needs 1 s of holding. Without the
                    // animation it takes 1 s.
                    value_ += Time.deltaTime / _animation_loadingCircle.clip.length * 1.3f;
                }
                else
                {
                    value_ += Time.deltaTime;
                }

                yield return null;

                // Fires the pass once when the value reaches 1, and the following check ends the
                // loop in the same step.
                if (!bAlreadyClicked_ && value_ >= 1)
                {
                    bAlreadyClicked_ = true;
                    PassByHumanClick();
                }

                if (value_ >= 1)
                {
                    break;
                }
            }
        }

        private void SetProgressValue(float value_)
        {
            if (RWUtils.IsValid(_mesh_normal, "222"))
            {
                // Values drawn by AnimateProgress stay below 1 because the loop ends as soon as
                // the value reaches 1; a release writes 0.
                _mesh_normal.material.SetFloat("_NormalizedProgress", value_);
            }
        }
    }
}
