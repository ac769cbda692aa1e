/*
 * Turns game actions, given as card unique IDs, owners and timer values, into calls on the local
 * card, board and manager objects. Card choices are deferred through
 * RWUtils.ExecuteWhenConditionMet until the cards exist, the game waits for a click and the target
 * card accepts it. An action that arrives before local state catches up is therefore retried
 * rather than dropped. Timer syncs only ever lower local times. The ready handshake records owners
 * in the static GameManager.ReadyPlayers map; once both are present, the Player1 side picks the
 * first-turn player and, online, sends it on. Methods ending in _Debugging change state directly,
 * most of them only when RWDebug.IsDebug is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
  public static class NetworkActionsImplementations
  {
    /// <summary>
    /// Waits in two stages. The outer condition polls until both unique IDs resolve to cards. The
    /// inner condition then polls until the click is allowed, and only then calls
    /// GameCardFunctions.ChooseCardImplement.
    /// </summary>
    private static void ChooseCardNetworkImplement(int card_uid_, int clickedCard_uid_)
    {
      var card_ = GameCard.GetByUniqueID(card_uid_);
      var clickedCard_ = GameCard.GetByUniqueID(clickedCard_uid_);
      // A missing card is only logged here; the outer condition keeps retrying the lookup, so a
      // card created later still gets the choice.
      if (card_ == null)
      {
        RWDebug.LogError("NetworkHandler.DataType.ChooseCard: card_ is null for uniqueID: " + card_uid_);
      }
      if (clickedCard_ == null)
      {
        RWDebug.LogError("NetworkHandler.DataType.ChooseCard: clickedCard_ is null for uniqueID: " + clickedCard_uid_);
      }
      GameManager gManager_ = GameManager.GetRealGameInstance();
      RWUtils.ExecuteWhenConditionMet(gManager_, delegate
      {
        if (card_ != null && clickedCard_ != null)
        {
          if (RWDebug.IsDebug)
          {
            RWDebug.GameStory("(Network) choose card gameCard: " + card_.Name + " clicked card: " + clickedCard_.Name);
          }
          // Looked up again by ID so the inner condition and action work on whatever object is
          // registered under that ID at the time.
          IGameCard clickedCardFromDic_ = GameCard.GetByUniqueID(clickedCard_.GetUniqueID());
          // waitForAnimSafeTimer_ caps how long an animating middle-grid card can block the click,
          // and extraTime_ forces one extra failed check after every other condition passes; both
          // change by interval_, which is also passed to the helper.
          float waitForAnimSafeTimer_ = 0f;
          float interval_ = 1f;
          float extraTime_ = 1f;
          RWUtils.ExecuteWhenConditionMet(gManager_, delegate
          {
            GameCardFunctions.ChooseCardImplement(card_, clickedCardFromDic_);
          }, delegate
          {
            // Each check re-resolves the card and then requires, in order, that it exists, that
            // the game waits for a player click, that IsMB() is true and that the card accepts a
            // click from card_; any failure returns false so the helper checks again.
            clickedCardFromDic_ = GameCard.GetByUniqueID(clickedCard_.GetUniqueID());
            if (clickedCardFromDic_ == null)
            {
              if (RWDebug.IsDebug)
              {
                RWDebug.LogWarning("Waiting for click permissions... clickedCardFromDic_ is null");
              }
              return false;
            }
            if (!gManager_.GetBWaitForPlayerClick())
            {
              if (RWDebug.IsDebug)
              {
                RWDebug.LogWarning("Waiting for click permissions... !gManager_.GetBWaitForPlayerClick()");
              }
              return false;
            }
            if (!clickedCardFromDic_.IsMB())
            {
              if (RWDebug.IsDebug)
              {
                RWDebug.LogWarning("Waiting for click permissions... !clickedCard_.IsMB()");
              }
              return false;
            }
            if (!clickedCardFromDic_.GetCanBeClickedBy(card_))
            {
              if (RWDebug.IsDebug)
              {
                RWDebug.LogWarning("Waiting for click permissions... !clickedCard_.GetCanBeClickedBy(card_)");
              }
              return false;
            }
            if (clickedCardFromDic_.GetInMiddleGrid())
            {
              // The direct cast requires the middle-grid card to be a GameCard, which carries the
              // animation and tween flags.
              GameCard clickedCardAsGameCard_ = (GameCard)clickedCardFromDic_;
              if (clickedCardAsGameCard_.BAnimationInProgress || clickedCardAsGameCard_.BTweensInProgress)
              {
                // With interval_ 1, five blocked checks raise the counter from 0 to 5, and the
                // sixth returns true at once, bypassing extraTime_.
                if (waitForAnimSafeTimer_ >= 5f)
                {
                  RWDebug.LogError("58 Choose card via network: Waiting for animation to finish for 5 seconds! continuing...");
                  return true;
                }
                else
                {
                  waitForAnimSafeTimer_ += interval_;
                  if (RWDebug.IsDebug)
                  {
                    RWDebug.LogWarning("Waiting for click permissions... clickedCard_.GetInMiddleGrid() AND clickedCard_.BAnimationInProgress");
                  }
                  return false;
                }
              }
            }
            // With extraTime_ 1 and interval_ 1, the first check that passes everything drops
            // extraTime_ to 0 and returns false, so the choice runs on the next check at the
            // earliest.
            if (extraTime_ > 0f)
            {
              if (RWDebug.IsDebug)
              {
                RWDebug.LogWarning("Waiting for click permissions... extraTime");
              }
              extraTime_ -= interval_;
              return false;
            }
            return true;
          }, null, null, interval_);
        }
      }, delegate
      {
        // Assigning the captured variables here means the action above, which runs once this
        // returns true, uses the cards just found.
        card_ = GameCard.GetByUniqueID(card_uid_);
        if (card_ == null)
        {
          if (RWDebug.IsDebug)
          {
            RWDebug.Log("Waiting for card_ to be valid...");
          }
          return false;
        }
        clickedCard_ = GameCard.GetByUniqueID(clickedCard_uid_);
        if (clickedCard_ == null)
        {
          if (RWDebug.IsDebug)
          {
            RWDebug.Log("Waiting for clickedCard_ to be valid...");
          }
          return false;
        }
        return true;
      });
    }
    public static void PlayCard(IGameCard card_, bool bAfterDragDropRelease_, int overrideBattleFieldSectionID_)
    {
      card_.PlayCardImplement(bAfterDragDropRelease_, overrideBattleFieldSectionID_);
    }

    /// <summary>
    /// For option cards, the choice waits until the game has option cards and the target reports
    /// IsAvailableOptionCard. The condition is tried once immediately so that a ready card is
    /// handled without the helper.
    /// </summary>
    public static void ChooseCard(int card_uid_, int clickedCard_uid_, bool bOptionCard_)
    {
      if (bOptionCard_)
      {
        Func<bool> condition_ = delegate
        {
          IGameCard clickedCard_ = GameCard.GetByUniqueID(clickedCard_uid_);
          return (GameManager.GetRealGameInstance().OptionCards.Count > 0 && clickedCard_ != null && clickedCard_.IsAvailableOptionCard);
        };
        if (condition_())
        {
          ChooseCardNetworkImplement(card_uid_, clickedCard_uid_);
        }
        else
        {
          RWUtils.ExecuteWhenConditionMet(GameManager.GetRealGameInstance(), delegate
          {
            ChooseCardNetworkImplement(card_uid_, clickedCard_uid_);
          }, () =>
          {
            if (RWDebug.IsDebug)
            {
              RWDebug.Log("Waiting for option card to be created...");
            }
            return condition_();
          });
        }
      }
      else
      {
        ChooseCardNetworkImplement(card_uid_, clickedCard_uid_);
      }
    }

    public static void ChooseSection(IGameCard card_, IBattleFieldSection clickedSection_)
    {
      card_.ChooseSectionImplement(clickedSection_);
    }

    public static void Pass(UserObject.Owner player_, bool bDuoTimeUp_)
    {
      PassButton.PassImplement(player_, bDuoTimeUp_);
    }

    public static void TimeIsUp(UserObject.Owner player_)
    {
      if (RWDebug.IsDebug)
      {
        RWDebug.GameStory("player_: " + player_ + "(Network) TimeIsUp");
      }
      player_.GetBoard().TimeIsUp();
    }

    /// <summary>
    /// The BGameHasEnded check keeps a second forced-winner action from overwriting ForcedWinner or
    /// ending the game again.
    /// </summary>
    public static void SetForcedWinner(UserObject.Owner player_)
    {
      if (!RWUtils.GManager.BGameHasEnded)
      {
        GameManager.ForcedWinner = player_;
        RWUtils.GManager.EndGame();
      }
    }

    /// <summary>
    /// Applies the remote time only for the same round and turn, and only when it is more than 2
    /// below the local value. With local 30, remote 27 is taken and remote 28 is ignored, so this
    /// timer only moves down.
    /// </summary>
    public static void SyncTimerInCurrentTurn(UserObject.Owner player_, int currentTime, int lastRoundRecieved, int lastTurnRecieved)
    {
      if (lastRoundRecieved == GameManager.GetInterfaceInstance().CurrentRound && lastTurnRecieved == GameManager.GetInterfaceInstance().CurrentTurn && currentTime < player_.GetBoard().CurrentTurnTimeLeft - 2)
      {
        player_.GetBoard().CurrentTurnTimeLeft = currentTime;
      }
    }

    /// <summary>
    /// Same more-than-2-lower rule, applied to the local player's CurrentOtherTime.
    /// </summary>
    public static void SyncPreGameTimer(UserObject.Owner player_, int currentTime)
    {
      if (currentTime < RWNetworkManager.GetMyPlayer().GetBoard().CurrentOtherTime - 2)
      {
        RWNetworkManager.GetMyPlayer().GetBoard().CurrentOtherTime = currentTime;
      }
    }

    public static void CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(JSONObject replacedCardsJson_, JSONObject toHandCardsJson_)
    {
      if (GameManager.IsValid && GameManager.GetRealGameInstance().BGameHasEnded)
      {
        return;
      }
      List<IGameCard> replacedCards_ = new List<IGameCard>();
      List<IGameCard> toHandCards_ = new List<IGameCard>();
      if (replacedCardsJson_ != null)
	  {
		// Each JSON element is read as text and parsed to a unique ID; IDs with no card are logged
		// and skipped, so the lists passed on may be shorter than the JSON arrays.
		for(int i = 0; i < replacedCardsJson_.Count; i++)
		{
			int card_uid_ = replacedCardsJson_[i].ToString().ToInt();
			var iCard_ = GameCard.GetByUniqueID(card_uid_);
			if (iCard_ == null)
			{
			  RWDebug.LogError("CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand replacedCardsJson_ iCard_ is null!");
			}
			else
			{
			  replacedCards_.Add(iCard_);
			}
		}
      }
      if (toHandCardsJson_ != null)
      {
		for(int i = 0; i < toHandCardsJson_.Count; i++)
		{
			var card_uid_ = toHandCardsJson_[i].ToString().ToInt();
			var iCard_ = GameCard.GetByUniqueID(card_uid_);
			if (iCard_ == null)
			{
			  RWDebug.LogError("CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand toHandCardsJson_ iCard_ is null!");
			}
			else
			{
			  toHandCards_.Add(iCard_);
			}
		}
      }
      // Replaced and hand cards go over together in one coroutine, started on the game's coroutine
      // host because a static class cannot run coroutines.
      var star = Carousel3DGrid.DoneRedrawImplement(replacedCards_, toHandCards_);
      GameManager.GetMBForRealGameCoroutines().StartCoroutine(star);
    }

    /// <summary>
    /// Swaps the hero's card parameters for a copy of those with ID id_, re-initialises the hero
    /// from that card and clears BUsedAbility so the ability can be used again.
    /// </summary>
    public static void InitiateHero_Debugging(UserObject.Owner player_, int id_)
    {
      player_.GetActiveHero().HeroCard.InitiateParams(Card.Params.GetCopyByID(id_), true, false, false);
      player_.GetActiveHero().Initiate(player_.GetActiveHero().HeroCard);
      player_.GetActiveHero().BUsedAbility = false;
      var gameCard_ = (GameCard)player_.GetActiveHero().HeroCard;
      gameCard_.SetState(GameCard.State.NormalHidden);
    }

    public static void SendToGraveyard_Debugging(IGameCard card_)
    {
      if (RWDebug.IsDebug)
      {
        // The drop zone is read before the card is removed so that zone's grid can be refreshed
        // afterwards; units go to the graveyard, other cards are destroyed.
        var dz_ = card_.CurrentDropZone;
        if(card_.GetIsUnit())
        {
          GameActions.SendToGraveyard(null, card_);
        }
        else
        {
          GameActions.Destroy(null, card_);
        }
        if (dz_ != null)
        {
          ((DropZone)dz_).UpdateGrid(true);
        }
      }
    }

    public static void SetDropZone_Debugging(IGameCard card_, int dropZoneID_)
    {
      if (RWDebug.IsDebug)
      {
        var params_ = new GameCard.SetDropZoneParams() { dropZoneID = dropZoneID_ };
        bool bB;
        // The destination in params_ is corrected before SetDropZone reads it.
        GameActions.CorrectDestinationDropZoneForCardIfNeeded(card_, params_, out bB);
        card_.SetDropZone(params_);
      }
    }

    public static void SetTimeLeft_Debugging(UserObject.Owner player_, int time_)
    {
      if (RWDebug.IsDebug)
      {
        player_.GetBoard().CurrentTurnTimeLeft = time_;
      }
    }

    public static void CreateCardFor_Debugging(int id_, UserObject.Owner player_, int dropzone_id_, bool bSmooth_, bool bForceHide_, bool bAnimate_)
    {
      var dzParams_ = new GameCard.SetDropZoneParams() { dropZoneID = dropzone_id_, bSmoothDestinationGrid = bSmooth_, bForceHide = bForceHide_, bAnimate = bAnimate_ };
      GameCard.Create(id_, player_, dzParams_);
    }

    /// <summary>
    /// Stores the first-turn player first. In tutorial mode, or when notifications are suppressed,
    /// the round starts at once and the coin toss object is destroyed; otherwise CoinTossing.Toss
    /// runs for player_.
    /// </summary>
    public static void SetCoinTossingResult(UserObject.Owner player_)
    {
      if (RWUtils.GManager.BGameHasEnded)
      {
        return;
      }
      GameManager.GetRealGameInstance().SetFirstTurnPlayer(player_);
      if (TutorialManager.InTutorialMode || SingleplayerGameManager.BDontShowNotifications)
      {
        RWUtils.GManager.StartNewRound();
        CoinTossing.DestroyMe();
      }
      else
      {
        CoinTossing.Toss(player_);
      }
    }

    /// <summary>
    /// In offline mode one call marks both players as loaded; online, each owner sets only its own
    /// flag, and other owner values change nothing.
    /// </summary>
    public static void SetPlayerLoadedGameSceneSuccessfully(UserObject.Owner player_)
    {
      if (GameManager.BOfflineMode)
      {
        GameManager.BPlayer1LoadedGameSceneSuccessfully = true;
        GameManager.BPlayer2LoadedGameSceneSuccessfully = true;
      }
      else if (player_ == UserObject.Owner.Player1)
      {
        GameManager.BPlayer1LoadedGameSceneSuccessfully = true;
      }
      else if (player_ == UserObject.Owner.Player2)
      {
        GameManager.BPlayer2LoadedGameSceneSuccessfully = true;
      }
    }

    /// <summary>
    /// bMe_ picks between the local player and the opponent. Key presence in ReadyPlayers is the
    /// flag, so a second Ready for the same owner is logged and ignored.
    /// </summary>
    public static void Ready(bool bMe_)
    {
      UserObject.Owner readyPlayer_ = bMe_ ? RWNetworkManager.GetMyPlayer() : RWNetworkManager.GetMyPlayer().GetOpponent();
      if (GameManager.ReadyPlayers.ContainsKey(readyPlayer_))
      {
        RWDebug.LogError("DataType.Ready was already called for this player! Duplicated action!");
        return;
      }
      GameManager.ReadyPlayers[readyPlayer_] = true;
      if (GameManager.ReadyPlayers.ContainsKey(UserObject.Owner.Player1) && GameManager.ReadyPlayers.ContainsKey(UserObject.Owner.Player2))
      {
        // Only the Player1 side picks the first-turn player, so two clients do not choose
        // different ones. Random.Range(0, 2) yields 0 or 1, which is cast to an owner and, online,
        // sent to the opponent.
        if (RWNetworkManager.GetMyPlayer() == UserObject.Owner.Player1)
        {
          int firstTurnPlayer = UnityEngine.Random.Range(0, 2);
          SetCoinTossingResult((UserObject.Owner)firstTurnPlayer);
          if (GameManager.BOnlineMode)
          {
            NetworkHandler.DataType type_ = NetworkHandler.DataType.SetCoinTossingPlayer;
            List<int> data_ = new List<int>();
            data_.Add(firstTurnPlayer);
            NetworkHandler.SendDataIntParams(type_, data_, true);
          }
        }
        if (TweenWindow.BTweenInProgressOrVisible)
        {
          WaitingForOtherPlayerMessage.Show(false);
        }
      }
      else
      {
        // Offline, a lone Ready still completes the start. It deals P2's starting hand if that
        // hand is empty, except when debugging with the carousel skipped, and then picks the
        // first-turn player.
        if (GameManager.BOfflineMode)
        {
          if (!GameManager.BDebuggingMode || !SingleplayerGameManager.BSkipCarousel)
          {
            if (RWUtils.P2.GetHand().Cards.Count == 0)
			{
              SoundsManager.PlayCardsFromDeckToHandWithAnimation();
              RWUtils.P2.GetDeck().DrawCards(SingleplayerGameManager.GetCardsToStartWithInHand(false));
            }
          }
          // Defaults to P1, kept only in debugging mode outside tutorial, onboarding and campaign.
          // Tutorial and onboarding force Player1, campaign stages 4, 8 and 10 have fixed first
          // players, and all other cases are random.
          UserObject.Owner firstTurnPlayer = RWUtils.P1;
          if (TutorialManager.InTutorialMode)
          {
            firstTurnPlayer = UserObject.Owner.Player1;
          }
		  else if(OnBoardingSPGameManager.IsOnboarding)
		  {
			firstTurnPlayer = UserObject.Owner.Player1;
		  }
          else if (GameManager.BInCampaign)
          {
            if (Singleplayer.CampaignManager.CurrentStage == 4)
            {
              firstTurnPlayer = UserObject.Owner.Player1;
            }
            else if (Singleplayer.CampaignManager.CurrentStage == 10)
            {
              firstTurnPlayer = UserObject.Owner.Player2;
            }
			 else if (Singleplayer.CampaignManager.CurrentStage == 8)
            {
              firstTurnPlayer = UserObject.Owner.Player2;
            }
            else
            {
              firstTurnPlayer = (UserObject.Owner)UnityEngine.Random.Range(0, 2);
            }
          }
          else if (!GameManager.BDebuggingMode)
          {
            firstTurnPlayer = (UserObject.Owner)UnityEngine.Random.Range(0, 2);
          }
          SetCoinTossingResult((UserObject.Owner)firstTurnPlayer);
          if (GameManager.BOnlineMode)
          {
            NetworkHandler.DataType type_ = NetworkHandler.DataType.SetCoinTossingPlayer;
            List<int> data_ = new List<int>();
            data_.Add((int)firstTurnPlayer);
            NetworkHandler.SendDataIntParams(type_, data_, true);
          }
        }
        else if (bMe_)
        {
          // Online, the local player waits for the opponent. A timer of CurrentOtherTime plus 20
          // (40 gives 60) cancels the match and loads the menu if the game has not begun. The
          // opponent's done-redrawing event stops that timer.
          WaitingForOtherPlayerMessage.Show(true);

          if (SceneInfo.InGame && GameManager.IsValid)
          {
            var gManager_ = GameManager.GetRealGameInstance();

            int extraSafeTime_ = RWNetworkManager.GetMyPlayer().GetBoard().CurrentOtherTime + 20;
            var timer_ = RWUtils.SetTimer(gManager_,delegate
            {
              if (!gManager_.BGameHasBegan)
              {
                RWDebug.LogError("Waiting for opponent to finish redraw cards for too long ( 20 seconds after the timer is up ), returning to the multiplayer menu...");
                ZalteNiaSparksManager.CancelCurrentMatch(true);
                RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();
              }
            } , extraSafeTime_);

            gManager_.OnOtherPlayerDoneRedrawingMessage += delegate
            {
              RWUtils.Stop(timer_, gManager_);
            };
          }

        }
      }
    }
  }
}
