/*
 * Extension methods on IGameManager that run a match: they hand out card unique IDs and keep
 * AllCardsInGame, pool and reuse card objects, take and restore full snapshots (GetImage and
 * ApplyImage), and drive the turn and round loop and the choice of winners. Control runs from
 * StartNewRound through StartNewRoundImplement to StartNewTurn, then OnTurnBegin. EndCurrentTurn
 * leads to EndCurrentTurnImplement, which either starts the next turn or calls EndCurrentRound,
 * and that ends in StartNewRound again or in EndGame. Most steps branch on
 * OpponentAI.InSimulatingModeOrOtherThread: the simulation runs coroutines to completion at once
 * through RWUtils.RunSimCoroutine, while the real game yields them on a MonoBehaviour and hands
 * visuals to GameManager's view methods. State is shared through the manager's own fields, static
 * GameManager lists and GlobalAbilityRegisteredObject.List.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
  public static partial class GameManagerFunctions
  {
    /// <summary>
    /// Mirrors Ability.BNorm. Throughout the file it gates the work on GameCard MonoBehaviours,
    /// grids, timers and the static GameManager move lists. It also decides whether a coroutine is
    /// yielded or run at once through RWUtils.RunSimCoroutine.
    /// </summary>
    private static bool BNorm => Ability.BNorm;
    // ReSharper disable once InconsistentNaming
    private static MonoBehaviour MB => GameManager.GetMBForRealGameCoroutines ();

    /// <summary>
    /// Gives the card a fresh unique ID from the counter that belongs to its card type, registers
    /// it in AllCardsInGame under that ID and marks it IsPartOfGame. Each counter is read and then
    /// incremented, so if AvailableLogicCardUniqueID is 40, a Logic card gets 40 and the counter
    /// becomes 41. A null manager or null card returns before any counter moves.
    /// </summary>
    public static void AddGameCardToCache (this IGameManager this_, IGameCard card_, GameManager.CardType cardType_)
    {
      if (RWUtils.IsNull (this_, "1"))
      {
        return;
      }

      if (RWUtils.IsNull (card_, "14 card_"))
      {
        return;
      }

      // Every branch of the switch below overwrites this value, so -1 never reaches SetUniqueID.
      var uniqueID = -1;

      switch (cardType_)
      {
        case GameManager.CardType.Logic:
          uniqueID = this_.AvailableLogicCardUniqueID;
          ++this_.AvailableLogicCardUniqueID;
          break;
        
        case GameManager.CardType.Option:
          uniqueID = this_.AvailableOptionCardUniqueID;
          ++this_.AvailableOptionCardUniqueID;
          break;

        case GameManager.CardType.Dummy:
          uniqueID = this_.AvailableDummyCardUniqueID;
          ++this_.AvailableDummyCardUniqueID;
          break;

        // An unknown card type is logged and still gets an ID, taken from the Dummy counter, so
        // the card is cached rather than dropped.
        default:
          RWDebug.LogError ("NO CASE FOR " + cardType_);
          uniqueID = this_.AvailableDummyCardUniqueID;
          ++this_.AvailableDummyCardUniqueID;
          break;
      }
      
      // The ID goes onto the card before it is stored, so the dictionary key matches GetUniqueID,
      // which is the rule that CheckGameCardsUniqueIDsIntegrity checks.
      GameCardFunctions.SetUniqueID (card_, uniqueID);
      this_.SetGameCardToUniqueID (uniqueID, card_);
      card_.IsPartOfGame = true;

      GameCardFunctions.CheckCardIntegrity (card_);

      if (RWDebug.IsDebug)
      {
        RWDebug.GameStory ("A new card was added to cache (AllCardsInGame dictinary). " +
                         "UniqueID: " + GameCardFunctions.GetUniqueID (card_));
      }
    }

    public static void SetBCurrentPlayerAlreadyMadeAMove (this IGameManager this_, bool bMadeAMove)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.BCurrentPlayerAlreadyMadeAMove = bMadeAMove;
    }

    /// <summary>
    /// Uses the indexer, so an entry already under uniqueID_ is replaced without a message.
    /// ApplyImage uses Add with a prior ContainsKey check instead.
    /// </summary>
    public static void SetGameCardToUniqueID (this IGameManager this_, int uniqueID_, IGameCard card_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.AllCardsInGame[uniqueID_] = card_;
    }

    /// <summary>
    /// Subscribes action_ so that it runs on the next raise of OnPreventedTurnFromEnding only, then
    /// unsubscribes itself. A null manager or null action adds nothing.
    /// </summary>
    public static void AddOneTimeActionToOnPreventedTurnFromEnding(this IGameManager this_, System.Action action_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      if (RWUtils.IsNull(action_, "35 action_"))
      {
        return;
      }

      // The wrapper starts as an empty delegate and the invoking lambda is combined onto it. The
      // lambda reads action__ when it runs, so it removes the whole combined delegate, which is
      // the same instance subscribed below. Later raises then no longer call action_.
      System.Action? action__ = () => { };
      action__ += () =>
      {
        // action_ runs before the unsubscription. If it throws, the removal below is not reached
        // and the wrapper stays subscribed.
        action_?.Invoke();

        this_.OnPreventedTurnFromEnding -= action__;
      };
      this_.OnPreventedTurnFromEnding += action__;
    }

    /// <summary>
    /// Takes every current option card out of play: each one is unmarked, taken off the middle grid
    /// lists, reset, removed from OptionCards and sent to the pool. In the real game its object is
    /// then parked and hidden, and afterwards the middle grid is re-centred. An empty OptionCards
    /// list returns at once, so the grid is not snapped in that case.
    /// </summary>
    public static void RemoveOptionCards(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (this_.OptionCards.Count == 0)
      {
        return;
      }

      // The loop walks a copy because OptionCards.Remove runs inside it. Removing from the list
      // being enumerated would make List<T> throw InvalidOperationException.
      var removedOptionCards = new List<IGameCard> ();
      removedOptionCards.AddRange (this_.OptionCards);

      foreach (var card in removedOptionCards)
      {
        card.IsAvailableOptionCard = false;
        
        GameCardFunctions.RemoveFromMiddleGridsLists (card);
        GameCardFunctions.ResetCard (card, true, true, true, true);
        this_.OptionCards.Remove (card);
        
        // SendToPool also calls RemoveFromMiddleGridsLists, and it deactivates the card and moves
        // it out of view. The block below repeats part of that and, in addition, re-parents the
        // card under the GameManager object and takes it off the enlarged-card camera.
        this_.SendToPool (card);
        
        // The cast to GameCard is done only after IsMB succeeds, and only when BNorm is set.
        if (BNorm && card.IsMB ("97"))
        {
          var realGameCard = (GameCard) card;
          realGameCard.SetParent (GameManager.MeMB.GetTransform());
          realGameCard.GetTransform().position = Constants.OUT_OF_VIEW;
          realGameCard.SetCardActive (false);
          realGameCard.DestroyEffectsByAbilitiesOnMe ();
          EnlargedCardCamera.RemoveGameObject (realGameCard.gameObject);
        }

        if (RWDebug.IsDebug)
        {
          card.HistoryForDebugging.Add ("Removed as option card");
        }
      }

      // This runs once, after every option card has left the grid, so the grid is centred on what
      // remains.
      if (BNorm)
      {
        var grid = GameManager.GetRealGameMiddleGrid();
        if (RWUtils.IsValid (grid, "91 grid_"))
        {
          RWUtils.SnapCenter (grid.Grid);
        }
      }
    }

    /// <summary>
    /// Detaches a card from its drop zone and the middle grid lists. In the real game it also
    /// deactivates the card, removes effects from it and moves it out of view. It then puts the
    /// card in CardsPool, where GetCardFromPool can take it back later.
    /// </summary>
    public static void SendToPool (this IGameManager this_, IGameCard card_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (RWUtils.IsNull (card_, "2"))
      {
        return;
      }
      
      GameCardFunctions.RemoveFromCurrentDropZone (card_, false);
      GameCardFunctions.RemoveFromMiddleGridsLists (card_);

      if (BNorm && card_.IsMB ("2a"))
      {
        var realGameCard = (GameCard) card_;
        realGameCard.SetCardActive (false);
        realGameCard.DestroyEffectsByAbilitiesOnMe ();
        realGameCard.transform.position = Constants.OUT_OF_VIEW;

        if (RWDebug.IsDebug)
        {
          RWDebug.GameStory ("Sent GameCard to pool! " + GameCardFunctions.GetHistoryForDebuggingLog (card_));
        }
      }
      
      // This goes through AddToPoolList, so a card sent to the pool twice still appears in
      // CardsPool only once.
      this_.AddToPoolList (card_);
    }

    /// <summary>
    /// Keeps CardsPool free of duplicates by checking Contains first, which is a linear scan of the
    /// list.
    /// </summary>
    public static void AddToPoolList (this IGameManager this_, IGameCard card_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (!this_.CardsPool.Contains (card_))
      {
        this_.CardsPool.Add (card_);
      }
    }
    
    /// <summary>
    /// Increments before returning. With the counter at 7 it returns 8 and stores 8, so the stored
    /// value is the last ID handed out, not the next free one. A null manager returns 0 and changes
    /// nothing.
    /// </summary>
    public static int GetNextGeneralUniqueIDAvailable (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return 0;
      }
      
      ++this_.GeneralUniqueIDAvailable;
      return this_.GeneralUniqueIDAvailable;
    }
    
    /// <summary>
    /// Rebuilds this manager from a snapshot that GetImage produced. Reset empties the old state
    /// first. Counters and ability lists are copied, every card is recreated and receives its
    /// image, and the existing drop zones, battle-field sections and boards take their images. Card
    /// lists are rebuilt from unique IDs only after all cards are registered. In the real game the
    /// static move lists, match history, hand grids and the perspective of Player2 are restored,
    /// and a refresh is scheduled.
    /// </summary>
    public static void ApplyImage (this IGameManager this_, GameManagerImage image_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      // A null image is logged and returns before Reset, so the current state is left unchanged.
      if (image_ == null)
      {
        RWDebug.LogError ("GameManaerFuncitons.ApplyImage was called with a Null image!");
        return;
      }

      // Reset clears AllCardsInGame. In the real game it destroys card objects, and in simulation
      // it moves them to the pool list. That list is replaced from the image further down, so the
      // loop below starts from an empty dictionary.
      this_.Reset ();

      this_.GeneralUniqueIDAvailable = image_.GeneralUniqueIDAvailable;
      this_.AvailableAppliedAbilityUniqueID = image_.AvailableAppliedAbilityUniqueID;
      this_.AppliedAbilities = RWUtils.GetCopies (image_.AppliedAbilities);
      this_.GlobalRegisteredDelegateObjects = RWUtils.GetDeepCopies (image_.GlobalRegisteredObjects);
      this_.RoundRegisteredDelegateObjects = RWUtils.GetDeepCopies (image_.RoundRegisteredObjects);

      // Each card image gets a new instance: a GameCardSM in simulation, a new prefab GameCard
      // otherwise. The instance is registered under the image's own UniqueID rather than a counter
      // value. If that ID is already present, the error is logged and the instance is not added.
      foreach (var dCardImage in image_.AllCardsInGame.Values)
      {
        var uniqueID = dCardImage.UniqueID;
        var card = this_.GetGameCardInstanceForImageApplying ();

        GameCardFunctions.ApplyImage (card, dCardImage);
        if (this_.AllCardsInGame.ContainsKey (uniqueID))
        {
          RWDebug.LogError ("uniqueID_ : " + uniqueID + " is already inside the AllCardsInGame dictionary!");
          continue;
        }

        this_.AllCardsInGame.Add (uniqueID, card);
      }
      
      // Checks that each key matches its card's ID. false means a mismatch is logged without also
      // dumping the JSON of the whole state.
      this_.CheckGameCardsUniqueIDsIntegrity (false /* bLogJsonIfError_ */);

      // Drop zones are not recreated. Each image is applied to the zone already in
      // AllDropZonesInGame under the same key.
      foreach (var iPair in image_.DropZones)
      {
        RWUtils.Do (RWUtils.Get (this_.AllDropZonesInGame, iPair.Key, "176"), "176a", x =>
        {
          DropZoneFunctions.ApplyImage (x, iPair.Value);
        });
      }

      // Section images use the same keys as DropZones. They are applied only where
      // IsBattleFieldSection confirms the zone, after a cast to IBattleFieldSection.
      foreach (var item in image_.BattleFieldSections)
      {
        RWUtils.Do (RWUtils.Get (this_.AllDropZonesInGame, item.Key, "181"), "181a", x =>
        {
          if (DropZoneFunctions.IsBattleFieldSection (x))
          {
            RWUtils.Do (RWUtils.Cast<IBattleFieldSection> (x, "185"), y =>
            {
              BattleFieldSectionFunctions.ApplyImage (y, item.Value);
            });
          }
        });
      }

      RWUtils.Do (this_.GetUserBoard (UserObject.Owner.Player1), "187", x =>
      {
        UserBoardFunctions.ApplyImage (x, image_.Player1board);
      });
      
      RWUtils.Do (this_.GetUserBoard (UserObject.Owner.Player2), "188", x =>
      {
        UserBoardFunctions.ApplyImage (x, image_.Player2board);
      });

      this_.PendingClickingAbilities = RWUtils.GetCopies (image_.PendingClickingAbilities);
      this_.LastPlayerPassed = image_.LastPlayerPassed;
      this_.Player1RoundsPoints = image_.Player1RoundsPoints;
      this_.Player2RoundsPoints = image_.Player2RoundsPoints;
      // A new list is built so that StartNewTurnCoroutine, which clears
      // CurrentTurnClickedCardsUniqueIDs, does not also empty the image's list.
      this_.CurrentTurnClickedCardsUniqueIDs = new List<int> (image_.CurrentTurnClickedCardsUniqueIDs);

      // The local player comes from the snapshot, which GetImage read from
      // RWNetworkManager.GetMyPlayer.
      RWNetworkManager.SetMyPlayer (image_.MyPlayer);
      // These lists are rebuilt from stored unique IDs, which is why they come after the card loop
      // has registered every card.
      this_.MiddleGrid.Cards = RWUtils.GetIGameCardsFromUniqueIDs (image_.MiddleGridCardsUniqueIDs);
      this_.OptionCards = RWUtils.GetIGameCardsFromUniqueIDs (image_.OptionCardsUniqueIDs);
      this_.CardsPool = RWUtils.GetIGameCardsFromUniqueIDs (image_.CardsPoolUniqueIDs);
      
      // The image field AvailableGameCardUniqueID holds the Logic counter. GetImage writes it from
      // AvailableLogicCardUniqueID, so the pair round-trips.
      this_.AvailableLogicCardUniqueID = image_.AvailableGameCardUniqueID;
      this_.AvailableOptionCardUniqueID = image_.AvailableOptionCardUniqueID;
      this_.AvailableDummyCardUniqueID = image_.AvailableDummyCardUniqueID;
      
      this_.BCurrentPlayerAlreadyMadeAMove = image_.BCurrentPlayerAlreadyMadeAMove;
      this_.BGameHasEnded = image_.BGameHasEnded;
      this_.CurrentTurn = image_.CurrentTurn;
      this_.BGameHasBegan = image_.BGameHasBegan;
      this_.CurrentRound = image_.CurrentRound;
      this_.IsFirst = image_.IsFirst;
      this_.CoinTossingWinner = image_.CoinTossingWinner;

      this_.SetCurrentPlayerTurn (image_.CurrentPlayerTurn);
      this_.SetPreviousPlayerTurn (image_.PreviousPlayerTurn);
      
      // Each player's active hero is initiated with the card that RWUtils.Find returns from
      // AllCardsInGame for that player with IsHero true.
      foreach (var player in RWUtils.GetPlayers ())
      {
        var iPlayer = player;
        var iHero = RWUtils.Find (this_.AllCardsInGame, x =>
        {
          return x.Player == iPlayer && x.IsHero ();
        });
        
        OwnerTools.GetActiveHero (iPlayer).Initiate (iHero);
      }

      // This part runs only in the real game. It copies the static ready and move lists from the
      // image and stops the visual timer before rebuilding the visual state.
      if (BNorm)
      {
        GameManager.ReadyPlayers = RWUtils.GetCopy (image_.ReadyPlayers);
        GameManager.MovesFromPlayer = RWUtils.GetCopy (image_.MovesFromPlayer);
        GameManager.MovesFromOpponent = RWUtils.GetCopy (image_.MovesFromOpponent);
        GameManager.FinishedMovesFromPlayer = RWUtils.GetCopy (image_.FinishedMovesFromPlayer);
        GameManager.FinishedMovesFromOpponent = RWUtils.GetCopy (image_.FinishedMovesFromOpponent);
        GameTurnTimer.StopVisualTimer ();

        // If the image has no history pieces, the existing pieces are kept. Otherwise all are
        // destroyed first, so recreating them does not duplicate the history.
        if (image_.MatchHistoryPieces != null)
        {
          MatchHistoryPiece.DestroyAll();
          foreach (var pieceImage in image_.MatchHistoryPieces)
          {
            var piece = MatchHistoryPiece.CreateNew();

            if (RWUtils.IsNull (piece, "205"))
            {
              continue;
            }
            
            piece.ApplyImage (pieceImage);
          }
        }

        foreach (var iPlayer in RWUtils.GetPlayers())
        {
          OwnerTools.GetHandMB (iPlayer).HandGrid.SetProperHeigt();
        }

        // Only when the snapshot's own player is Player2 are the Player2 positions loaded. Hand
        // heights are set before this call and hand rotations after it.
        if (image_.MyPlayer == UserObject.Owner.Player2)
        {
          GameManager.LoadPlayer2Positions();
        }
        
        foreach (var iPlayer in RWUtils.GetPlayers())
        {
          OwnerTools.GetHandMB (iPlayer).HandGrid.SetProperRotation();
        }
        
        // The refresh is deferred through GMSetTimer, so it runs after this method has returned.
        // GameManager.MeMB is read when the timer fires, not now.
        GameManager.GMSetTimer (() =>
        {
          RWUtils.Do (GameManager.MeMB, "299", x =>
          {
            x.RefreshAfterApplyingGameImage (image_);
          });
        }, 0.1f);
      }
    }
    
    /// <summary>
    /// Builds a snapshot that ApplyImage can restore. Plain values and counters are copied, lists
    /// are copied, and card lists are stored as unique IDs. Every card, drop zone and battle-field
    /// section is stored as its own image. In the real game, history pieces, the redraw carousel
    /// and the static move lists are added. A null manager yields an empty image.
    /// </summary>
    public static GameManagerImage GetImage (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new GameManagerImage ();
      }
      
      var image = new GameManagerImage();
      
      image.PendingClickingAbilities = RWUtils.GetCopies (this_.PendingClickingAbilities);
      image.LastPlayerPassed = this_.LastPlayerPassed;
      image.Player1RoundsPoints = this_.Player1RoundsPoints;
      image.Player2RoundsPoints = this_.Player2RoundsPoints;
      // Option cards, pool and middle grid are stored as unique IDs rather than object references.
      // ApplyImage maps them back only after recreating AllCardsInGame.
      image.OptionCardsUniqueIDs = RWUtils.GetUniqueIDs (this_.OptionCards);
    
      image.CardsPoolUniqueIDs = RWUtils.GetUniqueIDs (this_.CardsPool);
      image.AvailableGameCardUniqueID = this_.AvailableLogicCardUniqueID;
      image.AvailableOptionCardUniqueID = this_.AvailableOptionCardUniqueID;
      image.AvailableDummyCardUniqueID = this_.AvailableDummyCardUniqueID;
      
      image.BCurrentPlayerAlreadyMadeAMove = this_.BCurrentPlayerAlreadyMadeAMove;
      image.BGameHasEnded = this_.BGameHasEnded;
      image.CurrentTurn = this_.CurrentTurn;
      image.BGameHasBegan = this_.BGameHasBegan;
      image.CurrentRound = this_.CurrentRound;
      image.IsFirst = this_.IsFirst;
      image.CoinTossingWinner = this_.CoinTossingWinner;

      image.CurrentPlayerTurn = this_.CurrentPlayerTurn;
      image.PreviousPlayerTurn = this_.PreviousPlayerTurn;
    
      image.CurrentTurnClickedCardsUniqueIDs = RWUtils.GetCopy (this_.CurrentTurnClickedCardsUniqueIDs);
      image.MyPlayer = RWNetworkManager.GetMyPlayer ();
    
      image.GeneralUniqueIDAvailable = this_.GeneralUniqueIDAvailable;
      image.AvailableAppliedAbilityUniqueID = this_.AvailableAppliedAbilityUniqueID;
      image.AppliedAbilities = RWUtils.GetCopies (this_.AppliedAbilities);
      image.GlobalRegisteredObjects = RWUtils.GetDeepCopies (this_.GlobalRegisteredDelegateObjects);
      image.RoundRegisteredObjects = RWUtils.GetDeepCopies (this_.RoundRegisteredDelegateObjects);
      
      // The board source is chosen by runtime type: a GameManager reads its boards through
      // GetBoardMB, and any other manager reads them through GetBoard.
      if (this_ is GameManager)
      {
        image.Player1board = UserBoardFunctions.GetImage (OwnerTools.GetBoardMB (UserObject.Owner.Player1));
        image.Player2board = UserBoardFunctions.GetImage (OwnerTools.GetBoardMB (UserObject.Owner.Player2));
      }
      else
      {
        image.Player1board = UserBoardFunctions.GetImage (OwnerTools.GetBoard (UserObject.Owner.Player1));
        image.Player2board = UserBoardFunctions.GetImage (OwnerTools.GetBoard (UserObject.Owner.Player2));
      }

      image.MiddleGridCardsUniqueIDs = RWUtils.GetCardsUniqueIDs (this_.MiddleGrid.Cards);

      // The integrity check runs before the card images are taken. With its default argument, a
      // mismatch in a debug build also logs the whole state as JSON.
      this_.CheckGameCardsUniqueIDsIntegrity ();

      image.AllCardsInGame = RWUtils.GetImages (this_.AllCardsInGame);
      image.DropZones = RWUtils.GetImages (this_.AllDropZonesInGame);

      // Sections are stored under the same keys as in DropZones. On restore, one zone then
      // receives both its drop-zone image and its section image.
      image.BattleFieldSections = new Dictionary<int, BattleFieldSectionImage> ();
      foreach (var item in this_.AllDropZonesInGame)
      {
        if (DropZoneFunctions.IsBattleFieldSection (item.Value))
        {
          image.BattleFieldSections[item.Key] = RWUtils.Get (item.Value as IBattleFieldSection, "352",
            BattleFieldSectionFunctions.GetImage);
        }
      }
      
      if (BNorm)
      {
        image.MatchHistoryPieces = MatchHistoryPiece.GetImages();
        
        image.MyRedrawCardsCarouselImage = RWUtils.Get (RedrawCardsCarousel.Instance, "358", x =>
        {
          return x.GetImage ();
        });

        image.ReadyPlayers = RWUtils.GetCopy (GameManager.ReadyPlayers);
        image.MovesFromPlayer = RWUtils.GetCopy (GameManager.MovesFromPlayer);
        image.MovesFromOpponent = RWUtils.GetCopy (GameManager.MovesFromOpponent);
        image.FinishedMovesFromPlayer = RWUtils.GetCopy (GameManager.FinishedMovesFromPlayer);
        image.FinishedMovesFromOpponent = RWUtils.GetCopy (GameManager.FinishedMovesFromOpponent);

      }
      
      return image;
    }

    /// <summary>
    /// Creates a card object with no prefab behind it: GameCardSM in simulation, NoMBGameCard
    /// otherwise. AddGameCardToCache then gives it a new ID of cardType_ and registers it. A null
    /// manager returns null without creating anything.
    /// </summary>
    public static IGameCard GetNoMBGameCardForRealGameInstance (this IGameManager this_, GameManager.CardType cardType_)
    {
      if (RWUtils.IsNull (this_, "1"))
      {
        return null;
      }

      IGameCard card = null;

      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        card = new GameCardSM ();
      }
      else
      {
        card = new NoMBGameCard ();
      }

      this_.AddGameCardToCache (card, cardType_);
      
      return card;
    }

    /// <summary>
    /// Spawns the card prefab under SpawningCardParent through NGUITools.AddChild and returns its
    /// GameCard component. It returns null in simulation or when the manager, its MonoBehaviour,
    /// the storage, the prefab, the new object or the component is missing. It assigns no ID and
    /// registers nothing, so callers do that themselves.
    /// </summary>
    public static GameCard GetNewRealGameCardInstance (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }
      
      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        RWDebug.LogError ("GameManagerFunctions.GetNewRealGameCardInstance was called in simulation!");
        return null;
      }

      if (RWUtils.IsNull (RWUtils.GManagerMB, "1"))
      {
        return null;
      }
      
      if (RWUtils.IsNull (StorageGame.Instance, "2"))
      {
        return null;
      }

      if (RWUtils.IsNull (StorageGame.Instance.prefab_gameCard, "3"))
      {
        return null;
      }

      var newGo = NGUITools.AddChild (RWUtils.GManagerMB.SpawningCardParent, StorageGame.Instance.prefab_gameCard);
      
      if (RWUtils.IsNull (newGo, "4"))
      {
        return null;
      }

      var cardMB = newGo.GetComponent<GameCard>();
      
      if (RWUtils.IsNull (cardMB, "5"))
      {
        return null;
      }
      
      return cardMB;
    }

    /// <summary>
    /// Creates a bare card for ApplyImage without touching any ID counter. The snapshot's ID
    /// arrives through GameCardFunctions.ApplyImage, and the caller registers the card under it.
    /// </summary>
    public static IGameCard GetGameCardInstanceForImageApplying (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }

      IGameCard? card = null;

      if (OpponentAI.InSimulatingModeOrOtherThread)
      { 
        card = new GameCardSM (); 
      }
      else
      {
        card = this_.GetNewRealGameCardInstance ();
      }

      return card;
    }

    /// <summary>
    /// Like GetGameCardInstanceForImageApplying, but the card is also cached with a new ID of
    /// type_. If no instance could be made, AddGameCardToCache logs the null card and returns, so
    /// null is returned and no counter is consumed.
    /// </summary>
    public static IGameCard GetGameCardInstance (this IGameManager this_, GameManager.CardType type_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }

      IGameCard? card = null;
      
      if (card == null)
      {
        if (OpponentAI.InSimulatingModeOrOtherThread) 
        { 
          card = new GameCardSM (); 
        }
        else
        {
          card = this_.GetNewRealGameCardInstance ();
        }

        this_.AddGameCardToCache (card, type_);
      }

      return card;
    }

    /// <summary>
    /// Hands back a pooled card for reuse and removes it from CardsPool. It returns null for a null
    /// manager, for an empty pool, and whenever GameManager.BOnlineMode and BNorm are both set.
    /// </summary>
    public static IGameCard GetCardFromPool (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }
      
      if (GameManager.BOnlineMode && BNorm)
      {
        return null;
      }

      if (this_.CardsPool.Count == 0)
      {
        return null;
      }

      // Taking index 0 makes the pool first-in first-out: the card pooled earliest is reused
      // first. Remove then drops that single entry, since AddToPoolList keeps the list free of
      // duplicates.
      var card = this_.CardsPool[0];
      GameCardFunctions.CheckCardIntegrity (card);
      this_.CardsPool.Remove(card);
      if (RWDebug.IsDebug && !OpponentAI.InSimulatingModeOrOtherThread)
      {
        RWDebug.GameStory ("Got GameCard from pool! " + GameCardFunctions.GetHistoryForDebuggingLog (card));
      }

      return card;
    }
    
    /// <summary>
    /// Starts a turn. In simulation the logic runs at once through OnTurnBeginImplement. In the
    /// real game the GameManager's OnTurnBeginView coroutine is started. A manager that is not a
    /// GameManager outside simulation is logged and falls back to the immediate logic.
    /// </summary>
    public static void OnTurnBegin (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        this_.OnTurnBeginImplement ();
        return;
      }

      if (this_ is GameManager gameManager)
      {
        MB.StartCoroutine (gameManager.OnTurnBeginView ());
      }
      else
      {
        RWDebug.LogError ("GameManager is not MonoBehavior outside of the AI simulation!");
        this_.OnTurnBeginImplement ();
      }
    }

    /// <summary>
    /// The logic of a turn's beginning, the same in the real game and the AI simulation: the turn
    /// change is over and the boards take the new turn. In the real game a side that the AI plays
    /// (or a recorded match being replayed, or my side in network auto-debugging) then starts its
    /// move.
    /// </summary>
    public static void OnTurnBeginImplement (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      // Clears the flag that StartNewTurnCoroutine and EndCurrentTurnImplement set while the turn
      // changes hands.
      this_.BTurnChangingInProgress = false;

      foreach (var iPlayer in RWUtils.GetPlayers ())
      {
        this_.GetUserBoard (iPlayer).OnTurnBegin ();
      }

      // In the simulation the AI itself decides the simulated moves; a spectator only shows the moves relayed to him.
      if (OpponentAI.InSimulatingModeOrOtherThread || this_.BGameHasEnded || GameManager.BSpectateMode)
      {
        return;
      }

      if (this_.IsAITurn () || GameRecorder.IsPlaying ||
          (GamePlaySettingsManager.BNetworkAutomaticDebuggingMode && this_.IsMyTurn ()))
      {
        this_.GetUserBoard (this_.CurrentPlayerTurn).PlayAutomatically ();
      }
    }

    /// <summary>
    /// Builds every card in each player's deck as a Logic card. If none of those cards is a hero,
    /// it also creates the deck's HeroID card, so each player with a deck ends with at least one
    /// hero card. A player whose match data or deck is null is skipped. The tutorial handler runs
    /// after all players are done.
    /// </summary>
    public static void CreateCards(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      foreach (var iPlayer in RWUtils.GetPlayers ())
      {
        // The tag passed to RWUtils.Get is the player enum turned into a string.
        var userDeck = RWUtils.Get (OwnerTools.GetGamePlayerFromMatch (iPlayer), iPlayer + string.Empty, x =>
        {
          return x.Deck;
        });

        if (RWUtils.IsNull (userDeck, iPlayer))
        {
          continue;
        }

        var bAddedHero = false;
        
        foreach (var cardID in userDeck.CardsIDs)
        {
          var setParams = new GameCard.SetDropZoneParams ()
          {
            dropZoneID = -3,
            bSmoothDestinationGrid = false
          };
          
          var card = GameCard.Create (cardID, iPlayer, setParams, null, null, true, GameManager.CardType.Logic);

          if (card.IsHero ())
          {
            bAddedHero = true;
          }
        }
        
        if (!bAddedHero)
        {
          var setParams = new GameCard.SetDropZoneParams ()
          {
            dropZoneID = -3,
            bSmoothDestinationGrid = false
          };
          
          GameCard.Create (userDeck.HeroID, iPlayer, setParams, null, null, false, GameManager.CardType.Logic);
        }
      }

      if (TutorialManager.InTutorialMode)
      {
        TutorialManager.CreateCardsHandler ();
      }
    }
    
    /// <summary>
    /// Queues a pending click request for byCard_. GetBWaitForPlayerClick reports true while any
    /// request is queued, and GetClickAbilityParams reads the first one. For concatenated
    /// option-card picking, an empty ClickPermissions replaces the card's own. In the real game,
    /// interaction, section glow and effects are refreshed. A card of mine that is not played
    /// automatically is locked, and, outside that picking and AI vs AI, the target arrow may be
    /// shown.
    /// </summary>
    public static void EnableClickAbilities(this IGameManager this_, IGameCard byCard_,
      bool bForConcatenatedOptionCardsPicking_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      RWDebug.Log ("EnableClickAbilities");
      GameManager.ClickAbilitiesParams clickAbillitiesParams = new GameManager.ClickAbilitiesParams ()
      {
        byCardUniqueID = byCard_.GetUniqueID (),
        clickPermissions = bForConcatenatedOptionCardsPicking_
          ? new Ability.ClickPermissions ()
          : byCard_.MyAbility.MyClickPermissions
      };

      // Requests are appended, so when several are queued they are served in the order they were
      // enabled.
      this_.PendingClickingAbilities.Add (clickAbillitiesParams);

      if (BNorm)
      {
        GameCard.RefreshInteractionPermissions ();
        BattleFieldSection.MarkAsNeedToGlowOrNotForAllSections();
        GameManager.GetRealGameInstance ().RefreshVisualEffects (false);

        if (!byCard_.GetBPlayAutomatically() && byCard_.IsMine())
        {
          byCard_.BPreventInteraction = true;
          if (!bForConcatenatedOptionCardsPicking_ && !GamePlaySettingsManager.BAIvsAI)
          {
            GameManager.GetRealGameInstance ().ShowChoosingTargetArrowIfNeededForClickAbility ((GameCard) byCard_);
          }
        }
      }
    }
    
    /// <summary>
    /// Ends the current turn. In simulation, EndCurrentTurnImplement runs to completion before this
    /// coroutine goes on. In the real game it yields GManagerMB's EndCurrentTurnView, so a caller
    /// that yields this resumes only after the view coroutine finishes.
    /// </summary>
    public static IEnumerator EndCurrentTurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        yield break;
      }
      
      if (RWDebug.IsDebug)
      {
        RWDebug.Log("EndCurrentTurn");
        RWDebug.GameStory ("End Turn " + this_.CurrentTurn);
      }

      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        RWUtils.RunSimCoroutine (this_.EndCurrentTurnImplement ());
      }
      else
      {
        yield return MB.StartCoroutine (RWUtils.GManagerMB.EndCurrentTurnView ());

      }
    }

    public static bool GetBWaitForPlayerClick (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return false;
      }
      
      return this_.PendingClickingAbilities.Count > 0;
    }

    /// <summary>
    /// Returns the oldest queued request without removing it. A null manager gets a new empty
    /// params object, while an empty queue is logged and gives null, which
    /// ActivateOwnerClickAbilityCard checks for.
    /// </summary>
    public static GameManager.ClickAbilitiesParams GetClickAbilityParams (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new GameManager.ClickAbilitiesParams ();
      }
      
      if (this_.PendingClickingAbilities.Count == 0)
      {
        RWDebug.LogError ("GameManagerFunctions.GetClickAbilityParams: this_.PendingClickingAbilities.Count = 0");
        return null;
      }
      
      return this_.PendingClickingAbilities[0];
    }

    /// <summary>
    /// Runs the logic at the end of a turn and chooses what comes next. In order, it raises
    /// OnTurnEndAction, resets the move counter, calls the tutorial handler, runs RefreshEverything
    /// and fires the OnPostTurnEnd global objects. After that, the simulation hands control to
    /// OpponentAI. In the real game the timer is stopped, restrictions are cleared and the pass
    /// state decides between the same player again, a switch of players, or the end of the round.
    /// </summary>
    public static IEnumerator EndCurrentTurnImplement(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        yield break;
      }

      if (RWDebug.IsDebug)
      {
        RWDebug.Log("GameManagerFunctions.EndCurrentTurnImplement");
      }

      this_.OnTurnEndAction?.Invoke ();
      
      if (BNorm)
      {
        RWUtils.GManagerMB.CurrentTurnMovesCounter = 0;
      }
      
      if (TutorialManager.InTutorialMode)
      {
        TutorialManager.EndCurrentTurnTurnHandler ();
      }
      
      // In the real game the refresh and the post-turn-end objects finish before the decision
      // below. In simulation they complete synchronously, so the order holds there as well.
      if (BNorm)
      {
        yield return MB.StartCoroutine (this_.RefreshEverything ());
      }
      else
      {
        RWUtils.RunSimCoroutine (this_.RefreshEverything ());
      }

      if (BNorm)
      {
        yield return this_.GlobalOnPostTurnEnd ();
      }
      else
      {
        RWUtils.RunSimCoroutine (this_.GlobalOnPostTurnEnd ());
      }

      // The simulation makes no choice of the next turn here; OpponentAI.OnTurnEnd takes over from
      // this point.
      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        OpponentAI.OnTurnEnd ();
        yield break;
      }
      
      if (GamePlaySettingsManager.BTwitchBotOn)
      {
        yield return MultiplayerBotEmotesResponseManager.PlayForOpponentGain ();
      }

      var current_ = this_.CurrentPlayerTurn.GetBoard ();
      var other_ = this_.CurrentPlayerTurn.GetOpponent ().GetBoard ();

      if (BNorm)
      {
        GameTurnTimer.StopTimer();
      }

      // The weather constraint and the current player's restrictions are cleared before the next
      // player is chosen. BTurnChangingInProgress stays true until OnTurnBeginImplement clears it.
      this_.ConstraintWeatherToPlayer = null;
      current_.ResetRestrictions ();
      this_.BTurnChangingInProgress = true;

      if (BNorm && GameManager.BDebuggingMode)
      {
        // This is true when the current board's ForcedTurnsCounter is nonzero.
        var bShowAndLogMustPassIfItIs =
          !(current_.ForcedTurnsCounter == 0 /* bCurrentPlayerIsForcedToPlay*/);
        GameManager.GetRealGameInstance ().DealWithDebuggingForEndCurrentTurn(
          bShowAndLogMustPassIfItIs,
          other_.BPlayerPressedPass);
      }
      
      if (TutorialManager.InTutorialMode)
      {
        TutorialManager.OnTurnEndHandler ();
      }
      
      // If both players have passed, the round ends. If only the other player has passed, the
      // current player plays again, with previous set equal to current. If only the current player
      // has passed, the turn switches. Otherwise, a ForcedTurnsCounter of 0 switches as usual. A
      // positive one keeps the turn while the current player has cards, lowering the counter from
      // 2 to 1, for example. Else the turn goes to the other player if that player has cards. If
      // neither player has cards, the round ends.
      if (other_.BPlayerPressedPass)
      {
        if (current_.BPlayerPressedPass)
        {
          // Round-registered objects are told at once, even when EndCurrentRound itself is
          // deferred through GMSetTimer in the real game.
          RoundAbilityRegisteredObject.OnRoundEnd ();
          
          if (OpponentAI.InSimulatingModeOrOtherThread)
          {
            this_.EndCurrentRound();
          }
          else
          {
            GameManager.GMSetTimer(() =>
            {
              this_.EndCurrentRound();
            }, 2);
          }
        }
        else
        {
          // Setting previous equal to current is what lets InitiatePassButtonForNewTurn enable
          // pass at once, without waiting for a turn-change notification.
          this_.SetPreviousPlayerTurn(this_.CurrentPlayerTurn);
          this_.StartNewTurn();
        }
        
        yield break;
      }
      
      if (current_.BPlayerPressedPass)
      {
        // In debugging mode outside AI games, a single pass ends the round at once, with Player2
        // set as the coin-toss winner.
        if (GameManager.BDebuggingMode && !GamePlaySettingsManager.BAIvsAI && !GamePlaySettingsManager.BAgainstAI)
        {
          this_.CoinTossingWinner = UserObject.Owner.Player2;
          this_.EndCurrentRound ();
          yield break;
        }
        
        this_.SwitchOwnerTurn();
        this_.StartNewTurn();
        yield break;
      }

      if (current_.ForcedTurnsCounter == 0)
      {
        this_.SwitchOwnerTurn ();
        this_.StartNewTurn ();
        yield break;
      }

      // With forced turns left, the current player keeps the turn while holding cards. A counter
      // of 2 becomes 1 here, and 1 becomes 0, after which the branch above switches turns.
      if (this_.GetBCurrentTurnPlayerHasCardsToPlay ())
      {
        if (current_.ForcedTurnsCounter > 0)
        {
          current_.ForcedTurnsCounter--;
        }
        
        this_.SetPreviousPlayerTurn (this_.CurrentPlayerTurn);
        this_.StartNewTurn ();
        yield break;
      }

      // If the current player cannot play, the turn passes to the other player, whose own positive
      // ForcedTurnsCounter is lowered by one.
      if (this_.GetBOtherPlayerHasCardsToPlay ())
      {
        if (other_.ForcedTurnsCounter > 0)
        {
          other_.ForcedTurnsCounter--;
        }
        
        this_.SwitchOwnerTurn ();
        this_.StartNewTurn ();
        yield break;
      }
      
      // Reached only when neither player has cards to play.
      this_.EndCurrentRound ();
    }

    /// <summary>
    /// Clears every flag, callback and ability list, empties AllCardsInGame, the contents of all
    /// drop zones, the middle grid and both boards. In simulation, the cards are moved to the pool
    /// list. In the real game, the GameObject of each MonoBehaviour card is destroyed. CardsPool
    /// itself is not cleared here.
    /// </summary>
    public static void Reset (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      this_.BShouldEndTurn = false;
      this_.BAbilityDelegatesInProgress = false;
      this_.BPreventTurnFromEnding = false;
      this_.BRoundChangingInProgress = false;
      this_.BTurnChangingInProgress = false;

      this_.LastPlayedCard = null;
      this_.ConstraintWeatherToPlayer = null;

      RWUtils.Do (this_.SelectableCards, x => x.Clear ());
      this_.OnPreventedTurnFromEnding = null;
      this_.ExtraActionForNextAbilityOnClick = null;
      
      this_.OnGameBeginAction = null;
      this_.OnGameEndAction = null;
      this_.OnTurnBeginAction = null;
      this_.OnTurnEndAction = null;
      this_.OnRoundBeginAction = null;
      this_.OnRoundEndAction = null;

      this_.AppliedAbilities.Clear ();
      this_.GlobalRegisteredDelegateObjects.Clear ();
      this_.RoundRegisteredDelegateObjects.Clear ();

      // The loop walks a copy of the values; the dictionary itself is cleared only after it.
      var allCardsCopy = RWUtils.ToList (this_.AllCardsInGame.Values, string.Empty);
      
      foreach (var card in allCardsCopy)
      {
        if (OpponentAI.InSimulatingModeOrOtherThread)
        {
          this_.AddToPoolList (card);

        }
        else
        {
          if (card.IsMB (string.Empty))
          {
            // Unity's Object.Destroy takes effect at the end of the current frame, so these
            // objects still exist briefly after leaving AllCardsInGame.
            UnityEngine.Object.Destroy (((GameCard) card).gameObject);
          }
        }
      }
      
      this_.AllCardsInGame.Clear ();
      
      // The drop zones themselves remain; only their card lists are emptied.
      foreach (var item in this_.AllDropZonesInGame.Values)
      {
        item.Cards.Clear ();
      }
      
      this_.MiddleGrid.Cards.Clear ();
      
      this_.Player1Board.Reset ();
      this_.Player2Board.Reset ();
    }
    
    /// <summary>
    /// Ends the round. In the real game it logs the round, counts it in match data outside the
    /// tutorial, calls the tutorial handler and fades out the opponent-pass label.
    /// EndCurrentRoundImplement then runs through GameManager.MeMB.SyncBeforeContinueIfNeeded on
    /// every path.
    /// </summary>
    public static void EndCurrentRound(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      if (BNorm)
      {
        if (RWDebug.IsDebug)
        {
          RWDebug.GameStory ("End Round " + this_.CurrentRound);
        }

        if (!TutorialManager.InTutorialMode)
        {
          GameManager.IncrementMatchDataValue(Constants.MatchDataKeys.roundsPlayed);
        }
        
        if (TutorialManager.InTutorialMode)
        {
          TutorialManager.EndRoundHandler ();
        }
        OpponentPassLabel.FadeOut ();
      }
      
      GameManager.MeMB.SyncBeforeContinueIfNeeded(() =>
      {
        this_.EndCurrentRoundImplement ();
      });
    }

    /// <summary>
    /// Prepares the boards for a new round. Each valid card on both battlefields is reset for the
    /// round and each valid active hero is reset with ResetCard. Match history and applied
    /// abilities are cleared for the round, and the list of global registered objects is emptied.
    /// </summary>
    public static void ResetAllCardsForNewRound(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      RWDebug.Log("GameCard::ResetAllCardsForNewRound");

      var cards = this_.GetAllCardsOnTheBattleFields ();
      
      foreach (var card in cards)
      {
        if ( RWUtils.IsValid (card, "747 card_"))
        {
          card.ResetForNewRound();
        }
      }

      foreach (var iPlayer in RWUtils.GetPlayers ())
      {
        var iHero = OwnerTools.GetActiveHero (iPlayer).HeroCard;
        if (RWUtils.IsValid (iHero, "757"))
        {
          GameCardFunctions.ResetCard (iHero, true, false, true, true);
        }
      }

      MatchHistoryPiece.ResetForNewRound ();
      AppliedAbility.ClearAllAppliedAbilitiesForNewRound ();
      // After this, GlobalRegisteredEvent finds no objects registered in an earlier round.
      GlobalAbilityRegisteredObject.List.Clear ();
    }
    
    /// <summary>
    /// Clears the auto-play flag and BExcludeFromBeenAutoClicked on every card in AllCardsInGame.
    /// </summary>
    public static void ResetTempVariables(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      RWUtils.ForEachValue (this_.AllCardsInGame, dCard =>
      {
        dCard.SetBPlayAutomatically (false);
        dCard.BExcludeFromBeenAutoClicked = false;
      });
    }

    /// <summary>
    /// Closes the round. It raises OnRoundEndAction, sets CurrentTurn to 0 so that the first turn
    /// of the next round becomes 1 after StartNewTurnCoroutine increments it, and marks the round
    /// change, which startNewTurn_ in StartNewRoundImplement clears. It then records the round
    /// winner. endRound_ runs at once when notifications are off or in simulation, and otherwise
    /// after the round result is shown.
    /// </summary>
    public static void EndCurrentRoundImplement(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.OnRoundEndAction?.Invoke ();
      this_.CurrentTurn = 0;
      this_.BRoundChangingInProgress = true;
      
      var winner = this_.SetRoundWinner ();
      
      // With infinite rounds, the boards are always reset and play continues. Otherwise the game
      // ends after round 3 or whenever GetShouldGameEnd is true. In round 2, for example, with one
      // board at 2 wins the game ends, and at 1 win each the boards reset and StartNewRound moves
      // on to round 3.
      var endRound_ = new System.Action (() =>
      {
        if (GamePlaySettingsManager.BInfiniteRounds)
        {
          BattleFieldSection.ResetForNewRound ();
          this_.ResetAllCardsForNewRound ();
          var spellCards = this_.GetAllActiveSpellCards ();
          spellCards.ForEach(dCard => GameCardFunctions.DestroyMe (dCard, false, true));
        }
        else
        {
          // In a campaign or the event campaign the stage's closing lines come first, then EndGame.
          var iGameEndCoroutine = new System.Action (() =>
          {
            if (BNorm && GameManager.BInCampaign)
              CampaignInGameDialogueManager.ShowDialogueOfAct (false, this_.EndGame, this_.GetGameWinner ().player == RWUtils.Me);
            else if (BNorm && GameManager.BInEventCampaign)
              EventCampaign.ECInGameDialogueManager.ShowDialogueForCurrentStage (false, this_.EndGame, this_.GetGameWinner ().player == RWUtils.Me);
            else
              this_.EndGame ();
          });

          if (this_.CurrentRound < 3)
          {
            if (this_.GetShouldGameEnd ())
            {
              iGameEndCoroutine.Invoke ();
              return;
            }
            else
            {
              BattleFieldSection.ResetForNewRound ();
              this_.ResetAllCardsForNewRound ();
              var spellCards = this_.GetAllActiveSpellCards ();
              spellCards.ForEach (dCard => GameCardFunctions.DestroyMe (dCard, false, true));
            }
          }
          else
          {
            iGameEndCoroutine.Invoke ();
            return;
          }
        }
        
        // Only the continuing paths reach this point; the game-ending paths returned above. Passes
        // are reset for both players before the next round starts.
        foreach (var player in RWUtils.GetPlayers ())
        {
          player.GetBoard ().ResetPass ();
        }
        
        if (BNorm)
        {
          RWUtils.GManagerMB.ResetBoardEffects ();
        }
        
        this_.StartNewRound ();
      });
      
      // Notifications are skipped when disabled or in simulation. Otherwise the result is shown
      // from the local player's side, and endRound_ is its callback.
      if (GamePlaySettingsManager.BDontShowNotifications || OpponentAI.InSimulatingModeOrOtherThread)
      {
        endRound_.Invoke ();
      }
      else
      {
        // Draw stays the type when the winner is None, which is the tie case in which
        // SetRoundWinner gave both boards a win.
        WinLoseDrawRoundNotifierDisplay.Type type = WinLoseDrawRoundNotifierDisplay.Type.Draw;
        if (winner == RWUtils.Me)
        {
          type = WinLoseDrawRoundNotifierDisplay.Type.Win;
        }
        else if (winner == RWUtils.Opponent)
        {
          type = WinLoseDrawRoundNotifierDisplay.Type.Lose;
        }

        if (TutorialManager.InTutorialMode)
        {
          // After round 1 the first tutorial message is shown, and after any other round the
          // second one. Once it closes, endRound_ runs after a one-second timer.
          TutorialMessage.Type tutorialMessage_ = this_.CurrentRound == 1
            ? TutorialMessage.Type.EndOfFirstRound
            : TutorialMessage.Type.EndOfSecondRound;
          TutorialHighlightBlackRenderer.Show (TutorialHighlightBlackRenderer.State.RoundWins);
          TutorialMessage.Show (tutorialMessage_, () =>
          {
            if (this_.CurrentRound == 1)
            {
              TutorialHighlightBlackRenderer.Hide ();
            }
            RWUtils.SetTimer (1f, endRound_, false, false);
          });
        }
        else
        {
          WinLoseDrawRoundNotifierDisplay.Show (type, endRound_);
        }
      }
    }

    /// <summary>
    /// Returns true as soon as any board has exactly 2 wins; a null manager also returns true.
    /// Since a tied round gives each board a win, a 1-1 score followed by a tie becomes 2-2 and
    /// ends the game. GetGameWinner then decides by power points.
    /// </summary>
    public static bool GetShouldGameEnd(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return true;
      }

      // The log text is only extended and written in debug builds.
      string strLog = "GetShouldGameEnd";

      foreach (var player in RWUtils.GetPlayers ())
      {
        if (player.GetBoard ().Wins == 2)
        {
          if (RWDebug.IsDebug)
          {
            strLog += "\n player_.GetInfoPanel().Wins == 2";
            strLog += "\n return true";
            RWDebug.LogDevelopmentOnly(strLog);
          }

          return true;
        }
      }
      
      if (RWDebug.IsDebug)
      {
        strLog += "\n return false";
      }

      if (RWDebug.IsDebug)
      {
        RWDebug.LogDevelopmentOnly(strLog);
      }

      return false;
    }

    /// <summary>
    /// Adds the round's win to the winner's board. On a tie, both boards get a win. It returns the
    /// winner, or None for a tie.
    /// </summary>
    public static UserObject.Owner SetRoundWinner(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return UserObject.Owner.None;
      }

      var roundWinner = this_.GetCurrnetRoundWinner ();

      if (roundWinner == UserObject.Owner.None)
      {
        RWUtils.P1.GetBoard ().AddWin ();
        RWUtils.P2.GetBoard ().AddWin ();
      }
      else
      {
        roundWinner.GetBoard ().AddWin ();
      }

      return roundWinner;
    }

    /// <summary>
    /// Picks the round winner from the stored points at index CurrentRound - 1, so round 2 reads
    /// index 1. In round 0 or with infinite rounds both scores stay 0, so there is no winner. The
    /// higher score wins, and equal scores give None. In the real game it also stores the round's
    /// points from the local player's side.
    /// </summary>
    public static UserObject.Owner GetCurrnetRoundWinner(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return UserObject.Owner.None;
      }

      RWDebug.Log("GetRoundWinner");

      if (BNorm)
      {
        RWUtils.GManagerMB.GetPowerPointsOfEachPlayerForEndGameResultsTable ();
      }

      var scoreP1 = 0;
      var scoreP2 = 0;
      
      if (this_.CurrentRound > 0 && !GamePlaySettingsManager.BInfiniteRounds)
      {
        var index = this_.CurrentRound - 1;
        scoreP1 = RWUtils.Get (this_.Player1RoundsPoints, index, "1082");
        scoreP2 = RWUtils.Get (this_.Player2RoundsPoints, index, "1083");
      }
      
      var winner = UserObject.Owner.None;
      
      if (scoreP1 != scoreP2)
      {
        if (scoreP1 > scoreP2)
        {
          winner = RWUtils.P1;
        }
        else
        {
          winner = RWUtils.P2;
        }
      }
      
      if (BNorm)
      {
        if (RWNetworkManager.GetMyPlayer () == 0) // player 1
        {
          RWUtils.GManagerMB.lastRoundMyplayerPowerPoints = scoreP1;
          RWUtils.GManagerMB.lastRoundOpponentplayer2PowerPoints = scoreP2;
        }
        else
        {
          RWUtils.GManagerMB.lastRoundMyplayerPowerPoints = scoreP2;
          RWUtils.GManagerMB.lastRoundOpponentplayer2PowerPoints = scoreP1;
        }

        // The local player's score is added to match data only when the current turn is the local
        // player's, and never in the tutorial.
        if (GameManager.Me.IsMyTurn() && !TutorialManager.InTutorialMode)
        {
          GameManager.AddToMatchDataValue(Constants.MatchDataKeys.scorePoints, RWUtils.GManagerMB.lastRoundMyplayerPowerPoints);
        }
      }

      return winner;
    }
    
    /// <summary>
    /// Ends the game. It does nothing outside the game scene or for a null manager. In the real
    /// game it starts GManagerMB's EndGameRealGame coroutine. Outside BNorm nothing further happens
    /// here.
    /// </summary>
    public static void EndGame(this IGameManager this_)
    {
      if (!SceneInfo.InGame)
      {
        return;
      }
      
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      if (BNorm)
      {
        MB.StartCoroutine (RWUtils.GManagerMB.EndGameRealGame());
      }
    }
    
    /// <summary>
    /// Draws number_ cards for each player through a coroutine on MB, then calls onFinish_. A null
    /// manager still runs onFinish_, so the caller's continuation is not lost.
    /// </summary>
    public static void DrawCardsFromDecks(this IGameManager this_, int number_, System.Action onFinish_ = null)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        RWUtils.Run (onFinish_);
        return;
      }
      
      MB.StartCoroutine (this_.DrawCardsFromDecksCoroutine (number_, onFinish_));
    }

    /// <summary>
    /// Players draw one after another. In the real game each deck's draw coroutine finishes before
    /// the next player starts, and onFinish_ runs once, after the last player.
    /// </summary>
    private static IEnumerator DrawCardsFromDecksCoroutine(this IGameManager this_, int number_,
      System.Action onFinish_ = null)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        RWUtils.Run (onFinish_);
        yield break;
      }

      foreach (var player in RWUtils.GetPlayers ())
      {
        var iPlayer = player;
        if (OpponentAI.InSimulatingModeOrOtherThread)
        {
          RWUtils.RunSimCoroutine (iPlayer.GetDeck ().DrawCardsCoroutine (number_));
        }
        else
        {
          yield return MB.StartCoroutine (iPlayer.GetDeck ().DrawCardsCoroutine (number_));
        }
      }

      RWUtils.Run (onFinish_);
    }

    /// <summary>
    /// Starts the next round and increments CurrentRound. Power points are reset, except in the
    /// first tutorial round. In simulation StartNewRoundImplement runs directly. Otherwise
    /// GManagerMB's StartNewRoundView coroutine is started.
    /// </summary>
    public static void StartNewRound (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      if(RWDebug.IsDebug)
      {
        RWDebug.Log("StartNewRound");
      }

      this_.CurrentRound++;

      if (RWDebug.IsDebug)
      {
        RWDebug.GameStory ("Started Round " + this_.CurrentRound);
      }

      if (TutorialManager.InTutorialMode)
      {
        TutorialManager.StartNewRoundHandler ();
      }
      
      if (!(TutorialManager.InTutorialMode && this_.CurrentRound == 1))
      {
        this_.ResetPowerPoints ();
      }
      
      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        this_.StartNewRoundImplement ();
      }
      else
      {
        MB.StartCoroutine (RWUtils.GManagerMB.StartNewRoundView ());
      }
    }
    
    /// <summary>
    /// Sets up the round and then starts its first turn through startNewTurn_. That step notifies
    /// every card and the round objects, clears BRoundChangingInProgress and calls StartNewTurn.
    /// The first round of the game starts at once with no drawing. Later rounds pick the starting
    /// player, draw cards and, outside the tutorial, run the redraw before the turn starts.
    /// </summary>
    public static void StartNewRoundImplement (this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.OnRoundBeginAction?.Invoke ();

      var startNewTurn_ = new System.Action (() =>
      {
        foreach (var card in this_.AllCardsInGame.Values)
        {
          AbilityOnEvent.OnRoundBegin (card);
        }

        RoundAbilityRegisteredObject.OnRoundBegin ();
        
        this_.BRoundChangingInProgress = false;
        this_.StartNewTurn ();
      });

      // IsFirst is set to false here, so the branch for the start of the game runs only once per
      // game, or again if an applied image has IsFirst set.
      if (this_.IsFirst)
      {
        this_.OnGameBeginAction?.Invoke ();
        this_.BTurnChangingInProgress = true;
        this_.BGameHasBegan = true;

        foreach (var card in this_.AllCardsInGame.Values)
        {
          if (card == null)
          {
            continue;
          }
          
          card.BInsideCarousel = false;
        }
        
        this_.IsFirst = false;
        startNewTurn_ ();
      }
      else
      {
        // A campaign may choose the starting player. Any value other than None overrides the
        // coin-toss rule below.
        var startingPlayer = UserObject.Owner.None;

        if (Singleplayer.CampaignManager.InCampaign)
        {
          startingPlayer = Singleplayer.CampaignManager.GetStartingPlayerForNextRoundsIfNeeded ();
        }

        if (startingPlayer != UserObject.Owner.None)
        {
          this_.SetCurrentPlayerTurn (startingPlayer);
        }
        else
        {
          // In round 2 the coin-toss loser starts, and in round 3 the winner does. Other rounds,
          // such as round 4 with infinite rounds, keep the current player. Previous is set to the
          // opponent, so InitiatePassButtonForNewTurn treats the turn as a change of player.
          if (this_.CurrentRound == 2)
          {
            this_.SetCurrentPlayerTurn (this_.CoinTossingWinner.GetOpponent ());
          }
          else if (this_.CurrentRound == 3)
          {
            this_.SetCurrentPlayerTurn (this_.CoinTossingWinner);
          }

          SetPreviousPlayerTurn(this_, this_.CurrentPlayerTurn.GetOpponent ());
        }

        var cardsToDraw = Constants.CARDS_TO_DRAW_EACH_ROUND;

        // With infinite rounds, 10 cards are drawn instead of the constant.
        if (GamePlaySettingsManager.BInfiniteRounds)
        {
          cardsToDraw = 10;
        }
      
        if (TutorialManager.InTutorialMode)
        {
          this_.DrawCardsFromDecks (cardsToDraw, startNewTurn_);
        }
        else
        {
          this_.DrawCardsFromDecks (cardsToDraw, () =>
          {
            GameManager.RedrawHandler.StartRedrawForCurrentRoundRoutine(startNewTurn_);
          });
        }
      }
    }

    /// <summary>
    /// Resolves the pending click request with the clicked card, passing the requesting card and
    /// the clicked card to ChooseCardOnBothSides. If the manager is null or no request is queued,
    /// the turn ends instead. In the real game the clicked card's hover glow is turned off first.
    /// </summary>
    public static void ActivateOwnerClickAbilityCard(this IGameManager this_, IGameCard clicked_card_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        GameActions.EndTurn ();
        return;
      }
      
      if (BNorm)
      {
        RWUtils.Do (RWUtils.Cast<GameCard> (clicked_card_, "2"), x =>
        {
          x.SetActiveGlowHover(false);
        });
        GameManager.MeMB.RefreshVisualEffects (true);
      }

      var clickAbilityParams = this_.GetClickAbilityParams ();
      
      if (RWUtils.IsNull(clickAbilityParams, "2"))
      {
        GameActions.EndTurn ();
        return;
      }
      
      GameCardFunctions.ChooseCardOnBothSides (clickAbilityParams.GetByCard (), clicked_card_);
    }

    /// <summary>
    /// Resolves the pending click request with a battle-field section instead of a card.
    /// </summary>
    public static void ActivateOwnerClickAbilityBFSection(this IGameManager this_, IBattleFieldSection clicked_section_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      var clickAbilityParams = this_.GetClickAbilityParams ();
      GameCardFunctions.ChooseSectionOnBothSides (clickAbilityParams.GetByCard (), clicked_section_);
    }
    
    /// <summary>
    /// Runs the stored action once and then clears it, so each assignment of
    /// ExtraActionForNextAbilityOnClick fires at most once.
    /// </summary>
    public static void ExecuteExtraActionForNextAbilityOnClick(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      this_.ExtraActionForNextAbilityOnClick?.Invoke ();
      this_.ExtraActionForNextAbilityOnClick = null;
    }
    
    /// <summary>
    /// Seeds the shared generator and resets the count of numbers drawn. Two System.Random
    /// instances with the same seed give the same sequence on the same runtime, which is what lets
    /// both sides draw the same numbers.
    /// </summary>
    public static void InitiateRandomNumbersGenerator(this IGameManager this_, int seed_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (RWDebug.IsDebug)
      {
        RWDebug.GameStory ("RANDOM SEED ASSIGNED: " + seed_.ToString ());
      }
          
      this_.RandomNumbersGeneratedCounter = 0;

      this_.RandomNumbersGenerator = new System.Random (seed_);
    }

    /// <summary>
    /// Hands the turn to the other player and keeps the old one as PreviousPlayerTurn.
    /// </summary>
    public static void SwitchOwnerTurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.PreviousPlayerTurn = this_.CurrentPlayerTurn;
      this_.CurrentPlayerTurn = this_.CurrentPlayerTurn.GetOpponent ();
    }

    public static void SetCurrentPlayerTurn(this IGameManager this_, UserObject.Owner player_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.CurrentPlayerTurn = player_;
    }

    public static void SetPreviousPlayerTurn(this IGameManager this_, UserObject.Owner player_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      this_.PreviousPlayerTurn = player_;
    }

    /// <summary>
    /// Starts the coroutine on MB on every path, including simulation.
    /// </summary>
    public static void StartNewTurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      if (RWDebug.IsDebug)
      {
        RWDebug.Log("StartNewTurn");
      }

      MB.StartCoroutine (this_.StartNewTurnCoroutine ());
    }

    /// <summary>
    /// Sets the turn-changing flag, clears the made-a-move flag, advances CurrentTurn, clears the
    /// clicked IDs, raises OnTurnBeginAction and prepares the pass button. All of this happens
    /// before any waiting, so it is already in place when OnTurnBegin runs. In the real game, the
    /// banner and the turn timer start after OnTurnBegin.
    /// </summary>
    private static IEnumerator StartNewTurnCoroutine(this IGameManager this_)
    {
      this_.BTurnChangingInProgress = true;
      this_.SetBCurrentPlayerAlreadyMadeAMove(false);
      if (TutorialManager.InTutorialMode)
        TutorialManager.OnPreTurnBeginHandler();
      this_.CurrentTurn++;
      this_.CurrentTurnClickedCardsUniqueIDs.Clear();

      if (TutorialManager.InTutorialMode)
        TutorialManager.StartNewTurnHandler();

      // OnTurnBeginAction runs before the pass button is set up and before the OnTurnBegin logic.
      if (this_.OnTurnBeginAction != null)
        this_.OnTurnBeginAction();

      this_.InitiatePassButtonForNewTurn();

      // Offline the opponent's opening hand is dealt in the drawing queue after my redraw; the first
      // turn waits for it.
      if (UserDeckFunctions.BQueueDrawingCardsInProgress && !OpponentAI.InSimulatingModeOrOtherThread)
      {
        yield return RWUtils.WaitWhile(0.3f, 5, "GMF1754", () => UserDeckFunctions.BQueueDrawingCardsInProgress);
      }

      if (TutorialManager.InTutorialMode)
        TutorialManager.OnTurnBeginHandler();

      if (RWDebug.IsDebug) RWDebug.Log("GameManagerFunctions.StartNewTurn: this_._currentPlayerTurn = " + this_.CurrentPlayerTurn);

      // OnTurnBegin runs the logic at once in simulation and through the view otherwise; the
      // turn timer runs only in the real game.
      this_.OnTurnBegin();

      if (!OpponentAI.InSimulatingModeOrOtherThread)
      {
        // The turn-change banner; the pass button waits for its show (InitiatePassButtonForNewTurn).
        GameManager realGame_ = GameManager.GetRealGameInstance();
        if (!GamePlaySettingsManager.BDontShowNotifications)
          realGame_.StartCoroutine(realGame_.InitiateNotificationsForNewTurn(null, null));
        realGame_.BTimeUpCalledForCurrentTurn = false;
        realGame_.InitiateTimerForNewTurn();
      }
    }

    /// <summary>
    /// Picks the game winner. A forced winner overrides everything and is recorded as WinnerPlayer.
    /// Otherwise more wins decide. If wins are equal, the higher total power decides, so at 2-2 in
    /// wins, 35 power against 30 wins. Equal power leaves None. Both win counts are written to
    /// match data. A null manager returns null.
    /// </summary>
    public static GameWinner GetGameWinner(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }

      GameWinner gameWinner = new GameWinner ();

      if (GameManager.ForcedWinner != UserObject.Owner.None)
      {
        GameManager.UpdateMatchDataValue (Constants.MatchDataKeys.WinnerPlayer, GameManager.ForcedWinner.ToString());
        gameWinner.player = GameManager.ForcedWinner;
        gameWinner.type = WinnerType.Forced;
        return gameWinner;
      }

      var winner = UserObject.Owner.None;

      if (RWUtils.P1.GetWins () != RWUtils.P2.GetWins ())
      {
        winner = RWUtils.P1.GetWins () > RWUtils.P2.GetWins () ? RWUtils.P1 : RWUtils.P2;
      }

      if (winner == UserObject.Owner.None && RWUtils.P1.GetPowerPoints () != RWUtils.P2.GetPowerPoints ())
      {
        winner = RWUtils.P1.GetPowerPoints () > RWUtils.P2.GetPowerPoints () ? RWUtils.P1 : RWUtils.P2;
      }
      
      gameWinner.player = winner;
      gameWinner.type = WinnerType.Regular;
      
      GameManager.UpdateMatchDataValue (Constants.MatchDataKeys.Player1Wins, RWUtils.P1.GetWins ());
      GameManager.UpdateMatchDataValue (Constants.MatchDataKeys.Player2Wins, RWUtils.P2.GetWins ());

      if (RWDebug.IsDebug)
      {
        RWDebug.LogDevelopmentOnly ("GetWinner: winner_: " + gameWinner.player);
      }

      return gameWinner;
    }
    
    /// <summary>
    /// Decides whether a human may pass this turn. The counter is cached and then lowered by one
    /// when positive, so a counter of 2 blocks pass on that player's next two turns, and pass
    /// returns when the counter reaches 0. Pass is offered only when the current player is the
    /// local player. Enabling pass waits for the turn-change notification unless the same player
    /// plays again or notifications are off.
    /// </summary>
    public static void InitiatePassButtonForNewTurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      var current_ = this_.CurrentPlayerTurn.GetBoard ();
      current_.CachedUnPassableTurnsCounter = current_.UnPassableTurnsCounter;
      bool bShouldPassBeAvailableFlow = 
        current_.UnPassableTurnsCounter == 0 && 
        current_.Player == RWNetworkManager.GetMyPlayer();
      if (current_.UnPassableTurnsCounter > 0)
      {
        current_.UnPassableTurnsCounter--;
      }

      // Enabling pass is wrapped in a delegate, so it can run at once or after the notification.
      // The tutorial may replace it through the ref argument.
      Action enablePassAction_ = () =>
      {
        PassButton.SetBPassButtonCanBeClickedByHuman(true);
      };

      if (TutorialManager.InTutorialMode)
      {
        bShouldPassBeAvailableFlow =
          bShouldPassBeAvailableFlow && TutorialManager.GetShouldPassBePossible (ref enablePassAction_);
      }
      
      if (bShouldPassBeAvailableFlow)
      {
        // if the opponent passed and its now the same player playing again for this
        // new turn, don't even go through the additional flow; just leave the pass
        // button on as if it was said no notification popped up
        if (this_.CurrentPlayerTurn.GetOpponent ().GetBoard ().BPlayerPressedPass &&
            this_.PreviousPlayerTurn == this_.CurrentPlayerTurn)
        {
          enablePassAction_?.Invoke ();
        }
        else if (GamePlaySettingsManager.BDontShowNotifications)
        {
          enablePassAction_?.Invoke ();
        }
        else if (this_.PreviousPlayerTurn == this_.CurrentPlayerTurn)
        {
          enablePassAction_?.Invoke ();
        }
        else if (TutorialManager.InTutorialMode)
        {
          // In the tutorial, pass is enabled two seconds after the notification finishes.
          TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween (() =>
          {
            RWUtils.SetTimer (2f, enablePassAction_, false, false);
          });
        }
        else
        {
          TurnChangeNotifierDisplay.AddToOnFinishForNextShowTween (enablePassAction_);
        }
      }
      else
      {
        // A player with turns left on UnPassableTurnsCounter, or a turn that is not the local
        // player's, gets the button disabled right away.
        PassButton.SetBPassButtonCanBeClickedByHuman(false);
      }
    }
    
    /// <summary>
    /// Recomputes the score state. Power points are reset and recalculated, ability influences are
    /// refreshed, and then the power points are recalculated again. In simulation the influences
    /// refresh runs synchronously. In the real game it is yielded, and the view refresh follows
    /// last.
    /// </summary>
    public static IEnumerator RefreshEverything(this IGameManager this_)
    {
      if (RWUtils.IsNull (this_, "1"))
      {
        yield break;
      }
      
      this_.ResetPowerPoints ();
      
      this_.RecalculateCardsPowerPoints ();
      
      if (OpponentAI.InSimulatingModeOrOtherThread)
      {
        RWUtils.RunSimCoroutine (AppliedAbility.RefreshAbilitiesInfluences ());
      }
      else
      {
        yield return MB.StartCoroutine (AppliedAbility.RefreshAbilitiesInfluences ());
      }

      // Power points are recalculated both before and after the influences refresh; the view
      // refresh below sees the result of the second pass.
      this_.RecalculateCardsPowerPoints ();
      
      if (BNorm)
      {
        GameManager.GetRealGameInstance().RefreshEverythingView ();
      }
    }
    
    /// <summary>
    /// Asks the board of the player whose turn it is whether that player can still play a card.
    /// </summary>
    public static bool GetBCurrentTurnPlayerHasCardsToPlay(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return false;
      }

      return this_.CurrentPlayerTurn.GetBoard ().GetBPlayerHaveCardsToPlay ();
    }

    /// <summary>
    /// Asks the same of the opponent of the current player.
    /// </summary>
    public static bool GetBOtherPlayerHasCardsToPlay(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return false;
      }

      return this_.CurrentPlayerTurn.GetOpponent ().GetBoard ().GetBPlayerHaveCardsToPlay ();
    }
    
    /// <summary>
    /// Each board recalculates its own cards; this only walks over both players.
    /// </summary>
    public static void RecalculateCardsPowerPoints(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      foreach (var player in RWUtils.GetPlayers ())
      {
        player.GetBoard ().RecalculateCardsPowerPoints ();
      }
    }
    
    public static void ResetPowerPoints(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }

      foreach (var player in RWUtils.GetPlayers ())
      {
        this_.GetUserBoard (player).ResetPowerPoints ();
      }
    }
    
    /// <summary>
    /// Adds action_ to OnRoundBeginAction so that it runs once, at the next round start, and then
    /// removes itself. Delegate.Remove during the raise does not stop the rest of that invocation
    /// list, because a multicast delegate is immutable.
    /// </summary>
    public static void AddToNextOnRoundBeginAction(this IGameManager this_, System.Action action_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      Action action__ = null;
        
      action__ += () =>
      {
        action_?.Invoke ();
        this_.OnRoundBeginAction = (Action) Delegate.Remove (
          this_.OnRoundBeginAction, action__);
      };
        
      this_.OnRoundBeginAction = (Action) Delegate.Combine (
        this_.OnRoundBeginAction, action__);
    }
    
    /// <summary>
    /// Reads the board's total power, through GetUserBoard, for the given player.
    /// </summary>
    public static int GetPowerPoints(this IGameManager this_, UserObject.Owner player_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return 0;
      }

      return this_.GetUserBoard (player_).GetTotalPowerPoints ();
    }

    /// <summary>
    /// Returns a number both sides agree on. During a replay, the recorded sequence supplies it. In
    /// simulation it is always min_, which leaves the real generator untouched. Otherwise
    /// System.Random.Next gives a value from min_ up to but excluding max_, so Next(0, 3) yields 0,
    /// 1 or 2. The counter counts the numbers drawn, and debug builds record each one in the
    /// GameRecorder.
    /// </summary>
    public static int GetSharedRandomNumber(this IGameManager this_, int min_, int max_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return 0;
      }

      int num = 0;
      int counter = 0;

      if (GameRecorder.IsPlaying && !OpponentAI.InSimulatingModeOrOtherThread)
      {
        num = GameRecorder.GetCurrent().GetNextRandomNumber(out counter);
      }
      else
      {
        if (OpponentAI.InSimulatingModeOrOtherThread)
        {
          num = min_;
        }
        else
        {
          num = this_.RandomNumbersGenerator.Next (min_, max_);
        }
        
        ++this_.RandomNumbersGeneratedCounter;
        counter = this_.RandomNumbersGeneratedCounter;
        if (RWDebug.IsDebug && !OpponentAI.InSimulatingModeOrOtherThread && !GameRecorder.IsPlaying)
        {
          GameRecorder.GetCurrent().AddRandomNumber(num);
        }
      }

      if (RWDebug.IsDebug)
      {
        RWDebug.GameStory ("RANDOM GENERATED: " + num + " ,min_ " + min_ + " ,max_ " + max_  + 
                          " ,_randomNumbersGeneratedCounter " + counter);
      }

      return num;
    }

    /// <summary>
    /// Checks that each AllCardsInGame key equals its card's GetUniqueID and runs the per-card
    /// integrity check. A mismatch is logged with the card's history. When bLogJsonIfError_ is set
    /// in a debug build, the whole state is also logged as JSON.
    /// </summary>
    public static void CheckGameCardsUniqueIDsIntegrity(this IGameManager this_, bool bLogJsonIfError_ = true)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return;
      }
      
      foreach (var item in this_.AllCardsInGame)
      {
        var dCard = item.Value;
        
        if (item.Key != dCard.GetUniqueID ())
        {
          RWDebug.LogError("GameCardFunctions.CheckGameCardsUniqueIDs: Mismatch UniqueID from Card and AllCardsInGame Dictionary! " + 
                         "Dic UniqueID " + item.Key + " card info: " + 
                         GameCardFunctions.GetHistoryForDebuggingLog (dCard));

          if (bLogJsonIfError_ && RWDebug.IsDebug)
          {
            Debug.LogWarning (this_.GetStringForNetworkComparation (false));
          }
        }
        
        GameCardFunctions.CheckCardIntegrity (dCard);
      }
    }
    
    /// <summary>
    /// Builds a JSON description of the state: each card's ID, power, unique ID and drop zone, the
    /// Logic ID counter, the turn, the round and both players' total power. It returns the MD5 of
    /// that text, or the raw JSON when bAsMD5_ is false. Cards appear in the order in which
    /// AllCardsInGame enumerates them.
    /// </summary>
    public static string GetStringForNetworkComparation(this IGameManager this_, bool bAsMD5_ = true)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return string.Empty;
      }

      var json = new JSONObject ();

      var deckJson = new JSONObject ();
      foreach (var item in this_.AllCardsInGame)
      {
        var card = item.Value;
        
        var jsonCard = new JSONObject ();
        jsonCard.AddField ("ID", card.ID);
        jsonCard.AddField ("PowerPoints", card.GetPowerPoints ());
        jsonCard.AddField ("UnqiueID", card.GetUniqueID ());
        
        if (card.CurrentDropZone != null)
        {
          jsonCard.AddField ("DropZone_ID", card.CurrentDropZone.ID);
          jsonCard.AddField ("DropZone_Type", card.CurrentDropZone.GetType().ToString());
        }
        else
        {
          jsonCard.AddField ("DropZone", "null");
        }

        deckJson.AddField (item.Key.ToString(), jsonCard);
      }

      json.AddField ("Cards", deckJson);
      
      json.AddField ("AvailableGameCardUniqueID", this_.AvailableLogicCardUniqueID);
      json.AddField ("CurrentTurn", this_.CurrentTurn);
      json.AddField ("CurrentRound", this_.CurrentRound);

      json.AddField ("Player1PowerPoints", OwnerTools.GetPowerPoints (UserObject.Owner.Player1));
      json.AddField ("Player2PowerPoints", OwnerTools.GetPowerPoints (UserObject.Owner.Player2));

      if (RWDebug.IsDebug)
      {
        RWDebug.LogWarning ("Generating MD5 for " + json.ToString ());
      }
      
      if (bAsMD5_)
      {
        return RWUtils.GetMD5 (json.ToString());
      }
      else
      {
        return json.ToString ();
      }
    }
    
    /// <summary>
    /// Fires the global registered objects of type OnPreTurnEnd. In the real game the call is
    /// yielded, and in simulation it is run synchronously.
    /// </summary>
    public static IEnumerator GlobalOnPreTurnEnd(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        yield break;
      }

      if (BNorm)
      {
        yield return this_.GlobalRegisteredEvent(AbilityRegisteredObject.Type.OnPreTurnEnd);
      }
      else
      {
        RWUtils.RunSimCoroutine (this_.GlobalRegisteredEvent(AbilityRegisteredObject.Type.OnPreTurnEnd));
      }
    }
    
    /// <summary>
    /// Same as GlobalOnPreTurnEnd, but for OnPostTurnEnd, which EndCurrentTurnImplement fires after
    /// RefreshEverything.
    /// </summary>
    public static IEnumerator GlobalOnPostTurnEnd(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        yield break;
      }

      if (BNorm)
      {
        yield return this_.GlobalRegisteredEvent(AbilityRegisteredObject.Type.OnPostTurnEnd);
      }
      else
      {
        RWUtils.RunSimCoroutine (this_.GlobalRegisteredEvent(AbilityRegisteredObject.Type.OnPostTurnEnd));
      }
    }

    /// <summary>
    /// Activates every object in GlobalAbilityRegisteredObject.List whose type matches type_, in
    /// list order. In the real game each activation is yielded before the next one starts.
    /// Afterwards, each activated object whose ActivationsCounter is 0 is removed from the list.
    /// </summary>
    public static IEnumerator GlobalRegisteredEvent(this IGameManager this_, AbilityRegisteredObject.Type type_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        yield break;
      }

      List<GlobalAbilityRegisteredObject> iteratedItems_ = new List<GlobalAbilityRegisteredObject> ();
      
      if (RWDebug.IsDebug)
      {
        RWDebug.Log("GlobalRegisteredDelegateObject " + type_);
      }

      // Iterating a copy means that activations may add objects to the shared list or remove them
      // without breaking this loop. An object added during the loop is not activated in this pass.
      List<GlobalAbilityRegisteredObject> localList_ = RWUtils.GetCopy (GlobalAbilityRegisteredObject.List);
      foreach (var iRegisteredObject_ in localList_)
      {
        if (iRegisteredObject_.MyType == type_)
        {
          if (RWDebug.IsDebug)
          {
            RWDebug.Log("Applying GlobalRegisteredDelegateObject " + type_ + " RegisteredByCard: " + 
                           iRegisteredObject_.RegisteredByCard.Name + " UniqueID: " + 
                           iRegisteredObject_.RegisteredByCard.GetUniqueID ());
          }

          if (BNorm)
          {
            yield return iRegisteredObject_.Activate ();
          }
          else
          {
            RWUtils.RunSimCoroutine (iRegisteredObject_.Activate ());
          }

          iteratedItems_.Add (iRegisteredObject_);
        }
      }

      if (iteratedItems_.Count > 0)
      {
        foreach (var item in iteratedItems_)
        {
          // The Contains check skips objects that were already removed from the list during
          // activation.
          if (item.ActivationsCounter == 0 && GlobalAbilityRegisteredObject.List.Contains (item))
          {
            GlobalAbilityRegisteredObject.List.Remove (item);
          }
        }
      }
    }

    /// <summary>
    /// Any owner other than Player1, None included, maps to Player2Board.
    /// </summary>
    public static IUserBoard GetUserBoard(this IGameManager this_, UserObject.Owner owner_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return null;
      }

      var board = owner_ == UserObject.Owner.Player1 ? 
        this_.Player1Board : this_.Player2Board;
      
      return board;
    }

    /// <summary>
    /// Collects both players' active spell cards into a new list, which the caller may change
    /// without touching the sections.
    /// </summary>
    public static List<IGameCard> GetAllActiveSpellCards(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IGameCard> ();
      }

      var allActiveSpellCards = new List<IGameCard> ();
      allActiveSpellCards.AddRange (this_.Player1Board.MyActiveSpellsSection.Cards);
      allActiveSpellCards.AddRange (this_.Player2Board.MyActiveSpellsSection.Cards);

      return allActiveSpellCards;
    }

    /// <summary>
    /// Combines what each board returns from GetVisibleCards, Player1 first.
    /// </summary>
    public static List<IGameCard> GetAllVisibleCards(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IGameCard> ();
      }

      var allVisibleCards = new List<IGameCard> ();
      allVisibleCards.AddRange (this_.Player1Board.GetVisibleCards ());
      allVisibleCards.AddRange (this_.Player2Board.GetVisibleCards ());

      return allVisibleCards;
    }

    /// <summary>
    /// Cards on both battlefields, Player1 first, in a new list; ResetAllCardsForNewRound walks
    /// this list.
    /// </summary>
    public static List<IGameCard> GetAllCardsOnTheBattleFields(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IGameCard> ();
      }

      var allTheCardsOnTheBattleFields = new List<IGameCard> ();
      
      allTheCardsOnTheBattleFields.AddRange (this_.Player1Board.MyBattleField.GetCards ());
      allTheCardsOnTheBattleFields.AddRange (this_.Player2Board.MyBattleField.GetCards ());

      return allTheCardsOnTheBattleFields;
    }

    public static List<IGameCard> GetAllCardsOnGraveyards(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IGameCard> ();
      }

      var allCards = new List<IGameCard> ();
      allCards.AddRange(this_.Player1Board.MyGraveyard.Cards);
      allCards.AddRange(this_.Player2Board.MyGraveyard.Cards);
      return allCards;
    }

    public static List<IBattleFieldSection> GetAllBattleFieldSections(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IBattleFieldSection> ();
      }

      List<IBattleFieldSection> allBattleFieldSections = new List<IBattleFieldSection> ();
      // GetSections returns sections keyed by Card.Affiliation; ToList keeps only the sections as
      // a list.
      allBattleFieldSections.AddRange (RWUtils.ToList<Card.Affiliation, IBattleFieldSection> (this_.Player1Board.MyBattleField.GetSections()));
      allBattleFieldSections.AddRange (RWUtils.ToList<Card.Affiliation, IBattleFieldSection> (this_.Player2Board.MyBattleField.GetSections()));

      return allBattleFieldSections;
    }
    
    /// <summary>
    /// Asks each battlefield which of its sections card_ may click and joins both answers.
    /// </summary>
    public static List<IBattleFieldSection> GetClickableSectionsByCard(this IGameManager this_, IGameCard card_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return new List<IBattleFieldSection> ();
      }

      var clickableSections = new List<IBattleFieldSection> ();
      clickableSections.AddRange (this_.Player1Board.MyBattleField.GetClickableSectionsByCard (card_));
      clickableSections.AddRange (this_.Player2Board.MyBattleField.GetClickableSectionsByCard (card_));

      return clickableSections;
    }

    /// <summary>
    /// True when the local player from RWNetworkManager is the one whose turn it is.
    /// </summary>
    public static bool IsMyTurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return false;
      }

      return RWNetworkManager.GetMyPlayer () == this_.CurrentPlayerTurn;
    }

    /// <summary>
    /// A replay is checked first, so during replay no turn counts as an AI turn, even in AI vs AI.
    /// In AI vs AI every turn does. Against the AI, only turns where CurrentPlayerTurn equals
    /// RWUtils.P2 do.
    /// </summary>
    public static bool IsAITurn(this IGameManager this_)
    {
      if (RWUtils.IsNull(this_, "1"))
      {
        return false;
      }

      if (GameRecorder.IsPlaying)
      {
        return false;
      }
      
      if (GamePlaySettingsManager.BAIvsAI)
      {
        return true;
      }

      if (GamePlaySettingsManager.BAgainstAI && this_.CurrentPlayerTurn == RWUtils.P2)
      {
        return true;
      }

      return false;
    }
  }
}
