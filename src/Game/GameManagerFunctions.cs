/*
 * Runs a card match on an IGameManager through extension methods. It covers card creation, pooling
 * and unique-ID bookkeeping, turn and round flow, round and game winners, queued click abilities,
 * shared random numbers, and saving or restoring the whole state as a GameManagerImage. Most
 * methods serve both the AI simulation and the real game, and OpponentAI.InSimulatingMode picks
 * between them: plain card objects and un-awaited coroutines, or MonoBehaviour cards, awaited view
 * coroutines and UI. A round starts with StartNewRound, goes on through StartNewRoundImplement and
 * StartNewTurn, and each turn ends through EndCurrentTurnImplement, which starts another turn or
 * calls EndCurrentRound. Cards are keyed by unique IDs issued from AvailableGameCardUniqueID, and
 * images store cards and card lists by those IDs.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using Multiplayer;

using JSON;

////////////////////////////////////////////
/// General Managers

namespace Game
{   
    public static partial class GameManagerFunctions
    {

        private static Action
           onGameBeginAction,
           onRoundBeginAction_Tmp;

        private static Action<IGameCard>
            onTurnBeginAction_Tmp;

        private static Action
            onPreventedTurnFromEnding_Tmp;

        //////////////////
        private static MonoBehaviour MB
        {
            get
            {
                // Chooses which MonoBehaviour hosts coroutines: the simulation host while the AI
                // simulates, otherwise the real game's host. Every StartCoroutine in these methods
                // runs on whichever host matches the current mode.
                if (OpponentAI.InSimulatingMode)
                    return GameManager.GetMBForSimulationCoroutines();

                return GameManager.GetMBForRealGameCoroutines();
            }
        }

        //////////////////
        public static void AddGameCardToCache(this IGameManager this_, IGameCard card_)
        {
            // A null card is rejected before it takes an ID, so the counter only advances for
            // cards that really get registered.
            if (RWUtils.IsNull(card_, "14 card_"))
                return;

            int uniqueGameCardID = this_.AvailableGameCardUniqueID; //Never change this value once a card is created, as the game history including decks etc are saved via Card UniqueID
            // With AvailableGameCardUniqueID at 5, this card gets 5 and the next card will get 6.
            // The same number is written on the card and used as its AllCardsInGame key, which is
            // what CheckGameCardsUniqueIDsIntegrity later compares.
            this_.AvailableGameCardUniqueID++;
            GameCardFunctions.SetUniqueID(card_, uniqueGameCardID);
            this_.SetGameCardToUniqueID(uniqueGameCardID, card_);

            // Marks the card as belonging to the match before its integrity check runs on the
            // registered card.
            card_.IsPartOfGame = true;

            GameCardFunctions.CheckCardIntegrity(card_);

            if (RWDebug.IsDebug)
                RWDebug.GameStory("A new card was added to cache (AllCardsInGame dictinary). UniqueID: " + card_.GetUniqueID());

        }

        //////////////////
        public static void SetBCurrentPlayerAlreadyMadeAMove(this IGameManager this_, bool bMadeAMove)
        {
            this_.BCurrentPlayerAlreadyMadeAMove = bMadeAMove;
        }

        //////////////////
        public static void SetGameCardToUniqueID(this IGameManager this_, int uniqueID_, IGameCard card_)
        {
            // Indexer assignment adds or overwrites, so a second card registered under an existing
            // ID replaces the first without notice; ApplyImage uses ContainsKey and Add instead so
            // it can report duplicates.
            this_.AllCardsInGame[uniqueID_] = card_;
        }

        //////////////////
        public static void AddOneTimeActionToOnPreventedTurnFromEnding(this IGameManager this_, Action action_)
        {
            if (RWUtils.IsNull(action_, "35 action_"))
                return;

            // The wrapper starts as an empty delegate and then gets the real body. Because the
            // lambda captures the variable action__ itself, it can unsubscribe exactly the
            // delegate that was added, so action_ runs on the next OnPreventedTurnFromEnding only.
            Action action__ = new Action(() => { });
            action__ += () => {
                if (action_ != null)
                    action_();

                this_.OnPreventedTurnFromEnding -= action__;
            };

            this_.OnPreventedTurnFromEnding += action__;
        }

        //////////////////
        public static void RemoveOptionCards(this IGameManager this_)
        {
            // With no option cards shown there is nothing to remove, and the middle-grid
            // re-centering below is skipped as well.
            if (this_.OptionCards.Count == 0)
                return;

            // Iterates over a copy because the loop removes each card from OptionCards, and
            // removing from a List while enumerating it would throw InvalidOperationException.
            List<IGameCard> cardsToBeRemoved_ = new List<IGameCard>();
            cardsToBeRemoved_.AddRange(this_.OptionCards);

            foreach (IGameCard card_ in cardsToBeRemoved_)
            {
                card_.IsAvailableOptionCard = false;
                // Per card: the option flag is cleared, the card leaves the middle-grid lists, is
                // reset, leaves OptionCards and is pooled. SendToPool also detaches it from its
                // drop zone and adds it to CardsPool at most once.
                GameCardFunctions.RemoveFromMiddleGridsLists(card_);
                GameCardFunctions.ResetCard(card_, true, true, true);
                this_.OptionCards.Remove(card_);
                this_.SendToPool(card_);

                // Only real cards have a scene object. It is reparented under the game instance,
                // moved out of view, hidden, stripped of ability effects and removed from the
                // enlarged-card camera.
                if (!OpponentAI.InSimulatingMode)
                {
                    GameCard realGameCard = (GameCard)card_;
                    realGameCard.SetParent(GameManager.GetRealGameInstance().GetTransform());
                    realGameCard.GetTransform().position = Constants.OUT_OF_VIEW;
                    realGameCard.SetCardActive(false);
                    realGameCard.DestroyEffectsByAbilitiesOnMe();
                    EnlargedCardCamera.RemoveGameObject(realGameCard.gameObject);
                }

                if (RWDebug.IsDebug)
                    card_.HistoryForDebugging.Add("Removed as option card");
            }

            // Re-centers the visible middle grid once, after every option card has left it.
            if (!OpponentAI.InSimulatingMode)
            {
                GameMiddleGrid realMiddleGrid = GameManager.GetRealGameMiddleGrid();
                if (RWUtils.IsValid(realMiddleGrid, "91 grid_"))
                    RWUtils.SnapCenter(realMiddleGrid.Grid);
            }
        }

        //////////////////
        public static void SendToPool(this IGameManager this_, IGameCard card_)
        {

            // Detaches the card from its drop zone and the middle grid first, so a pooled card is
            // no longer listed in either.
            GameCardFunctions.RemoveFromCurrentDropZone(card_);
            GameCardFunctions.RemoveFromMiddleGridsLists(card_);

            if (!OpponentAI.InSimulatingMode)
            {
                GameCard realGameCard = (GameCard)card_;
                realGameCard.SetCardActive(false);
                realGameCard.DestroyEffectsByAbilitiesOnMe();
                realGameCard.transform.position = Constants.OUT_OF_VIEW;

                if (RWDebug.IsDebug)
                    RWDebug.GameStory("Sent GameCard to pool! " + GameCardFunctions.GetHistoryForDebuggingLog(card_));
            }

            // Reached in both modes; only the hiding above is real-game only.
            this_.AddToPoolList(card_);
        }

        //////////////////
        public static void AddToPoolList(this IGameManager this_, IGameCard card_)
        {
            // The membership check keeps the pool free of duplicates when the same card is pooled
            // more than once.
            if (!this_.CardsPool.Contains(card_))
                this_.CardsPool.Add(card_);
        }

        //////////////////
        public static void ApplyImage(this IGameManager this_, GameManagerImage image_)
        {
            // A null image is logged and ignored, and the current state stays untouched.
            if (image_ == null)
            {
                RWDebug.LogError("GameManaerFuncitons.ApplyImage was called with a Null image!");
                return;
            }

            // Reset runs first. It empties applied abilities, registered delegates,
            // AllCardsInGame, every drop zone's cards, the middle grid and both boards, so the
            // image is applied onto empty containers.
            this_.Reset();

            /////Applied Abilities related
            this_.AvailableAppliedAbilityUniqueID = image_.AvailableAppliedAbilityUniqueID;
            // Applied abilities and the global and round delegate registries are restored from the
            // image together with the counter that numbers applied abilities.
            this_.AppliedAbilities = RWUtils.GetCopies(image_.AppliedAbilities);

            this_.GlobalRegisteredDelegateObjects = RWUtils.GetCopies(image_.GlobalRegisteredObjects);
            this_.RoundRegisteredDelegateObjects = RWUtils.GetCopies(image_.RoundRegisteredObjects);
            /////

            foreach (GameCardImage gameCardImage in image_.AllCardsInGame.Values)
            {
                // Each card image is rebuilt on a new instance and registered under the unique ID
                // stored in the image, not under a newly issued one. This keeps IDs saved in
                // history and in the lists below valid.
                int gameCardUniqueID = gameCardImage.UniqueID;
                IGameCard newGameCard = this_.GetGameCardInstanceForImageApplying();
                GameCardFunctions.ApplyImage(newGameCard, gameCardImage);

                // On a duplicate ID the error is logged and the later card is not registered; the
                // first one stays.
                if (this_.AllCardsInGame.ContainsKey(gameCardUniqueID))
                    RWDebug.LogError("uniqueID_ : " + gameCardUniqueID + " is already inside the AllCardsInGame dictionary!");
                else
                    this_.AllCardsInGame.Add(gameCardUniqueID, newGameCard);
            }

            // Passing false suppresses the JSON dump on a key mismatch; each card's own integrity
            // is still checked.
            this_.CheckGameCardsUniqueIDsIntegrity(false);

            foreach (KeyValuePair<int, DropZoneImage> dropZonesKV in image_.DropZones)
            {
                // Drop zones are not created here. Each key in the image must match a drop zone
                // already in AllDropZonesInGame, and that zone's state is overwritten from its
                // image.
                DropZoneFunctions.ApplyImage(this_.AllDropZonesInGame[dropZonesKV.Key], dropZonesKV.Value);
            }

            foreach (KeyValuePair<int, BattleFieldSectionImage> battleFieldSection in image_.BattleFieldSection)
            {
                // Battle-field section state is applied as a second layer, only to drop zones that
                // report being a battle-field section.
                if (this_.AllDropZonesInGame[battleFieldSection.Key].GetIsBattleFieldSection())
                    BattleFieldSectionFunctions.ApplyImage(this_.AllDropZonesInGame[battleFieldSection.Key] as IBattleFieldSection, battleFieldSection.Value);
            }

            UserBoardFunctions.ApplyImage(this_.GetUserBoard(UserObject.Owner.Player1), image_.Player1board);
            UserBoardFunctions.ApplyImage(this_.GetUserBoard(UserObject.Owner.Player2), image_.Player2board);
            this_.PendingClickingAbilities = RWUtils.GetCopies(image_.PendingClickingAbilities);
            this_.LastPlayerPassed = image_.LastPlayerPassed;
            this_.Player1RoundsPoints = image_.Player1RoundsPoints;
            this_.Player2RoundsPoints = image_.Player2RoundsPoints;
            // A new list is built, so later changes to this turn's clicked IDs don't alter the
            // image's list.
            this_.CurrentTurnClickedCardsUniqueIDs = new List<int>(image_.CurrentTurnClickedCardsUniqueIDs);

            // Restores which side this client plays; this decides below whether the Player 2
            // layout is loaded.
            RWNetworkManager.SetMyPlayer(image_.MyPlayer);

            // Middle grid, option cards and pool are stored as unique IDs and turned back into
            // card objects here, after every card from the image has been registered above.
            this_.MiddleGrid.Cards = RWUtils.GetIGameCardsFromUniqueIDs(image_.MiddleGridCardsUniqueIDs);
            this_.OptionCards = RWUtils.GetIGameCardsFromUniqueIDs(image_.OptionCardsUniqueIDs);
            this_.CardsPool = RWUtils.GetIGameCardsFromUniqueIDs(image_.CardsPoolUniqueIDs);

            // Restoring the counter keeps new cards from reusing an ID that a restored card
            // already holds.
            this_.AvailableGameCardUniqueID = image_.AvailableGameCardUniqueID;
            this_.BCurrentPlayerAlreadyMadeAMove = image_.BCurrentPlayerAlreadyMadeAMove;
            this_.BGameHasEnded = image_.BGameHasEnded;
            this_.CurrentTurn = image_.CurrentTurn;
            this_.BGameHasBegan = image_.BGameHasBegan;
            this_.CurrentRound = image_.CurrentRound;
            this_.IsFirst = image_.IsFirst;
            this_.CoinTossingWinner = image_.CoinTossingWinner;
            // Turn owners are set through the setters, and CoinTossingWinner comes straight from
            // the image, so SetFirstTurnPlayer is not needed.
            this_.SetCurrentPlayerTurn(image_.CurrentPlayerTurn);
            this_.SetPreviousPlayerTurn(image_.PreviousPlayerTurn);

            if (!OpponentAI.InSimulatingMode)
            {
                // Real game only: the manager is cast to the GameManager MonoBehaviour, and its
                // refresh after applying is delayed 0.1 seconds through the timer.
                GameManager gMB = (GameManager)this_;

                GameManager.GMSetTimer(gMB.RefreshAfterApplyingGameImage, 0.1f);

                foreach (UserObject.Owner playerNumber in RWUtils.GetPlayers())
                    OwnerTools.GetHandMB(playerNumber).HandGrid.SetProperHeigt();

                // When this client is Player 2, positions are loaded and the hand grids are
                // rotated. One second later each active hero is parented to its socket, given zero
                // local position and reparented to the socket's parent, which leaves it at the
                // socket's position.
                if (image_.MyPlayer == UserObject.Owner.Player2)
                {
                    GameManager.LoadPlayer2Positions();

                    foreach (UserObject.Owner playerNumber in RWUtils.GetPlayers())
                        OwnerTools.GetHandMB(playerNumber).HandGrid.Rotate();

                    GameManager.GMSetTimer(() =>
                    {
                        foreach (UserObject.Owner playerNumber in RWUtils.GetPlayers())
                        {
                            UserActiveHero userActiveHero = (UserActiveHero)playerNumber.GetActiveHero();
                            userActiveHero.transform.SetParent(ActiveHeroSocket.Get(playerNumber).transform);
                            userActiveHero.transform.localPosition = Vector3.zero;
                            userActiveHero.transform.SetParent(ActiveHeroSocket.Get(playerNumber).transform.parent);
                        }

                    }, 1);
                }

                // Sections and match history are cleared so the history can be rebuilt from the
                // battlefields below.
                BattleFieldSection.ResetForNewRound();

                MatchHistoryPiece.ResetForNewRound();
                List<IGameCard> allCardsInBattleFields = this_.GetAllCardsOnTheBattleFields();
                // Rebuilds match history in play order. With 3 cards on the battlefields, i runs
                // from 0 to 3 and each step adds the first card whose PlayedInTurn equals i. A
                // step with no match is skipped because the Unity object test fails on null, and
                // cards with PlayedInTurn above the card count are not added.
                for (int i = 0; i < allCardsInBattleFields.Count + 1; i++)
                {
                    GameCard cardByPlayedInTurnOrder = (GameCard)allCardsInBattleFields.Find(dCard_ => dCard_.PlayedInTurn == i);
                    if (cardByPlayedInTurnOrder)
                        MatchHistoryPiece.Create(cardByPlayedInTurnOrder);

                }

                foreach (UserObject.Owner iPlayer_ in RWUtils.GetPlayers())
                {
                    // Each player's active hero is initiated with the first registered card owned
                    // by that player for which GetIsHero is true.
                    iPlayer_.GetActiveHero().Initiate(RWUtils.Find(this_.AllCardsInGame, dCard_ => dCard_.Player == iPlayer_ && GameCardFunctions.GetIsHero(dCard_)));
                }
            }
        }

        //////////////////
        public static GameManagerImage GetImage(this IGameManager this_)
        {
            // Builds a snapshot that ApplyImage can restore. Scalar state is copied by value, card
            // collections are stored as unique-ID lists, and cards, drop zones and battle-field
            // sections are stored as their own images.
            GameManagerImage img_ = new GameManagerImage();
            img_.PendingClickingAbilities = RWUtils.GetCopies(this_.PendingClickingAbilities);
            img_.LastPlayerPassed = this_.LastPlayerPassed;
            img_.Player1RoundsPoints = this_.Player1RoundsPoints;
            img_.Player2RoundsPoints = this_.Player2RoundsPoints;
            img_.OptionCardsUniqueIDs = RWUtils.GetUniqueIDs(this_.OptionCards);
            img_.CardsPoolUniqueIDs = RWUtils.GetUniqueIDs(this_.CardsPool);
            img_.AvailableGameCardUniqueID = this_.AvailableGameCardUniqueID;
            img_.BCurrentPlayerAlreadyMadeAMove = this_.BCurrentPlayerAlreadyMadeAMove;
            img_.BGameHasEnded = this_.BGameHasEnded;
            img_.CurrentTurn = this_.CurrentTurn;
            img_.BGameHasBegan = this_.BGameHasBegan;
            img_.CurrentRound = this_.CurrentRound;
            img_.IsFirst = this_.IsFirst;
            img_.CoinTossingWinner = this_.CoinTossingWinner;
            img_.CurrentPlayerTurn = this_.CurrentPlayerTurn;
            img_.PreviousPlayerTurn = this_.PreviousPlayerTurn;
            img_.CurrentTurnClickedCardsUniqueIDs = new List<int>(this_.CurrentTurnClickedCardsUniqueIDs);
            // Stores this client's side so ApplyImage can restore it and choose the Player 2
            // layout.
            img_.MyPlayer = RWNetworkManager.GetMyPlayer();
            img_.AvailableAppliedAbilityUniqueID = this_.AvailableAppliedAbilityUniqueID;
            img_.AppliedAbilities = RWUtils.GetCopies(this_.AppliedAbilities);

            img_.GlobalRegisteredObjects = RWUtils.GetCopies(this_.GlobalRegisteredDelegateObjects);
            img_.RoundRegisteredObjects = RWUtils.GetCopies(this_.RoundRegisteredDelegateObjects);

            img_.Player1board = UserObject.Owner.Player1.GetBoard().GetImage();
            img_.Player2board = UserObject.Owner.Player2.GetBoard().GetImage();

            img_.MiddleGridCardsUniqueIDs = RWUtils.GetCardsUniqueIDs(this_.MiddleGrid.Cards);

            // Checks integrity before cards are imaged. Any key and ID mismatch is logged, with
            // the JSON dump in debug, but the image is still produced.
            this_.CheckGameCardsUniqueIDsIntegrity();

            img_.AllCardsInGame = RWUtils.GetImages(this_.AllCardsInGame);
            img_.DropZones = RWUtils.GetImages(this_.AllDropZonesInGame);
            // Battle-field section images use the same keys as AllDropZonesInGame. They are stored
            // alongside the plain drop-zone images, and only for zones that report being a
            // section.
            img_.BattleFieldSection = new Dictionary<int, BattleFieldSectionImage>();
            foreach (KeyValuePair<int, IDropZone> dropZonePair in this_.AllDropZonesInGame)
            {
                if (dropZonePair.Value.GetIsBattleFieldSection())
                    img_.BattleFieldSection[dropZonePair.Key] = (dropZonePair.Value as IBattleFieldSection).GetImage();
            }
    
            return img_;
        
        }

        //////////////////
        public static IGameCard GetNoMBGameCardForRealGameInstance(this IGameManager this_)
        {

            // Creates a card without a scene object: a simulation card while simulating, otherwise
            // a non-MonoBehaviour card. It is registered with a fresh unique ID, and no pooled
            // card is reused.
            IGameCard newCard_ = null;

            if (OpponentAI.InSimulatingMode)
                newCard_ = new GameCardSM();
            else
                newCard_ = new NoMBGameCard();
            
            this_.AddGameCardToCache(newCard_);

            return newCard_;
        }

        //////////////////
        public static GameCard GetNewRealGameCardInstance(this IGameManager this_)
        {
            // Each prerequisite is checked in turn: game-manager host, storage instance, card
            // prefab, spawned object and GameCard component. The method returns null at the first
            // one that is missing.
            if (RWUtils.IsNull(RWUtils.GManagerMB, "1"))
                return null;

            if (RWUtils.IsNull(StorageGame.Instance, "2"))
                return null;

            if (RWUtils.IsNull(StorageGame.Instance.prefab_gameCard, "3"))
                return null;

            // NGUITools.AddChild instantiates the prefab under the spawning parent. The card is
            // not registered in AllCardsInGame here; GetGameCardInstance does that for new cards.
            GameObject go_ = NGUITools.AddChild(RWUtils.GManagerMB.SpawningCardParent, StorageGame.Instance.prefab_gameCard);

            if (RWUtils.IsNull(go_, "4"))
                return null;

            GameCard cardMB_ = go_.GetComponent<GameCard>();
            if (RWUtils.IsNull(cardMB_, "5"))
                return null;

            return cardMB_;
        }

        //////////////////
        public static IGameCard GetGameCardInstanceForImageApplying(this IGameManager this_)
        {
            IGameCard card_ = null;
            card_ = this_.GetCardFromPool();

            // Returns a simulation card while simulating and otherwise a newly spawned real card.
            // The card is not registered here, because ApplyImage registers it under the ID stored
            // in the image.
            if (OpponentAI.InSimulatingMode)
            {
                card_ = new GameCardSM();
            }
            else
            {
                card_ = this_.GetNewRealGameCardInstance();
            }

            return card_;
        }

        //////////////////
        public static IGameCard GetGameCardInstance(this IGameManager this_)
        {
            IGameCard card_ = null;
            // Prefers a pooled card, which keeps the unique ID it already has. Only a newly
            // created card gets a fresh ID through AddGameCardToCache.
            card_ = this_.GetCardFromPool();

            if(card_ == null)
            {
                if (OpponentAI.InSimulatingMode)
                {
                    card_ = new GameCardSM();
                }
                else
                {
                    card_ = this_.GetNewRealGameCardInstance();
                }

                this_.AddGameCardToCache(card_);
            }

            return card_;
        }

        //////////////////
        public static IGameCard GetCardFromPool(this IGameManager this_)
        {
            // In an online real game this always returns null, so callers create new cards;
            // simulations and offline games reuse pooled ones.
            if (GameManager.BOnlineMode && !OpponentAI.InSimulatingMode)
                return null;

            if (this_.CardsPool.Count == 0)
                return null;

            // Takes from the front of the pool, so cards are reused in the order they were pooled.
            IGameCard card_ = this_.CardsPool[0];
            GameCardFunctions.CheckCardIntegrity(card_);
            this_.CardsPool.Remove(card_);

			if (RWDebug.IsDebug && !OpponentAI.InSimulatingMode)
                RWDebug.GameStory("Got GameCard from pool! " + GameCardFunctions.GetHistoryForDebuggingLog(card_));

            return card_;
        }

        //////////////////
        public static void OnTurnBegin(this IGameManager this_)
        {
            // A simulation runs the turn-begin logic directly. The real game runs its view
            // coroutine on the host and notifies the tutorial. A manager that is neither is logged
            // as an error and falls back to the direct path.
            if (OpponentAI.InSimulatingMode)
            {
                OnTurnBeginImplement(this_);
            }
            else if (this_ is GameManager)
            {
                MB.StartCoroutine(((GameManager)this_).OnTurnBeginView());

                if (TutorialManager.InTutorialMode)
                    TutorialManager.OnTurnBeginHandler();
            }
            else
            {
                RWDebug.LogError("GameManager is not MonoBehavior outside of the AI simulation!");
                OnTurnBeginImplement(this_);
            }    
        }

        //////////////////
        public static void CreateCards(this IGameManager this_)
        {
            foreach (UserObject.Owner playerNumber in RWUtils.GetPlayers())
            {
                // Each side's cards come from the matching deck in the server match data.
                Deck deck_ = playerNumber == RWUtils.P1 ? GameManager.serverMatchData.Player1.Deck : GameManager.serverMatchData.Player2.Deck;

                bool bAddedHeroCard = false;

                foreach (int cardID_ in deck_.CardsIDs)
                {
                    // Every deck card is created with drop zone ID -3 and without smoothing toward
                    // a destination grid.
                    GameCard.SetDropZoneParams setDropZoneParams = new GameCard.SetDropZoneParams { dropZoneID = -3, bSmoothDestinationGrid = false };

                    IGameCard card_ = GameCard.Create(cardID_, playerNumber, setDropZoneParams, null, null, true);

                    // Records whether the deck's card list already held the hero.
                    if (card_.GetIsHero())
                        bAddedHeroCard = true;
                }

                // If the list held no hero card, the hero is created separately from the deck's
                // HeroID, so each player ends up with a hero card either way.
                if (!bAddedHeroCard)
                {
                    GameCard.SetDropZoneParams setDropZoneParams = new GameCard.SetDropZoneParams { dropZoneID = -3, bSmoothDestinationGrid = false };
                    GameCard.Create(deck_.HeroID, playerNumber, setDropZoneParams, null, null, false);
                }

            }

            if(TutorialManager.InTutorialMode)
                TutorialManager.CreateCardsHandler();
        }

        //////////////////
        public static UserObject.Owner GetOpponentOf(this IGameManager this_, UserObject.Owner owner_)
        {
            // Enum value 0 maps to 1 and any other value maps to 0; the manager instance is not
            // used.
            return (UserObject.Owner)(((int)owner_ == 0) ? 1 : 0);
        }

        //////////////////
        public static void EnableClickAbilities(this IGameManager this_, IGameCard byCard_, bool bForConcatenatedOptionCardsPicking_)
        {
            RWDebug.Log("EnableClickAbilities");

            // For concatenated option-card picking, a default ClickPermissions replaces the card's
            // own. The request is queued, and GetBWaitForPlayerClick stays true while the queue is
            // not empty.
            GameManager.ClickAbilitiesParams clickAbilitiesParams = new GameManager.ClickAbilitiesParams { byCardUniqueID = byCard_.GetUniqueID(), clickPermissions = (bForConcatenatedOptionCardsPicking_ ? new Ability.ClickPermissions() : byCard_.MyAbility.MyClickPermissions) };
            this_.PendingClickingAbilities.Add(clickAbilitiesParams); 

            if (!OpponentAI.InSimulatingMode)
            {
                // Real game: interaction permissions, section glow and visual effects are
                // refreshed so the new click targets show.
                GameCard.RefreshInteractionPermissions();
                BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
                GameManager.GetRealGameInstance().RefreshVisualEffects(false);

                // For this client's card that doesn't play its ability automatically, the card is
                // locked from interaction while a target is chosen. The targeting arrow is shown
                // unless this is option-card picking or AI versus AI.
                if (!byCard_.BPlayAbilityAutomatically && byCard_.GetIsMine())
                {

                    byCard_.BPreventInteraction = true;

                    if (!bForConcatenatedOptionCardsPicking_ && !SingleplayerGameManager.BAIvsAI)
                        GameManager.GetRealGameInstance().ShowChoosingTargetArrowIfNeededForClickAbility((GameCard)byCard_);
                }
            }
        }

        //////////////////
        public static IEnumerator EndCurrentTurn(this IGameManager this_)
        {
            if (RWDebug.IsDebug) RWDebug.Log("GameManagerFunctions.EndCurrentTurn");
            if (RWDebug.IsDebug) RWDebug.GameStory("End Turn " + this_.CurrentTurn);

            // While simulating, the implementation is only started and this coroutine finishes at
            // once. In the real game the end-turn view coroutine is awaited.
            if (OpponentAI.InSimulatingMode)
                MB.StartCoroutine(EndCurrentTurnImplement(this_));
            else
                yield return MB.StartCoroutine(GameManager.GetRealGameInstance().EndCurrentTurnView());
        }

        //////////////////
        public static bool GetBWaitForPlayerClick(this IGameManager this_)
        {
            // True while at least one click request is queued.
            return this_.PendingClickingAbilities.Count > 0;
        }

        //////////////////
        public static GameManager.ClickAbilitiesParams GetClickAbilityParams(this IGameManager this_)
        {
            // Returns the oldest queued click request without removing it; an empty queue logs an
            // error and returns null.
            if (this_.PendingClickingAbilities.Count == 0)
            {
                RWDebug.LogError("GameManagerFunctions.GetClickAbilityParams: this_.PendingClickingAbilities.Count = 0");
                return null;
            }

            return this_.PendingClickingAbilities[0];
        }

        //////////////////
        public static IEnumerator EndCurrentTurnImplement(this IGameManager this_)
        {
            if (RWDebug.IsDebug) RWDebug.Log("GameManagerFunctions.EndCurrentTurnImplement");

            // Turn-end listeners run before power points and ability influences are refreshed.
            if (this_.OnTurnEndAction != null)
                this_.OnTurnEndAction();

            if(TutorialManager.InTutorialMode)
                TutorialManager.EndCurrentTurnTurnHandler();

            // The refresh is awaited in the real game and only started in simulation; the board's
            // restrictions are reset after it.
            if (OpponentAI.InSimulatingMode)
                MB.StartCoroutine(this_.RefreshEverything());
            else
                yield return MB.StartCoroutine(this_.RefreshEverything());

            IUserBoard current_ = this_.CurrentPlayerTurn.GetBoard();
            IUserBoard other_ = this_.CurrentPlayerTurn.GetOpponent().GetBoard();

            // Stops the current player's turn timer; timers are only touched in the real game.
            if (!OpponentAI.InSimulatingMode)
                this_.CurrentPlayerTurn.GetGameTimer().StopTimer();

            //Executed here, to make sure the power points total of the turn has been recalculated fully
            UserBoardFunctions.ResetRestrictions(current_);

            // Marks a turn change as in progress; StartNewTurnCoroutine sets the flag again when
            // the next turn starts.
            this_.BTurnChangingInProgress = true;

            ///////////Dubuging related
            if (!OpponentAI.InSimulatingMode && GameManager.BDebuggingMode)
                GameManager.GetRealGameInstance().DealWithDebuggingForEndCurrentTurn(current_.ForcedTurnsCounter != 0, other_.BPlayerPressedPass);
            ///////////////////////////////

            if(TutorialManager.InTutorialMode)
                TutorialManager.OnTurnEndHandler();

            // The checks run in this order. If both players passed, the round ends. If only the
            // opponent passed, the current player takes another turn. If only the current player
            // passed, or no forced turns are left, the turn switches. A non-zero forced counter
            // with cards to play keeps the turn with the current player. With nothing to play, the
            // round ends.
            if (other_.BPlayerPressedPass)
            {
                if (current_.BPlayerPressedPass)
                {
                    // Round-registered delegates get their round-end call first. The real game
                    // then waits two seconds before EndCurrentRound; a simulation ends the round
                    // at once.
                    Ability.RoundRegisteredDelegateObject.OnRoundEnd();

                    if (OpponentAI.InSimulatingMode)
                        this_.EndCurrentRound();
                    else
                        GameManager.GMSetTimer(() => {
                            this_.EndCurrentRound();
                        }, 2f);

                    yield break;
                }

                // Setting previous equal to current is how InitiatePassButtonForNewTurn recognises
                // that the same player continues.
                this_.SetPreviousPlayerTurn(this_.CurrentPlayerTurn);
                this_.StartNewTurn();
                yield break;
            }

            if (current_.BPlayerPressedPass)
            {
                // SwitchOwnerTurn records the current player as previous before handing the turn
                // over.
                this_.SwitchOwnerTurn();
                this_.StartNewTurn();
                yield break;
            }

            if (current_.ForcedTurnsCounter == 0)
            {
                this_.SwitchOwnerTurn();
                this_.StartNewTurn();
                yield break;
            }

            // Example: with ForcedTurnsCounter at 2 and cards left to play, the player gets
            // another turn with the counter at 1, then another with it at 0, and after that the
            // turn switches.
            if (this_.GetBCurrentTurnPlayerHasCardsToPlay())
            {
                if (current_.ForcedTurnsCounter > 0)
                    current_.ForcedTurnsCounter -= 1;
                this_.SetPreviousPlayerTurn(this_.CurrentPlayerTurn);
                this_.StartNewTurn();
            }
            else
            {
                // Forced turns remain but nothing can be played, so the round ends directly,
                // without the two-second delay or the round-end delegate call used when both
                // players passed.
                this_.EndCurrentRound();
            }
        }

        //////////////////
        public static void Reset(this IGameManager this_)
        {
            // A null manager is logged and left alone.
            if (this_ == null)
            {
                RWDebug.LogError("GameManagerFunctions.Reset: this_ is null");
                return;
            }

            /////////Applied Abilities related
            this_.AppliedAbilities.Clear();
            this_.GlobalRegisteredDelegateObjects.Clear();
            this_.RoundRegisteredDelegateObjects.Clear();
            ///////////////////

            foreach (IGameCard card_ in this_.AllCardsInGame.Values)
            {
                // Simulation cards go back to the pool for reuse. Real MonoBehaviour cards have
                // their GameObjects destroyed, and other real cards are simply dropped with the
                // dictionary.
                if (OpponentAI.InSimulatingMode)
                    this_.AddToPoolList(card_);
                else
                {
                    if (card_.IsMB())
                        GameObject.Destroy(((GameCard)card_).gameObject);
                }
            }

            // Cleared after the loop, since changing the dictionary while enumerating its Values
            // would throw.
            this_.AllCardsInGame.Clear();

            // The drop zones stay registered; only their card lists are emptied.
            foreach (IDropZone dropZone_ in this_.AllDropZonesInGame.Values)
            {
                dropZone_.Cards.Clear();
            }

            this_.MiddleGrid.Cards.Clear();
            UserBoardFunctions.Reset(this_.GetUserBoard(UserObject.Owner.Player1));
            UserBoardFunctions.Reset(this_.GetUserBoard(UserObject.Owner.Player2));

        }

        //////////////////
        public static void EndCurrentRound(this IGameManager this_)
        {
            // Real game only: debug story, the rounds-played stat outside the tutorial, and the
            // tutorial handler. The round is then ended in both modes.
            if (!OpponentAI.InSimulatingMode)
            {
                if (RWDebug.IsDebug)
                    RWDebug.GameStory("End Round " + this_.CurrentRound);

                if(!TutorialManager.InTutorialMode)
                    GameManager.IncrementValue(Constants.MatchDataKeys.roundsPlayed.ToString());

                if (TutorialManager.InTutorialMode)
                    TutorialManager.EndRoundHandler();
            }


            this_.EndCurrentRoundImplement();
        }

        //////////////////
        public static void ResetAllCardsForNewRound(this IGameManager this_)
        {
            RWDebug.Log("GameCard::ResetAllCardsForNewRound");

            // Battlefield cards get the per-round reset, and invalid entries are skipped.
            foreach (IGameCard card_ in GetAllCardsOnTheBattleFields(this_))
            {
                if (RWUtils.IsValid(card_, "747 card_"))
				    GameCardFunctions.ResetForNewRound(card_);
            }

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                IGameCard activeHeroCard = playerNumber_.GetActiveHero().HeroCard;
                if (RWUtils.IsValid(activeHeroCard, "757"))
                    GameCardFunctions.ResetCard(activeHeroCard, true, false, true); //Don't want to reset Hero's power or it gets messed up
            }

            // Match history, applied abilities and the global delegate list are cleared for the
            // new round.
            MatchHistoryPiece.ResetForNewRound();
            AppliedAbility.ClearAllAppliedAbilitiesForNewRound();
            Ability.GlobalRegisteredDelegateObject.List.Clear();
        }

        //////////////////
        public static void ResetTempVariables(this IGameManager this_)
        {
            // Clears two per-card flags on every registered card.
            RWUtils.ForEachValue(this_.AllCardsInGame, (IGameCard dCard_) =>
            {
                dCard_.BPlayAbilityAutomatically = false;
                dCard_.BExcludeFromBeenAutoClicked = false;
            });
        }

        //////////////////
        public static void EndCurrentRoundImplement(this IGameManager this_)
        {
            // Round-end listeners run first, and the round winner is recorded before any
            // notification is shown.
            if (this_.OnRoundEndAction != null)
                this_.OnRoundEndAction();

            this_.CurrentTurn = 0; //This line is cruetial, to make deck draw at the beginning of each turn properly. Don't erase
            this_.BRoundChangingInProgress = true;

            // Recorded immediately, so GetShouldGameEnd inside endRound_ sees the updated win
            // counts.
            UserObject.Owner winner_ = this_.SetRoundWinner();

            // endRound_ holds the rest of the round change, so it can run at once or after a
            // notification closes.
            Action endRound_ = delegate ()
            {
                Action gameEndAction_ = delegate ()
                {
                    // In a campaign the act dialogue is shown first, flagged with whether Player 1
                    // won, and the game ends when the dialogue closes.
                    if (GameManager.BInCampaign)
                    {
                        bool bMethodWasPlayer1_ = winner_ == UserObject.Owner.Player1;
                        CampaignInGameDialogueManager.ShowDialogueOfAct(false, () => {
                            this_.EndGame();
                        }, bMethodWasPlayer1_);
                    }
                    else
                        this_.EndGame();
                };

                // After rounds 1 and 2 the game ends only when a player has two wins; after round
                // 3 it always ends. Example: a drawn round 1 gives both players one win, so a
                // Player 1 win in round 2 makes two and ends the game before round 3.
                if (this_.CurrentRound < 3)
                {
                    //If we block the following if statement (and of course don't add a "else", the game will never end
                    if (this_.GetShouldGameEnd())
                    {
                        gameEndAction_();

                        return;
                    }
                    
                    //Reset Middle Grid
                    BattleFieldSection.ResetForNewRound();
                    
                    // Battlefield cards are reset and every active spell card is destroyed before
                    // the next round.
                    this_.ResetAllCardsForNewRound();
                    List<IGameCard> allActiveSpellCards_ = this_.GetAllActiveSpellCards();
                    allActiveSpellCards_.ForEach(dCard_ => dCard_.DestroyMe());
                    
                }
                else
                {
                    gameEndAction_();
                    return;
                }

                // Pass flags are cleared for both players, the real game's board effects are
                // reset, and the next round starts.
                foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
                    UserBoardFunctions.ResetPass(playerNumber_.GetBoard());
                
                if (!OpponentAI.InSimulatingMode)
                    RWUtils.GManagerMB.ResetBoardEffects();

                this_.StartNewRound();
            };

            // With notifications suppressed, or while simulating, the round changes at once.
            // Otherwise a win, lose or draw banner is shown from this client's side, and endRound_
            // runs when it closes.
            if (SingleplayerGameManager.BDontShowNotifications || OpponentAI.InSimulatingMode)  
                endRound_();
            else
            {
                WinLoseDrawRoundNotifierDisplay.Type r_ = WinLoseDrawRoundNotifierDisplay.Type.Draw;
                if (winner_ == RWUtils.Me)
                    r_ = WinLoseDrawRoundNotifierDisplay.Type.Win;
                else if (winner_ == RWUtils.Opponent)
                    r_ = WinLoseDrawRoundNotifierDisplay.Type.Lose;

                if (TutorialManager.InTutorialMode)
                {
                    // The tutorial replaces the banner with a round-win message. After round 1 the
                    // highlight is hidden, and endRound_ runs one second after the message closes.
                    TutorialMessage.Type tutorialMessageType = this_.CurrentRound == 1 ? TutorialMessage.Type.WinRound1 : TutorialMessage.Type.WinRound2;

                    TutorialHighlightBlackRenderer.Show(TutorialHighlightBlackRenderer.State.RoundWins);

                    TutorialMessage.Show(tutorialMessageType, () => {
                        if (this_.CurrentRound == 1)
                            TutorialHighlightBlackRenderer.Hide();

                        RWUtils.SetTimer(1, endRound_);
                    });
                }
                else
                    WinLoseDrawRoundNotifierDisplay.Show(r_, endRound_);
            }
        }

        //////////////////
        public static bool GetShouldGameEnd(this IGameManager this_)
        {

            // Returns true as soon as either board has exactly two wins; the test is equality with
            // 2.
            string debugLogString = "GetShouldGameEnd";
            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                IUserBoard board_ = playerNumber_.GetBoard();

                if (board_.Wins == 2)
                {
                    if (RWDebug.IsDebug)
                    {
                        debugLogString += "\n player_.GetInfoPanel().Wins == 2";
                        debugLogString += "\n return true";
                        RWDebug.LogDevelopementOnly(debugLogString);
                    }
                    return true;
                }
            }


            if (RWDebug.IsDebug)
                debugLogString += "\n return false";

            if (RWDebug.IsDebug)
                RWDebug.LogDevelopementOnly(debugLogString);

            return false;
        }

        //////////////////
        public static UserObject.Owner SetRoundWinner(this IGameManager this_)
        {
            // A drawn round gives a win to both boards; otherwise only the winner's board gets
            // one.
            UserObject.Owner winner_ = this_.GetCurrnetRoundWinner();
            if (winner_ == UserObject.Owner.None)
            {
                UserBoardFunctions.AddWin(RWUtils.P1.GetBoard());
                UserBoardFunctions.AddWin(RWUtils.P2.GetBoard());
            }
            else
                UserBoardFunctions.AddWin(winner_.GetBoard());

            return winner_;
        }

        //////////////////
        public static UserObject.Owner GetCurrnetRoundWinner(this IGameManager this_)
        {
            RWDebug.Log("GetRoundWinner");

            // Real game only: gathers the power points for the end-game results table.
            if (!OpponentAI.InSimulatingMode)
                RWUtils.GManagerMB.GetPowerPointsOfEachPlayerForEndGameResultsTable();

            int p1PowerPoints = 0;
            int p2PowerPoints = 0;

            // Round points are indexed from zero, so in round 2 the totals at index 1 are
            // compared. With CurrentRound at 0 both stay 0 and the round counts as a draw.
            if (this_.CurrentRound > 0)
            {
                p1PowerPoints = this_.Player1RoundsPoints[this_.CurrentRound - 1];
                p2PowerPoints = this_.Player2RoundsPoints[this_.CurrentRound - 1];
            }

            UserObject.Owner winner_ = UserObject.Owner.None;
            // The higher total wins and equal totals leave None. Example: 12 against 9 gives
            // Player 1.
            if (p1PowerPoints != p2PowerPoints)
            {
                if (p1PowerPoints > p2PowerPoints)
                    winner_ = RWUtils.P1;
                else
                    winner_ = RWUtils.P2;
            }



            if (!OpponentAI.InSimulatingMode)
            {
                // Stores the round's points from this client's side, swapping the two values when
                // this client is Player 2.
                if (RWNetworkManager.GetMyPlayer() == UserObject.Owner.Player1)
                {
	                RWUtils.GManagerMB.lastRoundMyplayerPowerPoints = p1PowerPoints;
	                RWUtils.GManagerMB.lastRoundOpponentplayer2PowerPoints = p2PowerPoints;
				}
				else
				{
					RWUtils.GManagerMB.lastRoundMyplayerPowerPoints = p2PowerPoints;
					RWUtils.GManagerMB.lastRoundOpponentplayer2PowerPoints = p1PowerPoints;
				}

                // The score stat grows by this client's points only when this runs on this
                // client's turn and outside the tutorial.
                if (GameManager.GetInterfaceInstance().GetIsMyTurn() && !TutorialManager.InTutorialMode)
                {
	                GameManager.AddToValue(Constants.MatchDataKeys.scorePoints.ToString(), RWUtils.GManagerMB.lastRoundMyplayerPowerPoints);
                }

            }

            return winner_;

        }

        //////////////////
        public static void EndGame(this IGameManager this_)
        {
            // Only the real game has an ending step; nothing happens while simulating.
            if (!OpponentAI.InSimulatingMode)
                RWUtils.GManagerMB.EndGameRealGame();
        }

        //////////////////
        public static void DrawCardsFromDecks(this IGameManager this_, int number_, Action onFinish_ = null)
        {
            // Starts the draw coroutine on the current host and returns at once; pass onFinish_ to
            // continue after drawing.
            MB.StartCoroutine(DrawCardsFromDecksCoroutine(this_, number_, onFinish_));
        }

        //////////////////
        private static IEnumerator DrawCardsFromDecksCoroutine(this IGameManager this_, int number_, Action onFinish_ = null)
        {
            // Players 0 and 1 draw in turn. The real game waits for each draw; the simulation only
            // starts them, so onFinish_ runs without waiting on them.
            for (int i = 0; i < 2; i++)
            {
                UserObject.Owner player_ = (UserObject.Owner)i;
                
                if (OpponentAI.InSimulatingMode)
                    MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(player_.GetDeck(), number_));
                else
                    yield return MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(player_.GetDeck(), number_));
            }

            if (onFinish_ != null)
                onFinish_();
        }

        //////////////////
        public static void StartNewRound(this IGameManager this_)
        {
            if (RWDebug.IsDebug) RWDebug.Log("StartNewRound");
            
		    // The round counter rises before anything else, so handlers and StartNewRoundImplement
		    // see the new round number.
		    this_.CurrentRound++;

			if (RWDebug.IsDebug)
				RWDebug.GameStory("Started Round " + this_.CurrentRound);

            if(TutorialManager.InTutorialMode)
                TutorialManager.StartNewRoundHandler();

            // Power points are reset in every round except tutorial round 1.
            GameCard.RefreshAllForNewTurnCalculation();

            if (TutorialManager.InTutorialMode && this_.CurrentRound == 1) {
            } else {
                this_.ResetPowerPoints();
            }

            // A simulation goes straight into StartNewRoundImplement; the real game runs the
            // round-start view coroutine.
            if (OpponentAI.InSimulatingMode)
                this_.StartNewRoundImplement();
            else
                MB.StartCoroutine(RWUtils.GManagerMB.StartNewRoundView());

        }

        //////////////////
        public static void StartNewRoundImplement(this IGameManager this_)
        {
            // Round-begin listeners run first, including one-time actions from
            // AddOnNextRoundBeginAction, which remove themselves.
            if (this_.OnRoundBeginAction != null)
                this_.OnRoundBeginAction();
			
			
            // Shared tail of both branches: round-registered delegates begin, the round-change
            // flag is cleared and the first turn starts.
            Action roundBeginAction_ = new Action(delegate ()
            {

                Ability.RoundRegisteredDelegateObject.OnRoundBegin();

                this_.BRoundChangingInProgress = false;
                this_.StartNewTurn();
            });



            // The first round of a game fires game-begin, sets the begun and turn-change flags,
            // clears IsFirst and starts without a round draw. The player set by SetFirstTurnPlayer
            // keeps the turn.
            if (this_.IsFirst)
            {
                if (this_.OnGameBeginAction != null)
                    this_.OnGameBeginAction();

                this_.BTurnChangingInProgress = true;
                this_.BGameHasBegan = true;
                this_.IsFirst = false;
                roundBeginAction_();
            }
            else
            {
                // Round 2 opens with the opponent of CoinTossingWinner and round 3 with
                // CoinTossingWinner. Previous is set to the other player so the first turn counts
                // as a change of player, and each deck draws CARDS_TO_DRAW_EACH_ROUND before the
                // round begins.
                if (this_.CurrentRound == 2)
                    this_.SetCurrentPlayerTurn(this_.CoinTossingWinner.GetOpponent());
                else if (this_.CurrentRound == 3)
                    this_.SetCurrentPlayerTurn(this_.CoinTossingWinner);

                this_.SetPreviousPlayerTurn(this_.CurrentPlayerTurn.GetOpponent());
                this_.DrawCardsFromDecks(Constants.CARDS_TO_DRAW_EACH_ROUND, roundBeginAction_);

            }


        }

        //////////////////
        public static void ActivateOwnerClickAbility (this IGameManager this_, IGameCard clicked_card_)
        {
            // Real game: hover glow is turned off and visuals are refreshed. Then the card of the
            // oldest queued click request receives the chosen card.
            if (!OpponentAI.InSimulatingMode)
            {
                ((GameCard)clicked_card_).SetActiveGlowHover(false);
                GameManager.GetRealGameInstance().RefreshVisualEffects(true);
            }

            GameManager.ClickAbilitiesParams clickAbilitiesParams = this_.GetClickAbilityParams();
            clickAbilitiesParams.GetByCard().ChooseCardOnBothSides(clicked_card_);
        }

        //////////////////
        public static void ActivateOwnerClickAbility (this IGameManager this_, IBattleFieldSection clicked_section_)
        {
            // The card of the oldest queued click request receives the chosen section.
            GameManager.ClickAbilitiesParams clickAbilitiesParams = this_.GetClickAbilityParams();
            clickAbilitiesParams.GetByCard().ChooseSectionOnBothSides(clicked_section_);
        }

        //////////////////
        public static void ExecuteExtraActionForNextAbilityOnClick(this IGameManager this_)
        {
            // The stored action runs once and is then cleared, so it applies only to the next
            // click.
            if (this_.ExtraActionForNextAbilityOnClick != null)
            {
                this_.ExtraActionForNextAbilityOnClick();
                this_.ExtraActionForNextAbilityOnClick = null;
            }
        }

        //////////////////
        public static void InitiateRandomNumbersGenerator(this IGameManager this_)
        {
            // The seed is the sum of the string's character codes: a new GUID offline, the match
            // ID online. Clients with the same match ID therefore get the same seed and sequence.
            // Example: "ab" gives 97 + 98 = 195.
            int seed_ = 0;

            string guidOrCustomIDToDecideSeed = string.Empty;
            if (GameManager.BOfflineMode)
                guidOrCustomIDToDecideSeed = Guid.NewGuid().ToString();
			else
				guidOrCustomIDToDecideSeed = ZalteNiaSparksManager.MatchId;


			
            foreach (char c_ in guidOrCustomIDToDecideSeed)
				seed_ += c_;
            this_.RandomNumbersGenerator = new System.Random(seed_);
        }

        //////////////////
        public static void SwitchOwnerTurn(this IGameManager this_)
        {
            // Previous must be recorded before current changes, otherwise both would hold the new
            // player.
            this_.SetPreviousPlayerTurn(this_.CurrentPlayerTurn);
            this_.SetCurrentPlayerTurn(this_.CurrentPlayerTurn.GetOpponent());
        }

        //////////////////
        public static void SetCurrentPlayerTurn(this IGameManager this_, UserObject.Owner player_)
        {
            this_.CurrentPlayerTurn = player_;
        }

        //////////////////
        public static void SetPreviousPlayerTurn(this IGameManager this_, UserObject.Owner player_)
        {
            this_.PreviousPlayerTurn = player_;
        }

        //////////////////
        public static void StartNewTurn(this IGameManager this_)
        {
            if (RWDebug.IsDebug) RWDebug.Log("StartNewTurn");

            // Returns before the turn is set up; the coroutine does the work.
            MB.StartCoroutine(StartNewTurnCoroutine(this_));
        }

        //////////////////
        private static IEnumerator StartNewTurnCoroutine(this IGameManager this_)
        {
            // Resets per-turn state: turn-change flag, the already-moved flag, the turn counter
            // and this turn's clicked cards.
            this_.BTurnChangingInProgress = true;
            this_.SetBCurrentPlayerAlreadyMadeAMove(false);
            this_.CurrentTurn++;
            this_.CurrentTurnClickedCardsUniqueIDs.Clear();

            if (TutorialManager.InTutorialMode)
                TutorialManager.StartNewTurnHandler();

            if (this_.OnTurnBeginAction != null)
                this_.OnTurnBeginAction();

            // The pass button is settled before any card is drawn.
            this_.InitiatePassButtonForNewTurn();

            ///////////////////Back dup. Don't delete
            string backupBeforeCardsDrawnRealGame_ = string.Empty;
            // In real-game debugging mode, a comparison string of a deep copy is taken before
            // drawing and handed to the debugging check after the draw.
            if (!OpponentAI.InSimulatingMode && GameManager.BDebuggingMode)
            {
                IGameManager backupBeforeCardsDrawnRealGame = ((GameManager)this_).GetDeepCopy();
                backupBeforeCardsDrawnRealGame_ = backupBeforeCardsDrawnRealGame.GetStringForNetworkComparation(false);
            }
            /////////////////////

            if (this_.CurrentTurn == 1)
            {
                // Only the first turn of a round draws, since EndCurrentRoundImplement sets
                // CurrentTurn to 0. Player 1's deck draws before Player 2's, and both draws are
                // awaited in the real game.
                if (OpponentAI.InSimulatingMode)
                {
                    MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(UserObject.Owner.Player1.GetDeck(), 1)); //Only draw 1 card for each round so far ,no matter which deck
                    MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(UserObject.Owner.Player2.GetDeck(), 1));
                }
                else
                {
                    yield return MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(UserObject.Owner.Player1.GetDeck(), 1)); //Only draw 1 card for each round so far ,no matter which deck
                    yield return MB.StartCoroutine(UserDeckFunctions.DrawCardsCoroutine(UserObject.Owner.Player2.GetDeck(), 1));
                }
            }

            ///////////Debuging related
            if (!OpponentAI.InSimulatingMode && GameManager.BDebuggingMode)
                GameManager.GetRealGameInstance().DealWithDebuggingForStartNewTurn(backupBeforeCardsDrawnRealGame_);

            ////////////////////////////
            if (TutorialManager.InTutorialMode)
                TutorialManager.OnTurnBeginHandler();
           
            ////////////////////////////

            if (RWDebug.IsDebug) RWDebug.Log("GameManagerFunctions.StartNewTurn: this_._currentPlayerTurn = " + this_.CurrentPlayerTurn);

            // A simulation calls OnTurnBegin directly. The real game starts its own turn-begin
            // coroutine and the current player's timer, which is stopped again during the first
            // three turns while the game recorder is enabled.
            if (OpponentAI.InSimulatingMode)
                this_.OnTurnBegin();
            else
            {
                GameManager GMB = (GameManager)this_;
                GMB.StartCoroutine(GMB.OnTurnBegin());


                this_.CurrentPlayerTurn.GetGameTimer().StartTimer();

                if (GameRecorder.BEnabled && this_.CurrentTurn <= 3)
	                this_.CurrentPlayerTurn.GetGameTimer().StopTimer();
			}
        }

        //////////////////
        public static GameWinner GetGameWinner(this IGameManager this_)
        {
            GameWinner gameWinner_ = new GameWinner();

            // A forced winner overrides the win counts and is recorded in match data.
            if (GameManager.ForcedWinner != UserObject.Owner.None)
            {


                GameManager.UpdateValue(Constants.MatchDataKeys.ForcedWinner.ToString(), GameManager.ForcedWinner.ToString());
                gameWinner_.player = GameManager.ForcedWinner;
                gameWinner_.type = WinnerType.Forced;

                return gameWinner_;
            }

            UserObject.Owner winner_ = UserObject.Owner.None;
            // Otherwise the player with more wins is the winner and equal counts give None; both
            // win counts are recorded.
            if (RWUtils.P1.GetWins() != RWUtils.P2.GetWins())
                winner_ = RWUtils.P1.GetWins() > RWUtils.P2.GetWins() ? RWUtils.P1 : RWUtils.P2;
            gameWinner_.player = winner_;
            gameWinner_.type = WinnerType.Regular;

            GameManager.UpdateValue(Constants.MatchDataKeys.Player1Wins.ToString(), RWUtils.P1.GetWins());
            GameManager.UpdateValue(Constants.MatchDataKeys.Player2Wins.ToString(), RWUtils.P2.GetWins());

            if (RWDebug.IsDebug)
                RWDebug.LogDevelopementOnly("GetWinner: winner_: " + gameWinner_.player);

            return gameWinner_;
        }

        //////////////////
        public static void InitiatePassButtonForNewTurn(this IGameManager this_)
        {
            IUserBoard board_ = this_.CurrentPlayerTurn.GetBoard();
            // Caches the counter before changing it. Passing is enabled only when no unpassable
            // turns remain and this board is this client's. Example: a counter of 2 keeps pass
            // disabled this turn and leaves 1, the next turn leaves 0 and is still disabled, and
            // the turn after that allows passing.
            board_.CachedUnPassableTurnsCounter = board_.UnPassableTurnsCounter;
            bool bEnablePassButton_ = board_.UnPassableTurnsCounter == 0 && board_.Player == RWNetworkManager.GetMyPlayer();
            if (board_.UnPassableTurnsCounter > 0)
                board_.UnPassableTurnsCounter -= 1;


            Action enablePassAction_ = () => {
                PassButton.SetBPassButtonCanBeClickedByHuman(true);
            };

            // The tutorial can veto passing and may replace the enabling action.
            if(TutorialManager.InTutorialMode)
                bEnablePassButton_ = bEnablePassButton_ && TutorialManager.GetShouldPassBePossible(ref enablePassAction_);

            if (bEnablePassButton_) //If the player should never pass, pass button will remain disabled
            {
                // When the same player continues or notifications are suppressed, passing is
                // enabled at once. Otherwise it waits for the turn-change banner to finish, plus
                // two seconds in the tutorial.
                if (this_.CurrentPlayerTurn.GetOpponent().GetBoard().BPlayerPressedPass && this_.PreviousPlayerTurn == this_.CurrentPlayerTurn)
                {
                    if (enablePassAction_ != null)
                        enablePassAction_();
                }   
                else if (SingleplayerGameManager.BDontShowNotifications)
                {
                    if (enablePassAction_ != null)
                        enablePassAction_();
                }
                else if (this_.PreviousPlayerTurn == this_.CurrentPlayerTurn)
                {
                    if (enablePassAction_ != null)
                        enablePassAction_();
                }
                else if (TutorialManager.InTutorialMode)
                {
                    TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(() => {
                        RWUtils.SetTimer(2, enablePassAction_);
                    });
                }
                else
                    TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween(enablePassAction_);
            }
            else
                PassButton.SetBPassButtonCanBeClickedByHuman(false);
        }

		//////////////////
		public static IEnumerator RefreshEverything(this IGameManager this_)
        {
            // Power points are reset and recomputed, ability influences are refreshed, and the
            // points are recomputed again after the influence pass. The refresh is awaited only in
            // the real game.
            this_.ResetPowerPoints();
            this_.RecalculateCardsPowerPoints();

            if (OpponentAI.InSimulatingMode)
                MB.StartCoroutine(AppliedAbility.RefreshAbilitiesInfluences());
            else
                yield return MB.StartCoroutine(AppliedAbility.RefreshAbilitiesInfluences());
            
            this_.RecalculateCardsPowerPoints();

            if (!OpponentAI.InSimulatingMode)
                GameManager.GetRealGameInstance().RefreshEverythingView();
        }

        //////////////////
        public static bool GetBCurrentTurnPlayerHasCardsToPlay(this IGameManager this_)
        {
            IUserBoard currentPlayerBoard = this_.CurrentPlayerTurn.GetBoard();
            // Asks the current turn owner's board whether it has cards to play.
            return currentPlayerBoard.GetBPlayerHaveCardsToPlay();
        }

        //////////////////
        public static bool GetBOtherPlayerHasCardsToPlay(this IGameManager this_)
        {
            // Same question for the player who does not hold the turn.
            IUserBoard otherPlayerBoard = this_.CurrentPlayerTurn.GetOpponent().GetBoard();
            return otherPlayerBoard.GetBPlayerHaveCardsToPlay();
        }

        //////////////////
        public static void RecalculateCardsPowerPoints(this IGameManager this_)
        {
            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
                UserBoardFunctions.RecalculateCardsPowerPoints(playerNumber_.GetBoard());
        }

        //////////////////
        public static void ResetPowerPoints(this IGameManager this_)
        {
            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
                UserBoardFunctions.ResetPowerPoints(this_.GetUserBoard(playerNumber_));
        }

        //////////////////
        public static void AddOnNextRoundBeginAction(this IGameManager this_, Action action_)
        {
            // Same self-removing pattern as AddOneTimeActionToOnPreventedTurnFromEnding, starting
            // from null, so the action runs on the next round begin only.
            Action action__ = null;
            action__ += () =>
            {
                if (action_ != null)
                    action_();

                this_.OnRoundBeginAction -= action__;
            };
            this_.OnRoundBeginAction += action__;
        }

        //////////////////
        public static int GetPowerPoints(this IGameManager this_, UserObject.Owner player_)
        {
            return UserBoardFunctions.GetTotalPowerPoints(this_.GetUserBoard(player_));
        }

        //////////////////
        public static int GetSharedRandomNumber(this IGameManager this_, int min_, int max_)
        {
            int number_ = 0;
            int usedCounter_ = 0;
            // There are three sources. During real-game recorder playback the recorded number is
            // replayed. While simulating min_ is returned without touching the generator.
            // Otherwise System.Random.Next gives a value from min_ up to but not including max_;
            // for example, min_ 0 and max_ 3 gives 0, 1 or 2.
            if (GameRecorder.IsPlaying && !OpponentAI.InSimulatingMode)
            {
                number_ = GameRecorder.GetCurrent().GetNextRandomNumber(out usedCounter_);
            }
            else
            {
                if (OpponentAI.InSimulatingMode)
                    number_ = min_;
                else
                    number_ = this_.RandomNumbersGenerator.Next(min_, max_);

                // The counter advances for each number produced outside playback; under playback
                // usedCounter_ comes from the recorder instead.
                this_.RandomNumbersGeneratedCounter++;
                usedCounter_ = this_.RandomNumbersGeneratedCounter;

                ///////////Debuggings
                if (RWDebug.IsDebug && !OpponentAI.InSimulatingMode && !GameRecorder.IsPlaying)
                    GameRecorder.GetCurrent().AddRandomNumber(number_);
                /////////////////
                
            }

            if (RWDebug.IsDebug)
                RWDebug.GameStory("RANDOM GENERATED: " + number_ + " ,min_ " + min_ + " ,max_ " + max_ + " ,_randomNumbersGeneratedCounter " + usedCounter_);

            return number_;
        }

        //////////////////
        public static void CheckGameCardsUniqueIDsIntegrity(this IGameManager this_, bool bLogJsonIfError_ = true)
        {
            // Each entry's key must equal its card's unique ID. A mismatch is logged with the
            // card's history and, in debug, the full comparison JSON. The loop continues, and each
            // card's own integrity is checked.
            foreach (KeyValuePair<int, IGameCard> kv_ in this_.AllCardsInGame)
            {
                IGameCard card_ = (IGameCard)kv_.Value;

                if (kv_.Key != card_.GetUniqueID())
                {
                    RWDebug.LogError("GameCardFunctions.CheckGameCardsUniqueIDs: Mismatch UniqueID from Card and AllCardsInGame Dictionary! Dic UniqueID " + kv_.Key + " card info: " + GameCardFunctions.GetHistoryForDebuggingLog(card_));

                    if (bLogJsonIfError_)
                    {
                        if (RWDebug.IsDebug)
                            Debug.LogWarning(this_.GetStringForNetworkComparation(false));
                    }

                }

                GameCardFunctions.CheckCardIntegrity(card_);

            }

        }

        //////////////////
        public static string GetStringForNetworkComparation(this IGameManager this_, bool bAsMD5_ = true)
        {
            // Builds JSON holding each card's ID, power, unique ID and drop zone, plus the
            // counters and both players' power points. It returns the MD5 of that JSON by default,
            // or the raw JSON when bAsMD5_ is false; any change to the fields changes the result.
            JSONObject jsonBeforeMD5 = new JSONObject();

            JSONObject jsonCards = new JSONObject();
            foreach (KeyValuePair<int, IGameCard> card_ in this_.AllCardsInGame)
            {
                IGameCard cardValue_ = (IGameCard)card_.Value;

                JSONObject jsonCurrentCard = new JSONObject();
                jsonCurrentCard.AddField("ID", cardValue_.ID);
                jsonCurrentCard.AddField("PowerPoints", cardValue_.GetPowerPoints());
                jsonCurrentCard.AddField("UnqiueID", cardValue_.GetUniqueID());

                if (cardValue_.CurrentDropZone != null)
                {
                    jsonCurrentCard.AddField("DropZone_ID", cardValue_.CurrentDropZone.ID);
                    jsonCurrentCard.AddField("DropZone_Type", cardValue_.CurrentDropZone.GetType().ToString());
                }
                else
                    jsonCurrentCard.AddField("DropZone", "null");

                jsonCards.AddField(card_.Key.ToString(), jsonCurrentCard);
            }

            jsonBeforeMD5.AddField("Cards", jsonCards);
            jsonBeforeMD5.AddField("AvailableGameCardUniqueID", this_.AvailableGameCardUniqueID);
            jsonBeforeMD5.AddField("CurrentTurn", this_.CurrentTurn);
            jsonBeforeMD5.AddField("CurrentRound", this_.CurrentRound);
            jsonBeforeMD5.AddField("Player1PowerPoints", UserObject.Owner.Player1.GetPowerPoints());
            jsonBeforeMD5.AddField("Player2PowerPoints", UserObject.Owner.Player2.GetPowerPoints());

            if (RWDebug.IsDebug)
                RWDebug.LogWarning("Generating MD5 for " + jsonBeforeMD5);

             if(bAsMD5_)
                return RWUtils.GetMD5(jsonBeforeMD5.ToString());

            return jsonBeforeMD5.ToString();
        }

        //////////////////
        public static void GlobalOnTurnEnd(this IGameManager this_)
        {
            // Activates each global delegate registered for turn end, then removes the activated
            // ones whose activations counter is zero. Removal waits until after the loop because
            // the list is being enumerated.
            List<Ability.GlobalRegisteredDelegateObject> activatedObjects_ = new List<Ability.GlobalRegisteredDelegateObject>();

            if (RWDebug.IsDebug)
                RWDebug.Log("GlobalRegisteredDelegateObject OnBeforeTurnEnd");

            foreach (Ability.GlobalRegisteredDelegateObject globalDelegateObject_ in Ability.GlobalRegisteredDelegateObject.List)
            {
                if (globalDelegateObject_.MyType == Ability.RegisteredDelegateObject.Type.OnTurnEnd)
                {

                    if (RWDebug.IsDebug)
                        RWDebug.Log("Applying GlobalRegisteredDelegateObject OnBeforeTurnEnd RegisteredByCard: " + globalDelegateObject_.RegisteredByCard.Name + " UniqueID: " + globalDelegateObject_.RegisteredByCard.GetUniqueID());
                   
                    globalDelegateObject_.Activate();
                    activatedObjects_.Add(globalDelegateObject_);
                }
            }

            if (activatedObjects_.Count > 0)
            {
                foreach (Ability.GlobalRegisteredDelegateObject activatedObject_ in activatedObjects_)
                {
                    if (activatedObject_.ActivationsCounter == 0 && Ability.GlobalRegisteredDelegateObject.List.Contains(activatedObject_))
                        Ability.GlobalRegisteredDelegateObject.List.Remove(activatedObject_);
                }
            }
        }

        //////////////////
        public static IUserBoard GetUserBoard(this IGameManager this_, UserObject.Owner owner_)
        {
            if (RWUtils.IsNull(this_, "1"))
                return null;

            // Value 0 selects Player1Board and any other value selects Player2Board.
            IUserBoard retVal_ = (int)owner_ == 0 ?
            this_.Player1Board :
            this_.Player2Board;

            return retVal_;
        }

        //////////////////
        public static void SetFirstTurnPlayer(this IGameManager this_, UserObject.Owner player_)
        {
            RWDebug.Log("SetFirstTurnPlayer: " + player_);
            // Sets the opening player both as current turn owner and as CoinTossingWinner, which
            // rounds 2 and 3 use to decide who opens.
            this_.CurrentPlayerTurn = player_;
            this_.CoinTossingWinner = player_;
        }

        //////////////////
        public static List<IGameCard> GetAllActiveSpellCards(this IGameManager this_)
        {
            List<IGameCard> retVal_ = new List<IGameCard>();

            // Collects the cards in both players' active spell sections, Player order as returned
            // by GetPlayers.
            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
                foreach (IGameCard card_ in playerNumber_.GetBoard().MyActiveSpellsSection.Cards)
                    retVal_.Add(card_);

            return retVal_;
        }

        //////////////////
        public static List<IGameCard> GetAllCardsOnTheBattleFields(this IGameManager this_)
        {
            List<IGameCard> retVal_ = new List<IGameCard>();

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                retVal_.AddRange(playerNumber_.GetBattleField().GetCards());
            }

            return retVal_;
        }

        //////////////////
        public static List<IGameCard> GetAllCardsOnGraveyards(this IGameManager this_)
        {
            List<IGameCard> retVal_ = new List<IGameCard>();

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                retVal_.AddRange(playerNumber_.GetGraveyard().Cards);
            }

            return retVal_;
        }

        //////////////////
        public static List<IGameCard> GetAllVisibleCards(this IGameManager this_)
        {
            List<IGameCard> _retVal = new List<IGameCard>();

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
                foreach (IGameCard card_ in playerNumber_.GetBoard().GetVisibleCards())
                    _retVal.Add(card_);

            return _retVal;
        }

        //////////////////
        public static bool GetIsMyTurn(this IGameManager this_)
        {
            // True when this client's side holds the turn.
            return RWNetworkManager.GetMyPlayer() == this_.CurrentPlayerTurn;
            
        }

        //////////////////
        public static bool GetIsAITurn(this IGameManager this_)
        {
            // True when playing against the AI on Player 2's turn, or in AI versus AI, but never
            // during recorder playback.
            return ((SingleplayerGameManager.BAgainstAI && this_.CurrentPlayerTurn == UserObject.Owner.Player2) || SingleplayerGameManager.BAIvsAI) && !GameRecorder.IsPlaying;
        }

        //////////////////
        public static List<IBattleFieldSection> GetAllBattleFieldSections(this IGameManager this_)
        {
            List<IBattleFieldSection> retVal_ = new List<IBattleFieldSection>();

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                retVal_.AddRange(RWUtils.ToList<Card.Affiliation, IBattleFieldSection>(playerNumber_.GetBattleField().GetSections()));
            }

            return retVal_;
        }

        //////////////////
        public static List<IBattleFieldSection> GetClickableSectionsByCard(this IGameManager this_, IGameCard card_)
        {
            List<IBattleFieldSection> retVal_ = new List<IBattleFieldSection>();

            foreach (UserObject.Owner playerNumber_ in RWUtils.GetPlayers())
            {
                retVal_.AddRange(playerNumber_.GetBattleField().GetClickableSectionsByCard(card_));
            }

            return retVal_;
        }
    }
}
