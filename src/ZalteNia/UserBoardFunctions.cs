/*
 * Extension methods that hold a player's per-match board state and drive automatic play. Counters,
 * pass and restriction flags, wins and power points live on IUserBoard; GetImage and ApplyImage
 * snapshot and restore them, while Reset and ResetForNewRound clear them at different scopes.
 * Effects and casts to the concrete UserBoard are gated on BNorm, so AI simulations can change
 * boards without touching the scene. When a turn times out, TimeIsUp escalates by missed-turn
 * count, and PlayAutomatically chooses a card, the hero ability or a pass inside coroutines
 * started on GameManager.MB.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    public static class UserBoardFunctions
    {
        /// <summary>
        /// True outside AI simulation and other-thread work; the blocks that show effects or cast
        /// to UserBoard check it, so simulated boards change only their data.
        /// </summary>
        private static bool BNorm
        {
            get
            {
                return !OpponentAI.InSimulatingModeOrOtherThread;
            }
        }

        /// <summary>
        /// Goes through the two-argument overload, so the pass effect is turned off along with the
        /// flag.
        /// </summary>
        public static void ResetPass(this IUserBoard this_)
        {
                this_.SetPlayerPassed(false);
        }

        /// <summary>
        /// Records this player as the last to pass and, only in tutorial mode, notifies the
        /// tutorial before the flag and effect are set.
        /// </summary>
        public static void SetPlayerPassed(this IUserBoard this_)
        {
            RWDebug.Log(this_.Player + " has passed this round!");
            GameManager.Me.LastPlayerPassed = this_.Player;
            if (TutorialManager.InTutorialMode)
            {
                TutorialManager.PlayerPressedPassHandler();
            }
                this_.SetPlayerPassed(true);
        }

        /// <summary>
        /// Wins is incremented even during simulation. Only the first and second wins play an
        /// effect, so a third win changes the count with no effect.
        /// </summary>
        public static void AddWin (this IUserBoard this_)
        {
            this_.Wins++;

            if (BNorm)
            {
                if (this_.Wins == 1)
                {
                    OwnerTools.ShowWinOneEffect(this_.Player, true);
                }
                else if (this_.Wins == 2)
                {
                    OwnerTools.ShowWinTwoEffect(this_.Player, true);
                }

            }
        }

        /// <summary>
        /// The effect is toggled before the flag is stored, and only outside simulation.
        /// </summary>
        public static void SetPlayerPassed(this IUserBoard this_, bool bPassed_)
        {
            if (BNorm)
            {
                OwnerTools.ShowPassEffect(this_.Player, bPassed_);
            }

                this_.BPlayerPressedPass = bPassed_;
        }

        /// <summary>
        /// The player can still act if any hand card is playable or the active hero's ability is
        /// unused; both lookups go through OwnerTools by player rather than through this board's
        /// own references.
        /// </summary>
        public static bool GetBPlayerHaveCardsToPlay(this IUserBoard this_)
        {
            return UserHandFunctions.GetPlayableCards(OwnerTools.GetHand(this_.Player)).Count > 0 ||
                !OwnerTools.GetActiveHero(this_.Player).BUsedAbility;
        }

        /// <summary>
        /// Full match reset: unlike ResetForNewRound it also zeroes power points, the pass flag,
        /// missed turns, wins, the hero ability flag and the middle grid;
        /// CachedUnPassableTurnsCounter is left as it is.
        /// </summary>
        public static void Reset(this IUserBoard this_)
        {
            this_.PowerPointsByCards = 0;
            this_.PowerPointsByAbilities = 0;
            this_.ForcedTurnsCounter = 0;
            this_.UnPassableTurnsCounter = 0;
            this_.BForcePlaySpellCard = false;
            this_.BCantPlaySpells = false;
            this_.BPlayerPressedPass = false;
            this_.PlayerMissedTurnsCount = 0;
            this_.Wins = 0;
            this_.MyActiveHero.BUsedAbility = false;
            this_.MyMiddleGrid.Cards.Clear();

            if (BNorm)
            {
                // TurnTime is set on the concrete UserBoard, through the Do callback on the cast
                // result.
                this_.Cast<UserBoard>("1").Do((x) =>
                {
                    x.TurnTime = 0;
                });

            }
        }

        /// <summary>
        /// Restores a snapshot made by GetImage, field by field; a null board or image leaves
        /// everything unchanged.
        /// </summary>
        public static void ApplyImage(this IUserBoard this_, UserBoardImage image_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return;
            }
                
            if (RWUtils.IsNull(image_, "2"))
            {
                return;
            }

            this_.Player = image_.Player;
            this_.PowerPointsByCards = image_.PowerPointsByCards;
            this_.PowerPointsByAbilities = image_.PowerPointsByAbilities;
            this_.ForcedTurnsCounter = image_.ForcedTurnsCounter;
            this_.CachedUnPassableTurnsCounter = image_.CachedUnPassableTurnsCounter;
            this_.UnPassableTurnsCounter = image_.UnPassableTurnsCounter;
            this_.BForcePlaySpellCard = image_.BForcePlaySpellCard;
            this_.BCantPlaySpells = image_.BCantPlaySpells;
            this_.BPlayerPressedPass = image_.BPlayerPressedPass;
            this_.PlayerMissedTurnsCount = image_.PlayerMissedTurnsCount;
            this_.Wins = image_.Wins;
            this_.MyActiveHero.BUsedAbility = image_.BHeroUsedAbility;
            // Middle grid cards are stored in the image as unique IDs and resolved back to live
            // card objects here.
            this_.MyMiddleGrid.Cards = RWUtils.GetIGameCardsFromUniqueIDs(image_.MiddleGridCardsUniqueIDs);
            // Turn time left is written to the board that OwnerTools returns for this player, not
            // directly to this_.
            OwnerTools.GetBoard(this_.Player).CurrentTurnTimeLeft = image_.CurrentTurnTimeLeft;

            if (BNorm)
            {
                this_.Cast<UserBoard>("101").Do((x) =>
                {
                    x.TurnTime = image_.TurnTime;
                });
            }
        }

        /// <summary>
        /// Mirror of ApplyImage: a field added to one must be added to the other, or it will not
        /// survive a snapshot round trip.
        /// </summary>
        public static UserBoardImage GetImage(this IUserBoard this_)
        {
            UserBoardImage image_ = new UserBoardImage(this_.Player)
            {
                PowerPointsByCards = this_.PowerPointsByCards,
                PowerPointsByAbilities = this_.PowerPointsByAbilities,
                ForcedTurnsCounter = this_.ForcedTurnsCounter,
                CachedUnPassableTurnsCounter = this_.CachedUnPassableTurnsCounter,
                UnPassableTurnsCounter = this_.UnPassableTurnsCounter,
                BForcePlaySpellCard = this_.BForcePlaySpellCard,
                BCantPlaySpells = this_.BCantPlaySpells,
                BPlayerPressedPass = this_.BPlayerPressedPass,
                PlayerMissedTurnsCount = this_.PlayerMissedTurnsCount,
                Wins = this_.Wins,
                BHeroUsedAbility = this_.MyActiveHero.BUsedAbility,
                MiddleGridCardsUniqueIDs = RWUtils.GetUniqueIDs(this_.MyMiddleGrid.Cards),
                CurrentTurnTimeLeft = OwnerTools.GetBoard(this_.Player).CurrentTurnTimeLeft
            };

            if (BNorm)
            {
                // TurnTime is captured only outside simulation; otherwise the image keeps whatever
                // its constructor set.
                image_.TurnTime = this_.Cast<UserBoard>("125").Get(x => x.TurnTime);
            }

            return image_;
        }

        /// <summary>
        /// Between-round reset: clears the forced and unpassable turn counters and the spell
        /// restrictions, while wins, power points, the pass flag and the missed-turn count carry
        /// over.
        /// </summary>
        public static void ResetForNewRound(this IUserBoard this_)
        {
            this_.ForcedTurnsCounter = 0;
            this_.CachedUnPassableTurnsCounter = 0;
            this_.UnPassableTurnsCounter = 0;
            this_.BForcePlaySpellCard = false;
            this_.BCantPlaySpells = false;
        }

        /// <summary>
        /// Only refreshes the power point display, passing false, and returns quietly if the cast
        /// yields null.
        /// </summary>
        public static void OnTurnBegin(this IUserBoard this_)
        {
            if (BNorm)
            {
                UserBoard userBoard = this_.Cast<UserBoard>("150");

                if (userBoard == null)
                {
                    return;
                }
                userBoard.PowerPointsDisplay.RefreshBoardDisplayPowerPoints(false);
            }
        }

        /// <summary>
        /// Resolves a pending target choice for the card whose click ability is active. The first
        /// clickable battlefield section is chosen; failing that, the first clickable MonoBehaviour
        /// card. At most one choice is made.
        /// </summary>
        public static void PerformAutoClick(this IUserBoard this_)
        {
            // Marks the last played card as auto-played before its target is chosen.
            RWUtils.GManager.LastPlayedCard.SetBPlayAutomatically(true);

            foreach (BattleFieldSection battleFieldSection in RWUtils.GManager.GetAllBattleFieldSections())
            {
                if (battleFieldSection.GetCanBeClicked())
                {
                    // The chooser comes from the click ability params, not from the clicked
                    // object; spectated games use the both-sides variant.
                    IGameCard iGameCard = RWUtils.GManager.GetClickAbilityParams().GetByCard();
                    if (GameManager.BBeingSpectatedOn)
                    {
                        iGameCard.ChooseSectionOnBothSides(battleFieldSection);
                    }
                    else
                    {
                        iGameCard.ChooseSectionImplement(battleFieldSection);
                    }
                    return;
                }
            }

            {
                // Reached only when no section is clickable; the loop variable is the concrete
                // GameCard, so only MonoBehaviour cards are collected.
                List<IGameCard> cards = RWUtils.FindAll(RWUtils.GManager.AllCardsInGame, dCard_ => dCard_.IsMB());
                foreach (GameCard gameCard in cards)
                {
                    if (gameCard.GetCanBeClicked())
                    {
                        IGameCard iGameCard = RWUtils.GManager.GetClickAbilityParams().GetByCard();

                        if (GameManager.BBeingSpectatedOn)
                        {
                            iGameCard.ChooseCardOnBothSides(gameCard);
                        }
                        else
                        {
                            iGameCard.ChooseCardImplement(gameCard);
                        }
                        return;
                    }
                }
            }
        }

        #region SKIP TURN
        /// <summary>
        /// Handles a turn timer running out. The local player in network automatic debugging mode,
        /// and a non-local player in bot opponent mode, return at once.
        /// </summary>
        public static void TimeIsUp(this IUserBoard this_)
        {
            if (RWUtils.Me == this_.Player)
            {
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode)
                {
                    return;
                }
            }
            else if (GameManager.BBotOpponentMode)
            {
                return;
            }

            GameManager.MeMB.BTimeUpCalledForCurrentTurn = true;
            RWDebug.Log("Time Is Up!");

            // Missed turns accumulate only in online or debugging mode; elsewhere the count is
            // unchanged, so the checks below see its old value.
            if (GameManager.BOnlineMode || GameManager.BDebuggingMode)
            {
                this_.PlayerMissedTurnsCount++;
            }

            // Escalation by missed-turn count: the second miss discards a random hand card, or
            // passes if the hand is empty; the third forces a pass; the fourth awards the match to
            // the opponent. Counts of 0, 1 or above 4 fall through to automatic play for the local
            // player.
            if (this_.PlayerMissedTurnsCount == 2)
            {
                IGameCard random = AbilityLogic.GetRandomCard(null, OwnerTools.GetHand(this_.Player).Cards, null, false);
                if (random != null)
                {
                    random.Cast<GameCard>("218").Do((x) =>
                    {
                        ShowBeforeGoArea.Show(x, true, false);
                        // Destroying the card, updating the history and ending the turn are
                        // deferred together behind a timer of 2, so the card is shown in the show
                        // area first.
                        GameManager.GMSetTimer(() =>
                        {
                            GameActions.DestroyCard(x, x);
                            GameActions.UpdateMatchHistory(x);
                            GameActions.EndTurnImplement();
                        }, 2);
                    });
                }
                else
                {
                    PassButton.PassImplement(this_.Player, true);
                }

                return;
            }

            if (this_.PlayerMissedTurnsCount == 3)
            {
                PassButton.PassImplement(this_.Player, true);
                return;
            }

            if (this_.PlayerMissedTurnsCount == 4)
            {
                GameManager.ForcedWinner = OwnerTools.GetOpponent(this_.Player);
                GameManager.Me.EndGame();
                return;
            }

            if (RWUtils.Me == this_.Player)
            {
                this_.PlayAutomaticallyRealMultiplayerGame();
            }
        }

        /// <summary>
        /// Plays the first hand card, else the unused hero ability, else passes. A successful play
        /// starts a coroutine that keeps answering follow-up clicks for this turn. The human pass
        /// button is disabled first.
        /// </summary>
        public static void PlayAutomaticallyRealMultiplayerGame(this IUserBoard this_)
        {
            PassButton.SetBPassButtonCanBeClickedByHuman(false);

            if (OwnerTools.GetHand(this_.Player).Cards.Count > 0)
            {
                IGameCard card = OwnerTools.GetHand(this_.Player).Cards[0];
                if (card.IsValid("261", LogType.Error))
                {
                    card.PlayCardOnBothSides(bForceEvenIfTimeUp_: true);
                    GameManager.MB.StartCoroutine(this_.PlayingAutomaticallyRealMultiplayer());
                }
                else
                {
                    RWNetworkManager.Pass(RWUtils.GManager.CurrentPlayerTurn);
                }
            }
            else if (!OwnerTools.GetActiveHero(this_.Player).BUsedAbility
                 && OwnerTools.GetActiveHero(this_.Player).HeroCard.IsValid("268", LogType.Error))
            {
                IGameCard card = OwnerTools.GetActiveHero(this_.Player).HeroCard;
                card.PlayCardOnBothSides(bForceEvenIfTimeUp_: true);
                GameManager.MB.StartCoroutine(this_.PlayingAutomaticallyRealMultiplayer());

            }
            else
            {
                RWNetworkManager.Pass(RWUtils.GManager.CurrentPlayerTurn);
            }
        }

        /// <summary>
        /// Polls once a second while the round and turn captured at the start stay unchanged. On
        /// each tick, if a click is awaited, it clicks the first clickable card or, failing that,
        /// the first clickable section. It stops once the turn advances.
        /// </summary>
        public static IEnumerator PlayingAutomaticallyRealMultiplayer(this IUserBoard this_)
        {
            int round_ = GameManager.MeMB.CurrentRound;
            int turn_= GameManager.MeMB.CurrentTurn;
            // One cached wait object is reused for every tick.
            WaitForSeconds wait_ = CoroutinesYieldsCollection.GetForDuration(1);

            yield return wait_;

            while (GameManager.MeMB.CurrentRound == round_ && GameManager.MeMB.CurrentTurn == turn_)
            {
                if (GameManager.MeMB.GetBWaitForPlayerClick())
                {
                    {
                        IGameCard card = GameManager.MeMB.AllCardsInGame.FindValue(x => x.IsMB() && x.GetCanBeClicked());
                        
                        if (card.IsMB())
                        {
                            card.Cast<GameCard>("2").Do((x) =>
                            {
                                x.ClickMe();
                            });
                        }
                        else
                        {
                            IBattleFieldSection blank = GameManager.MeMB.GetAllBattleFieldSections().Find(BattleFieldSectionFunctions.GetCanBeClicked);

                            if (blank.IsMB())
                            {
                                blank.Cast<BattleFieldSection>("1").Do((x) =>
                                {
                                    x.ClickMe();
                                });
                            }
                        }
                    }
                }
                yield return wait_;
            }

            yield break;
        }

        /// <summary>
        /// The caller gets no result; the coroutine runs on GameManager.MB.
        /// </summary>
        public static void PlayAutomatically(this IUserBoard this_)
        {
            GameManager.MB.StartCoroutine(this_.PlayAutomaticallyCoroutine());
        }

        /// <summary>
        /// Decides one automatic action: resolve a pending click, possibly pass, pick a card
        /// through the AI or another source, then play it, play the hero ability or pass.
        /// </summary>
        private static IEnumerator PlayAutomaticallyCoroutine(this IUserBoard this_)
        {

            // A pending target choice takes priority over playing anything new.
            if (RWUtils.GManager.GetBWaitForPlayerClick())
            {
                this_.PerformAutoClick();
                yield break;
            }

            if (GameManager.Me.IsAITurn() || GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn)
            {
                bool bShouldBePass_ = false;
                // The AI's pass decision arrives through the callback, so the flag holds the
                // answer only after this yield completes.
                yield return OpponentAI.GetBShouldAIPass(x => bShouldBePass_ = x);

                if (bShouldBePass_ && GamePlaySettingsManager.BTwitchBotOn && this_.IsMine())
                {
                    yield return MultiplayerBotEmotesResponseManager.PlayPass();
                }
                
                // During recording playback the recorded pass is applied whether or not the AI
                // wanted to pass.
                if (UserBoardFunctions.BNorm
                    && GameRecorder.IsPlaying
                    && GameRecorder.GetCurrent().GetBShouldPass())
                {
                    PassButton.PassImplement(this_.Player, GameRecorder.GetCurrent().GetPassedDuoTimeUpForCurrentTurn());
                    yield break;
                }
                else if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode && bShouldBePass_)
                {
                    RWNetworkManager.Pass(this_.Player, false);
                    yield break;
                }
                else if (GameManager.BBeingSpectatedOn && bShouldBePass_)
                {
                    RWNetworkManager.Pass(this_.Player, false);
                    yield break;
                }
                else if (GameManager.Me.IsAITurn() && bShouldBePass_)
                {
                    PassButton.PassImplement(this_.Player);
                    yield break;
                }
            }

            IGameCard card = null;

            IUserActiveHero hero = OwnerTools.GetActiveHero(this_.Player);
            // Without an active hero the board passes: over the network in debugging or spectated
            // games, locally otherwise.
            if(RWUtils.IsNull(hero, "304 GAME_BREAK"))
            {
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode && !GameManager.BBotOpponentMode
                    || GameManager.BBeingSpectatedOn)
                {
                    RWNetworkManager.Pass(this_.Player, false);
                }
                else
                {
                    PassButton.PassImplement(this_.Player, false);
                }
                yield break;
            }
            // A card is looked for only while the hand has cards or the hero ability is unused;
            // otherwise card stays null and the branches at the end decide whether to pass.
            if (OwnerTools.GetHand(this_.Player).Cards.Count > 0 || !hero.BUsedAbility)
            {
                if (GameManager.Me.IsAITurn()
                || GamePlaySettingsManager.BNetworkAutomaticDebuggingMode
                || GameManager.BBeingSpectatedOn)
                {
                    // Without simulations, the first playable hand card is taken, then the hero
                    // card if its ability is unused.
                    if (GamePlaySettingsManager.BDontUseSimulations)
                    {

                        card = OwnerTools.GetHand(this_.Player).Cards.Find(GameCardFunctions.GetCanBePlayed);

                        if (card == null)
                        {
                            card = OwnerTools.GetActiveHero(this_.Player).Get(x => x.BUsedAbility ? null : x.HeroCard);
                        }
                    }
                    else
                    {
                        // Forfeit is checked before and after the AI search, so an abandoned game
                        // plays nothing.
                        if (ForfeitGameButton.IsClicked)
                        {
                            yield break;
                        }

                        int gain_ = 0;
                        // The card and its expected gain both come back through callbacks.
                        yield return OpponentAI.GetCardToPlay(x => card = x, x => gain_ = x);

                        if (ForfeitGameButton.IsClicked)
                        {
                            yield break;
                        }

                        if (card != null)
                        {
                            if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode && GameManager.MeMB.IsMyTurn())
                            {
                                if (GamePlaySettingsManager.BTwitchBotOn)
                                {
                                    if (gain_ > 0)
                                    {
                                        yield return MultiplayerBotEmotesResponseManager.PlayForMyGain(gain_);
                                    }
                                    else if (card.MyRarity == Card.Rarity.Mythical)
                                    {
                                        yield return MultiplayerBotEmotesResponseManager.PlayMythical();
                                    }
                                }

                                // In debugging mode on its own turn, the card is sent to the
                                // floating area and a one-second pause follows before it is
                                // played.
                                RWUtils.GetOrCreateMB(card).Do("466", (x) =>
                                {
                                    x.SendToFloatingArea(true);
                                });

                                yield return new WaitForSeconds(1);
                            }
                            else if (GameManager.BBotOpponentMode)
                            {
                                yield return RankedBotHumanLikeBehavior.PlayCard(this_.Player, card);
                            }
                        }

                        if (ForfeitGameButton.IsClicked)
                        {
                            yield break;
                        }
                    }
                }
                else
                {
                    // On a turn not driven by the AI, playback takes the next recorded card by
                    // unique ID; otherwise a random playable hand card is chosen.
                    if (GameRecorder.IsPlaying && UserBoardFunctions.BNorm)
                    {
                        int uniqueID_ = GameRecorder.GetCurrent().GetNextUnqiueID();
                        card = GameCard.GetByUniqueID(uniqueID_);
                    }
                    else
                    {
                        card = AbilityLogic.GetRandomCard(null,
                            OwnerTools.GetHand(this_.Player).Cards, GameCardFunctions.GetCanBePlayed, false);
                    }
                }
            }

            if (card != null)
            {
                // -4 is passed on unless the card carries a section override. That override is
                // removed once read.
                int playInSectionID = -4;
                if (card.ExtraParams.ContainsKey(GameCard.ExtraParamsType.OverrideBattleFieldSectionID))
                {
                    playInSectionID = card.ExtraParams[GameCard.ExtraParamsType.OverrideBattleFieldSectionID];
                    // must remove it otherwise it will get extra params for other section
                    card.ExtraParams.Remove(GameCard.ExtraParamsType.OverrideBattleFieldSectionID);
                }

                // Debugging and spectated games play through the both-sides path; otherwise the
                // card is flagged as auto-played and played locally.
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn)
                {
                    GameCardFunctions.PlayCardOnBothSides(card, true, playInSectionID, false);
                }
                else
                {
                    card.SetBPlayAutomatically(true);
                    card.PlayCardImplement(true, playInSectionID, true);
                }
            }
            else if (!hero.BUsedAbility && !GameManager.Me.IsAITurn())
            {

                // With no card but an unused hero ability on a non-AI turn, the hero card is
                // tried; if its Do call returns false, the player passes instead.
                if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn)
                {
                    bool b = hero.HeroCard.Do("358 GAME_BREAK", x => x.PlayCardOnBothSides(true, -4, false));

                    if (!b)
                    {
                        RWNetworkManager.Pass(this_.Player, false);
                    }
                }
                else
                {
                    bool a = hero.HeroCard.Do("362 GAME_BREAK", x => {
                        x.SetBPlayAutomatically(true);
                        x.PlayCardImplement(true, -4, true);
                    });
                    if (!a)
                    {
                        PassButton.PassImplement(this_.Player);
                    }
                }
            }
            else if (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode || GameManager.BBeingSpectatedOn)
            {
                RWNetworkManager.Pass(this_.Player, false);
            }
            else if (GameManager.Me.IsAITurn())
            {
                PassButton.PassImplement(this_.Player);
            }
        }
        #endregion

        /// <summary>
        /// A negative amount is clamped so that this call cannot take the total below zero: with 10
        /// total points, -15 becomes -10 and the total ends at 0. A positive amount is added
        /// unchanged.
        /// </summary>
        public static void AddPowerPointsByAbility(this IUserBoard this_, int powerPoints_, bool bRefreshDisplay_)
        {
            if (powerPoints_ < 0)
            {
                powerPoints_ *= -1;
                powerPoints_ = Mathf.Clamp(powerPoints_, 0, this_.GetTotalPowerPoints());
                powerPoints_ *= -1;
            }

            this_.PowerPointsByAbilities += powerPoints_;
            if (bRefreshDisplay_ && BNorm)
            {
                UserBoard userBoard = this_.Cast<UserBoard>("366");

                if (userBoard == null)
                {
                    return;
                }
                // Unlike OnTurnBegin, this refresh passes true.
                userBoard.PowerPointsDisplay.RefreshBoardDisplayPowerPoints(true);
            }
        }

        public static int GetTotalPowerPoints(this IUserBoard this_)
        {
            return this_.PowerPointsByCards + this_.PowerPointsByAbilities;
        }

        /// <summary>
        /// Rebuilds the card share from scratch by summing the power of every battlefield card;
        /// ability points are left as they are.
        /// </summary>
        public static void RecalculateCardsPowerPoints(this IUserBoard this_)
        {
            this_.PowerPointsByCards = 0;
            foreach (IGameCard iCard in this_.MyBattleField.GetCards())
            {
                this_.PowerPointsByCards += iCard.GetPowerPoints();
            }
        }

        public static void ResetPowerPoints(this IUserBoard this_)
        {
            this_.PowerPointsByCards = 0;
            this_.PowerPointsByAbilities = 0;
        }

        public static void ResetRestrictions(this IUserBoard this_)
        {
            this_.BForcePlaySpellCard = false;
            this_.BCantPlaySpells = false;
        }

        /// <summary>
        /// Hand cards, then battlefield cards, then the active hero card.
        /// </summary>
        public static List<IGameCard> GetVisibleCards(this IUserBoard this_)
        {
            List<IGameCard> result = new List<IGameCard>();

            result.AddRange(this_.MyHand.Cards);
            result.AddRange(this_.MyBattleField.GetCards());
            result.Add(this_.MyActiveHero.HeroCard);

            return result;
        }

        /// <summary>
        /// Refreshes before reading, so the returned value matches the current missed-turn count.
        /// </summary>
        public static int GetTurnTime(this IUserBoard this_)
        {
            this_.RefreshTurnTime();

            return this_.TurnTime;
        }

        /// <summary>
        /// Maps missed turns to turn length: 0 gives 60, 1 gives 30, and 2 or more give 15.
        /// </summary>
        public static void RefreshTurnTime(this IUserBoard this_)
        {
            if (this_.TurnTime == -1)
            {
                this_.TurnTime = 60;
            }

            switch(this_.PlayerMissedTurnsCount)
            {
                case 0:
                    this_.TurnTime = 60;
                    break;
                case 1:
                    this_.TurnTime = 30;
                    break;
                case 2:
                    this_.TurnTime = 15;
                    break;
                case 3:
                    this_.TurnTime = 15;
                    break;
                default:
                    this_.TurnTime = 15;
                    break;
            }
        }
    }
}
