/*
 * Chooses the current player's moves by replaying candidates in a separate simulation game manager
 * and scoring each result: which hand card to play, which card or board section to click, whether
 * to pass, and which card to redraw. For each candidate it loads a stored image of the game, plays
 * or chooses the move, and compares power points and hand values with the snapshot taken before
 * the move. It then adds per-ID adjustments and loads the image again, so the next candidate
 * starts from the same state. Snapshots are keyed by two depth counters, so a simulated play that
 * itself asks for a click restores its own level. All state is static and shared: an outer
 * StartSimulationMode/StopSimulationMode pair brackets each run, and coroutine entry points run
 * each candidate on a worker thread and yield until it ends.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ZalteNia
{
    public static class OpponentAI
    {
        /// <summary>
        /// Fetched again on every access, not cached, so each read of turn, round or applied
        /// abilities sees whatever instance GetInterfaceInstance returns at that moment.
        /// </summary>
        static IGameManager GManager
        {
            get
            {
                return GameManager.GetInterfaceInstance();
            }            
        }



        public static bool InSimulatingMode
        {
            get
            {
                return _inSimulatingMode;
            }
        }

        /// <summary>
        /// True while simulation mode is on or when called off the main thread, which covers the
        /// worker threads started by RunSimulationOnOtherThread even before they set the flag
        /// themselves.
        /// </summary>
        public static bool InSimulatingModeOrOtherThread
        {
            get
            {
                return _inSimulatingMode || !GameManager.IsMainThread;
            }
        }

        

        /// <summary>
        /// Pre-play snapshots keyed by _innerGetCardToPlayCounter. The entry at the outermost depth
        /// holds the real-game figures stored by StartSimulationMode; a deeper key holds a
        /// simulation snapshot taken when a simulated play starts another play simulation. Entries
        /// are overwritten in place, and only ResetStaticVariables replaces the dictionary.
        /// </summary>
        static Dictionary<int, SimulationInfo> _cardToPlaySimulationInfosBefore = new Dictionary<int, SimulationInfo>();

        /// <summary>
        /// Set true only for the duration of GetGainFromSimulationForOpponent, and also cleared by
        /// StopSimulationMode and ResetStaticVariables.
        /// </summary>
        public static bool BSimulateAsOpponent = false;

        /// <summary>
        /// Unique ID of the card whose play is being simulated. It is set at the start of each play
        /// simulation and reset to -1 by OnTurnEnd and ResetStaticVariables.
        /// </summary>
        static int _currentSimulatingCardUniqueID;

        public static void OnTurnEnd()
        {
            _currentSimulatingCardUniqueID = -1;
        }

        /// <summary>
        /// Depth of nested GetCardToClick/GetSectionToClick calls. It is the key into
        /// _cardToClickSimulationInfosBefore, so each level stores and restores the snapshot it
        /// took itself.
        /// </summary>
        private static int _innerGetCardOrSectionToClickCounter = 0;
        /// <summary>
        /// Depth of nested play simulations. It is raised just before PlayCardImplement and lowered
        /// right after, so a play simulation started inside that play stores its snapshot under the
        /// next key and leaves the caller's snapshot intact.
        /// </summary>
        private static int _innerGetCardToPlayCounter = 0;
        /// <summary>
        /// Compared with _simulationsCounter before each simulated play, click or section choice,
        /// and a refused candidate scores 0. The check is strictly greater and the counter rises
        /// after it, so 1001 runs pass: at counter 1000 the run goes ahead, and at 1001 the next
        /// one is refused. Start/StopSimulationMode zero the counter, so the limit applies per
        /// outermost simulation run.
        /// </summary>
        const int MAX_SIMULATIONS_ALLOWED = 1000;                //this is because when GetCardToPlay is called by a Play action, it starts another again, so its a loop. 

        /// <summary>
        /// Only clears the flag. The simulation manager, depth counters and snapshot pool are left
        /// as they are, which StopSimulationMode would reset. Callers use it after a failed
        /// RWUtils.Try so later checks see simulation mode off.
        /// </summary>
        public static void ForceStopSimulation()
        {
            _inSimulatingMode = false;
        }

        static bool _inSimulatingMode = false;

        static int _simulationsCounter = 0;

        #region Start stop simulation mode
        /// <summary>
        /// The real game is captured first under the current play depth. The flag is then raised
        /// and that same entry is loaded into the simulation manager by ApplyImageForGetCardToPlay,
        /// so the simulation begins as a copy of the live game. The run counter starts again from
        /// zero.
        /// </summary>
        public static void StartSimulationMode()
        {
            _simulationsCounter = 0;

            StoreImageFromRealGameState();

            _inSimulatingMode = true;
            ApplyImageForGetCardToPlay();

            if ( RWDebug.IsDebug && GamePlaySettingsManager.BDontShowSimulationSotry == false)
                RWDebug.GameStory("---------> <color=#CCC>StartSimulationMode</color> <---------");
        }

        /// <summary>
        /// Zeroes both depth counters and resets the simulation manager, so only the outermost
        /// caller (one that found simulation mode off) calls it; nested callers restore their own
        /// image instead. The click gain maps are cleared so their values cannot leak into the next
        /// decision.
        /// </summary>
        public static void StopSimulationMode()
        {
			GameManagerFunctions.Reset(GameManager.SimulationGameManager);

            _extraGainAfterSimulationForGetCardToClick.Clear();
            _extraGainBeforeSimulationForGetCardToClick.Clear();

            _innerGetCardOrSectionToClickCounter = 0;
            _innerGetCardToPlayCounter = 0;

            BSimulateAsOpponent = false;

            // Click snapshots are recycled into the pool for StoreImageFromGetCardToClick to
            // reuse; play snapshots are not pooled.
            SendAllCardToClickSimulationInfoToPool();

            _inSimulatingMode = false;
                       
            if (RWDebug.IsDebug && GamePlaySettingsManager.BDontShowSimulationSotry == false)
            {
                RWDebug.GameStory("---------> <color=#CCC>StopSimulationMode</color> <---------");
                RWDebug.GameStory("AI simulations amount used for this turn: " + _simulationsCounter);
            }

            _simulationsCounter = 0;
            GC.Collect();
        }

        /// <summary>
        /// Replaces the dictionaries and the pool with new instances instead of clearing them. It
        /// does not reset the simulation game manager, the click gain maps or the cached play
        /// results.
        /// </summary>
        public static void ResetStaticVariables()
        {
            _inSimulatingMode = false;
            _innerGetCardOrSectionToClickCounter = 0;
            _innerGetCardToPlayCounter = 0;
            _cardToClickSimulationInfosBefore = new Dictionary<int, SimulationInfo>();
            _simulationInfosPool = new List<SimulationInfo>();
            _cardToPlaySimulationInfosBefore = new Dictionary<int, SimulationInfo>();
            BSimulateAsOpponent = false;
            _currentSimulatingCardUniqueID = -1;

            _simulationsCounter = 0;
        }
        #endregion

        /// <summary>
        /// Whoever's turn it is per GameManager.MeMB. Human is that player's opponent, so both
        /// roles follow the turn rather than a fixed seat.
        /// </summary>
        public static UserObject.Owner AI
        {
            get
            {
                return GameManager.MeMB.CurrentPlayerTurn;
            }
        }

        static UserObject.Owner Human
        {
            get
            {
                return OwnerTools.GetOpponent( GameManager.MeMB.CurrentPlayerTurn);
            }
        }


        /// <summary>
        /// Matches on the card-type ID, not the unique ID; returns the first such card in the
        /// current player's hand, or null when none matches.
        /// </summary>
        public static IGameCard GetCardWithIDFromHand(int id_)
        {
            return OwnerTools.GetHand(AI).Cards.Find(dCard_ => dCard_.ID == id_);
        }

        #region debug things

        /// <summary>
        /// Uses the MB getters (bSimulation_ false) and the real game instance, so the figures and
        /// image describe the live game, stored under the current play depth.
        /// </summary>
        static void StoreImageFromRealGameState()
        {
            SimulationInfo newInfo = new SimulationInfo();
            FillBasicSimulationInfo(newInfo, false);
            newInfo.gameImage = GameManagerFunctions.GetImage( GameManager.GetRealGameInstance());
            _cardToPlaySimulationInfosBefore[_innerGetCardToPlayCounter] = newInfo;
        }

        /// <summary>
        /// Used when a play simulation starts while already simulating. It captures the simulation
        /// manager as it is now, under the current play depth, replacing whatever that key held.
        /// </summary>
        static void StoreImageFromGetCardToPlay()
        {
            SimulationInfo newInfo = new SimulationInfo();
            FillBasicSimulationInfo(newInfo, true);
            newInfo.gameImage = GameManagerFunctions.GetImage(GameManager.SimulationGameManager);
            _cardToPlaySimulationInfosBefore[_innerGetCardToPlayCounter] = newInfo;
        }

        /// <summary>
        /// Reuses a pooled info object when one is available and keys the snapshot by click depth,
        /// so every candidate evaluated at this depth compares against and restores from it.
        /// </summary>
        static void StoreImageFromGetCardToClick()
        {
            SimulationInfo newInfo = GetSimulationInfoFromPool();
            if (newInfo == null)
            {
                newInfo = new SimulationInfo();
            }

            FillBasicSimulationInfo(newInfo, true);
            newInfo.gameImage = GameManagerFunctions.GetImage(GameManager.SimulationGameManager);

            _cardToClickSimulationInfosBefore[_innerGetCardOrSectionToClickCounter] = newInfo;
        }

        /// <summary>
        /// Records both sides' power points and hand values; every gain is computed as the
        /// difference from these figures. When bSimulation_ is true the plain getters are used;
        /// otherwise the MB getters are read.
        /// </summary>
        static void FillBasicSimulationInfo(SimulationInfo info_, bool bSimulation_)
        {
            if (bSimulation_)
            {                
                info_.aiPowerPoints = OwnerTools.GetPowerPoints(AI);
                info_.humanPowerPoints = OwnerTools.GetPowerPoints(Human);
                info_.aiCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards);
                info_.humanCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards);
            }
            else
            {
                info_.aiPowerPoints = OwnerTools.GetPowerPointsMB(AI);
                info_.humanPowerPoints = OwnerTools.GetPowerPointsMB(Human);
                info_.aiCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHandMB(AI).Cards);
                info_.humanCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHandMB(Human).Cards);
            }

        }

        static List<SimulationInfo> _simulationInfosPool = new List<SimulationInfo>();
        /// <summary>
        /// Hands out the first pooled info and removes it from the pool, or returns null when the
        /// pool is empty so the caller allocates one.
        /// </summary>
        static SimulationInfo GetSimulationInfoFromPool()
        {
            if (_simulationInfosPool.Count > 0)
            {
                SimulationInfo info = _simulationInfosPool[0];
                _simulationInfosPool.Remove(info);
                return info;
            }
            return null;
        }

        /// <summary>
        /// Skips objects already in the pool, so one info never sits there twice, then starts an
        /// empty click-snapshot dictionary.
        /// </summary>
        static void SendAllCardToClickSimulationInfoToPool()
        {
            List<SimulationInfo> allInsidePool = RWUtils.ToList(_cardToClickSimulationInfosBefore);
            foreach (var info in allInsidePool)
            {
                if ( _simulationInfosPool.Contains( info) == false)
                    _simulationInfosPool.Add(info);
            }
          
            _cardToClickSimulationInfosBefore = new Dictionary<int, SimulationInfo>();
        }
        #endregion

        

        /// <summary>
        /// Fixed priorities checked before any simulation, and only while the opponent has not
        /// passed. The first card ID in the order below whose condition holds is returned;
        /// otherwise null, and GetCardToPlay falls through to scoring by simulation.
        /// </summary>
        static IGameCard GetFirstCardToPlay( List<IGameCard> availableCards_)
        {

            if (OwnerTools.GetBPassed(Human) == false)
            {
                IGameCard card_ = availableCards_.Find( x => x.ID == 161);//necro
                if ( card_ != null && OwnerTools.GetHand( Human).Cards.Exists( GameCardFunctions.IsSpell))
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 238);
                if ( card_ != null && OwnerTools.GetHand( Human).Cards.FindAll( GameCardFunctions.IsUnit).Count > 1)
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 148);
                if ( card_ != null)
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 228);
                if ( card_ != null && OwnerTools.GetHand( Human).Cards.Exists( GameCardFunctions.IsUnit))
                {
                    return card_;
                }

                // Needs at least two copies of this ID among the playable cards; with exactly one
                // copy it falls through to the next check.
                List<IGameCard> cards186_ = availableCards_.FindAll( x => x.ID == 186);
                if ( cards186_.Count > 1)
                {
                    return cards186_[0];
                }

                card_ = availableCards_.Find( x => x.ID == 224);
                if ( card_ != null && OwnerTools.GetHand( Human).Cards.Count > 1)
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 108);
                if ( card_ != null && OwnerTools.GetHand( Human).Cards.Count > 1)
                {
                    return card_;
                }

                // From here on, the hand checked for a spell is the card owner's own hand, not the
                // opponent's.
                card_ = availableCards_.Find( x => x.ID == 15);//grimm
                if ( card_ != null && OwnerTools.GetHand( card_.Player).Cards.Exists( GameCardFunctions.IsSpell))
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 156);//giant
                if ( card_ != null && OwnerTools.GetHand( card_.Player).Cards.Exists( GameCardFunctions.IsSpell))
                {
                    return card_;
                }

                card_ = availableCards_.Find( x => x.ID == 212);
                if ( card_ != null && OwnerTools.GetHand( card_.Player).Cards.Exists( GameCardFunctions.IsSpell))
                {
                    return card_;
                }
            }
			return null;
        }

		/// <summary>
		/// Coroutine; its results come back through the two callbacks. Tutorial script first, then
		/// the fixed priority list (both report gain 0), then a simulated gain for every playable
		/// card, after which the highest gain wins.
		/// </summary>
		public static IEnumerator GetCardToPlay( Action<IGameCard> getCard_, Action<int> getGain_ ) {
			// The tutorial's scripted moves win whenever they name a card.
			IGameCard tutorialCard_ = TutorialManager.InTutorialMode ? TutorialManager.GetCardToPlayForAIHandler() : null;
			if ( tutorialCard_ != null) {
				getCard_( tutorialCard_);
				getGain_( 0);
				yield break;
			}
			IGameCard firstCardToPlay_ = GetFirstCardToPlay( GetPlayableCards());
			if ( firstCardToPlay_ != null) {
				getCard_( firstCardToPlay_);
				getGain_( 0);
				yield break;
			}

			List<IGameCard> playableCards_ = GetPlayableCards();
			List<CardAndGain> cardsAndGains_ = new List<CardAndGain>();
			foreach ( var iCard_ in playableCards_) {
				int gain_ = 0;
				// Each card's simulation runs on its own thread, and the coroutine waits for it to
				// end before the next starts, so runs never overlap. gain_ is captured by the
				// closure and read only after the thread ends; on failure simulation mode is
				// forced off and gain stays 0.
				yield return RunSimulationOnOtherThread( delegate() {
					bool bSuccess_ = RWUtils.Try( "383", () => {
						gain_ = GetGainFromSimulation( iCard_);
					});
					if ( !bSuccess_)
						ForceStopSimulation();
				});
				cardsAndGains_.Add( new CardAndGain( iCard_, gain_));
			}

			// Sorts highest gain first. For gains A:3, B:-2, C:5 the order is C, A, B and C is
			// played. List.Sort is not stable, so among equal gains the hand order is not
			// guaranteed to decide.
			cardsAndGains_.Sort( ( x, y) => { if( x.gain > y.gain) return -1; if( x.gain < y.gain) return 1; return 0;});

			// The top entry is returned even when its gain is negative; whether to pass is decided
			// separately by GetBShouldAIPass.
			CardAndGain bestCardAndGain_ = RWUtils.Get( cardsAndGains_, 0, string.Empty, null);
			if ( bestCardAndGain_ == null) {
				getCard_( null);
				getGain_( 0);
				yield break;
			}

			getCard_( bestCardAndGain_.MyCard);
			getGain_( bestCardAndGain_.gain);
		}

		/// <summary>
		/// Starts a highest-priority thread that runs the action through RWUtils.Run, then yields
		/// one frame at a time while the thread is alive. The calling coroutine resumes only after
		/// the action has finished, while the main thread keeps running frames.
		/// </summary>
		public static IEnumerator RunSimulationOnOtherThread( Action action_)
		{
			var thread_ = new System.Threading.Thread(() => {
                RWUtils.Run( action_);
			});
			
			thread_.Priority = System.Threading.ThreadPriority.Highest;
			thread_.Start();
			
			while (thread_.IsAlive)
				yield return null;
		}

        #region ai passing
        /// <summary>
        /// Wraps a normal gain simulation with BSimulateAsOpponent set, and clears it again even
        /// after a failure; a failure forces simulation mode off and yields 0.
        /// </summary>
        static int GetGainFromSimulationForOpponent(IGameCard card_)
        {
            BSimulateAsOpponent = true;
            int gain_ = 0;
            bool bSuccess = RWUtils.Try( "1", () =>
            {
                gain_ = GetGainFromSimulation(card_);
            });

            if (!bSuccess)
                OpponentAI.ForceStopSimulation();

            BSimulateAsOpponent = false;
            return gain_;

        }

        /// <summary>
        /// Results are cached by card object only outside simulation mode, that is, for top-level
        /// evaluations against the real game. Nested evaluations inside a simulation are always
        /// recomputed. GetBShouldAIPass empties the cache, so later top-level evaluations reuse
        /// results until the next pass check.
        /// </summary>
        static int GetGainFromSimulation(IGameCard card_)
        {
            if (RWUtils.IsNull( card_, "1") == true)
                return 0;

            if (OpponentAI.InSimulatingMode == false && _currentGetCardToPlayResults.ContainsKey(card_))
            {
                return _currentGetCardToPlayResults[card_];
            }

            int gain_ = GetGainFromCardBySimulation_For_GetCardToPlay(card_);
            if (OpponentAI.InSimulatingMode == false)
                _currentGetCardToPlayResults[card_] = gain_;
            
            return gain_;
        }

        /// <summary>
        /// Sums the cards' simulated gains. A unit always counts, with its default power added back
        /// because the play gain subtracts the card's own power; a non-unit counts only when
        /// positive. Example: AI 20, opponent 30, a unit with gain -2 and default power 6 adds 4, a
        /// spell with gain 3 adds 3; 20 + 7 &gt; 30 is false, so the result is false.
        /// </summary>
        static IEnumerator GetBWillContinuePlayingThisRoundCanMakeAIWin( List<IGameCard> cards_, Action<bool> returnBool_)
        {
            int gainFromAllCards_ = 0;
            if (RWDebug.IsDebug)
                RWDebug.GameStory("AI starts simulation with this playable cards list ( Checking if should pass : GetBWillContinuePlayingThisRoundCanMakeAIWin ) : " + RWJsonUtil.GetNamesPrint(cards_));

            foreach (var iCard_ in cards_)
            {
                int gain_ = 0;
                yield return RunSimulationOnOtherThread( delegate ()
                {
                    bool bSuccess_ = RWUtils.Try( "1129", () =>
                    {
                        gain_ = GetGainFromSimulation(iCard_);
                    });
                    if (!bSuccess_)
                        ForceStopSimulation();
                });

                if (GameCardFunctions.IsUnit(iCard_))
                {
                    gain_ += iCard_.DefaultParams.powerPoints;
                    gainFromAllCards_ += gain_;
                }
                else if (gain_ > 0)
                {
                    gainFromAllCards_ += gain_;
                }
            }

            if (RWDebug.IsDebug)
                RWDebug.GameStory("GetBWillContinuePlayingThisRoundCanMakeAIWin: gainFromAllCards_ including default power points: " + gainFromAllCards_);

            bool toReturn_ = OwnerTools.GetPowerPoints(AI) + gainFromAllCards_ > OwnerTools.GetPowerPoints(Human);
            returnBool_(toReturn_);
        }

        /// <summary>
        /// Reports true only when every card is judged to worsen the AI's position; an empty card
        /// list contains no false and so also gives true.
        /// </summary>
        static IEnumerator GetWillContinuePlayingOnlyMakeAIConditionWorse( List<IGameCard> cards_, Action<bool> returnBool_)
        {
            if (RWDebug.IsDebug)
                RWDebug.GameStory("AI starts simulation with this playable cards list ( Checking if should pass : GetWillContinuePlayingOnlyMakeAIConditionWorse ) : " + RWJsonUtil.GetNamesPrint(cards_));

            List<bool> results_ = new List<bool>();
            foreach (var iCard_ in cards_)
            {
                bool iBool_ = false;
                yield return RunSimulationOnOtherThread(() =>
                {
                    iBool_ = GetWillContinuePlayingOnlyMakeAIConditionWorseWithCard(iCard_);
                });
                results_.Add(iBool_);
            }

            returnBool_(!results_.Contains(false));
        }

        /// <summary>
        /// A unit counts as useful with a gain of zero or more; a non-unit needs a gain above zero.
        /// </summary>
        static bool GetCanCardMakeAnyGoodEffectOnTheGame(IGameCard card_)
        {
            int gain_ = 0;
            bool bSuccess_ = RWUtils.Try( "1", () =>
            {
                gain_ = GetGainFromSimulation(card_);
            });
            if (!bSuccess_)
                ForceStopSimulation();

            if (GameCardFunctions.IsUnit(card_))
                return gain_ >= 0;
            return gain_ > 0;
        }

        /// <summary>
        /// A unit is worse only if its gain stays negative even after its default power is added
        /// back. Example: default power 5, gain -6 gives -6 &lt; -5, true; gain -5 gives false. A
        /// non-unit is worse whenever its gain is negative.
        /// </summary>
        static bool GetWillContinuePlayingOnlyMakeAIConditionWorseWithCard(IGameCard card_)
        {
            int gain_ = 0;
            bool bSuccess_ = RWUtils.Try( "1242", () =>
            {
                gain_ = GetGainFromSimulation(card_);
            });
            if (!bSuccess_)
                ForceStopSimulation();

            if (GameCardFunctions.IsUnit(card_))
                return gain_ < -card_.DefaultParams.powerPoints;
            return gain_ < 0;
        }

        public static IEnumerator GetBShouldAIPass(Action<bool> returnBool_)
        {
            // Each decision starts with the AI's pass check, so cached gains from an earlier turn
            // are dropped here.
            _currentGetCardToPlayResults.Clear();
            bool bShowLogs_ = RWDebug.IsDebug && GamePlaySettingsManager.BDontShowSimulationSotry == false;

            // Overrides are checked in a fixed order before any simulation: forced pass, the
            // board's forced-spell flag (only when a spell is actually in hand), pending forced
            // turns, the tutorial script, then the no-pass setting. The first that applies
            // decides.
            if (GamePlaySettingsManager.BForceAIPassOnlyNextTurn)
            {
                if (bShowLogs_)
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: SingleplayerGameManager.BForceAIPassOnlyNextTurn");
                returnBool_(true);
                yield break;
            }

            if (OwnerTools.GetBoard(AI).BForcePlaySpellCard && OwnerTools.GetHand(AI).Cards.Exists(GameCardFunctions.IsSpell))
            {
                if (bShowLogs_)
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: BForcePlaySpellCard");
                returnBool_(false);
                yield break;
            }

            if (OwnerTools.GetBoard(AI).ForcedTurnsCounter > 0)
            {
                if (bShowLogs_)
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: ForcedTurnsCounter > 0");
                returnBool_(false);
                yield break;
            }

            if (TutorialManager.InTutorialMode)
            {
                returnBool_(TutorialManager.GetBShouldAIPassHandler());
                yield break;
            }

            if (GamePlaySettingsManager.BPreventAiFromPassing)
            {
                returnBool_(false);
                yield break;
            }

            int aiPower_ = OwnerTools.GetPowerPoints(AI);
            int humanPower_ = OwnerTools.GetPowerPoints(Human);
            List<IGameCard> playableCards_ = GetPlayableCards();
            bool bShouldPass_ = false;

            if (bShowLogs_)
                RWDebug.GameStory("May start a short simulation to know if should Pass");

            // Pass when already ahead and the opponent can add nothing, either because they
            // pressed pass or because they have no playable cards.
            if (aiPower_ > humanPower_ &&
                (OwnerTools.GetBoard(Human).BPlayerPressedPass || UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(Human)) == false))
            {
                bShouldPass_ = true;
                if (bShowLogs_)
                    RWDebug.GameStory("OpponentAI.BShouldAIPass(1): bShouldPass_ " + bShouldPass_);
            }
            else if (OwnerTools.GetWins(Human) == 0)
            {
                if (OwnerTools.GetHand(AI).Cards.Count <= 8)
                {
                    bool bool_ = false;
                    yield return GetBWillContinuePlayingThisRoundCanMakeAIWin(playableCards_, x => bool_ = x);
                    if (!bool_)
                    {
                        bShouldPass_ = true;
                        if (bShowLogs_)
                            RWDebug.GameStory("OpponentAI.BShouldAIPass(3): bShouldPass_ " + bShouldPass_);
                    }
                }
            }
            else
            {
                bool bool_ = false;
                yield return GetWillContinuePlayingOnlyMakeAIConditionWorse(playableCards_, x => bool_ = x);
                if (bool_)
                {
                    bShouldPass_ = true;
                    if (bShowLogs_)
                        RWDebug.GameStory("OpponentAI.BShouldAIPass(4): bShouldPass_ " + bShouldPass_);
                }
            }

            returnBool_(bShouldPass_);
        }

        /// <summary>
        /// Returns false only when the opponent has at least one round win and the hand holds a
        /// card with ID 178 that can click at least one card on the opponent's battlefield;
        /// otherwise true.
        /// </summary>
        static bool ShouldPassEvenAfterThisCheck()
        {
            if (OwnerTools.GetWins(Human) > 0)
            {
                IGameCard dominationCard_ = OwnerTools.GetHand(AI).Cards.Find(dCard_ => dCard_.ID == 178);
                if (dominationCard_ != null &&
                    UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Exists(dCard_ => GameCardFunctions.GetCanBeClickedBy(dCard_, dominationCard_)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hand cards that GetCanBePlayed accepts, plus the active hero's card while its ability is
        /// still unused; the hero card is always added last.
        /// </summary>
        static List<IGameCard> GetPlayableCards()
        {
            List<IGameCard> playableCards_ = OwnerTools.GetHand(AI).Cards.FindAll(GameCardFunctions.GetCanBePlayed);
            if (OwnerTools.GetActiveHero(AI).BUsedAbility == false)
            {
                playableCards_.Add(OwnerTools.GetActiveHero(AI).HeroCard);
            }
            return playableCards_;
        }
		#endregion

        /// <summary>
        /// Scores one play. Gain = pre-play extra + (AI power change − opponent power change − the
        /// card's own power + AI hand-value change − opponent hand-value change − older-ability
        /// delta) + special conditions + post-play extra + any click extras recorded during the
        /// play. An outer call starts and stops simulation mode; a nested one stores a fresh
        /// snapshot at the current depth and restores it at the end.
        /// </summary>
        static int GetGainFromCardBySimulation_For_GetCardToPlay( IGameCard sourceCard_, int overrideBattleFieldSectionID_ = -4)
        {
            // The card is tracked by unique ID so GetByUniqueID can resolve it in whichever state
            // is loaded after an image is applied.
            int uniqueID_ = GameCardFunctions.GetUniqueID( sourceCard_);
            bool bWasInSimulatingMode_ = _inSimulatingMode;
            if (bWasInSimulatingMode_ == true)
            {
                StoreImageFromGetCardToPlay();
            }
            else
            {
                StartSimulationMode();
            }

            if (_simulationsCounter > MAX_SIMULATIONS_ALLOWED)
            {
                RWDebug.LogError("REACHED MAX SIMULATIONS AMOUNT (MAX_SIMULATIONS_ALLOWED: " + MAX_SIMULATIONS_ALLOWED + ") !");
                return 0;
            }


            // Resolves the card in the state that was just loaded. If it is missing, the run ends
            // with 0, and an outer caller first stops simulation mode so the flag is not left on.
            IGameCard cardToPlaySimulation_ = GameCard.GetByUniqueID( uniqueID_);

            if ( RWUtils.IsNull( cardToPlaySimulation_, "1793") == true)
            {
                if (bWasInSimulatingMode_ == false)
                    StopSimulationMode();
                return 0;
            }
            _simulationsCounter++;
            int cardToPlayPowerPoints_ = GameCardFunctions.GetPowerPoints( cardToPlaySimulation_);
            _currentSimulatingCardUniqueID = GameCardFunctions.GetUniqueID(cardToPlaySimulation_);

            if( RWDebug.IsDebug)
			    RWDebug.GameStory( "Starting GetCardToPlay for " + cardToPlaySimulation_.Name + " innerGetCardToPlayCounter: " + _innerGetCardToPlayCounter);

            IGameCard cardFromNewImage_ = GameCard.GetByUniqueID( _currentSimulatingCardUniqueID);

            if (cardFromNewImage_ == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToPlay: No card found with UniqueID: " + _currentSimulatingCardUniqueID + "!");
                if (bWasInSimulatingMode_ == false)
                    StopSimulationMode();
                return 0;
            }

            int gain_ = 0;

            // Measured on the state before the play, since these checks depend on graveyards, hand
            // and field as they stand now.
            int extraGainForCards_BeforeSimulation_ = GetExtraGainForCards_BeforeSimulation_For_GetCardToPlay(cardFromNewImage_);
            gain_ += extraGainForCards_BeforeSimulation_;

            int cardsInHandGain_ = 0;

            // A non-hero card leaving the hand gets its hand value credited, because playing it
            // lowers the AI's after-play hand value by the same amount. Example: default power 5,
            // Rare, so value 5+2+2 = 9; hand value falls from 30 to 21 (−9), plus the 9 credited,
            // so the net is 0.
            if (GameCardFunctions.InHand( cardFromNewImage_) && GameCardFunctions.IsHero( cardFromNewImage_) == false)
            {
                cardsInHandGain_ += GetCardValueInHand(cardFromNewImage_);
            }

            // For an outer call this is the real-game snapshot stored by StartSimulationMode; for
            // a nested call it is the one just taken by StoreImageFromGetCardToPlay.
            SimulationInfo simulationStartInfo_ = RWUtils.Get(_cardToPlaySimulationInfosBefore, _innerGetCardToPlayCounter, "1918");
            if (RWUtils.IsNull( simulationStartInfo_, "1919") == true)
            {
                if (bWasInSimulatingMode_ == false)
                    StopSimulationMode();
                return 0;
            }

            // Cleared so that only click choices made during this play's simulation are added
            // further down, looked up by the played card's unique ID.
            _extraGainAfterSimulationForGetCardToClick.Clear();
            _extraGainBeforeSimulationForGetCardToClick.Clear();

            // Raised around the play so a simulation started inside it uses the next snapshot key
            // and leaves this level's snapshot for the restore below.
            _innerGetCardToPlayCounter++;

            GameCardFunctions.PlayCardImplement( cardFromNewImage_, true, overrideBattleFieldSectionID_, false, false, 0f, false);
            _innerGetCardToPlayCounter--;

            int aiPoints_ = OwnerTools.GetPowerPoints( AI);
            int humanPoints_ = OwnerTools.GetPowerPoints( Human);

            int aiGain_ = aiPoints_ - simulationStartInfo_.aiPowerPoints;
            int humanGain_ = humanPoints_ - simulationStartInfo_.humanPowerPoints;


            int humanCardsGain_ = 0;
            // The opponent's hand change is ignored only when they have passed and the AI has
            // exactly one round win.
            bool BHumanPassed_ = OwnerTools.GetBPassed( Human) && OwnerTools.GetWins( AI) == 1;
            int humanCardsValueInHand_ = GetCardsValueInHand( OwnerTools.GetHand( Human).Cards); 
            if ( BHumanPassed_ == false )
            {
                humanCardsGain_ = humanCardsValueInHand_ - simulationStartInfo_.humanCardsValueInHand;
            }

            int aiCardssValueInHand_ = GetCardsValueInHand( OwnerTools.GetHand( AI).Cards);
            cardsInHandGain_ += aiCardssValueInHand_ - simulationStartInfo_.aiCardsValueInHand;

			int passiveActiveAbilitiesDelta_ = GetPassiveActiveAbilitiesDelta();

            // Example with no extras: AI power +7, opponent power −2, card power 5, AI hand net 0,
            // opponent hand value −9 (they lost a card), older-ability delta 0. 7 − (−2) − 5 + 0 −
            // (−9) − 0 = 13.
            gain_ += aiGain_ - humanGain_ - cardToPlayPowerPoints_ + cardsInHandGain_ - humanCardsGain_ - passiveActiveAbilitiesDelta_;

            int extraGainFromSpecialConditions_ = GetExtraGainFromSpecialConditions();
            gain_ += extraGainFromSpecialConditions_;

            // Receives the gain so far, because many cases return its negative to cancel it.
            int extraGainForCardsAfterSimulation_ = GetExtraGainForCards_AfterSimulation_For_GetCardToPlay(cardFromNewImage_, gain_);


            gain_ += extraGainForCardsAfterSimulation_;
            int diffrenceBetweenSimulationAndClickingResults_ = 0;
            // Holds the post-click extra from the last GetCardToClick candidate evaluated for this
            // card while its play was simulated.
            if (_extraGainAfterSimulationForGetCardToClick.ContainsKey(GameCardFunctions.GetUniqueID(cardFromNewImage_)))
            {
                diffrenceBetweenSimulationAndClickingResults_ = _extraGainAfterSimulationForGetCardToClick[GameCardFunctions.GetUniqueID(cardFromNewImage_)];
                gain_ += diffrenceBetweenSimulationAndClickingResults_;
            }

            int cardsInHandGain_2 = 0;

            if (_extraGainBeforeSimulationForGetCardToClick.ContainsKey(GameCardFunctions.GetUniqueID(cardFromNewImage_)))
            {
                cardsInHandGain_2 = _extraGainBeforeSimulationForGetCardToClick[GameCardFunctions.GetUniqueID(cardFromNewImage_)];
                gain_ += cardsInHandGain_2;
            }

            if( RWDebug.IsDebug)
			    RWDebug.GameStory(cardFromNewImage_, cardFromNewImage_, "Simulation for ( " + cardFromNewImage_.Name + " " + cardFromNewImage_.ID + " ) GetCardToPlay gain: " 
                + gain_ + " \n aiGain: " 
                + aiGain_ + " \n humanGain: " 
                + humanGain_ + " \n aiCardsInHandGain: "                
                + cardsInHandGain_ + " \n humanCardsInHandGain: " 
                + humanCardsGain_ 
                + " \n ----------------  \n aiPowerPoints: "
                + aiPoints_ + " \n humanPowerPoints: " 
                + humanPoints_ 
                
                + " \n ----------------  \n cardCurrentPowerPoints: "
                + cardToPlayPowerPoints_ 
                + " \n ----------------  \n aiPowerPointsBefore: " 
                + simulationStartInfo_.aiPowerPoints + " \n humanPowerPointsBefore: " 
                + simulationStartInfo_.humanPowerPoints 
                + " \n ----------------  \n aiCardsValueInHandBefore:" 
                + simulationStartInfo_.aiCardsValueInHand + " \n aiCardsValueInHandAfter: " 
                + aiCardssValueInHand_ 
                + " \n humanCardsValueInHandBefore: "
                + simulationStartInfo_.humanCardsValueInHand + " \n humanCardsValueInHandAfter: " 
                + humanCardsValueInHand_
                + " \n ----------------  \n extraGainForCards_BeforeSimulation: " 
                + extraGainForCards_BeforeSimulation_ 
                + " \n extraGainFromSpecialConditions: " 
                + extraGainFromSpecialConditions_
                + " \n extraGainForCards_AfterSimulation: " 
                + extraGainForCardsAfterSimulation_ 
                + " \n extraGainFromGetCardToClick: " 
                + diffrenceBetweenSimulationAndClickingResults_
                );

            

            // A nested caller reloads its own pre-play snapshot so it continues from the state
            // before this candidate; an outer caller ends simulation mode entirely.
            if (bWasInSimulatingMode_ == true)
                ApplyImageForGetCardToPlay();
            else
                StopSimulationMode();

            return gain_;
        }


        /// <summary>
        /// Pre-click snapshots keyed by _innerGetCardOrSectionToClickCounter; every candidate at a
        /// depth restores and compares against the one at its key.
        /// </summary>
        static Dictionary<int, SimulationInfo> _cardToClickSimulationInfosBefore = new Dictionary<int, SimulationInfo>();
        /// <summary>
        /// Top-level gains by card object, filled only outside simulation mode and cleared at the
        /// start of GetBShouldAIPass.
        /// </summary>
        static Dictionary<IGameCard, int> _currentGetCardToPlayResults = new Dictionary<IGameCard, int>();

        /// <summary>
        /// Per played-card unique ID, the post-click extra from the most recent candidate evaluated
        /// with that card. Each candidate overwrites it, so the last candidate's value remains;
        /// GetCardToPlay adds it and clears both maps before each play.
        /// </summary>
        static Dictionary<int, int> _extraGainAfterSimulationForGetCardToClick = new Dictionary<int, int>();
        /// <summary>
        /// Same as above, but for the extra measured before the click.
        /// </summary>
        static Dictionary<int, int> _extraGainBeforeSimulationForGetCardToClick = new Dictionary<int, int>();

        /// <summary>
        /// YOU CAN CALL THIS FROM OUTSIDE
        /// </summary>
        public static int GetCardToClick(IGameCard playedCard_, List<IGameCard> clickableCards_)
        {
            // Returns the unique ID to click, or -1 when simulations are disabled or the played
            // card is null. Only a candidate with positive gain is picked; if none resolves, it
            // falls back to the least negative candidate.
            if( GamePlaySettingsManager.BDontUseSimulations == true)
            {
                return -1;
            }

            if( RWUtils.IsNull( playedCard_, "1") == true)
            {
                return -1;
            }

            // Raised before the snapshot is stored, so this call's snapshot gets a key of its own
            // above any caller's.
            _innerGetCardOrSectionToClickCounter++;

            if (RWDebug.IsDebug)
                RWDebug.GameStory("Starting GetCardToClick for " + playedCard_.Name + " innerGetCardToClickCounter: " + _innerGetCardOrSectionToClickCounter);

            int cardUniqueIDToClick_ = -1;

			int playedCardUniqueID_ = GameCardFunctions.GetUniqueID( playedCard_);
            List<int> clickableCardsUniqueIDs_ = RWUtils.GetCardsUniqueIDs( clickableCards_);

            bool bWasInSimulatingMode_ = _inSimulatingMode;
            // An outer call copies the real game into the simulation. A nested call instead
            // registers the passed card objects under their unique IDs in the current manager, so
            // GetByUniqueID finds them during the candidates.
            if (bWasInSimulatingMode_ == false)
            {
                StartSimulationMode();
            }
            else
            {                
                GameManagerFunctions.SetGameCardToUniqueID( GManager, playedCardUniqueID_, playedCard_);
                foreach (var iCard_ in clickableCards_)
                {
                    GameManagerFunctions.SetGameCardToUniqueID( GManager, GameCardFunctions.GetUniqueID(iCard_), iCard_);
                }
            }

            // Taken after the start or the registration; every candidate below reloads this
            // snapshot before its choice is made.
            StoreImageFromGetCardToClick(); // cos simulation just started
            RWDebug.GameStory("innerGetCardToClickCounter " + _innerGetCardOrSectionToClickCounter);
            RWDebug.GameStory("clickableCardsUniqueIDs amount " + clickableCardsUniqueIDs_.Count);
            int chgValue_ = 0;
            List<CardAndGain> gotZeroItems_ = new List<CardAndGain>();
            foreach ( var cardUniqueIDToClickCandidate_ in clickableCardsUniqueIDs_)
            {
                if (playedCardUniqueID_ == cardUniqueIDToClickCandidate_)
                {
                    RWDebug.LogError("both values are equal! playedCardUniqueID " 
					                 + playedCardUniqueID_ + " cardUniqueID " + cardUniqueIDToClickCandidate_
					                 +" card info " + GameCardFunctions.GetHistoryForDebuggingLog(playedCard_, true));
                    continue;
                }

                int chgFromSim_ = GetGainFromCardBySimulation_For_GetCardToClick(playedCardUniqueID_, cardUniqueIDToClickCandidate_);

                // Strictly greater than a running best that starts at 0, so zero and negative
                // gains are never picked here, and the first of equal maxima wins. Gains 3, 5, 5
                // pick the second candidate.
                if ( chgFromSim_ > chgValue_)
                {
                    chgValue_ = chgFromSim_;
                    cardUniqueIDToClick_ = cardUniqueIDToClickCandidate_;
                }

                // Negative candidates are kept for the fallback below; zero-gain candidates end up
                // in neither list.
                if (chgFromSim_ < 0)
                {
                    gotZeroItems_.Add( new CardAndGain( cardUniqueIDToClickCandidate_, chgFromSim_));
                }
            }

            IGameCard originalCard_ = null;
            // A nested call reloads its snapshot and resolves the ID in the simulation; an outer
            // call stops simulation and resolves it in the real game through the MB lookup.
            if (bWasInSimulatingMode_ == true)
            {
                ApplyImageForGetCardToClick();
                originalCard_ = GameCard.GetByUniqueID( cardUniqueIDToClick_);
            }
            else
            {                
                StopSimulationMode();
                originalCard_ = GameCard.GetByUniqueIDMB( cardUniqueIDToClick_);
            }

            if (originalCard_ == null)
            {
                if (RWDebug.IsDebug)
                    RWDebug.GameStory("<color=#F77>GetCardToClick: AI simulation didn't find any card, Taking the one with most gain</color>");
                // Sorted highest first, so the least negative candidate leads: gains −1 and −4
                // return the −1 card's ID.
                gotZeroItems_.Sort( ( x, y) => { if( x.gain > y.gain) return -1; if( x.gain < y.gain) return 1; return 0;});
                CardAndGain firstItem_ = RWUtils.Get( gotZeroItems_, 0, string.Empty, null);
                if (bWasInSimulatingMode_ == true)
                    _innerGetCardOrSectionToClickCounter--;
                return RWUtils.Get( firstItem_, x => x.uniqueID);
            }

            _innerGetCardOrSectionToClickCounter--;
            return GameCardFunctions.GetUniqueID( originalCard_);
        }

        /// <summary>
        /// Unlike GetCardToClick, the running best starts at −1000, so any section scoring above
        /// that can be picked, negative ones included; the first of equal maxima wins. If the
        /// chosen ID does not resolve, the last interactable section is returned instead.
        /// </summary>
        public static IBattleFieldSection GetSectionToClick(IGameCard playedCard_, List<IBattleFieldSection> interactables_)
        {
            IBattleFieldSection sectionToClick_ = null;
            _innerGetCardOrSectionToClickCounter++;

            if (GamePlaySettingsManager.BDontUseSimulations == true)
            {
                return null;
            }

            if (RWUtils.IsNull(playedCard_, "1") == true)
            {
                return null;
            }

            if (RWDebug.IsDebug)
                RWDebug.GameStory("Starting GetSectionToClick for " + playedCard_.Name);

            int playedCardUniqueID_ = GameCardFunctions.GetUniqueID(playedCard_);

            bool bWasInSimulatingMode_ = _inSimulatingMode;
            if (bWasInSimulatingMode_ == false)
            {
                StartSimulationMode();
            }

            StoreImageFromGetCardToClick();

            int maxGain_ = -1000;
            int sectionIDToClick_ = -1;
            foreach (var iSection_ in interactables_)
            {
                int gain_ = GetGainFromCardBySimulation_For_GetSectionToClick(playedCardUniqueID_, iSection_.ID);
                if (gain_ > maxGain_)
                {
                    maxGain_ = gain_;
                    sectionIDToClick_ = iSection_.ID;
                }
            }

            if (bWasInSimulatingMode_ == true)
            {
                ApplyImageForGetCardToClick();
                sectionToClick_ = BattleFieldSection.GetSectionByID(sectionIDToClick_, false);
            }
            else
            {
                StopSimulationMode();
                sectionToClick_ = BattleFieldSection.GetSectionByIDMB(sectionIDToClick_, false);
            }

            // Returns the last interactable section whenever no section could be resolved,
            // including when no candidate beat −1000.
            if (sectionToClick_ == null && interactables_.Count > 0)
            {
                return interactables_[interactables_.Count - 1];
            }

            _innerGetCardOrSectionToClickCounter--;
            return sectionToClick_;
        }

        /// <summary>
        /// Scores each of the player's sections with GetSectionGainFromCardsOnIt and keeps the
        /// highest; ties stay with the earlier section. Returns null when there are no sections or
        /// none scores above −1000.
        /// </summary>
        static IBattleFieldSection GetSectionWithMostGainFromCardsOnIt(UserObject.Owner player_, Predicate<IGameCard> extraCondition_ = null)
        {
            IBattleFieldSection sectionWithMostGain_ = null;
            var sections_ = UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(player_)).Values;
            int sectionGain_ = -1000;
            int maxGain_ = -1000;
            foreach (var iSection_ in sections_)
            {
                sectionGain_ = GetSectionGainFromCardsOnIt(player_, iSection_, extraCondition_);
                if (maxGain_ < sectionGain_)
                {
                    maxGain_ = sectionGain_;
                    sectionWithMostGain_ = iSection_;
                }
            }
            return sectionWithMostGain_;
        }

        /// <summary>
        /// Adds, for each valid card passing the filter (all cards when the filter is null), the
        /// passive gain it gives its player plus the active gain on it. It iterates a copy of the
        /// section's cards; a null section gives 0.
        /// </summary>
        static int GetSectionGainFromCardsOnIt(UserObject.Owner player_, IBattleFieldSection section_, Predicate<IGameCard> extraCondition_ = null)
        {
            int gain_ = 0;
            if (RWUtils.IsNull(section_, "1582 section_") == true)
            {
                return gain_;
            }

            List<IGameCard> cards_ = new List<IGameCard>(section_.Cards);
            if (extraCondition_ == null)
            {
                extraCondition_ = dCard_ => true;
            }

            foreach (var iCard_ in cards_)
            {
                if (RWUtils.IsValid(iCard_, "1593 iCard_", LogType.Error) && extraCondition_(iCard_))
                {
                    gain_ += GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(iCard_, player_);
                    gain_ += GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(iCard_);
                }
            }
            return gain_;
        }

        /// <summary>
        /// Totals the power of summoned cards in each section that playedCard_ can affect. Because
        /// the best starts at 0, a section needs a positive total, and the result is null when none
        /// qualifies.
        /// </summary>
        static IBattleFieldSection GetSectionWithMostGainedBySummoned(IGameCard playedCard_, UserObject.Owner player_)
        {
            IBattleFieldSection sectionWithMostGain_ = null;
            int maxGain_ = 0;
            Dictionary<Card.Affiliation, IBattleFieldSection> sections_ = UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(player_));
            foreach (var iSection_ in sections_.Values)
            {
                int sectionGain_ = 0;
                foreach (var iCard_ in iSection_.Cards)
                {
                    if (iCard_.IsSummoned && GameCardFunctions.GetCanBeAffectedBy(iCard_, playedCard_))
                    {
                        sectionGain_ += GameCardFunctions.GetPowerPoints(iCard_);
                    }
                }
                if (sectionGain_ > maxGain_)
                {
                    sectionWithMostGain_ = iSection_;
                    maxGain_ = sectionGain_;
                }
            }
            return sectionWithMostGain_;
        }

        /// <summary>
        /// The first section with the fewest cards; null for an empty list or when every section
        /// holds 100 cards or more.
        /// </summary>
        static IBattleFieldSection GetSectionWithLeastCards(List<IBattleFieldSection> interactables_)
        {
            IBattleFieldSection sectionWithLeastCards_ = null;
            int leastCards_ = 100;
            foreach (var iSection_ in interactables_)
            {
                if (iSection_.Cards.Count < leastCards_)
                {
                    sectionWithLeastCards_ = iSection_;
                    leastCards_ = iSection_.Cards.Count;
                }
            }
            return sectionWithLeastCards_;
        }

        #region simulation images
        /// <summary>
        /// Loads the snapshot stored at the current click depth into the simulation manager and
        /// does nothing when that key has no entry.
        /// </summary>
        static void ApplyImageForGetCardToClick()
        {
            if (RWUtils.IsKeyNotValid(_cardToClickSimulationInfosBefore, _innerGetCardOrSectionToClickCounter, "1"))
            {
                return;
            }
            GameManagerImage image_ = _cardToClickSimulationInfosBefore[_innerGetCardOrSectionToClickCounter].gameImage;
            ApplyImageForSimulation(image_);
        }

        /// <summary>
        /// Same for the current play depth.
        /// </summary>
        static void ApplyImageForGetCardToPlay()
        {
            if (RWUtils.IsKeyNotValid(_cardToPlaySimulationInfosBefore, _innerGetCardToPlayCounter, "1"))
            {
                return;
            }
            GameManagerImage image_ = _cardToPlaySimulationInfosBefore[_innerGetCardToPlayCounter].gameImage;
            ApplyImageForSimulation(image_);
        }

        /// <summary>
        /// Builds and initiates the simulation manager. StartSimulationMode, StopSimulationMode and
        /// every image load act on GameManager.SimulationGameManager, so this must run before any
        /// simulation.
        /// </summary>
        public static void CreateSimulationObjects()
        {
            GameManagerSM simulationGameManager_ = new GameManagerSM();
            GameManager.SimulationGameManager = simulationGameManager_;
            simulationGameManager_.Initiate();
        }

        static void ApplyImageForSimulation(GameManagerImage image_)
        {
            GameManagerFunctions.ApplyImage(GameManager.SimulationGameManager, image_);
        }
        #endregion

        #region new GetToPlay

        /// <summary>
        /// Scores one click candidate. The click snapshot is reloaded first, so every candidate
        /// starts from the same state. Unlike a play, there is no subtraction of the card's own
        /// power and no hand-value credit: gain = power changes − opponent power change + hand
        /// changes − older-ability delta + before/after extras.
        /// </summary>
        static int GetGainFromCardBySimulation_For_GetCardToClick(int byCardUniqueID_, int clickedCardUniqueID_)
        {            
            //limits the amount of simulations in a single turn so super cards can't freeze the game
            if( _simulationsCounter > MAX_SIMULATIONS_ALLOWED)
            {
                RWDebug.LogError("REACHED MAX SIMULATIONS AMOUNT (MAX_SIMULATIONS_ALLOWED: " + MAX_SIMULATIONS_ALLOWED + ") !");
                return 0;
            }

            _simulationsCounter++;

            ApplyImageForGetCardToClick();

            IGameCard simulationCardFromImage_ = GameCard.GetByUniqueID( byCardUniqueID_);
            IGameCard clickedCardFromNewImage_ = GameCard.GetByUniqueID( clickedCardUniqueID_);

            if (simulationCardFromImage_ == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToClick: simulationCardFromImage_ is null! No card found with UniqueID: " + byCardUniqueID_ + "!");
                return 0;
            }

            if (clickedCardFromNewImage_ == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToClick: clickedCardFromNewImage_ is null! No card found with UniqueID: " + clickedCardUniqueID_ + "!");
                return 0;
            }

            // Measured before ChooseCardImplement changes the state, then stored by the played
            // card's ID so an enclosing play simulation can add it.
            int extraGainForCards_BeforeSimulation_ = GetExtraGainForCards_BeforeSimulation_For_GetCardToClick(card_: simulationCardFromImage_, clickedCard_: clickedCardFromNewImage_);

            //save it so we can still add it after the simulation
            _extraGainBeforeSimulationForGetCardToClick[GameCardFunctions.GetUniqueID(simulationCardFromImage_)] = extraGainForCards_BeforeSimulation_;

            GameCardFunctions.ChooseCardImplement(simulationCardFromImage_, clickedCardFromNewImage_);

            //gets the info the simulation before choosing a move happen - this is the info we can compair to get the "diff"
            SimulationInfo simulationStartInfo_ = RWUtils.Get( _cardToClickSimulationInfosBefore, _innerGetCardOrSectionToClickCounter, "2294");
            if (RWUtils.IsNull( simulationStartInfo_, "1") == true)
            {
                return 0;
            }

            //----GetGain
            int aiPoints_ = OwnerTools.GetPowerPoints( AI);
            int humanPoints_ = OwnerTools.GetPowerPoints( Human);

            int aiGain_ = aiPoints_ - simulationStartInfo_.aiPowerPoints;
            int humanGain_ = humanPoints_ - simulationStartInfo_.humanPowerPoints;
			
			int cardsInHandGain_ = GetCardsValueInHand( OwnerTools.GetHand( AI).Cards) - simulationStartInfo_.aiCardsValueInHand;

            int humanCardsGain_ = 0;
			bool bHumanPassed_ = OwnerTools.GetBPassed( Human) && OwnerTools.GetWins( AI) == 1;

            if ( bHumanPassed_ == false)
            {
				humanCardsGain_ = GetCardsValueInHand( OwnerTools.GetHand( Human).Cards) - simulationStartInfo_.humanCardsValueInHand;
            }

			int aiPassiveAbilitiesOnCardGain_ = GetPassiveActiveAbilitiesDelta();

            // Example: AI power unchanged, opponent power −6, both hand changes 0, delta 0: 0 −
            // (−6) + 0 − 0 − 0 = 6, before the extras are added.
            int gain_ = aiGain_ - humanGain_ + cardsInHandGain_ - humanCardsGain_ - aiPassiveAbilitiesOnCardGain_;

			int extraGainForCards_AfterSimulation_ = GetExtraGainForCards_AfterSimulation_For_GetCardToClick( simulationCardFromImage_, clickedCardFromNewImage_);

			_extraGainAfterSimulationForGetCardToClick[GameCardFunctions.GetUniqueID(simulationCardFromImage_)] = extraGainForCards_AfterSimulation_;

			gain_ += extraGainForCards_BeforeSimulation_;
			gain_ += extraGainForCards_AfterSimulation_;

            if( RWDebug.IsDebug)
			    RWDebug.GameStory( simulationCardFromImage_, simulationCardFromImage_, "Simulation ( " + simulationCardFromImage_.Name + " ) for GetCardToClick ( ClickCounter: " 
                + _innerGetCardOrSectionToClickCounter
                + ") gain: " + gain_ + "\n aiGain_ " 
                + aiGain_ + "\n humanGain_ " 
                + humanGain_ + "\n aiCardsInHandGain_ " 
                + cardsInHandGain_ + "\n humanCardsInHandGain_ " 
                + humanCardsGain_ + "\n aiPoints_ " 
                + aiPoints_ + "\n humanPoints_ " 
                + humanPoints_ + "\n aiPowerPointsBefore "
                + simulationStartInfo_.aiPowerPoints + "\n humanPowerPointsBefore "
                + simulationStartInfo_.humanPowerPoints + "\n extraGainForCards_BeforeSimulation_ " 
                + extraGainForCards_BeforeSimulation_
                + "\n extraGainForCards_AfterSimulation_ " 
                + extraGainForCards_AfterSimulation_
                );

            return gain_;
        }

        /// <summary>
        /// The section counterpart of the click scoring: same formula, but with only a post-choice
        /// extra and no pre-choice one.
        /// </summary>
        static int GetGainFromCardBySimulation_For_GetSectionToClick(int byCardUniqueID_, int sectionId_)
        {
            //limits the amount of simulations in a single turn so super cards can't freeze the game
            if (_simulationsCounter > MAX_SIMULATIONS_ALLOWED)
            {
                RWDebug.LogError("REACHED MAX SIMULATIONS AMOUNT (MAX_SIMULATIONS_ALLOWED: " + MAX_SIMULATIONS_ALLOWED + ") !");
                return 0;
            }

            _simulationsCounter++;
            
            ApplyImageForGetCardToClick();

            IGameCard simulationCardFromImage_ = GameCard.GetByUniqueID(byCardUniqueID_);
            IBattleFieldSection clickedSectionFromNewImage_ = BattleFieldSection.GetSectionByID( sectionId_, true);

            if (simulationCardFromImage_ == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetSectionToClick: simulationCardFromImage_ is null! No card found with UniqueID: " + byCardUniqueID_ + "!");
                return 0;
            }

            if (clickedSectionFromNewImage_ == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetSectionToClick: clickedSectionFromNewImage_ is null! No card found with UniqueID: " + sectionId_ + "!");
                return 0;
            }

            GameCardFunctions.ChooseSectionImplement(simulationCardFromImage_, clickedSectionFromNewImage_);

            //gets the info the simulation before choosing a move happen - this is the info we can compair to get the "diff"
            SimulationInfo simulationStartInfo_ = RWUtils.Get(_cardToClickSimulationInfosBefore, _innerGetCardOrSectionToClickCounter, "2294");
            if (RWUtils.IsNull( simulationStartInfo_, "1") == true)
            {
                return 0;
            }

            //----GetGain
            int aiPoints_ = OwnerTools.GetPowerPoints(AI);
            int humanPoints_ = OwnerTools.GetPowerPoints(Human);

            int aiGain_ = aiPoints_ - simulationStartInfo_.aiPowerPoints;
            int humanGain_ = humanPoints_ - simulationStartInfo_.humanPowerPoints;

            int cardsInHandGain_ = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards) - simulationStartInfo_.aiCardsValueInHand;

            int humanCardsGain_ = 0;
            bool bHumanPassed_ = OwnerTools.GetBPassed(Human) && OwnerTools.GetWins(AI) == 1;
            if (bHumanPassed_ == false)
            {
                humanCardsGain_ = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards) - simulationStartInfo_.humanCardsValueInHand;
            }

            int aiPassiveAbilitiesOnCardGain_ = GetPassiveActiveAbilitiesDelta();

            int gain_ = aiGain_ - humanGain_ + cardsInHandGain_ - humanCardsGain_ - aiPassiveAbilitiesOnCardGain_;

            int extraGainForCards_AfterSimulation_ = GetExtraGainForCards_AfterSimulation_For_GetSectionToClick(simulationCardFromImage_, clickedSectionFromNewImage_);

            gain_ += extraGainForCards_AfterSimulation_;


            if (RWDebug.IsDebug)
                RWDebug.GameStory(simulationCardFromImage_, simulationCardFromImage_, "Simulation ( " + simulationCardFromImage_.Name + " ) for GetSectionToClick ( ClickCounter: "
                + _innerGetCardOrSectionToClickCounter
                + ") gain: " + gain_ + " \n aiGain_ "
                + aiGain_ + " \n humanGain_ "
                + humanGain_ + " \n aiCardsInHandGain_ "
                + cardsInHandGain_ + " \n humanCardsInHandGain_ "
                + humanCardsGain_ + " \n aiPoints_ "
                + aiPoints_ + " \n humanPoints_ "
                + humanPoints_ + " \n aiPowerPointsBefore "
                + simulationStartInfo_.aiPowerPoints + " \n humanPowerPointsBefore "
                + simulationStartInfo_.humanPowerPoints + " \n extraGainForCards_AfterSimulation_ "
                + extraGainForCards_AfterSimulation_
                );

            return gain_;
        }
		
		/// <summary>
		/// Sums this turn's and round's changes made by abilities activated in an earlier turn that
		/// have BWorkInActivePassToo: plus for changes on the AI's cards, minus otherwise. Callers
		/// subtract it, removing those changes from the move's score. Example: such an ability adds
		/// +3 to an AI card and +2 to an opponent card; power gains give +1 net, the delta is 1,
		/// and subtracting it leaves 0.
		/// </summary>
		static int GetPassiveActiveAbilitiesDelta()
		{
			int aiPassiveAbilitiesOnCardGain_ = 0;
			foreach( var appliedAbility in GManager.AppliedAbilities) {
				if ( appliedAbility.ActivatedOnTurn != GManager.CurrentTurn && appliedAbility.MyAbility.BWorkInActivePassToo) {

					foreach ( var change in appliedAbility.ActiveChanges) {
						if ( change.occuredInTurn == GManager.CurrentTurn && change.occuredInRound == GManager.CurrentRound) {
							if (RWUtils.Get( change.GetOnCard(), x => x.Player == AI)) {
								aiPassiveAbilitiesOnCardGain_ += change.GetDelta();
							} else {
								aiPassiveAbilitiesOnCardGain_ -= change.GetDelta();
							}
						}
					}
				}
			}
			return aiPassiveAbilitiesOnCardGain_;
		}

        #endregion

        /// <summary>
        /// Per card ID, adjusts a play before simulation: −1 marks a card whose requirement is not
        /// met, and one case returns a bonus instead. Any ID not listed adds 0.
        /// </summary>
        static int GetExtraGainForCards_BeforeSimulation_For_GetCardToPlay(IGameCard card_)
        { 
			switch (card_.ID)
			{
				case 230://boxofshop
                int allCardsAmount_ = OwnerTools.GetGraveyard(AI).Cards.Count + OwnerTools.GetGraveyard(Human).Cards.Count;
                if (allCardsAmount_ < 0)
                    return -1;
                break;

                // −1 when the AI's graveyard holds no card with the Agility affiliation.
                case 94://manny
					if(
						!OwnerTools.GetGraveyard(AI).Cards.Exists(
							delegate(IGameCard x)
                    {
                        return x.MyAffiliation == Card.Affiliation.Agility;
                    })
                    )
                    {
                        return -1;
					}
					break;
				// −1 when nothing in the AI's graveyard can be affected by the card.
				case 17 : //nazuke
				case 132: //hierophant green
				case 231:
					if ( OwnerTools.GetGraveyard( AI).Cards.Exists( x => GameCardFunctions.GetCanBeAffectedBy( x, card_)) == false) {
						return -1;
					}
					break;

				// −1 when the owner's field has fewer affectable cards than the other cards in
				// hand: 3 other hand cards and 2 affectable field cards give −1.
				case 187: //anacyka
					List<IGameCard> handCardsCopy_ = OwnerTools.GetHand( card_.Player).Cards.FindAll( x => !GameCardFunctions.RWEquals( x, card_));
					List<IGameCard> fieldCardsCopy_ = UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( card_.Player)).FindAll( x => GameCardFunctions.GetCanBeAffectedBy( x, card_));
					if ( fieldCardsCopy_.Count < handCardsCopy_.Count) {
						return -1;
					}
					break;

                // Sums the active gain on the owner's non-immune field cards and returns it as a
                // bonus once it reaches 10; 9 or less adds nothing.
                case 250: //EmperorG
                    int activeGain_ = 0;
                    UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(card_.Player)).ForEach(lCard_ =>
                    {
                        if(lCard_.IsImmuned == false)
                            activeGain_ += GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(lCard_);
                    });
                    if (activeGain_ >= 10)
                    {
                        return activeGain_;
                    }
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Adjusts a click before it is simulated, keyed by the played card's ability ID; a missing
        /// card, ability or clicked card gives 0.
        /// </summary>
        static int GetExtraGainForCards_BeforeSimulation_For_GetCardToClick(IGameCard card_, IGameCard clickedCard_)
        {

			if( RWUtils.IsNull( card_, "1") == true)
			{
				return 0;
			}


			if( RWUtils.IsNull( card_.MyAbility, "2") == true)
			{
				return 0;
			}

			if( RWUtils.IsNull( clickedCard_, "3") == true) {
				return 0;
			}

            

			int gain_ = 0;		
			switch( card_.MyAbility.ID)
			{
					#region 82 142
				// −5 for clicking one of your own cards whose ability has BWorkInActivePassToo.
				case 82:
				case 142: if( card_.Player == clickedCard_.Player && RWUtils.Get( clickedCard_.MyAbility, x => x.BWorkInActivePassToo))
					{
						gain_ = -5;
					}
					break;
					#endregion
					#region 246
				// Looks at the opponent's section matching the clicked card's affiliation. With
				// more than 2 cards of active-only power above 2, the bonus is power×2+1 (power 4
				// gives 9); otherwise 0.
				case 246:
					List<IGameCard> willDeadlyPoisonWork_ = UserBattleFieldFunctions.GetSection(
						OwnerTools.GetBattleField( OwnerTools.GetOpponent( card_.Player)), clickedCard_.MyAffiliation).Cards.FindAll( 
						x => GameCardFunctions.GetPowerPointsWithActiveGainOnly(x) > 2);

					if ( willDeadlyPoisonWork_.Count > 2) {
						gain_ += card_.PowerPoints * 2 + 1;
					} else {
						return gain_;
					}
					break;
					#endregion
			}
			return gain_;
		}

		/// <summary>
		/// Ability 106 only: counts its applied changes that landed on the owner's cards, giving +1
		/// for one and +2 for two or more; every other ability adds 0.
		/// </summary>
		static int GetExtraGainForCards_AfterSimulation_For_GetSectionToClick( IGameCard card_, IBattleFieldSection clickedSection_) {
			if( RWUtils.IsNull( card_, "1") == true)
			{
				return 0;
			}

			if( RWUtils.IsNull( card_.MyAbility, "2") == true)
			{
				return 0;
			}

            if (RWUtils.IsNull(clickedSection_, "3") == true)
            {
                return 0;
            }

            int gain_ = 0;
            switch (card_.MyAbility.ID)
            {
                    #region 106
                case 106:
                    AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy( card_);
                    if ( appliedAbility_ != null) {
                        int uniqueIDChanges_ = appliedAbility_.ActiveChanges.FindAll( x => x.GetOnCard().Player == card_.Player).Count;
                        if ( uniqueIDChanges_ == 1) {
                            gain_ += 1;
                        } else if ( uniqueIDChanges_ > 1) {
                            gain_ += 2;
                        }
                    }
                    break;	
					#endregion
            }
            return gain_;
        }

		/// <summary>
		/// Adjusts a click after it is simulated, keyed by the played card's ability ID; a missing
		/// card, ability or clicked card gives 0.
		/// </summary>
		static int GetExtraGainForCards_AfterSimulation_For_GetCardToClick(IGameCard card_, IGameCard clickedCard_)
		{

			if( RWUtils.IsNull( card_, "1") == true)
			{
				return 0;
			}

			if( RWUtils.IsNull( card_.MyAbility, "2") == true)
			{
				return 0;
			}

			if( RWUtils.IsNull( clickedCard_, "3") == true) {
				return 0;
			}

            int extraGain_ = 0;
            switch ( card_.MyAbility.ID)
            {
                // The clicked card's active-only power minus 3: power 5 gives +2, power 1 gives
                // −2.
                case 100:
                    extraGain_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly( clickedCard_);
                    extraGain_ -= 3;
                    break;
                case 76:
                    // The negative of what the clicked card would score when played, simulated
                    // with BSimulateAsOpponent set; this starts a nested play simulation inside
                    // the click one.
                    extraGain_ = GetGainFromSimulationForOpponent(clickedCard_);
                    extraGain_ *= -1;
                    break;
                // The clicked card's simulated play gain minus the active gain already on it.
                // Being inside simulation mode, the cache is bypassed; a failure forces simulation
                // mode off and keeps 0 before the subtraction.
                case 35:
                case 172:                    
                    bool bSuccess_ = RWUtils.Try( "2171", () => {
						extraGain_ = GetGainFromSimulation(clickedCard_);
                    });
                    if (!bSuccess_)
                        ForceStopSimulation();
                    extraGain_ -= GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe( clickedCard_); 
                    break;
                case 37:
                    // +10 when the clicked card's ability is in UNITS_WITHOUT_IMMEDIATE_GAIN.
                    if( RWUtils.Get( clickedCard_.MyAbility, x => RWUtils.Contains( UNITS_WITHOUT_IMMEDIATE_GAIN, x.ID)))
                    {
                        extraGain_ = 10;
                    }
                    break;
                // For abilities in the list, returns straight away: −10 for an opponent's card,
                // +10 for your own. Otherwise an opponent's card gets −2 and your own 0.
                case 141:
                    if (RWUtils.Get( clickedCard_.MyAbility, x => RWUtils.Contains( UNITS_WITHOUT_IMMEDIATE_GAIN, x.ID)))
                    {
                        return ( clickedCard_.Player != card_.Player ? -1 : 1) * 10;
                    }
                    else
                    {
                        if( clickedCard_.Player !=  card_.Player)
                            extraGain_ = -2;
                    }
                    break;
			}
			return extraGain_;
		}

        /// <summary>
        /// Adjusts a play after simulation, given the gain so far. Many cases return −currentGain_
        /// (total 0) or −currentGain_−1 (total −1), so the card cannot beat a candidate with
        /// positive gain. Example: ID 110 on turn 6 with gain 5 returns −6, total −1.
        /// </summary>
        static int GetExtraGainForCards_AfterSimulation_For_GetCardToPlay(IGameCard card_, int currentGain_)
        {
            switch (card_.ID)
            {
                case 146: // JotunR
                    return 1;
                    
                case 218: // Nekro
                    return 3;

                case 6:
                    return 1;

                case 246: //Joney
                    // Scans the opponent's sections; the first with more than 2 cards of
                    // active-only power above 2 gives power×2+1, the same figure as the matching
                    // click extra; otherwise 0.
                    int loose_ = 0;
                    foreach( var lSection in UserBattleFieldFunctions.GetSections( OwnerTools.GetBattleField( Human)).Values) {
                        var cards_ = lSection.Cards.FindAll( x => GameCardFunctions.GetPowerPointsWithActiveGainOnly(x) > 2);
                        if( cards_.Count > 2) {
                            loose_ = card_.PowerPoints * 2 + 1;
                            break;
                        }
                    }
                    return loose_;
                

                #region Murderous pressures - do not play if dont have any good cards that are only summoned
                case 110:             //Ryuko
                case 221:             //Yato
                    // Each case in this group cancels the gain early in the game unless it is
                    // already at least the stated threshold: here, before turn 10 and below 8.
                    if( GManager.CurrentTurn < 10 && currentGain_ < 8)
                    {
                        return -currentGain_ - 1;
                    }
                    break;

                case 129:             //okuyasu
                    if( GManager.CurrentTurn < 10 && currentGain_ < 4)
                    {
                        return -currentGain_ - 1;
                    }
                    break;

                case 142:             //doboru
                    if( GManager.CurrentTurn < 10 && currentGain_ <= 2)
                    {
                        return -currentGain_ - 1;
                    }
                    break;

                // Returns −currentGain_, so the total becomes 0 rather than −1.
                case 107:             //Gary
                    if (GManager.CurrentTurn < 7 && currentGain_ < 5)
                    {                            
                        return -currentGain_;
                    }
                    break;

                case 121:             //SheetNindo
                    if (GManager.CurrentTurn < 10 && currentGain_ < 15)
                    {                            
                        return -currentGain_ - 1;
                    }
                    break;                                

                case 73:              //Chichi
                    if (GManager.CurrentTurn < 10 && currentGain_ < 4)
                    {
                        return -currentGain_ - 1;
                    }
                    break;

                case 36:              //magicbullet
                    if (GManager.CurrentTurn < 10 && currentGain_ < 3)
                    {
                        return -currentGain_ - 1;
                    }
                    break;

				case 111:             //sanji
					if (GManager.CurrentTurn < 10 && currentGain_ < 10)
					{
						return -currentGain_;
					}
					break;
				
				// No turn limit here: any gain below 4 is cancelled to 0.
				case 124:             //zoro
					if ( currentGain_ < 4)
					{ 
						return -currentGain_;
					}
					break;
				#endregion

                // +2 when the opponent's field holds ID 147 or 100, or any field holds ID 19, and
                // the AI's field has at least one card other than ID 19 that this card can affect.
                case 141:
                    if ( UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( Human)).Exists( x => x.ID == 147 || x.ID == 100) ||
                        GameManagerFunctions.GetAllCardsOnTheBattleFields( GManager).Exists( x => x.ID == 19))
                    {
                        List<IGameCard> affectableCards_ = UserBattleFieldFunctions.GetCards( OwnerTools.GetBattleField( AI)).FindAll(
                            lCard_ => GameCardFunctions.GetCanBeAffectedBy( lCard_, card_) && lCard_.ID != 19);
                        if ( affectableCards_.Count > 0)
                        {
                            return 2;
                        }
                    }
                    break;

                // +4 when the AI's hand holds ID 117; the case below gives +2 on the same
                // condition.
                case 171:
                    if ( OwnerTools.GetHand( AI).Cards.Exists( x => x.ID == 117))
                    {
                        return 4;
                    }
                    break;

                case 168:
                    if ( OwnerTools.GetHand( AI).Cards.Exists( x => x.ID == 117))
                    {
                        return 2;
                    }
                    break;

				#region ice age
				case 35:
				case 75:
				case 89:
				case 128:
				case 130:
				case 172:
				case 219:
				case 242:
				case 244:
					// Three-way result: true cancels the gain to 0 whatever the turn; false
					// cancels it only before turn 7 with a gain below 10; null (an applied ability
					// with no changes) gives −1. Example: false, turn 5, gain 8 gives −8.
					bool? bInfluencingUnitsWithoutImmediateGain_ = GetBCardInfluencingAbilitiesWithIDs( card_, UNITS_WITHOUT_IMMEDIATE_GAIN);
					if ( bInfluencingUnitsWithoutImmediateGain_ == true)
					{
						return -currentGain_;
					}
					if ( bInfluencingUnitsWithoutImmediateGain_ == false)
					{
						if (GManager.CurrentTurn < 7 && currentGain_ < 10)
						{
							return -currentGain_;
						}
					}
					else
					{
						return -1;
					}
					break;                    
				#endregion

				// Before turn 15 with a gain below 9, the total becomes 0.
				case 58:
					if ( GManager.CurrentTurn < 15 && currentGain_ < 9)
					{
						return -currentGain_;
					}
					break;

				case 69://DB : gokuY
					if( OwnerTools.GetHand( Human).Cards.Exists( GameCardFunctions.IsSpell)) {
						return 1;
					}
					break;
				// Counts cards on all battlefields other than this one, read through
				// GameManager.Me rather than GManager; fewer than 7 with a gain below 9 gives a
				// total of −1.
				case 149://Raditz

					if ( GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me).
						FindAll( x => !GameCardFunctions.RWEquals( x, card_)).Count < 7 && currentGain_ < 9) {
						return -currentGain_ - 1;
					}
					break;
					
				// Tiered thresholds by turn: turn 3 with gain 60 gives −61; turn 8 with gain 40
				// misses the first tier, matches the second and gives −41; turn 12 with gain 30
				// matches none and keeps 30.
				case 2263://Jotaro
					if(GManager.CurrentTurn < 5 && currentGain_ < 80) {
						return -currentGain_ - 1;
					}
					if (GManager.CurrentTurn < 10 && currentGain_ < 50) {
						return -currentGain_ - 1;
					}
					if (GManager.CurrentTurn < 15 && currentGain_ < 10) {
						return -currentGain_;
					}
					break;
				// With fewer than 4 cards on all battlefields it returns currentGain_ − 4, which
				// the caller adds, so the total becomes 2×gain − 4: gain 5 ends at 6.
				case 43://laplace
					if ( GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.Me).Count < 4)
					{
						return currentGain_ - 4;
					}
					break;
                case 226://anubis
                    if (GManager.CurrentTurn < 10 && currentGain_ < 6)
                    {
                        return -currentGain_ - 1;
                    }
                    break;
                // A gain of 0 or less gets −1 more; before turn 5 a gain of 1 to 4 becomes −1.
                case 80:

                    if (currentGain_ <= 0)
                    {
                        return -1;
                    }
                    if (GManager.CurrentTurn < 5 && currentGain_ < 5)
                    {
                        return -currentGain_ - 1;
                    }
                    break;                        

                case 178:// Souma
					if ( GManager.CurrentTurn < 7 && currentGain_ < 15)
					{
						return -currentGain_;
					}
					break;


				// In round 1 the total becomes −1 whatever the gain.
				case 2008://jieu
					if( GManager.CurrentRound == 1)
					{
						return -currentGain_ - 1;
					}
					break;
				case 154:// Scarlet
					if ( GManager.CurrentTurn < 10 && currentGain_ < 8) {
						return -currentGain_ - 1;
					}
					break;
				// Adds the gain again plus 2 per other unit of race Humans in the owner's hand:
				// gain 3 with two such units adds 7, giving a total of 10.
				case 213:// Hansel and Grettel
					List<IGameCard> haveAsManyHumanCardsInHand = OwnerTools.GetHand( card_.Player).Cards.FindAll( x => GameCardFunctions.IsUnit( x) && !GameCardFunctions.RWEquals( x, card_) && x.MyRace == Card.Race.Humans);
					if( haveAsManyHumanCardsInHand.Count > 0) {
						return currentGain_ + haveAsManyHumanCardsInHand.Count * 2;
					}
					break;

				case 2029:
					if ( GManager.CurrentTurn < 4 && currentGain_ < 4) {
						return -currentGain_;
					}
					break;
            }
            return 0;
        }

        /// <summary>
        /// Three-way answer: null when the card has an applied ability with no changes, true when a
        /// change's ability params carry an ID in ids_, and false when there is no applied ability
        /// or no change matches.
        /// </summary>
        public static bool? GetBCardInfluencingAbilitiesWithIDs(IGameCard byCard_, params int[] ids_)
        {
            AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(byCard_);
            if (appliedAbility_ != null)
            {
                if (appliedAbility_.ActiveChanges.Count == 0)
                {
                    return null;
                }

                AppliedAbility.ActiveChange influencingChange_ = appliedAbility_.ActiveChanges.Find(lChange_ =>
                    RWUtils.Get(
                        RWUtils.Get(
                            RWUtils.Get(lChange_, x => x.fromParams),
                            x => x.abilityParams),
                        x => RWUtils.Contains(ids_, x.id)));

                if (influencingChange_ != null)
                {
                    return true;
                }
            }
            return false;
        }

        #region extra gain
        /// <summary>
        /// Looks for the registered TouchOfImortality object and scores it only if its source card
        /// was played this turn and its SetAbility change has complete params. A non-passive
        /// influence adds the target's default power for an AI target and subtracts it otherwise; a
        /// passive one gives −1. Each early return inside the lambda leaves the gain at 0.
        /// </summary>
        static int GetExtraGainFromSpecialConditions() {
            int gain_ = 0;
			RoundAbilityRegisteredObject touchOfImmortality_ = RoundAbilityRegisteredObject.List.Find( x => x.MyDelegateName == AbilityRegisteredDelegates.DelegateName.TouchOfImortality);
			if( touchOfImmortality_ != null) {
				RWUtils.Run( () => {
			        if (RWUtils.IsNull( touchOfImmortality_.RegisteredByCard, "2045") == true) {
						return;
					}
                    if (RWUtils.IsNull(touchOfImmortality_.RegisteredOnCard, "2049") == true) {
                        return;
                    }
			        IGameCard sourceCardSumm_ = touchOfImmortality_.RegisteredByCard;  
				    IGameCard onCardSumm_ = touchOfImmortality_.RegisteredOnCard;

			        if (sourceCardSumm_.PlayedInTurn != GManager.CurrentTurn) return;

					AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy( sourceCardSumm_);
					if ( RWUtils.IsNull( appliedAbility_, "2054") == true) {
						return;
					}
			        AppliedAbility.ActiveChange ability_ = appliedAbility_.ActiveChanges.Find( dChange_ => dChange_.action == GameActions.Actions.SetAbility);
			        if (RWUtils.IsNull( ability_, "2058") == true) {
                        return;
			        }

			        if (RWUtils.IsNull( ability_.fromParams, "2060") == true) {
			        	return;
			        }

			        if (RWUtils.IsNull( ability_.fromParams.abilityParams, "2062") == true) {
			        	return;
			        }

			        if( ability_.fromParams.abilityParams.influenceMethod != Ability.InfluenceMethod.Passive) {
			            if (onCardSumm_.Player == AI)
			            {
			                gain_ += onCardSumm_.DefaultParams.powerPoints;
			            }
			            else
			            {
			                gain_ -= onCardSumm_.DefaultParams.powerPoints;
			            }
			        } else {
			            gain_ -= 1;
			        }
                });
			}
            return gain_;
        }
        #endregion

        /// <summary>
        /// Sum of GetCardValueInHand over the list; an empty list gives 0.
        /// </summary>
        static int GetCardsValueInHand( List<IGameCard> cards_)
        {
            int gain_ = 0;
            foreach (var card_ in cards_)
            {
                gain_ += GetCardValueInHand( card_);
            }
            return gain_;
        }

        /// <summary>
        /// Default power plus the rarity bonus plus a flat 2 per card: a Mythical card with power 7
        /// is worth 7+6+2 = 15, and a Basic card with power 0 is still worth 2.
        /// </summary>
        static int GetCardValueInHand(IGameCard card_)
        {
            int gain_ = 0;
            gain_ += card_.DefaultParams.powerPoints;
            gain_ += GetValueOfRarity(card_.MyRarity);
            gain_ += 2;
            return gain_;
        }

        /// <summary>
        /// Mythical 6, Unique 4, Rare 2, Basic 0; any other rarity value also gives 0.
        /// </summary>
        static int GetValueOfRarity(Card.Rarity rarity_)
        {
            int gain_ = 0;
            switch (rarity_)
            {
                case Card.Rarity.Mythical:
                    gain_ = 6;
                    break;
                case Card.Rarity.Unique:
                    gain_ = 4;
                    break;
                case Card.Rarity.Rare:
                    gain_ = 2;
                    break;
                case Card.Rarity.Basic:
                    gain_ = 0;
                    break;
            }
            return gain_;
        }

        /// <summary>
        /// Sorts a copy: the highest rarity by enum order comes first, and within a rarity the
        /// lowest power. Of two equal-rarity cards with power 3 and 8, the 3 is returned; an empty
        /// list returns null.
        /// </summary>
        public static GameCard GetCardToRedraw(List<GameCard> cards_)
        {
            if (cards_.Count == 0)
            {
                return null;
            }

            List<GameCard> cardsCopy_ = RWUtils.GetCopy(cards_);
            cardsCopy_.Sort((x, y) =>
            {
                if (x.MyRarity > y.MyRarity) return -1;
                if (x.MyRarity < y.MyRarity) return 1;
                if (x.PowerPoints > y.PowerPoints) return 1;
                if (x.PowerPoints < y.PowerPoints) return -1;
                return 0;
            });
            return RWUtils.GetFirst(cardsCopy_, string.Empty);
        }

        #region Magic Numbers
        /// <summary>
        /// Compared with ability IDs (a clicked card's MyAbility.ID and the ids in applied-change
        /// params), not with card IDs.
        /// </summary>
        static int[] UNITS_WITHOUT_IMMEDIATE_GAIN = { 161, 148, 147, 100, 238, 234 };
        #endregion

        /// <summary>
        /// The before-move figures that gains are measured against, plus the game image that is
        /// reloaded to undo a candidate.
        /// </summary>
        public class SimulationInfo
        {
            public int aiPowerPoints;
            public int humanPowerPoints;
            public int aiCardsValueInHand;
            public int humanCardsValueInHand;
            public GameManagerImage gameImage;
        }

        /// <summary>
        /// One scored candidate. The card constructor leaves uniqueID at 0 and is read through
        /// MyCard by GetCardToPlay; the ID constructor is read through uniqueID by GetCardToClick.
        /// MyCard resolves an ID-built entry lazily against whatever state is loaded when it is
        /// first read.
        /// </summary>
        public class CardAndGain
        {
            public int uniqueID;
            public int gain;
            IGameCard _card;

            public CardAndGain(IGameCard card_, int gain_)
            {
                _card = card_;
                gain = gain_;
            }

            public CardAndGain(int uniqueID_, int gain_)
            {
                uniqueID = uniqueID_;
                gain = gain_;
            }

            public IGameCard MyCard
            {
                get
                {
                    if (_card == null)
                    {
                        _card = GameCard.GetByUniqueID(uniqueID);
                    }
                    return _card;
                }
            }
        }
    }
}
