/*
 * A press-and-hold pass button plus the static routine that applies a pass to the game. Holding
 * plays a loading circle and fills a shader progress value each frame. When the value reaches 1,
 * the button plays a sound, disables itself and, 0.1 s later, asks RWNetworkManager to pass;
 * releasing early cancels the fill. PassImplement marks the player as passed and the move as made,
 * records the pass and ends the turn.
 */
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Represents the pass button and the code behind it.
    /// </summary>
    public class PassButton : Button3DBase
    {
        // static
        static private PassButton instance;

        /// <summary>
        /// Its clip length sets how long the button must be held; without a valid animation the
        /// hold takes one second.
        /// </summary>
        [SerializeField] Animation _animation_loadingCircle = null;

        // exposed to the editor
        [SerializeField] AudioClip _loadingAnimationFinishedSound = null;

        // privates
        private bool _bBPassButtonCanBeClickedByHuman;
        /// <summary>
        /// Set when a hold completes and cleared by OnTurnBegin at the start of every turn.
        /// </summary>
        private bool _bPassClickedByHumanThisTurn = false;
        /// <summary>
        /// Stopped on every press and release, so only one fill runs at a time.
        /// </summary>
        private Coroutine _progressAnimationCoroutine;

        static public bool GetBPassClickedByHumanThisTurn()
        {
            if (RWUtils.IsNull(instance, "1"))
                return false;

            return instance._bPassClickedByHumanThisTurn;
        }

        static public bool GetBPassButtonCanBeClickedByHuman()
        {
            // True only if the instance exists, the flag is set and the current player has not
            // moved yet. Unlike the other getters, it does not log when the instance is missing.
            return instance != null &&
                        instance._bBPassButtonCanBeClickedByHuman == true &&
                        GameManager.GetInterfaceInstance().BCurrentPlayerAlreadyMadeAMove == false;
        }

        static public void SetBPassButtonCanBeClickedByHuman(bool bEnabled_)
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            RWDebug.Log("PassButton.SetEnabled set to: " + bEnabled_);

            instance._bBPassButtonCanBeClickedByHuman = bEnabled_;

            instance._widget.alpha = bEnabled_ == false ? 0 : 1;
            instance.SetState(bEnabled_ == false ? State.Disabled : State.Normal);
        }

        static public void DisableForCardDragging(bool b_disable_)
        {
            if (RWUtils.IsNull(instance, "1"))
                return;

            // Only a clickable button is touched, so card dragging never re-enables a button that
            // the game state has disabled.
            if (GetBPassButtonCanBeClickedByHuman() == false)
                return;

            instance.SetState(b_disable_ == false ?
                State.Normal : State.Disabled);
        }

        protected override void Awake()
        {
            base.Awake();

            // Must be assigned before the call below, which returns early without an instance; the
            // button then starts disabled.
            instance = this;

            // set as disabled as default.
            SetBPassButtonCanBeClickedByHuman(false);
        }

        protected override void Start()
        {
            base.Start();

            GameManager.Me.OnTurnBeginAction += OnTurnBegin;
        }

        private void OnTurnBegin()
        {
            _bPassClickedByHumanThisTurn = false;
        }

        static public void RefreshAfterApplyingGameImage()
        {
            UserObject.Owner player = GameManager.GetInterfaceInstance().CurrentPlayerTurn;

            UserBoard board = OwnerTools.GetBoardMB(player);
            // Disabled while the board still has unpassable turns or when it is not the local
            // player's turn. For example, a counter of 2 keeps the button disabled even on the
            // local turn.
            bool bDisable = (board.Get(x => x.CachedUnPassableTurnsCounter) != 0) || (player != RWNetworkManager.GetMyPlayer());

            SetBPassButtonCanBeClickedByHuman(!bDisable);
        }

        private void PassByHumanClick ()
        {
            if (RWDebug.IsDebug)
                RWDebug.Log("Pass");

            SoundsManager.Play(_loadingAnimationFinishedSound, 1.0f, string.Empty);

            _bPassClickedByHumanThisTurn = true;

            // Disabling the button before the delayed pass makes OnPress ignore a second hold, so
            // the player cannot pass twice.
            SetBPassButtonCanBeClickedByHuman(false); // disable it.
            GameCard.RefreshInteractionPermissions();
            
            GameManager.GMSetTimer(
                () => {
                    // CurrentPlayerTurn is read when the timer fires, 0.1 s later, not when the
                    // hold completed.
                    RWNetworkManager.Pass(RWUtils.GManager.CurrentPlayerTurn, false);
                },
                0.1f); // let automatic cards act before sending the pass.
        }
        
        static public void PassImplement(UserObject.Owner player_, bool bDuoTimeUp_ = false)
        {
            // A second pass in the same turn, or a pass after a move, is ignored, and it is logged
            // only when RWDebug.IsDebug is set.
            if (RWUtils.GManager.BCurrentPlayerAlreadyMadeAMove)
            {
                if (RWDebug.IsDebug)
                    RWDebug.LogWarning("PassButton.PassImplement: player_: " + player_ +
                        " gManager_.BCurrentPlayerAlreadyMadeAMove");
                
                return;
            }

            // Simulated or off-thread AI passes change neither the move counter nor the game
            // recording.
            if(OpponentAI.InSimulatingModeOrOtherThread == false)
                GameManager.GetRealGameInstance().CurrentTurnMovesCounter++;

            UserBoardFunctions.SetPlayerPassed(OwnerTools.GetBoard(player_));

            GameManagerFunctions.SetBCurrentPlayerAlreadyMadeAMove(RWUtils.GManager, true);

            if (RWDebug.IsDebug)
                RWDebug.GameStory("player_: " + player_ + " passed this round");

            if (GameRecorder.IsPlaying == false && OpponentAI.InSimulatingModeOrOtherThread == false)
                GameRecorder.GetCurrent().AddPass(bDuoTimeUp_);

            // reset counter for duo time pass
            if(bDuoTimeUp_ == false)
            {
                // Only a pass with bDuoTimeUp_ false resets the current player's missed-turns
                // count; a true value leaves the count unchanged.
                GameActions.SetMissedTurnsCount(GameManager.Me.CurrentPlayerTurn, 0);
            }

            RWNetworkManager.EndTurn();
        }

        protected override void OnHover(bool isOver)
        {
            if (GetBPassButtonCanBeClickedByHuman() == false)
                return;

            if (CurrentState == State.Disabled)
                return;

            base.OnHover(isOver);
        }
        
        protected override void OnPress(bool isPressed)
        {
            if (GameManager.BSpectateMode)
                return;

            if (GetBPassButtonCanBeClickedByHuman() == false)
                return;

            if (CurrentState == State.Disabled)
                return;

            // Both press and release first stop the running fill and animation, so releasing
            // before the fill reaches 1 cancels the pass.
            RWUtils.Stop(_progressAnimationCoroutine, this);
            RWUtils.Do(_animation_loadingCircle, "150",
                        (Animation x) => {
                            x.Stop();
                        });

            // animation
            if (isPressed)
            {
                RWUtils.Do(_animation_loadingCircle, "153",
                        (Animation x) => {
                            x.gameObject.SetActive(true);
                            x.Play();
                        });

                // Trigger the progress bar
                _progressAnimationCoroutine = StartCoroutine(AnimateProgress());
            }
            else
            {
                RWUtils.SetActiveSafe(
                    RWUtils.Get(_animation_loadingCircle, "163", (Animation x) => {
                        return x.gameObject;
                    })
                ,false);
                
                SetProgressValue(0);

                // when releasing the button but still hovering it, the color should still be hover and not normal
                // the delay is so that if there's a change in behavior it will override this on the next frame
                if(RWUtils.GetIsUnderTheMouseCursor(this))
                    RWUtils.ExecuteNextFrame(
                        this,
                        () => {
                            SetState(State.Hover);
                        });
            }

            base.OnPress(isPressed);
        }

        private System.Collections.IEnumerator AnimateProgress ()
        {
            float value = 0;
            bool bAlreadyClicked = false;

            while (true)
            {
                SetProgressValue(value);

                // Progress per frame is deltaTime / clip length * 1.3, so a 2.6 s clip fills in 2
                // s.
                if (RWUtils.IsValid(_animation_loadingCircle, "193", LogType.Error))
                    value += Time.deltaTime / _animation_loadingCircle.clip.length * 1.3f;
                else
                    value += Time.deltaTime;
                
                yield return null;

                // The check comes after the yield, so a value of 1 or more is never written to the
                // shader; PassByHumanClick then runs once and the loop ends.
                if(!bAlreadyClicked && value >= 1)
                {
                    bAlreadyClicked = true;
                    PassByHumanClick();
                }

                if (value >= 1) break;
            }
        }

        private void SetProgressValue(float value_)
        {
            if (RWUtils.IsValid(_mesh_normal, "222", LogType.Error))
                _mesh_normal.material.SetFloat("_NormalizedProgress", value_);
        }
    }
}
