/*
 * Picks moves for the computer-controlled player: which card to play, which card or battlefield
 * section to click as a target, and whether to pass. Most choices are made by trial.
 * StartSimulationMode snapshots the real game, then each candidate is played or chosen on the
 * separate simulation game manager after that snapshot is re-applied. The change in power points
 * and hand value is scored against the stored before-values, and StopSimulationMode resets the
 * simulation manager afterwards. When no trial scores above zero, rule tables keyed by card ID
 * choose a fallback. All state is static, so every StartSimulationMode must be paired with a
 * StopSimulationMode, and nested click decisions keep their own baseline keyed by a depth counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Static, so every field below is shared by all callers for the life of the process;
    /// ResetStaticVariables puts them back to their start values.
    /// </summary>
    public static class OpponentAI
    {
        /// <summary>
        /// Baseline captured before a round of trials: each side's power points, each hand's summed
        /// GetCardValueInHand, and the game image that is re-applied to the simulation manager
        /// before every candidate is tried.
        /// </summary>
        public class SimulationInfo
        {
            /// <summary>
            /// AI side's power points at capture time; subtracted from the post-trial total to get
            /// the AI's gain.
            /// </summary>
            public int aiPowerPoints;

            /// <summary>
            /// Human side's power points at capture time; the Human's gain is subtracted from the
            /// score.
            /// </summary>
            public int humanPowerPoints;

            /// <summary>
            /// Sum of GetCardValueInHand over the AI hand at capture time.
            /// </summary>
            public int aiCardsValueInHand;

            /// <summary>
            /// Sum of GetCardValueInHand over the Human hand at capture time; ignored when the
            /// Human has passed and the AI already has one win.
            /// </summary>
            public int humanCardsValueInHand;

            /// <summary>
            /// Image taken from GameManagerFunctions.GetImage and handed back to
            /// ApplyImageForSimulation to restore the simulation before each trial.
            /// </summary>
            public GameManagerImage gameImage;
        }

        /// <summary>
        /// Unique ID of the card currently being trialed by
        /// GetGainFromCardBySimulation_For_GetCardToPlay; OnTurnEnd and ResetStaticVariables set it
        /// to -1.
        /// </summary>
        private static int _currentSimulatingCardUniqueID;

        /// <summary>
        /// Trial cap per simulation session: both gain functions return 0 without simulating once
        /// _simulationsCounter exceeds it, so at most 10001 trials run between a Start and a Stop
        /// (counts 0 through 10000 pass the check).
        /// </summary>
        private const int MAX_SIMULATIONS_ALLOWED = 10000;

        /// <summary>
        /// Read through InSimulatingMode; set to true only after the real-game baseline has been
        /// captured, and cleared by StopSimulationMode.
        /// </summary>
        private static bool _inSimulatingMode = false;

        /// <summary>
        /// One reused object, overwritten by every StartSimulationMode; it is the baseline for all
        /// card-to-play trials in that session.
        /// </summary>
        private static OpponentAI.SimulationInfo _cardToPlaySimulationInfoBefore = new OpponentAI.SimulationInfo();

        /// <summary>
        /// Debug lines collected while simulating, flushed and replaced by PrintSimulationLog.
        /// </summary>
        private static List<string> _simulationStory = new List<string>();

        /// <summary>
        /// Nesting depth of GetCardToClick calls; incremented on entry, decremented on exit, and
        /// used as the key into _cardToClickSimulationInfosBefore so an inner click decision does
        /// not overwrite the outer call's baseline.
        /// </summary>
        private static int _innerGetCardToClickCounter = 0;

        /// <summary>
        /// Click-decision baselines keyed by nesting depth; emptied into the pool by
        /// StopSimulationMode.
        /// </summary>
        private static Dictionary<int, OpponentAI.SimulationInfo> _cardToClickSimulationInfosBefore = new Dictionary<int, OpponentAI.SimulationInfo>();

        /// <summary>
        /// Recycled SimulationInfo objects, filled by SendAllCardToClickSimulationInfoToPool and
        /// drained by StoreImageFromGetCardToClick.
        /// </summary>
        private static List<OpponentAI.SimulationInfo> _simulationInfosPool = new List<OpponentAI.SimulationInfo>();

        /// <summary>
        /// Trials run in the current session; zeroed at both start and stop and compared against
        /// MAX_SIMULATIONS_ALLOWED.
        /// </summary>
        private static int _simulationsCounter = 0;

        /// <summary>
        /// Looked up on every access rather than cached, so reads follow whichever instance
        /// GameManager.GetInterfaceInstance returns at that moment.
        /// </summary>
        private static IGameManager GManager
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
        /// Begins a trial session; the baseline is captured before the flag is set and before the
        /// image is written into the simulation manager, so the snapshot describes the state before
        /// any simulated change.
        /// </summary>
        public static void StartSimulationMode()
        {
            if (RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry)
            {
                RWDebug.GameStory("---------> <color=#CCC>StartSimulationMode</color> <---------");
            }
            // Each session gets its own trial budget.
            _simulationsCounter = 0;
            StoreImageFromCurrentRealGameState();
            _inSimulatingMode = true;
            // Loads the just-captured real-game image into the simulation manager so the first
            // trial starts from the current position.
            ApplyImageForFromRealGameToSimulation();
        }

        /// <summary>
        /// Ends a trial session; coroutines started by trials are stopped before the simulation
        /// manager is reset so none keeps running against the reset state.
        /// </summary>
        public static void StopSimulationMode()
        {
            GameManager.GetMBForSimulationCoroutines().StopAllCoroutines();
            GameManagerFunctions.Reset(GameManager.SimulationGameManager);
            _innerGetCardToClickCounter = 0;
            // Click baselines are returned to the pool before the flag is cleared, leaving the
            // depth-keyed dictionary empty for the next session.
            SendAllCardToClickSimulationInfoToPool();
            _inSimulatingMode = false;
            if (RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry)
            {
                PrintSimulationLog();
                RWDebug.GameStory("---------> <color=#CCC>StopSimulationMode</color> <---------");
            }
            if (RWDebug.IsDebug)
            {
                RWDebug.LogWarning("AI simulations amount used for this turn: " + _simulationsCounter);
            }
            _simulationsCounter = 0;
            // Runs a full garbage collection on every StopSimulationMode; a single
            // GetBShouldAIPass can reach this more than once because each of its checks opens its
            // own session.
            GC.Collect();
        }

        /// <summary>
        /// Passes the buffered story to LogsHandler.GetLogs with 50, prints each returned string as
        /// a warning, then starts an empty buffer.
        /// </summary>
        public static void PrintSimulationLog()
        {
            List<string> logs = LogsHandler.GetLogs(_simulationStory, 50);
            for (int i = 0; i < logs.Count; i++)
            {
                Debug.LogWarning(logs[i]);
            }
            _simulationStory = new List<string>();
        }

        /// <summary>
        /// Does nothing unless debug is on and the story is not suppressed; inside a session the
        /// coloured text is buffered for PrintSimulationLog, otherwise it is logged at once.
        /// </summary>
        public static void AddToSimulationStory(string text_)
        {
            if (!RWDebug.IsDebug)
            {
                return;
            }
            if (SingleplayerGameManager.BDontShowSimulationSotry)
            {
                return;
            }
            string item = "<color=#FF0>" + text_ + "</color>";
            if (InSimulatingMode)
            {
                _simulationStory.Add(item);
                return;
            }
            RWDebug.LogWarning(item);
        }

        /// <summary>
        /// Replaces the collections with new ones rather than clearing them; it does not stop
        /// coroutines or reset the simulation manager as StopSimulationMode does.
        /// </summary>
        public static void ResetStaticVariables()
        {
            _inSimulatingMode = false;
            _innerGetCardToClickCounter = 0;
            _cardToClickSimulationInfosBefore = new Dictionary<int, OpponentAI.SimulationInfo>();
            _simulationInfosPool = new List<OpponentAI.SimulationInfo>();
            _cardToPlaySimulationInfoBefore = new OpponentAI.SimulationInfo();
            _currentSimulatingCardUniqueID = -1;
            _simulationStory = new List<string>();
            _simulationsCounter = 0;
        }

        /// <summary>
        /// Clears the trial card ID at the end of a turn.
        /// </summary>
        public static void OnTurnEnd()
        {
            _currentSimulatingCardUniqueID = -1;
        }

        /// <summary>
        /// In AI-vs-AI or the network automatic debugging mode the side whose turn it is plays as
        /// the AI; otherwise the AI is Player2.
        /// </summary>
        private static UserObject.Owner AI
        {
            get
            {
                if (SingleplayerGameManager.BAIvsAI)
                {
                    return GManager.CurrentPlayerTurn;
                }
                if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                {
                    return GManager.CurrentPlayerTurn;
                }
                return UserObject.Owner.Player2;
            }
        }

        /// <summary>
        /// Mirror of AI: the opponent of the side to move in the two automatic modes, otherwise
        /// Player1.
        /// </summary>
        private static UserObject.Owner Human
        {
            get
            {
                if (SingleplayerGameManager.BAIvsAI)
                {
                    return OwnerTools.GetOpponent(GManager.CurrentPlayerTurn);
                }
                if (SingleplayerGameManager.BNetworkAutomaticDebuggingMode)
                {
                    return OwnerTools.GetOpponent(GManager.CurrentPlayerTurn);
                }
                return UserObject.Owner.Player1;
            }
        }

        /// <summary>
        /// Matches by card ID, not unique ID, and returns the first such card in the AI hand or
        /// null.
        /// </summary>
        public static IGameCard GetCardWithIDFromHand(int id_)
        {
            return OwnerTools.GetHand(AI).Cards.Find((IGameCard dCard_) => dCard_.ID == id_);
        }

        /// <summary>
        /// Fills the shared _cardToPlaySimulationInfoBefore in place; the image is taken explicitly
        /// from the real game instance.
        /// </summary>
        private static void StoreImageFromCurrentRealGameState()
        {
            OpponentAI.SimulationInfo simulationInfo = _cardToPlaySimulationInfoBefore;
            simulationInfo.aiPowerPoints = OwnerTools.GetPowerPoints(AI);
            simulationInfo.humanPowerPoints = OwnerTools.GetPowerPoints(Human);
            simulationInfo.aiCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards);
            simulationInfo.humanCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards);
            simulationInfo.gameImage = GameManagerFunctions.GetImage(GameManager.GetRealGameInstance());
        }

        /// <summary>
        /// Baseline for a click decision: reuses a pooled object when one exists, takes the image
        /// from the simulation manager rather than the real game, and stores it under the current
        /// nesting depth, replacing any entry already at that depth.
        /// </summary>
        private static void StoreImageFromGetCardToClick()
        {
            OpponentAI.SimulationInfo cardToClickSimulationInfoFromPool = GetCardToClickSimulationInfoFromPool();
            if (cardToClickSimulationInfoFromPool == null)
            {
                cardToClickSimulationInfoFromPool = new OpponentAI.SimulationInfo();
            }
            cardToClickSimulationInfoFromPool.aiPowerPoints = OwnerTools.GetPowerPoints(AI);
            cardToClickSimulationInfoFromPool.humanPowerPoints = OwnerTools.GetPowerPoints(Human);
            cardToClickSimulationInfoFromPool.aiCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards);
            cardToClickSimulationInfoFromPool.humanCardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards);
            cardToClickSimulationInfoFromPool.gameImage = GameManagerFunctions.GetImage(GameManager.SimulationGameManager);
            _cardToClickSimulationInfosBefore[_innerGetCardToClickCounter] = cardToClickSimulationInfoFromPool;
        }

        /// <summary>
        /// Hands out the first pooled object and removes it from the pool; returns null when the
        /// pool is empty so the caller allocates a new one.
        /// </summary>
        private static OpponentAI.SimulationInfo GetCardToClickSimulationInfoFromPool()
        {
            if (_simulationInfosPool.Count > 0)
            {
                OpponentAI.SimulationInfo simulationInfo = _simulationInfosPool[0];
                _simulationInfosPool.Remove(simulationInfo);
                return simulationInfo;
            }
            return null;
        }

        /// <summary>
        /// The Contains check keeps the same object from entering the pool twice; the dictionary is
        /// then replaced so no baseline outlives the session.
        /// </summary>
        private static void SendAllCardToClickSimulationInfoToPool()
        {
            List<OpponentAI.SimulationInfo> list = RWUtils.ToList<int, OpponentAI.SimulationInfo>(_cardToClickSimulationInfosBefore);
            foreach (OpponentAI.SimulationInfo item in list)
            {
                if (!_simulationInfosPool.Contains(item))
                {
                    _simulationInfosPool.Add(item);
                }
            }
            _cardToClickSimulationInfosBefore = new Dictionary<int, OpponentAI.SimulationInfo>();
        }

        /// <summary>
        /// Fixed-priority picks checked before any simulation: card 151 when any Human section
        /// accepts placement, then card 161 when the Human holds a spell, then card 108 when the
        /// Human holds more than one card; null sends the caller on to simulation.
        /// </summary>
        private static IGameCard GetFirstCardToPlay(List<IGameCard> availableCards_)
        {
            IGameCard gameCard = availableCards_.Find((IGameCard dCard_) => dCard_.ID == 151);
            if (gameCard != null && RWUtils.FindValue<Card.Affiliation, IBattleFieldSection>(UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(Human)), BattleFieldSectionFunctions.GetCanBePlacedOn) != null)
            {
                return gameCard;
            }
            gameCard = availableCards_.Find((IGameCard dCard_) => dCard_.ID == 161);
            if (gameCard != null && OwnerTools.GetHand(Human).Cards.Find(GameCardFunctions.GetIsSpell) != null)
            {
                return gameCard;
            }
            gameCard = availableCards_.Find((IGameCard dCard_) => dCard_.ID == 108);
            if (gameCard != null && OwnerTools.GetHand(Human).Cards.Count > 1)
            {
                return gameCard;
            }
            return null;
        }

        /// <summary>
        /// Resolution order: debug-forced card, tutorial handler, campaign handler, fixed-priority
        /// picks, simulation, then the rule-based fallbacks; the first step that yields a card
        /// returns it.
        /// </summary>
        public static IGameCard GetCardToPlay()
        {
            IGameCard gameCard = null;
            if (GameManager.BDebuggingMode)
            {
                // A forced ID of -1 means none, but the hero card is compared first, so a hero
                // whose ID matches the forced value is returned before the hand is searched.
                int forceAIPlayId = SingleplayerGameManager.ForceAIPlayId;
                if (OwnerTools.GetActiveHero(AI).HeroCard.ID == forceAIPlayId)
                {
                    return OwnerTools.GetActiveHero(AI).HeroCard;
                }
                if (forceAIPlayId != -1)
                {
                    gameCard = GetCardWithIDFromHand(forceAIPlayId);
                }
                if (gameCard != null)
                {
                    return gameCard;
                }
            }
            if (TutorialManager.InTutorialMode)
            {
                gameCard = TutorialManager.GetCardToPlayForAIHandler();
                if (gameCard != null)
                {
                    return gameCard;
                }
            }
            if (GameManager.BInCampaign)
            {
                gameCard = global::Singleplayer.CampaignManager.GetCardToPlayForAIHandler();
                if (gameCard != null)
                {
                    return gameCard;
                }
            }
            // Candidates are the playable hand cards plus the hero card when it can be played
            // outside the tutorial; in a campaign the hero with ID 2079 is left out.
            List<IGameCard> list = OwnerTools.GetHand(AI).Cards.FindAll(GameCardFunctions.GetCanBePlayed);
            IGameCard iGameCard = OwnerTools.GetActiveHero(AI).HeroCard;
            if (GameCardFunctions.GetCanBePlayed(iGameCard) && !TutorialManager.InTutorialMode)
            {
                bool flag = true;
                if (GameManager.BInCampaign && iGameCard.ID == 2079)
                {
                    flag = false;
                }
                if (flag)
                {
                    list.Add(iGameCard);
                }
            }
            gameCard = GetFirstCardToPlay(list);
            if (gameCard != null)
            {
                return gameCard;
            }
            // Unique IDs are collected before the session starts, and each candidate is looked up
            // again by unique ID inside the loop instead of reusing the object from the hand list.
            List<int> uniqueIDs = RWUtils.GetUniqueIDs(list);
            StartSimulationMode();
            if (RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry)
            {
                RWDebug.GameStory("AI starts simulation with this playable cards list: " + JsonUtil.GetNamesPrint(list));
            }
            // num is the best gain so far and starts at 0, num2 its card and starts at -1; a card
            // wins only with a strictly higher gain, so gains 3, 5, 5 select the first 5 and a
            // session where all gains are 0 or below selects nothing.
            int num = 0;
            int num2 = -1;
            // Unique IDs of every candidate whose gain was 0 or more, used by the first fallback
            // below.
            List<int> list2 = new List<int>();
            foreach (int item in uniqueIDs)
            {
                IGameCard byUniqueID = GameCard.GetByUniqueID(item);
                int gainFromCardBySimulation_For_GetCardToPlay = GetGainFromCardBySimulation_For_GetCardToPlay(byUniqueID);
                if (gainFromCardBySimulation_For_GetCardToPlay >= 0)
                {
                    list2.Add(item);
                    if (gainFromCardBySimulation_For_GetCardToPlay != 0 || !GameCardFunctions.GetIsSpell(byUniqueID))
                    {
                        if (gainFromCardBySimulation_For_GetCardToPlay > num)
                        {
                            num = gainFromCardBySimulation_For_GetCardToPlay;
                            num2 = GameCardFunctions.GetUniqueID(byUniqueID);
                        }
                    }
                }
            }
            // The session is closed before the winner is resolved, so the returned card comes from
            // the state after StopSimulationMode; num2 stays -1 when nothing scored above zero,
            // and the null check below covers the lookup finding no card.
            StopSimulationMode();
            gameCard = GameCard.GetByUniqueID(num2);
            // Fallback chain when no trial scored above zero: rule-based choice among non-negative
            // candidates, then among all candidates, then the first candidate; only the last
            // chosen message is printed.
            if (gameCard == null && list.Count > 0)
            {
                bool flag2 = RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry;
                string item2 = null;
                if (flag2)
                {
                    item2 = "OpponentAI.GetCardToPlay: AI simulation didn't find any card with gain more than 0, Using the normal routine on all cards WITH NO LESS THAN ZERO to choose a card to play";
                }
                // The non-negative candidates are rebuilt from their unique IDs because the
                // session that scored them is already closed.
                gameCard = GetCardToPlay_NoSimulation(RWUtils.GetIGameCardsFromUniqueIDs(list2));
                if (gameCard == null)
                {
                    if (flag2)
                    {
                        item2 = "OpponentAI.GetCardToPlay: AI simulation didn't find any card with gain more than 0, Using the normal routine on all cards to choose a card to play";
                    }
                    gameCard = GetCardToPlay_NoSimulation(list);
                }
                if (gameCard == null)
                {
                    if (flag2)
                    {
                        item2 = "OpponentAI.GetCardToPlay: AI got no good choice so it choses the first card";
                    }
                    gameCard = list[0];
                }
                if (flag2)
                {
                    item2 = "<color=#F77>" + item2 + "</color>";
                    RWDebug.GameStory(item2);
                }
            }
            return gameCard;
        }

        /// <summary>
        /// Rule-based choice without simulation: the first card GetShouldPlayThisCard approves and
        /// that can still be played wins; otherwise a random card with targets, then a random unit,
        /// that was not rejected by a rule; then any random unit; the result is null if no unit is
        /// available.
        /// </summary>
        private static IGameCard GetCardToPlay_NoSimulation(List<IGameCard> availableCards_)
        {
            List<IGameCard> checkedAndShouldNotBePlayedCards_ = new List<IGameCard>();
            IGameCard iGameCard = null;
            foreach (IGameCard item in availableCards_)
            {
                bool bChecked_;
                // Cards are tried in list order, and the loop stops at the first approved one that
                // can be played.
                if (GetShouldPlayThisCard(item, out bChecked_))
                {
                    if (!GameCardFunctions.GetCanBePlayed(item))
                    {
                        continue;
                    }
                    iGameCard = item;
                    break;
                }
                // Only cards a rule actually examined and turned down are remembered; cards whose
                // ID has no rule stay eligible for the random picks.
                if (bChecked_)
                {
                    checkedAndShouldNotBePlayedCards_.Add(item);
                }
            }
            // Makes sure only the message for the step that found the card is logged, even though
            // each later step re-checks it.
            bool bGameStoryAlreadySet = false;
            bool flag = RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry;
            if (flag && iGameCard != null && !bGameStoryAlreadySet)
            {
                bGameStoryAlreadySet = true;
                RWDebug.GameStory("OpponentAI.GetCardToPlay: Card to play Found! (1)");
            }
            if (iGameCard == null)
            {
                // Candidates must have at least one target from GetTargetableCards and must not
                // have been rejected by a rule.
                iGameCard = AbilityLogic.GetRandomCard(null, availableCards_, (IGameCard dCard_) => GetTargetableCards(dCard_).Count > 0 && !checkedAndShouldNotBePlayedCards_.Contains(dCard_), true);
            }
            if (flag && iGameCard != null && !bGameStoryAlreadySet)
            {
                bGameStoryAlreadySet = true;
                RWDebug.GameStory("OpponentAI.GetCardToPlay: Card to play Found! (2)");
            }
            if (iGameCard == null)
            {
                iGameCard = AbilityLogic.GetRandomCard(null, availableCards_, (IGameCard dCard_) => GameCardFunctions.GetIsUnit(dCard_) && !checkedAndShouldNotBePlayedCards_.Contains(dCard_), true);
            }
            if (flag && iGameCard != null && !bGameStoryAlreadySet)
            {
                bGameStoryAlreadySet = true;
                RWDebug.GameStory("OpponentAI.GetCardToPlay: Card to play Found! (3)");
            }
            if (iGameCard == null)
            {
                // Last resort ignores the rule rejections and takes any unit.
                iGameCard = AbilityLogic.GetRandomCard(null, availableCards_, GameCardFunctions.GetIsUnit, true);
            }
            if (flag && iGameCard != null && !bGameStoryAlreadySet)
            {
                bGameStoryAlreadySet = true;
                RWDebug.GameStory("OpponentAI.GetCardToPlay: Grabbed the first Unit. ( Nothing better to do... )");
            }
            return iGameCard;
        }

        /// <summary>
        /// Per-card play rules keyed by card ID; bChecked_ is true for every listed ID and for the
        /// early spell rejection, and false only for IDs without a rule, which return false.
        /// </summary>
        public static bool GetShouldPlayThisCard(IGameCard cardToPlayCandidate_, out bool bChecked_)
        {
            bChecked_ = true;
            // Every spell is refused while card 161 is on the Human battlefield, before the per-ID
            // rules are consulted.
            if (GameCardFunctions.GetIsSpell(cardToPlayCandidate_))
            {
                IGameCard iGameCard = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Find((IGameCard dCard_) => dCard_.ID == 161);
                if (iGameCard != null)
                {
                    return false;
                }
            }
            switch (cardToPlayCandidate_.ID)
            {
            // Plays when the AI's strongest battlefield card has more power than the Human's
            // strongest, or when the AI has cards and the Human has none.
            case 127:
            {
                IGameCard strongestCard = RWUtils.GetStrongestCard(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)), null, null, null, false);
                IGameCard strongestCard2 = RWUtils.GetStrongestCard(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)), null, null, null, false);
                if (strongestCard != null && strongestCard2 != null)
                {
                    return GameCardFunctions.GetPowerPoints(strongestCard) > GameCardFunctions.GetPowerPoints(strongestCard2);
                }
                if (strongestCard != null && strongestCard2 == null)
                {
                    return true;
                }
                return false;
            }
            // Needs cards on both battlefields; plays only when the AI's weakest card outpowers
            // the Human's weakest.
            case 68:
            {
                IGameCard weakestCard = RWUtils.GetWeakestCard(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)), null, null, null, false);
                IGameCard weakestCard2 = RWUtils.GetWeakestCard(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)), null, null, null, false);
                if (weakestCard != null && weakestCard2 != null)
                {
                    return GameCardFunctions.GetPowerPoints(weakestCard) > GameCardFunctions.GetPowerPoints(weakestCard2);
                }
                return false;
            }
            // Looks at Human cards this card can affect; plays when the one with the largest
            // active-ability gain has a positive gain, or failing that, when the one giving the
            // most passive gain gives a positive amount.
            case 82:
            case 142:
            case 41:
            {
                List<IGameCard> list = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, cardToPlayCandidate_));
                IGameCard withMostGainFromActive = GetWithMostGainFromActive(list);
                if (withMostGainFromActive != null && GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(withMostGainFromActive) > 0)
                {
                    return true;
                }
                withMostGainFromActive = GetThatGiveMostGainByPassive(list);
                if (withMostGainFromActive != null && GetPassiveGainFromCard(withMostGainFromActive) > 0)
                {
                    return true;
                }
                return false;
            }
            // Plays when at least one AI battlefield card can be affected.
            case 141:
            case 87:
                return UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).Exists((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, cardToPlayCandidate_));
            case 151:
                return RWUtils.FindValue<Card.Affiliation, IBattleFieldSection>(UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(Human)), BattleFieldSectionFunctions.GetCanBePlacedOn) != null;
            // Compares twice the card count of the AI section matching this card's affiliation
            // with the power of the best sacrifice; with 3 cards in that section (6) it plays when
            // the sacrifice has at most 5 power.
            case 89:
            {
                int num2 = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(AI), cardToPlayCandidate_.MyAffiliation).Cards.Count * 2;
                IGameCard bestCardToSacrifice2 = GetBestCardToSacrifice(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)));
                return bestCardToSacrifice2 != null && num2 > GameCardFunctions.GetPowerPoints(bestCardToSacrifice2);
            }
            // Plays when the AI has battlefield cards and its weakest has under 13 power.
            case 75:
            {
                IGameCard weakestCard4 = RWUtils.GetWeakestCard(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)), null, null, null, false);
                return UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).Count != 0 && weakestCard4 != null && GameCardFunctions.GetPowerPoints(weakestCard4) < 13;
            }
            // Not played in round 3, and needs an affectable AI battlefield card.
            case 121:
                return GManager.CurrentRound != 3 && UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).Exists((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, cardToPlayCandidate_));
            case 79:
                return OwnerTools.GetHand(AI).Cards.Find((IGameCard dCard_) => dCard_.MyRace == Card.Race.Mercenaries) != null;
            // Plays only if the AI's Strength section accepts placement; case 84 does the same for
            // Agility.
            case 83:
                return BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(AI), Card.Affiliation.Strength));
            case 84:
                return BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(AI), Card.Affiliation.Agility));
            case 74:
                return OwnerTools.GetGraveyard(AI).Cards.FindAll((IGameCard dCard_) => dCard_.IsSummoned).Count > 0;
            // Plays when the Human has more than 1 power point.
            case 77:
                return OwnerTools.GetPowerPoints(Human) > 1;
            case 94:
                return GetTargetableCards(cardToPlayCandidate_).Count > 0 && BattleFieldSectionFunctions.GetCanBePlacedOn(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(AI), Card.Affiliation.Agility));
            case 78:
            {
                List<IGameCard> targetableCards3 = GetTargetableCards(cardToPlayCandidate_, Human);
                return targetableCards3.FindAll(GameCardFunctions.GetBHasAbility).Count > 0;
            }
            case 128:
            case 178:
                return RWUtils.GetStrongestCards(GetTargetableCards(cardToPlayCandidate_, Human), null, null, null, false).Count > 0;
            case 132:
            case 17:
                return OwnerTools.GetGraveyard(AI).Cards.Count > 0;
            // Plays when more Human cards than AI cards can be targeted; cases 131 and 146 require
            // the opposite.
            case 122:
                return GetTargetableCards(cardToPlayCandidate_, Human).Count > GetTargetableCards(cardToPlayCandidate_, AI).Count;
            case 131:
            case 146:
                return GetTargetableCards(cardToPlayCandidate_, Human).Count < GetTargetableCards(cardToPlayCandidate_, AI).Count;
            // Needs more AI battlefield cards than Human ones, and at least one summoned AI card.
            case 133:
                return UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).Count > UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Count && UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).FindAll((IGameCard dCard_) => dCard_.IsSummoned).Count > 0;
            case 70:
            case 72:
            case 85:
            case 92:
            case 101:
            case 10:
            case 33:
            case 159:
                return GetTargetableCards(cardToPlayCandidate_).Count > 0;
            // Plays once at least 7 cards are on both battlefields combined.
            case 149:
                return GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).Count >= 7;
            // Plays when more of the targetable cards belong to the AI than to the Human.
            case 152:
            {
                List<IGameCard> targetableCards2 = GetTargetableCards(cardToPlayCandidate_);
                return GetAICards(targetableCards2).Count > GetHumanCards(targetableCards2).Count;
            }
            case 143:
                return UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Find((IGameCard dCard_) => GameCardFunctions.GetPowerPoints(dCard_) >= 10) != null;
            case 13:
            {
                List<IGameCard> targetableCards = GetTargetableCards(cardToPlayCandidate_);
                return GetAICards(targetableCards).Count > 0;
            }
            case 91:
                return GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll((IGameCard dCard_) => RWUtils.Contains<int>(Constants.DRAGONS_IDS, dCard_.ID)).Count > 0;
            // These IDs are never played by rule, and because they count as checked they are also
            // skipped by the two random fallbacks that exclude rejected cards.
            case 116:
            case 117:
            case 118:
                return false;
            case 14:
                return GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Intelligence).Count > 1;
            case 7:
                return GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll((IGameCard dCard_) => dCard_.MyAffiliation == Card.Affiliation.Agility).Count > 2;
            case 158:
                return OwnerTools.GetGraveyard(Human).Cards.Count > 0;
            // Plays only when it is the sole card in the AI hand; the match is by reference, not
            // by ID.
            case 64:
                return OwnerTools.GetHand(AI).Cards.Count == 1 && (object)OwnerTools.GetHand(AI).Cards[0] == (object)cardToPlayCandidate_;
            // Plays when the strongest targetable card belongs to the AI.
            case 53:
            {
                IGameCard strongestCard3 = RWUtils.GetStrongestCard(GetTargetableCards(cardToPlayCandidate_), null, null, null, false);
                return strongestCard3 != null && strongestCard3.Player == AI;
            }
            case 164:
                return GManager.CurrentRound != 3;
            // Plays only when nothing can be targeted.
            case 60:
                return GetTargetableCards(cardToPlayCandidate_).Count == 0;
            // Plays when an active spell with ID 116, 117 or 118 is in play.
            case 106:
                return GameManagerFunctions.GetAllActiveSpellCards(GManager).Find((IGameCard dCard_) => dCard_.ID == 116 || dCard_.ID == 117 || dCard_.ID == 118) != null;
            // Among AI targets of the highest rarity, needs one with an active ability whose card
            // ID differs from this card's.
            case 172:
            {
                List<IGameCard> cards = GetTargetableCards(cardToPlayCandidate_, AI);
                return RWUtils.GetWithHighestRarity(cards).FindAll((IGameCard dCard_) => GameCardFunctions.GetBHasAbility(dCard_) && dCard_.MyAbility.IsActive && dCard_.ID != cardToPlayCandidate_.ID).Count > 0;
            }
            // Plays when the AI targets' ability gain is below the Human targets' ability gain.
            case 111:
                return RWUtils.GetAbilitiesPowerPointsGain(GetTargetableCards(cardToPlayCandidate_, AI), AI) < RWUtils.GetAbilitiesPowerPointsGain(GetTargetableCards(cardToPlayCandidate_, Human), Human);
            default:
                bChecked_ = false;
                return false;
            }
        }

        /// <summary>
        /// The owner filters below call the AI and Human properties for each card, so they follow
        /// the current mode.
        /// </summary>
        private static IGameCard GetAICard(List<IGameCard> cards_)
        {
            return cards_.Find((IGameCard dCard_) => dCard_.Player == AI);
        }

        private static List<IGameCard> GetAICards(List<IGameCard> cards_)
        {
            return cards_.FindAll((IGameCard dCard_) => dCard_.Player == AI);
        }

        private static IGameCard GetHumanCard(List<IGameCard> cards_)
        {
            return cards_.Find((IGameCard dCard_) => dCard_.Player == Human);
        }

        private static List<IGameCard> GetHumanCards(List<IGameCard> cards_)
        {
            return cards_.FindAll((IGameCard dCard_) => dCard_.Player == Human);
        }

        /// <summary>
        /// Asks Ability.GetAbilityInfluenceableCards for the cards this card can influence; when
        /// its callback reports no case, falls back to cards that can be affected (and, for
        /// choose-by-click abilities, also clicked), from one side's battlefield or from all
        /// battlefields when player_ is None.
        /// </summary>
        private static List<IGameCard> GetTargetableCards(IGameCard byCard_, UserObject.Owner player_ = UserObject.Owner.None)
        {
            bool bNoCaseFound_ = false;
            List<IGameCard> iGameCards = Ability.GetAbilityInfluenceableCards(byCard_, delegate
            {
                bNoCaseFound_ = true;
            });
            // Set only by the callback passed above, so the fallback runs only when that call
            // reports no matching case.
            if (bNoCaseFound_)
            {
                if (player_ != UserObject.Owner.None)
                {
                    return UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(player_)).FindAll(delegate(IGameCard dCard_)
                    {
                        bool getCanBeAffectedBy = GameCardFunctions.GetCanBeAffectedBy(dCard_, byCard_);
                        if (GameCardFunctions.GetBHasAbility(byCard_) && byCard_.MyAbility.IsByChoosing)
                        {
                            return getCanBeAffectedBy && GameCardFunctions.GetCanBeClickedBy(dCard_, byCard_);
                        }
                        return getCanBeAffectedBy;
                    });
                }
                return GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).FindAll(delegate(IGameCard dCard_)
                {
                    bool getCanBeAffectedBy = GameCardFunctions.GetCanBeAffectedBy(dCard_, byCard_);
                    if (GameCardFunctions.GetBHasAbility(byCard_) && byCard_.MyAbility.IsByChoosing)
                    {
                        return getCanBeAffectedBy && GameCardFunctions.GetCanBeClickedBy(dCard_, byCard_);
                    }
                    return getCanBeAffectedBy;
                });
            }
            // None means both sides; otherwise the result is filtered to the given owner.
            if (player_ == UserObject.Owner.None)
            {
                return iGameCards;
            }
            return iGameCards.FindAll((IGameCard dCard_) => dCard_.Player == player_);
        }

        /// <summary>
        /// Chooses what a played card should click by trying each clickable card on the simulation.
        /// When called outside a session it opens and closes its own; when already simulating, it
        /// restores this call's baseline afterwards so the outer trial carries on from the state
        /// before the inner search.
        /// </summary>
        public static IGameCard GetCardToClick(IGameCard playedCard_, List<IGameCard> clickableCards_)
        {
            // Depth goes up before the baseline is stored, so this call's snapshot sits under its
            // own key.
            _innerGetCardToClickCounter++;

            int blockerUniqueID_ = -1;
            int playedCardUniqueID = GameCardFunctions.GetUniqueID(playedCard_);
            // Registers the played card under its unique ID on the current game manager before any
            // lookups by unique ID happen.
            GameManagerFunctions.SetGameCardToUniqueID(GManager, playedCardUniqueID, playedCard_);
            List<int> cardsUniqueIDs = RWUtils.GetCardsUniqueIDs(clickableCards_);
            bool flag = InSimulatingMode;
            if (!flag)
            {
                StartSimulationMode();
            }
            // Taken after StartSimulationMode when not nested, so it captures the simulation
            // manager freshly loaded from the real game.
            StoreImageFromGetCardToClick();
            RWDebug.GameStory("_innerGetCardToClickCounter " + _innerGetCardToClickCounter);
            // Best gain starts at 0, so only a strictly positive gain selects a target and ties
            // keep the earlier card; -1 remains when none does.
            int num = 0;
            foreach (int item in cardsUniqueIDs)
            {
                int gainFromCardBySimulation_For_GetCardToClick = GetGainFromCardBySimulation_For_GetCardToClick(playedCardUniqueID, item);
                if (gainFromCardBySimulation_For_GetCardToClick > num)
                {
                    num = gainFromCardBySimulation_For_GetCardToClick;
                    blockerUniqueID_ = item;
                }
            }
            // Nested case re-applies this call's baseline, which is still keyed by the current
            // depth because the decrement comes later.
            if (flag)
            {
                ApplyImageForGetCardToClick();
            }
            else
            {
                StopSimulationMode();
            }
            IGameCard iGameCard = GameCard.GetByUniqueID(blockerUniqueID_);
            if (iGameCard == null)
            {
                RWDebug.GameStory("<color=#F77>GetCardToClick: AI simulation didn't find any card, Using the normal routine to choose a card to choose</color>");
                iGameCard = GetCardToClick_NoSimulation(playedCard_, clickableCards_);
            }
            // Lowered only after the restore and fallback, so a nested call never reads or
            // replaces the outer call's snapshot.
            _innerGetCardToClickCounter--;
            return iGameCard;
        }

        /// <summary>
        /// Rule table by played card ID; IDs without a case, or rules that find nothing, fall
        /// through to the first clickable card, which requires clickableCards_ to be non-empty.
        /// </summary>
        public static IGameCard GetCardToClick_NoSimulation(IGameCard playedCard_, List<IGameCard> clickableCards_)
        {
            IGameCard iGameCard = null;
            int iD = playedCard_.ID;
            switch (iD)
            {
            case 142:
            case 82:
            case 41:
                iGameCard = GetTargetForParalysis(clickableCards_);
                break;
            case 141:
            case 87:
                iGameCard = GetTargetForImmune(clickableCards_);
                break;
            case 89:
            case 71:
            case 75:
                iGameCard = GetBestCardToSacrifice(clickableCards_);
                break;
            case 123:
            case 126:
            case 12:
            case 80:
            case 107:
                iGameCard = RWUtils.GetStrongestCard(clickableCards_, null, null, null, false);
                break;
            case 119:
                iGameCard = RWUtils.GetStrongestCard(GetHumanCards(clickableCards_), null, null, null, false);
                break;
            // Only AI cards are considered: strongest without the round TouchOfImortality
            // registration and without an ability, then strongest without the registration, then
            // strongest without an ability, then the first AI card; with no AI cards the choice
            // falls to the first clickable card.
            case 121:
            {
                Predicate<IGameCard> condition_ = (IGameCard dCard_) => !Ability.RoundRegisteredDelegateObject.Contains(dCard_, Ability.RegisteredDelegateObject.DelegateName.TouchOfImortality);
                List<IGameCard> aICards = GetAICards(clickableCards_);
                if (aICards.Count > 0)
                {
                    iGameCard = RWUtils.GetStrongestCard(aICards, (IGameCard dCard_) => !GameCardFunctions.GetBHasAbility(dCard_) && condition_(dCard_), null, null, true);
                    if (iGameCard == null)
                    {
                        iGameCard = RWUtils.GetStrongestCard(aICards, condition_, null, null, true);
                    }
                    if (iGameCard == null)
                    {
                        iGameCard = RWUtils.GetStrongestCard(aICards, (IGameCard dCard_) => !GameCardFunctions.GetBHasAbility(dCard_), null, null, true);
                    }
                    if (iGameCard == null)
                    {
                        iGameCard = aICards[0];
                    }
                }
                break;
            }
            case 140:
                iGameCard = GetBestSpellPick(clickableCards_);
                break;
            case 132:
            case 135:
            case 136:
            case 138:
            case 17:
            case 18:
            case 158:
            case 162:
                iGameCard = GetBestPick(clickableCards_, false);
                break;
            // Best pick among the Human's clickable cards only.
            case 128:
            {
                List<IGameCard> humanCards = GetHumanCards(clickableCards_);
                iGameCard = GetBestPick(humanCards, false);
                break;
            }
            case 13:
                iGameCard = GetAICard(clickableCards_);
                break;
            case 178:
                iGameCard = GetBestPick(clickableCards_, true);
                break;
            // First card with an active ability that gains nothing from active abilities, then any
            // card that gains nothing, then any card with an active ability.
            case 172:
                iGameCard = clickableCards_.Find((IGameCard dCard_) => GameCardFunctions.GetBHasAbility(dCard_) && dCard_.MyAbility.IsActive && GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(dCard_) == 0);
                if (iGameCard == null)
                {
                    iGameCard = clickableCards_.Find((IGameCard dCard_) => GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(dCard_) == 0);
                }
                if (iGameCard == null)
                {
                    iGameCard = clickableCards_.Find((IGameCard dCard_) => GameCardFunctions.GetBHasAbility(dCard_) && dCard_.MyAbility.IsActive);
                }
                break;
            }
            if (iGameCard == null)
            {
                iGameCard = clickableCards_[0];
                string text = "OpponentAI.GetCardToClick: AI got no good choice so it choses a the first cards";
                RWDebug.GameStory(text);
            }
            return iGameCard;
        }

        /// <summary>
        /// Narrows to the highest-rarity cards, then takes the strongest; b_byDefaultPower_ is
        /// passed on to RWUtils.GetStrongestCard.
        /// </summary>
        private static IGameCard GetBestPick(List<IGameCard> cards_, bool b_byDefaultPower_ = false)
        {
            List<IGameCard> list = RWUtils.GetWithHighestRarity(cards_);
            return RWUtils.GetStrongestCard(list, null, null, null, b_byDefaultPower_);
        }

        /// <summary>
        /// First card among the highest-rarity ones, or null when the list comes back empty.
        /// </summary>
        private static IGameCard GetBestSpellPick(List<IGameCard> cards_)
        {
            List<IGameCard> withHighestRarity = RWUtils.GetWithHighestRarity(cards_);
            if (withHighestRarity.Count > 0)
            {
                return withHighestRarity[0];
            }
            return null;
        }

        /// <summary>
        /// Estimates whether playing everything could overtake the Human. The trial score already
        /// subtracts the card's current power, so each unit adds its default power back and counts
        /// even a negative score, while other cards count only positive scores. Example: AI 20,
        /// Human 28, unit scoring -2 with default 5 adds 3, spell scoring 4 adds 4, spell scoring
        /// -1 adds nothing: 20 + 7 = 27, not above 28, so false.
        /// </summary>
        private static bool GetBWillContinuePlayingThisRoundCanMakeAIWin(List<IGameCard> cards_)
        {
            StartSimulationMode();
            int num = 0;
            RWDebug.GameStory("AI starts simulation with this playable cards list ( Checking if should pass : GetBWillContinuePlayingThisRoundCanMakeAIWin ) : " + JsonUtil.GetNamesPrint(cards_));
            foreach (IGameCard item in cards_)
            {
                int num2 = GetGainFromCardBySimulation_For_GetCardToPlay(item);
                if (GameCardFunctions.GetIsUnit(item))
                {
                    num2 += item.DefaultParams.powerPoints;
                    num += num2;
                }
                else if (num2 > 0)
                {
                    num += num2;
                }
            }
            RWDebug.GameStory("GetBWillContinuePlayingThisRoundCanMakeAIWin: gainFromAllCards_ including default power points: " + num);
            StopSimulationMode();
            return OwnerTools.GetPowerPoints(AI) + num > OwnerTools.GetPowerPoints(Human);
        }

        /// <summary>
        /// Opens a session and returns true at the first card that can do good, closing the session
        /// on both return paths.
        /// </summary>
        private static bool GetCanCardsMakeAnyGoodEffectOnTheGame(List<IGameCard> cards_)
        {
            StartSimulationMode();
            RWDebug.GameStory("AI starts simulation with this playable cards list ( Checking if should pass : GetCanCardsMakeAnyGoodEffectOnTheGame ) : " + JsonUtil.GetNamesPrint(cards_));
            foreach (IGameCard card_ in cards_)
            {
                if (GetCanCardMakeAnyGoodEffectOnTheGame(card_))
                {
                    StopSimulationMode();
                    return true;
                }
            }
            StopSimulationMode();
            return false;
        }

        /// <summary>
        /// True only when every card would worsen the AI's position; each card is tried before the
        /// session closes. An empty list gives true because no false is ever added.
        /// </summary>
        private static bool GetWillContinuePlayingOnlyMakeAIConditionWorse(List<IGameCard> cards_)
        {
            StartSimulationMode();
            RWDebug.GameStory("AI starts simulation with this playable cards list ( Checking if should pass : GetWillContinuePlayingOnlyMakeAIConditionWorse ) : " + JsonUtil.GetNamesPrint(cards_));
            List<bool> list = new List<bool>();
            foreach (IGameCard card_ in cards_)
            {
                list.Add(GetWillContinuePlayingOnlyMakeAIConditionWorseWithCard(card_));
            }
            StopSimulationMode();
            return !list.Contains(false);
        }

        /// <summary>
        /// A unit counts as useful with a score of 0 or more, since its body is subtracted in the
        /// score; other cards need a strictly positive score.
        /// </summary>
        private static bool GetCanCardMakeAnyGoodEffectOnTheGame(IGameCard card_)
        {
            int gainFromCardBySimulation_For_GetCardToPlay = GetGainFromCardBySimulation_For_GetCardToPlay(card_);
            if (GameCardFunctions.GetIsUnit(card_))
            {
                return gainFromCardBySimulation_For_GetCardToPlay >= 0;
            }
            return gainFromCardBySimulation_For_GetCardToPlay > 0;
        }

        /// <summary>
        /// A unit worsens things only when its score is below minus its default power: with default
        /// 4, a score of -5 worsens and -4 does not; other cards worsen on any negative score.
        /// </summary>
        private static bool GetWillContinuePlayingOnlyMakeAIConditionWorseWithCard(IGameCard card_)
        {
            int gainFromCardBySimulation_For_GetCardToPlay = GetGainFromCardBySimulation_For_GetCardToPlay(card_);
            if (GameCardFunctions.GetIsUnit(card_))
            {
                return gainFromCardBySimulation_For_GetCardToPlay < -card_.DefaultParams.powerPoints;
            }
            return gainFromCardBySimulation_For_GetCardToPlay < 0;
        }

        /// <summary>
        /// Overrides come first, in order: forced spell play with a spell in hand (no pass), forced
        /// turns left (no pass), forced pass next turn (pass), tutorial handler, and pass
        /// prevention (no pass). After that the simulation checks below decide.
        /// </summary>
        public static bool GetBShouldAIPass()
        {
            bool flag = RWDebug.IsDebug && !SingleplayerGameManager.BDontShowSimulationSotry;
            if (OwnerTools.GetBoard(AI).BForcePlaySpellCard && OwnerTools.GetHand(AI).Cards.Exists(GameCardFunctions.GetIsSpell))
            {
                if (flag)
                {
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: BForcePlaySpellCard");
                }
                return false;
            }
            if (OwnerTools.GetBoard(AI).ForcedTurnsCounter > 0)
            {
                if (flag)
                {
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: ForcedTurnsCounter > 0");
                }
                return false;
            }
            if (SingleplayerGameManager.BForceAIPassOnlyNextTurn)
            {
                if (flag)
                {
                    RWDebug.GameStory("OpponentAI: GetBShouldAIPass: SingleplayerGameManager.BForceAIPassOnlyNextTurn");
                }
                return true;
            }
            if (TutorialManager.InTutorialMode)
            {
                bool bShouldAIPassHandler = TutorialManager.GetBShouldAIPassHandler();
                return bShouldAIPassHandler;
            }
            if (SingleplayerGameManager.BPreventAiFromPassing)
            {
                return false;
            }
            int powerPoints = OwnerTools.GetPowerPoints(AI);
            int powerPoints2 = OwnerTools.GetPowerPoints(Human);
            List<IGameCard> playableCards = GetPlayableCards();
            bool result = false;
            if (flag)
            {
                RWDebug.GameStory("May start a short simulation to know if should Pass");
            }
            // Pass when already ahead and the Human has passed or has nothing left to play.
            if (powerPoints > powerPoints2 && (OwnerTools.GetBoard(Human).BPlayerPressedPass || !UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(Human))))
            {
                result = true;
                if (flag)
                {
                    RWDebug.GameStory("OpponentAI.BShouldAIPass(1): bShouldPass_ " + result);
                }
            }
            else if (OwnerTools.GetWins(Human) == 0)
            {
                if (OwnerTools.GetHand(AI).Cards.Count <= 8)
                {
                    if (!GetCanCardsMakeAnyGoodEffectOnTheGame(playableCards))
                    {
                        if (ShouldPassEvenAfterThisCheck())
                        {
                            result = true;
                        }
                        if (flag)
                        {
                            RWDebug.GameStory("OpponentAI.BShouldAIPass(2): bShouldPass_ " + result + string.Empty);
                        }
                    }
                    else if (!GetBWillContinuePlayingThisRoundCanMakeAIWin(playableCards))
                    {
                        result = true;
                        if (flag)
                        {
                            RWDebug.GameStory("OpponentAI.BShouldAIPass(3): bShouldPass_ " + result + string.Empty);
                        }
                    }
                }
            }
            else if (GetWillContinuePlayingOnlyMakeAIConditionWorse(playableCards))
            {
                result = true;
                if (flag)
                {
                    RWDebug.GameStory("OpponentAI.BShouldAIPass(4): bShouldPass_ " + result + string.Empty);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false only when the Human has a win and the AI holds card 178 that can click one
        /// of the Human's battlefield cards.
        /// </summary>
        private static bool ShouldPassEvenAfterThisCheck()
        {
            if (OwnerTools.GetWins(Human) > 0)
            {
                IGameCard dominationCard_ = OwnerTools.GetHand(AI).Cards.Find((IGameCard dCard_) => dCard_.ID == 178);
                if (dominationCard_ != null && UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Exists((IGameCard dCard_) => GameCardFunctions.GetCanBeClickedBy(dCard_, dominationCard_)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike GetCardToPlay, the hero card is added whenever its ability is unused, without a
        /// GetCanBePlayed check.
        /// </summary>
        private static List<IGameCard> GetPlayableCards()
        {
            List<IGameCard> list = OwnerTools.GetHand(AI).Cards.FindAll(GameCardFunctions.GetCanBePlayed);
            if (!OwnerTools.GetActiveHero(AI).BUsedAbility)
            {
                list.Add(OwnerTools.GetActiveHero(AI).HeroCard);
            }
            return list;
        }

        /// <summary>
        /// Chooses between the weakest card and the card giving the least passive gain. Example:
        /// the weakest has power 2 and the least-passive card has power 3 with passive gain -2; 3 -
        /// 2 = 1 is not above 2, so the least-passive card is sacrificed; with passive gain 0 it
        /// would be 3 &gt; 2 and the weakest is sacrificed.
        /// </summary>
        private static IGameCard GetBestCardToSacrifice(List<IGameCard> interactableCards_)
        {
            IGameCard weakestCard = RWUtils.GetWeakestCard(interactableCards_, null, null, null, false);
            IGameCard thatGiveLeastGainByPassive = GetThatGiveLeastGainByPassive(interactableCards_);
            if (thatGiveLeastGainByPassive != null)
            {
                int passiveAbilitiesPowerPointsGainFromMe = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(thatGiveLeastGainByPassive, UserObject.Owner.None);
                if (passiveAbilitiesPowerPointsGainFromMe + GameCardFunctions.GetPowerPoints(thatGiveLeastGainByPassive) > GameCardFunctions.GetPowerPoints(weakestCard))
                {
                    return weakestCard;
                }
                return thatGiveLeastGainByPassive;
            }
            return weakestCard;
        }

        /// <summary>
        /// Prefers the AI card with the most gain; if that pick has no active or passive gain, the
        /// strongest AI card is used instead. If that is still null, the weakest Human card is
        /// taken, drawn from those with zero or negative passive gain when there are any.
        /// </summary>
        private static IGameCard GetTargetForImmune(List<IGameCard> interactableCards_)
        {
            // GetThatGainMostToPlayer returns the first card of the list when the AI owns none, so
            // this can be a Human card; it is null only for an empty list.
            IGameCard thatGainMostToPlayer = GetThatGainMostToPlayer(AI, interactableCards_);
            if (thatGainMostToPlayer != null)
            {
                int activeAbilitiesPowerPointsGainOnMe = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(thatGainMostToPlayer);
                int passiveAbilitiesPowerPointsGainFromMe = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(thatGainMostToPlayer, AI);
                if (activeAbilitiesPowerPointsGainOnMe == 0 && passiveAbilitiesPowerPointsGainFromMe == 0)
                {
                    thatGainMostToPlayer = RWUtils.GetStrongestCard(interactableCards_, (IGameCard dCard_) => dCard_.Player == AI, null, null, false);
                }
            }
            else
            {
                thatGainMostToPlayer = interactableCards_.Find((IGameCard dCard_) => dCard_.Player == AI);
            }
            if (thatGainMostToPlayer == null)
            {
                List<IGameCard> withNoOrNegativePassiveGain = GetWithNoOrNegativePassiveGain(interactableCards_);
                thatGainMostToPlayer = ((withNoOrNegativePassiveGain.Count <= 0) ? RWUtils.GetWeakestCard(interactableCards_, (IGameCard dCard_) => dCard_.Player == Human, null, null, false) : RWUtils.GetWeakestCard(withNoOrNegativePassiveGain, (IGameCard dCard_) => dCard_.Player == Human, null, null, false));
            }
            return thatGainMostToPlayer;
        }

        /// <summary>
        /// Aims at the Human card with the most gain; if that pick has neither active nor passive
        /// gain, the first Human card with an ability is used, then the first Human card.
        /// </summary>
        private static IGameCard GetTargetForParalysis(List<IGameCard> interactableCards_)
        {
            IGameCard mostGainFromPlayerOrLeastGainFromOpponent = GetMostGainFromPlayerOrLeastGainFromOpponent(Human, interactableCards_);
            if (GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(mostGainFromPlayerOrLeastGainFromOpponent) == 0 && GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(mostGainFromPlayerOrLeastGainFromOpponent, UserObject.Owner.None) == 0)
            {
                mostGainFromPlayerOrLeastGainFromOpponent = GetHumanCards(interactableCards_).Find(GameCardFunctions.GetBHasAbility);
                if (mostGainFromPlayerOrLeastGainFromOpponent == null)
                {
                    mostGainFromPlayerOrLeastGainFromOpponent = GetHumanCard(interactableCards_);
                }
            }
            return mostGainFromPlayerOrLeastGainFromOpponent;
        }

        /// <summary>
        /// Strongest card owned by player_, or when player_ has none, the weakest of the opponent's
        /// cards.
        /// </summary>
        private static IGameCard GetStrongestOfPlayerOrWeakestOfOpponent(UserObject.Owner player_, List<IGameCard> interactableCards_)
        {
            IGameCard iGameCard = RWUtils.GetStrongestCard(interactableCards_, (IGameCard dCard_) => dCard_.Player == player_, null, null, false);
            if (iGameCard == null)
            {
                iGameCard = RWUtils.GetWeakestCard(interactableCards_, (IGameCard dCard_) => dCard_.Player == OwnerTools.GetOpponent(player_), null, null, false);
            }
            return iGameCard;
        }

        /// <summary>
        /// The least-gain branch runs only when the first lookup returns null, which
        /// GetThatGainToPlayer does only for an empty list.
        /// </summary>
        private static IGameCard GetMostGainFromPlayerOrLeastGainFromOpponent(UserObject.Owner player_, List<IGameCard> interactableCards_)
        {
            IGameCard gameCard = null;
            gameCard = GetThatGainMostToPlayer(player_, interactableCards_);
            if (gameCard == null)
            {
                gameCard = GetThatGainLeastToPlayer(OwnerTools.GetOpponent(player_), interactableCards_);
            }
            return gameCard;
        }

        private static IGameCard GetThatGainMostToPlayer(UserObject.Owner player_, List<IGameCard> interactableCards_)
        {
            return GetThatGainToPlayer(player_, interactableCards_, GetWithMostGainFromActive, GetThatGiveMostGainByPassive, true);
        }

        private static IGameCard GetThatGainLeastToPlayer(UserObject.Owner player_, List<IGameCard> interactableCards_)
        {
            return GetThatGainToPlayer(player_, interactableCards_, GetWithLeastGainFromActive, GetThatGiveLeastGainByPassive, false);
        }

        /// <summary>
        /// Returns null for an empty list and the first card overall when player_ owns none.
        /// Otherwise it compares the best active-gain card with the best passive-gain card among
        /// player_'s cards and returns the passive one on ties in both modes. Example: active 3
        /// against passive 3 with bGetMost_ true returns the passive card.
        /// </summary>
        private static IGameCard GetThatGainToPlayer(UserObject.Owner player_, List<IGameCard> interactableCards_, Func<List<IGameCard>, IGameCard> getActive_, Func<List<IGameCard>, IGameCard> getPassive_, bool bGetMost_)
        {
            if (interactableCards_.Count == 0)
            {
                return null;
            }
            List<IGameCard> list = interactableCards_.FindAll((IGameCard dCard_) => dCard_.Player == player_);
            if (list.Count == 0)
            {
                return interactableCards_[0];
            }
            IGameCard iGameCard = getActive_(list);
            IGameCard iGameCard2 = getPassive_(list);
            if (iGameCard == null && iGameCard2 != null)
            {
                return iGameCard2;
            }
            if (iGameCard != null && iGameCard2 == null)
            {
                return iGameCard;
            }
            if (iGameCard == null && iGameCard2 == null)
            {
                return list[0];
            }
            // The active side is compared by the gain on it, the passive side by
            // GetPassiveAbilitiesPowerPointsGainFromMe without the extras GetPassiveGainFromCard
            // adds during selection.
            int activeAbilitiesPowerPointsGainOnMe = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(iGameCard);
            int passiveAbilitiesPowerPointsGainFromMe = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(iGameCard2, UserObject.Owner.None);
            if (bGetMost_)
            {
                if (activeAbilitiesPowerPointsGainOnMe > passiveAbilitiesPowerPointsGainFromMe)
                {
                    return iGameCard;
                }
                return iGameCard2;
            }
            if (activeAbilitiesPowerPointsGainOnMe < passiveAbilitiesPowerPointsGainFromMe)
            {
                return iGameCard;
            }
            return iGameCard2;
        }

        /// <summary>
        /// Starts from -1000, so any card with a higher gain is taken; ties keep the earlier card,
        /// and null is returned only for an empty list or when every gain is -1000 or lower.
        /// </summary>
        private static IGameCard GetWithMostGainFromActive(List<IGameCard> cards_)
        {
            IGameCard result = null;
            int num = -1000;
            foreach (IGameCard card_ in cards_)
            {
                int activeAbilitiesPowerPointsGainOnMe = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(card_);
                if (activeAbilitiesPowerPointsGainOnMe > num)
                {
                    num = activeAbilitiesPowerPointsGainOnMe;
                    result = card_;
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror with a 1000 start: the card with the lowest active gain, the earlier one on ties.
        /// </summary>
        private static IGameCard GetWithLeastGainFromActive(List<IGameCard> cards_)
        {
            IGameCard result = null;
            int num = 1000;
            foreach (IGameCard card_ in cards_)
            {
                int activeAbilitiesPowerPointsGainOnMe = GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(card_);
                if (activeAbilitiesPowerPointsGainOnMe < num)
                {
                    num = activeAbilitiesPowerPointsGainOnMe;
                    result = card_;
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan as GetWithMostGainFromActive but over GetPassiveGainFromCard.
        /// </summary>
        private static IGameCard GetThatGiveMostGainByPassive(List<IGameCard> cards_)
        {
            IGameCard result = null;
            int num = -1000;
            foreach (IGameCard card_ in cards_)
            {
                int passiveGainFromCard = GetPassiveGainFromCard(card_);
                if (passiveGainFromCard > num)
                {
                    result = card_;
                    num = passiveGainFromCard;
                }
            }
            return result;
        }

        /// <summary>
        /// Lowest GetPassiveGainFromCard wins, the earlier card on ties; with a 1000 start, null
        /// only for an empty list or when every value is 1000 or higher.
        /// </summary>
        private static IGameCard GetThatGiveLeastGainByPassive(List<IGameCard> cards_)
        {
            IGameCard result = null;
            int num = 1000;
            foreach (IGameCard card_ in cards_)
            {
                int passiveGainFromCard = GetPassiveGainFromCard(card_);
                if (passiveGainFromCard < num)
                {
                    result = card_;
                    num = passiveGainFromCard;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps the cards whose passive gain is 0 or below, in their original order.
        /// </summary>
        private static List<IGameCard> GetWithNoOrNegativePassiveGain(List<IGameCard> cards_)
        {
            List<IGameCard> list = new List<IGameCard>();
            foreach (IGameCard card_ in cards_)
            {
                int passiveGainFromCard = GetPassiveGainFromCard(card_);
                if (passiveGainFromCard <= 0)
                {
                    list.Add(card_);
                }
            }
            return list;
        }

        /// <summary>
        /// Passive gain from the card, plus its default power when TouchOfImortality is registered
        /// on it, plus the power of the params entry with id 181 when its ability ID is 164.
        /// </summary>
        private static int GetPassiveGainFromCard(IGameCard card_)
        {
            int num = GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(card_, UserObject.Owner.None);
            if (GameCardFunctions.GetHasRegisteredDelegateObjectOnMe(card_, Ability.RegisteredDelegateObject.DelegateName.TouchOfImortality))
            {
                num += card_.DefaultParams.powerPoints;
            }
            if (card_.MyAbility != null && card_.MyAbility.ID == 164)
            {
                num += RWUtils.Find<Card.Params>(Card.CardsParamsCollection, (Card.Params item_) => item_.id == 181).powerPoints;
            }
            return num;
        }

        /// <summary>
        /// Section rules by played card ID; when a rule finds nothing or the ID has no rule, the
        /// last interactable section is returned, or null if there are none.
        /// </summary>
        public static IBattleFieldSection GetBestSectionClickTarget(IGameCard playedCard_, List<IBattleFieldSection> interactables_)
        {
            IBattleFieldSection battleFieldSection = null;
            int iD = playedCard_.ID;
            switch (iD)
            {
            // Takes the Human section with the fewest cards.
            case 39:
            case 151:
                battleFieldSection = GetSectionWithLeastCards(interactables_.FindAll((IBattleFieldSection dSection_) => dSection_.Player == Human));
                break;
            // Prefers an AI section holding more than one card 180 at zero power; otherwise the
            // Human section with the most summoned power this card can affect.
            case 109:
                battleFieldSection = GameManagerFunctions.GetAllBattleFieldSections(GManager).Find((IBattleFieldSection dSection_) => dSection_.Player == AI && dSection_.Cards.FindAll((IGameCard dCard_) => dCard_.ID == 180 && GameCardFunctions.GetPowerPoints(dCard_) == 0).Count > 1);
                if (battleFieldSection == null)
                {
                    battleFieldSection = GetSectionWithMostGainedBySummoned(playedCard_, Human);
                }
                break;
            // Takes the Human section whose affectable cards give the most gain.
            case 111:
                battleFieldSection = GetSectionWithMostGainFromCardsOnIt(Human, (IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, playedCard_));
                break;
            }
            if (battleFieldSection == null && interactables_.Count > 0)
            {
                return interactables_[interactables_.Count - 1];
            }
            return battleFieldSection;
        }

        /// <summary>
        /// Starts from -1000 and needs a strictly higher total, so ties keep the section that comes
        /// first in the dictionary's values.
        /// </summary>
        private static IBattleFieldSection GetSectionWithMostGainFromCardsOnIt(UserObject.Owner player_, Predicate<IGameCard> extraCondition_ = null)
        {
            IBattleFieldSection result = null;
            Dictionary<Card.Affiliation, IBattleFieldSection>.ValueCollection values = UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(player_)).Values;
            int num = -1000;
            int num2 = -1000;
            foreach (IBattleFieldSection section_ in values)
            {
                num = GetSectionGainFromCardsOnIt(player_, section_, extraCondition_);
                if (num2 < num)
                {
                    num2 = num;
                    result = section_;
                }
            }
            return result;
        }

        /// <summary>
        /// Sums passive and active gain of each valid card meeting the condition; a null section
        /// scores 0 and a null condition accepts every card.
        /// </summary>
        private static int GetSectionGainFromCardsOnIt(UserObject.Owner player_, IBattleFieldSection section_, Predicate<IGameCard> extraCondition_ = null)
        {
            int num = 0;
            if (RWUtils.IsNull<IBattleFieldSection>(section_, "1582 section_"))
            {
                return num;
            }
            // Iterates a copy of the section's cards rather than the section's own list.
            List<IGameCard> list = new List<IGameCard>(section_.Cards);
            if (extraCondition_ == null)
            {
                extraCondition_ = ((IGameCard dCard_) => true);
            }
            foreach (IGameCard iCard_ in list)
            {
                if (RWUtils.IsValid<IGameCard>(iCard_, "1593 iCard_") && extraCondition_(iCard_))
                {
                    num += GameCardFunctions.GetPassiveAbilitiesPowerPointsGainFromMe(iCard_, player_);
                    num += GameCardFunctions.GetActiveAbilitiesPowerPointsGainOnMe(iCard_);
                }
            }
            return num;
        }

        /// <summary>
        /// Only summoned, affectable cards count; a section needs a total above 0 to be chosen, so
        /// null comes back when none qualifies.
        /// </summary>
        private static IBattleFieldSection GetSectionWithMostGainedBySummoned(IGameCard playedCard_, UserObject.Owner player_)
        {
            IBattleFieldSection result = null;
            int num = 0;
            Dictionary<Card.Affiliation, IBattleFieldSection> mySections = UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField(player_));
            foreach (IBattleFieldSection value in mySections.Values)
            {
                int num2 = 0;
                foreach (IGameCard card in value.Cards)
                {
                    if (card.IsSummoned && GameCardFunctions.GetCanBeAffectedBy(card, playedCard_))
                    {
                        num2 += GameCardFunctions.GetPowerPoints(card);
                    }
                }
                if (num2 > num)
                {
                    result = value;
                    num = num2;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts at 100, so a section is picked only if it holds fewer than 100 cards; ties keep
        /// the first.
        /// </summary>
        private static IBattleFieldSection GetSectionWithLeastCards(List<IBattleFieldSection> interactables_)
        {
            IBattleFieldSection result = null;
            int num = 100;
            foreach (IBattleFieldSection section_ in interactables_)
            {
                if (section_.Cards.Count < num)
                {
                    result = section_;
                    num = section_.Cards.Count;
                }
            }
            return result;
        }

        /// <summary>
        /// Must follow StoreImageFromGetCardToClick at the same depth, since the dictionary indexer
        /// throws KeyNotFoundException for a missing key.
        /// </summary>
        private static void ApplyImageForGetCardToClick()
        {
            GameManagerImage gameImage = _cardToClickSimulationInfosBefore[_innerGetCardToClickCounter].gameImage;
            ApplyImageForSimulation(gameImage);
        }

        private static void ApplyImageForFromRealGameToSimulation()
        {
            ApplyImageForSimulation(_cardToPlaySimulationInfoBefore.gameImage);
        }

        /// <summary>
        /// The simulation manager is registered on GameManager before Initiate runs.
        /// </summary>
        public static void CreateSimulationObjects()
        {
            GameManagerSM simulationGameManager = new GameManagerSM();
            GameManager.SimulationGameManager = simulationGameManager;
            simulationGameManager.Initiate();
        }

        /// <summary>
        /// Coroutines from the previous trial are stopped before the image is applied so no earlier
        /// refresh keeps running over the restored state.
        /// </summary>
        private static void ApplyImageForSimulation(GameManagerImage image_)
        {
            GameManager.GetMBForSimulationCoroutines().StopAllCoroutines();
            GameManagerFunctions.ApplyImage(GameManager.SimulationGameManager, image_);
        }

        /// <summary>
        /// Scores one candidate: restores the real-game image, plays the card's simulation copy,
        /// refreshes, and measures the change. The score is the before-bonus plus AI gain minus
        /// Human gain minus the card's current power, plus the AI hand change minus the Human hand
        /// change, minus carried-over ability changes, then special conditions and per-card
        /// after-bonuses are added.
        /// </summary>
        private static int GetGainFromCardBySimulation_For_GetCardToPlay(IGameCard card_)
        {
            if (_simulationsCounter > MAX_SIMULATIONS_ALLOWED)
            {
                return 0;
            }
            _simulationsCounter++;
            // Read from the passed card before the image is re-applied; this current power is
            // subtracted in the score.
            int powerPoints = GameCardFunctions.GetPowerPoints(card_);
            _currentSimulatingCardUniqueID = GameCardFunctions.GetUniqueID(card_);
            ApplyImageForFromRealGameToSimulation();
            IGameCard simulationCardToTestOn = GameCard.GetByUniqueID(_currentSimulatingCardUniqueID);
            if (simulationCardToTestOn == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToPlay: No card found with UniqueID: " + _currentSimulatingCardUniqueID + "!");
                return 0;
            }
            int num = 0;
            int num2 = GetExtraGainForCards_BeforeSimulation(simulationCardToTestOn);
            num += num2;
            int num3 = 0;
            // A hand card's own hand value is credited back because playing it removes it from the
            // hand. Example: a Rare in hand with default 5 is worth 5 + 2 + 2 = 9, and the hand
            // total drops by 9 when it is played, so the two cancel. If it lands with 5 power: 5 -
            // 0 - 5 + 0 = 0, meaning a plain unit scores 0.
            if (GameCardFunctions.GetInHand(simulationCardToTestOn) && !GameCardFunctions.GetIsHero(simulationCardToTestOn))
            {
                num3 += GetCardValueInHand(simulationCardToTestOn);
            }
            GameCardFunctions.PlayCardImplement(simulationCardToTestOn, true, -4, false, false, 0f, false);
            // StartCoroutine runs RefreshEverything up to its first yield before returning, and
            // the points are read right after.
            GameManager.GetMBForSimulationCoroutines().StartCoroutine(GameManagerFunctions.RefreshEverything(GameManager.SimulationGameManager));
            int powerPoints2 = OwnerTools.GetPowerPoints(AI);
            int powerPoints3 = OwnerTools.GetPowerPoints(Human);
            int num4 = powerPoints2 - _cardToPlaySimulationInfoBefore.aiPowerPoints;
            int num5 = powerPoints3 - _cardToPlaySimulationInfoBefore.humanPowerPoints;
            int num6 = 0;
            // When the Human has passed and the AI already has a win, changes to the Human hand
            // are left out of the score.
            bool flag = OwnerTools.GetBPassed(Human) && OwnerTools.GetWins(AI) == 1;
            if (!flag)
            {
                int cardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards);
                num6 = cardsValueInHand - _cardToPlaySimulationInfoBefore.humanCardsValueInHand;
            }
            int cardsValueInHand2 = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards);
            num3 += cardsValueInHand2 - _cardToPlaySimulationInfoBefore.aiCardsValueInHand;
            int passiveActiveAbilitiesDelta = GetPassiveActiveAbilitiesDelta();
            // Abilities from earlier turns that also act in the active pass are subtracted, so
            // their changes this turn are not credited to the tried card.
            int num7 = num4 - num5 - powerPoints + num3 - num6 - passiveActiveAbilitiesDelta;
            num += num7;
            int extraGainFromSpecialConditions = GetExtraGainFromSpecialConditions();
            num += extraGainFromSpecialConditions;
            int num8 = GetExtraGainForCards_AfterSimulation(simulationCardToTestOn, num);
            num += num8;
            RWDebug.GameStory(simulationCardToTestOn, simulationCardToTestOn, "Simulation for ( " + simulationCardToTestOn.Name + " ) GetCardToPlay gain: " + num + " (  aiGain_ " + num4 + " humanGain_ " + num5 + " aiCardsInHandGain_ " + num3 + " humanCardsInHandGain_ " + num6 + " aiPowerPoints_ " + powerPoints2 + " humanPowerPoints_ " + powerPoints3 + " cardCurrentPowerPoints_ " + powerPoints + " aiPowerPointsBefore " + _cardToPlaySimulationInfoBefore.aiPowerPoints + " humanPowerPointsBefore " + _cardToPlaySimulationInfoBefore.humanPowerPoints + " aiCardsValueInHandBefore " + _cardToPlaySimulationInfoBefore.aiCardsValueInHand + " humanCardsValueInHandBefore " + _cardToPlaySimulationInfoBefore.humanCardsValueInHand + " extraGainForCards_BeforeSimulation_ " + num2 + " extraGainFromSpecialConditions_ " + extraGainFromSpecialConditions + " extraGainForCards_AfterSimulation_ " + num8 + " )");
            return num;
        }

        /// <summary>
        /// Only card 94 has a before-bonus: -1 when the AI graveyard has no Agility card that died
        /// in the previous round.
        /// </summary>
        private static int GetExtraGainForCards_BeforeSimulation(IGameCard card_)
        {
            int iD = card_.ID;
            if (iD != 94)
            {
                return 0;
            }
            List<IGameCard> list = OwnerTools.GetGraveyard(AI).Cards.FindAll((IGameCard iCard_) => iCard_.MyAffiliation == Card.Affiliation.Agility && iCard_.DiedInRound == GManager.CurrentRound - 1);
            if (list.Count == 0)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Per-card adjustments made after scoring. Returning -currentGain_ brings the total to
        /// exactly 0, which cannot win the strictly-greater test in GetCardToPlay. Example: card
        /// 110 scoring 6 gets -6 and ends at 0. Card 2008 in round 1 ends at -1, which also keeps
        /// it out of the non-negative fallback list.
        /// </summary>
        private static int GetExtraGainForCards_AfterSimulation(IGameCard card_, int currentGain_)
        {
            switch (card_.ID)
            {
            case 6:
                return 1;
            case 69:
                if (OwnerTools.GetHand(Human).Cards.Exists(GameCardFunctions.GetIsSpell))
                {
                    return 1;
                }
                break;
            case 110:
                if (currentGain_ < 8)
                {
                    return -currentGain_;
                }
                break;
            case 111:
                if (GManager.CurrentTurn < 10 && currentGain_ < 5)
                {
                    return -currentGain_;
                }
                break;
            case 129:
                if (currentGain_ < 4)
                {
                    return -currentGain_;
                }
                break;
            case 124:
                if (currentGain_ < 4)
                {
                    return -currentGain_;
                }
                break;
            case 171:
                if (OwnerTools.GetHand(AI).Cards.Exists((IGameCard dCard_) => dCard_.ID == 117))
                {
                    return 4;
                }
                break;
            case 168:
                if (OwnerTools.GetHand(AI).Cards.Exists((IGameCard dCard_) => dCard_.ID == 117))
                {
                    return 2;
                }
                break;
            // Zeroed when the ability it applied includes a change from ability params id 161, or
            // before turn 7 when the score is below 10.
            case 172:
            case 35:
            {
                AppliedAbility abilityAppliedBy = AppliedAbility.GetAbilityAppliedBy(card_);
                if (abilityAppliedBy != null)
                {
                    AppliedAbility.ActiveChange activeChange = abilityAppliedBy.ActiveChanges.Find((AppliedAbility.ActiveChange dChange_) => dChange_.fromParams != null && dChange_.fromParams.abilityParams != null && dChange_.fromParams.abilityParams.id == 161);
                    if (activeChange != null)
                    {
                        return -currentGain_;
                    }
                }
                if (GManager.CurrentTurn < 7 && currentGain_ < 10)
                {
                    return -currentGain_;
                }
                break;
            }
            case 107:
                if (GManager.CurrentTurn < 7 && currentGain_ < 5)
                {
                    return -currentGain_;
                }
                break;
            case 2029:
                if (GManager.CurrentTurn < 4 && currentGain_ < 4)
                {
                    return -currentGain_;
                }
                break;
            case 2008:
                if (GManager.CurrentRound == 1)
                {
                    return -currentGain_ - 1;
                }
                break;
            case 146:
                return 1;
            case 148:
                return 1;
            case 141:
                if (UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Human)).Exists((IGameCard dCard_) => dCard_.ID == 147) || GameManagerFunctions.GetAllCardsOnTheBattleFields(GManager).Exists((IGameCard dCard_) => dCard_.ID == 19))
                {
                    List<IGameCard> list = UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(AI)).FindAll((IGameCard dCard_) => GameCardFunctions.GetCanBeAffectedBy(dCard_, card_) && dCard_.ID != 19);
                    if (list.Count > 0)
                    {
                        return 2;
                    }
                }
                break;
            case 154:
                if (GManager.CurrentTurn < 10 && currentGain_ < 6)
                {
                    return -currentGain_;
                }
                break;
            case 178:
                if (GManager.CurrentTurn < 7 && currentGain_ < 15)
                {
                    return -currentGain_;
                }
                break;
            // A card 39 scoring exactly 0 is lifted to 1, so it can still beat the 0 start in
            // GetCardToPlay.
            case 39:
                if (currentGain_ == 0)
                {
                    return 1;
                }
                break;
            }
            return 0;
        }

        /// <summary>
        /// Looks only at the first TouchOfImortality registration, and only if the card that
        /// registered it was played this turn. A non-passive source adds the target's default power
        /// when the AI owns it and subtracts it otherwise; a passive source costs 1. Every missing
        /// link logs an error and adds nothing.
        /// </summary>
        private static int GetExtraGainFromSpecialConditions()
        {
            int num = 0;
            Ability.RoundRegisteredDelegateObject roundRegisteredDelegateObject = Ability.RoundRegisteredDelegateObject.List.Find((Ability.RoundRegisteredDelegateObject dObject_) => dObject_.MyDelegateName == Ability.RegisteredDelegateObject.DelegateName.TouchOfImortality);
            if (roundRegisteredDelegateObject != null)
            {
                IGameCard registeredByCard = roundRegisteredDelegateObject.RegisteredByCard;
                if (registeredByCard == null)
                {
                    RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: byCard_ is null!");
                }
                else
                {
                    IGameCard registeredOnCard = roundRegisteredDelegateObject.RegisteredOnCard;
                    if (registeredOnCard == null)
                    {
                        RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: onCard_ is null!");
                    }
                    else if (registeredByCard.PlayedInTurn == GManager.CurrentTurn)
                    {
                        AppliedAbility abilityAppliedBy = AppliedAbility.GetAbilityAppliedBy(registeredByCard);
                        if (abilityAppliedBy == null)
                        {
                            RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: appliedAbility_ is null!");
                        }
                        else
                        {
                            AppliedAbility.ActiveChange activeChange = abilityAppliedBy.ActiveChanges.Find((AppliedAbility.ActiveChange dChange_) => dChange_.action == Ability.Actions.SetAbility);
                            if (activeChange == null)
                            {
                                RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: change_ is null!");
                            }
                            else if (activeChange.fromParams == null)
                            {
                                RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: change_.fromParams is null!");
                            }
                            else if (activeChange.fromParams.abilityParams == null)
                            {
                                RWDebug.LogError("OpponentAI.GetExtraGainFromSpecialConditions: change_.fromParams.abilityParams is null!");
                            }
                            else if (activeChange.fromParams.abilityParams.influenceMethod != Ability.InfluenceMethod.Passive)
                            {
                                if (registeredOnCard.Player == AI)
                                {
                                    num += registeredOnCard.DefaultParams.powerPoints;
                                }
                                else
                                {
                                    num -= registeredOnCard.DefaultParams.powerPoints;
                                }
                            }
                            else
                            {
                                num--;
                            }
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Sum of GetCardValueInHand over the list; 0 for an empty list.
        /// </summary>
        private static int GetCardsValueInHand(List<IGameCard> cards_)
        {
            int num = 0;
            foreach (IGameCard card_ in cards_)
            {
                num += GetCardValueInHand(card_);
            }
            return num;
        }

        /// <summary>
        /// Default power plus rarity value plus a flat 2 per card; a Unique with default 7 is worth
        /// 7 + 4 + 2 = 13.
        /// </summary>
        private static int GetCardValueInHand(IGameCard card_)
        {
            int num = 0;
            num += card_.DefaultParams.powerPoints;
            num += GetValueOfRarity(card_.MyRarity);
            return num + 2;
        }

        /// <summary>
        /// Mythical 6, Unique 4, Rare 2, Basic 0; any other rarity also counts 0.
        /// </summary>
        private static int GetValueOfRarity(Card.Rarity rarity_)
        {
            int result = 0;
            switch (rarity_)
            {
            case Card.Rarity.Mythical:
                result = 6;
                break;
            case Card.Rarity.Unique:
                result = 4;
                break;
            case Card.Rarity.Rare:
                result = 2;
                break;
            case Card.Rarity.Basic:
                result = 0;
                break;
            }
            return result;
        }

        /// <summary>
        /// Same scoring as the card-to-play trial but without the card-power term, special
        /// conditions or per-card bonuses. The baseline is this call's depth-keyed snapshot, which
        /// is re-applied before each clicked candidate; a missing card logs an error and scores 0.
        /// </summary>
        private static int GetGainFromCardBySimulation_For_GetCardToClick(int byCardUniqueID_, int clickedCardUniqueID_)
        {
            if (_simulationsCounter > MAX_SIMULATIONS_ALLOWED)
            {
                return 0;
            }
            _simulationsCounter++;
            ApplyImageForGetCardToClick();
            IGameCard byUniqueID = GameCard.GetByUniqueID(byCardUniqueID_);
            IGameCard byUniqueID2 = GameCard.GetByUniqueID(clickedCardUniqueID_);
            if (byUniqueID == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToClick: simulationCardFromImage_ is null! No card found with UniqueID: " + byCardUniqueID_ + "!");
                return 0;
            }
            if (byUniqueID2 == null)
            {
                RWDebug.LogError("OpponentAI.GetGainFromCardBySimulation_For_GetCardToClick: clickedCardFromNewImage_ is null! No card found with UniqueID: " + clickedCardUniqueID_ + "!");
                return 0;
            }
            // The click is applied to simulation copies looked up by unique ID after the image is
            // restored.
            GameCardFunctions.ChooseCardImplement(byUniqueID, byUniqueID2);
            GameManager.GetMBForSimulationCoroutines().StartCoroutine(GameManagerFunctions.RefreshEverything(GameManager.SimulationGameManager));
            OpponentAI.SimulationInfo simulationInfo = _cardToClickSimulationInfosBefore[_innerGetCardToClickCounter];
            int powerPoints = OwnerTools.GetPowerPoints(AI);
            int powerPoints2 = OwnerTools.GetPowerPoints(Human);
            int num = powerPoints - simulationInfo.aiPowerPoints;
            int num2 = powerPoints2 - simulationInfo.humanPowerPoints;
            int cardsValueInHand = GetCardsValueInHand(OwnerTools.GetHand(AI).Cards);
            int num3 = cardsValueInHand - simulationInfo.aiCardsValueInHand;
            int num4 = 0;
            bool flag = OwnerTools.GetBPassed(Human) && OwnerTools.GetWins(AI) == 1;
            if (!flag)
            {
                int cardsValueInHand2 = GetCardsValueInHand(OwnerTools.GetHand(Human).Cards);
                num4 = cardsValueInHand2 - simulationInfo.humanCardsValueInHand;
            }
            int passiveActiveAbilitiesDelta = GetPassiveActiveAbilitiesDelta();
            int num5 = num - num2 + num3 - num4 - passiveActiveAbilitiesDelta;
            RWDebug.GameStory(byUniqueID, byUniqueID, "Simulation ( " + byUniqueID.Name + " ) for GetCardToClick gain: " + num5 + " (  aiGain_ " + num + " humanGain_ " + num2 + " aiCardsInHandGain_ " + num3 + " humanCardsInHandGain_ " + num4 + " aiPoints_ " + powerPoints + " humanPoints_ " + powerPoints2 + " aiPowerPointsBefore " + simulationInfo.aiPowerPoints + " humanPowerPointsBefore " + simulationInfo.humanPowerPoints + " )");
            return num5;
        }

        /// <summary>
        /// Sums this turn's and round's changes from abilities activated in an earlier turn that
        /// also work in the active pass: changes on AI cards add their delta and changes on Human
        /// cards subtract it.
        /// </summary>
        private static int GetPassiveActiveAbilitiesDelta()
        {
            int num = 0;
            foreach (AppliedAbility appliedAbility in GManager.AppliedAbilities)
            {
                if (appliedAbility.ActivatedOnTurn != GManager.CurrentTurn && appliedAbility.MyAbility.BWorkInActivePassToo)
                {
                    foreach (AppliedAbility.ActiveChange activeChange in appliedAbility.ActiveChanges)
                    {
                        if (activeChange.occuredInTurn == GManager.CurrentTurn && activeChange.occuredInRound == GManager.CurrentRound)
                        {
                            if (activeChange.GetOnCard().Player == AI)
                            {
                                num += activeChange.GetDelta();
                            }
                            else
                            {
                                num -= activeChange.GetDelta();
                            }
                        }
                    }
                }
            }
            return num;
        }
    }
}
