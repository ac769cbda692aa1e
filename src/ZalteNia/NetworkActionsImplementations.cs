/*
 * Applies game actions that arrive over the network to the local match. Each action method matches
 * one NetworkHandler.DataType. It seeds the random generator with the seed that came with the
 * action, runs the game's own implementation, and then removes that type from
 * GameManager.DurableNetworkActionsInProgress to mark the action done. The choose-card and
 * choose-section actions poll through RWUtils.ExecuteWhenConditionMet once a second until the
 * cards they refer to exist and the game is waiting for a click. Ready collects both players'
 * readiness and then settles the starting player through the coin toss.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public static class NetworkActionsImplementations
	{
		/// <summary>
		/// Uses two nested waits. The outer wait polls every second until both uids resolve to
		/// cards, fetching them again into the captured locals each time. The inner wait then waits
		/// for click permission before the choice is applied.
		/// </summary>
		static void ChooseCardNetworkImplement(int card_uid_, int clickedCard_uid_, int seed_)
		{
			IGameCard card_ = GameCard.GetByUniqueID(card_uid_);
			IGameCard clickedCard_ = GameCard.GetByUniqueID(clickedCard_uid_);

			// These errors are only logged. The outer wait below keeps fetching both cards until
			// they exist.
			if (card_ == null)
			{
				RWDebug.LogError("NetworkHandler.DataType.ChooseCard: card_ is null for uniqueID: " + card_uid_);
			}				
			if (clickedCard_ == null)
			{
				RWDebug.LogError("NetworkHandler.DataType.ChooseCard: clickedCard_ is null for uniqueID: " + clickedCard_uid_);
			}
			
			// All good with playing the spell:
			RWUtils.ExecuteWhenConditionMet(
				RWUtils.GManagerMB, 
				() => 
				{
					if (card_ != null	&&
						clickedCard_ != null)
					{							
						if (RWDebug.IsDebug)
						{
							RWDebug.GameStory("(Network) choose card gameCard: " + card_.Name + " clicked card: " + clickedCard_.Name);
						}

						// The card is looked up again by uid and fetched once more on every poll
						// below, so the choice uses whatever object holds that uid when the wait
						// ends.
						IGameCard clickedCardFromDic_ = GameCard.GetByUniqueID(clickedCard_.GetUniqueID());
						// waitForAnimSafeTimer_ limits the animation wait, and extraTime_ forces
						// one extra poll after all other checks pass. With interval_ = 1, the
						// first poll where everything passes moves extraTime_ from 1 to 0 and
						// returns false; the next poll returns true. So the choice runs at least
						// one interval after permission is granted.
						float waitForAnimSafeTimer_ = 0;
						float interval_ = 1;
						float extraTime_ = interval_;
							
						RWUtils.ExecuteWhenConditionMet(
							RWUtils.GManagerMB,
							() => 
							{
								// Seeding right before ChooseCardImplement makes that call's
								// random draws start from seed_.
								GameManagerFunctions.InitiateRandomNumbersGenerator(GameManager.MeMB, seed_);
								card_.ChooseCardImplement(clickedCardFromDic_);
								GameManager.DurableNetworkActionsInProgress.Remove(NetworkHandler.DataType.ChooseCard);
							},
							
							() => 
							{
								// The checks run in order, and the first one that fails returns
								// false, so the wait tries again on the next interval.
								clickedCardFromDic_ = GameCard.GetByUniqueID(clickedCard_.GetUniqueID());
								
								if (clickedCardFromDic_ == null)
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... clickedCardFromDic_ is null");
									}
									return false;
								}
								else if (!RWUtils.GManagerMB.GetBWaitForPlayerClick())
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... !RWUtils.GManagerMB.GetBWaitForPlayerClick()");
									}
									return false;
								}
								else if (!clickedCardFromDic_.IsMB())
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... !clickedCard_.IsMB()");
									}
									return false;
								}
								else if (!clickedCardFromDic_.GetCanBeClickedBy(card_))
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... !clickedCard_.GetCanBeClickedBy(card_)");
									}
									return false;
								}
								else if (clickedCardFromDic_.GetBInMiddleGrid())
								{
									GameCard clickedCardAsGameCard_ = (GameCard)clickedCardFromDic_;
									
									if (clickedCardAsGameCard_.BAnimationInProgress ||
										clickedCardAsGameCard_.BTweensInProgress)
									{
										// The timer rises by 1 on each blocked poll: polls at 0,
										// 1, 2, 3 and 4 wait, and the sixth poll sees 5. That poll
										// logs an error and returns true, which also skips the
										// extraTime_ delay.
										if (waitForAnimSafeTimer_ >= 5)
										{
											RWDebug.LogError("58 Choose card via network: Waiting for animation to finish for 5 seconds! continuing...");
											return true;
										}
										
										waitForAnimSafeTimer_ += interval_;
										
										if (RWDebug.IsDebug)
										{
											RWDebug.LogWarning("Waiting for click permissions... clickedCard_.GetInMiddleGrid() AND clickedCard_.BAnimationInProgress");
										}
										
										return false;
									}
								}
								
								if (extraTime_ > 0)
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... extraTime");
									}
									extraTime_ -= interval_;
									return false;
								}
								
								return true;
							},
							
							null,
							null,
							interval_);
					}
				},
				
				() => 
				{
					// The captured locals are reassigned here, so the outer action and the inner
					// lambdas see the card once it exists.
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
				},

				null,
				null,
				1);
		}

		
		/// <summary>
		/// Runs at once, with no waiting. When the card is null the method returns before the
		/// PlayCard entry is cleared.
		/// </summary>
		public static void PlayCard(IGameCard card_, bool bAfterDragDropRelease_, int overrideBattleFieldSectionID_, int seed_)
		{
			if (RWUtils.IsNull(card_, "1"))
			{
				return;
			}
			
			GameManagerFunctions.InitiateRandomNumbersGenerator(GameManager.MeMB, seed_);
			
			GameCardFunctions.PlayCardImplement(
				card_, 
				bAfterDragDropRelease_, 
				overrideBattleFieldSectionID_,
				false,
				false,
				0,
				false);
			
			GameManager.DurableNetworkActionsInProgress.Remove(NetworkHandler.DataType.PlayCard);
		}

		public static void EndTurn()
		{
			// The flag is reset before EndTurnImplement runs. Unlike PlayCard and Pass, no seed is
			// applied here.
			GameManager.MeMB.BWaitingForEndTurnMessage = false;
			
			GameActions.EndTurnImplement();
			
			GameManager.DurableNetworkActionsInProgress.Remove(NetworkHandler.DataType.EndTurn);
		}
		/// <summary>
		/// For an option card, ChooseCardNetworkImplement starts only after the game has option
		/// cards and the clicked uid resolves to an available one. The condition is tried once
		/// right away, so no poll delay is added when they already exist. Unit cards go straight
		/// through.
		/// </summary>
		public static void ChooseCard(int card_uid_, int clickedCard_uid_, bool bOptionCard_, int seed_)
		{
			// if data is option card:
			if (bOptionCard_)
			{
				Func<bool> condition_ = () => 
				{
					IGameCard optionCard_ = GameCard.GetByUniqueID(clickedCard_uid_);
					return GameManager.GetRealGameInstance().OptionCards.Count > 0 &&
						optionCard_ != null &&
						optionCard_.IsAvailableOptionCard;
				};

				// if it's a spell, OptionCards are needed, so we wait till they are created!
				if (condition_())
				{
					ChooseCardNetworkImplement(card_uid_, clickedCard_uid_, seed_);
				}
				else
				{
					RWUtils.ExecuteWhenConditionMet(
						RWUtils.GManagerMB,
						() => 
						{
							ChooseCardNetworkImplement(card_uid_, clickedCard_uid_, seed_);
						},
						
						() => 
						{
							if (RWDebug.IsDebug)
							{
								RWDebug.Log("Waiting for option card to be created...");
							}
							return condition_();
						},
						
						null,
						null,
						1);
				}
			}
			else // unit card
			{
				ChooseCardNetworkImplement(card_uid_, clickedCard_uid_, seed_);
			}
		}
		
		
		public static void ChooseSection(int card_uid_, int clickedSection_uid_, int seed_)
		{
			ChooseSectionNetworkImplement(card_uid_, clickedSection_uid_, seed_);
		}


		/// <summary>
		/// Follows the same pattern as ChooseCardNetworkImplement but for a battlefield section.
		/// The section is looked up once and never fetched again, only the card is fetched again,
		/// and there is no animation wait.
		/// </summary>
		static void ChooseSectionNetworkImplement(int card_uid_, int clickedSection_uid_, int seed_)
		{
			IGameCard card_ = GameCard.GetByUniqueID(card_uid_);
			IBattleFieldSection clickedSection_ = BattleFieldSection.GetSectionByID(clickedSection_uid_, true);
			
			if (card_ == null)
			{
				RWDebug.LogError("ChooseSectionNetworkImplement: card_ is null for uniqueID: " + card_uid_);
			}
			
			if (clickedSection_ == null)
			{
				RWDebug.LogError("ChooseSectionNetworkImplement: clickedSection_ is null for uniqueID: " + clickedSection_uid_);
			}


			if (RWDebug.IsDebug &&
				card_ != null &&
				clickedSection_ != null)
			{
				RWDebug.GameStory("(Network) ChooseSectionNetworkImplement card: " + card_.Name + " clicked card: " + clickedSection_.MyAffiliation);
			}

			// All good with playing the spell:
			RWUtils.ExecuteWhenConditionMet(
				RWUtils.GManagerMB, 
				() => 
				{
					if (card_ != null	&&
						clickedSection_ != null)
					{							
						if (RWDebug.IsDebug)
						{
							RWDebug.GameStory("(Network) ChooseSectionNetworkImplement card: " + card_.Name + " clicked clickedSection_ Type: " + clickedSection_.GetType());
						}
							
						float interval_ = 1;
						// Uses the same one-extra-poll rule: with interval_ 1, the first poll that
						// passes both checks sets extraTime_ to 0 and returns false, and the next
						// returns true.
						float extraTime_ = interval_;

						RWUtils.ExecuteWhenConditionMet(
							RWUtils.GManagerMB,
							() => 
							{
								GameManagerFunctions.InitiateRandomNumbersGenerator(GameManager.MeMB, seed_);
								card_.ChooseSectionImplement(clickedSection_);
								// Removing the entry marks the ChooseSection action as finished.
								GameManager.DurableNetworkActionsInProgress.Remove(NetworkHandler.DataType.ChooseSection);
							},
							
							() => 
							{
								if (!RWUtils.GManagerMB.GetBWaitForPlayerClick())
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... !RWUtils.GManagerMB.GetBWaitForPlayerClick()");
									}
									return false;
								}
								else if (!clickedSection_.GetCanBeClickedByCard(card_))
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... !clickedSection_.GetCanBeClickedByCard(card_)");
									}
									return false;
								}
								else if (extraTime_ > 0)
								{
									if (RWDebug.IsDebug)
									{
										RWDebug.LogWarning("Waiting for click permissions... extraTime");
									}
									extraTime_ -= interval_;
									return false;
								}
								
								return true;
							},
							
							null,
							null,
							interval_);
					}
				},
				
				() => 
				{
					card_ = GameCard.GetByUniqueID(card_uid_);
					
					if (card_ == null)
					{
						if (RWDebug.IsDebug)
						{
							RWDebug.Log("Waiting for card_ to be valid...");
						}
						return false;
					}
					
					return true;
				},

				null,
				null,
				1);
		}

		
		public static void Pass(UserObject.Owner player_, bool bDuoTimeUp_, int seed_)
		{
			GameManagerFunctions.InitiateRandomNumbersGenerator(GameManager.MeMB, seed_);
			
			PassButton.PassImplement(player_, bDuoTimeUp_);
			
			GameManager.DurableNetworkActionsInProgress.Remove(NetworkHandler.DataType.Pass);
		}


		public static void TimeIsUp(UserObject.Owner player_)
		{
			OwnerTools.GetBoard(player_).TimeIsUp();
		}
		/// <summary>
		/// Ignored once the game has ended. Otherwise the forced winner is stored before EndGame is
		/// called.
		/// </summary>
		public static void SetForcedWinner(UserObject.Owner player_)
		{
			// don't accpet calls after game ended
			if (!RWUtils.GManager.BGameHasEnded)
			{
				GameManager.ForcedWinner = player_;
				RWUtils.GManager.EndGame();
			}
		}
		
		
		public static void CarouselDoneRedrawReplaceReDrawedCardsAndSendCardsToHand(
			JSONObject replacedCardsJson_,
			JSONObject toHandCardsJson_)
		{
			// Returns only when GameManager is valid and the game has ended; if GameManager is not
			// valid, the method carries on.
			if (GameManager.IsValid && GameManager.MeMB.BGameHasEnded)
			{
				return;
			}
			
			List<IGameCard> replacedCardsOutput_ = new List<IGameCard>();
			List<IGameCard> toHandCardsOutput_ = new List<IGameCard>();
			
			if (replacedCardsJson_ != null)
			{
				for (int i = 0; i < replacedCardsJson_.Count; i++)
				{
					// Each JSON element is converted to text and parsed as an int uid. Ids that
					// match no card are skipped, so a list can be shorter than its JSON array, and
					// a null array gives an empty list.
					int id_ = RWJsonUtil.ToInt(replacedCardsJson_[i].ToString());
					IGameCard gameCard_ = GameCard.GetByUniqueID(id_);
					if (RWUtils.IsNull(gameCard_, "1"))
					{
						continue;
					}
					replacedCardsOutput_.Add(gameCard_);
				}
			}
			
			if (toHandCardsJson_ != null)
			{
				for (int i = 0; i < toHandCardsJson_.Count; i++)
				{
					int id_ = RWJsonUtil.ToInt(toHandCardsJson_[i].ToString());
					IGameCard gameCard_ = GameCard.GetByUniqueID(id_);
					if (RWUtils.IsNull(gameCard_, "2"))
					{
						continue;
					}
					toHandCardsOutput_.Add(gameCard_);
				}
			}
			
			// The redraw finish runs as a coroutine on GameManager.MB, so this method returns
			// before it completes.
			GameManager.MB.StartCoroutine(RedrawCardsCarousel.DoneRedrawImplement(
				replacedCardsOutput_,
				toHandCardsOutput_));
		}
		
	    /// <summary>
	    /// Reloads the active hero's card params from a copy for id_, initiates the hero again,
	    /// clears BUsedAbility and sets the hero card to NormalHidden.
	    /// </summary>
	    public static void InitiateHero_Debugging(UserObject.Owner player_, int id_)
	    {
			OwnerTools.GetActiveHero(player_).Do((x)=>
			{
				// as the owner's hero might be different from the id sent, change it's values:
				x.HeroCard.InitiateParams(Card.Params.GetCopyByID(id_));
				
				x.Initiate(x.HeroCard);
				
				x.BUsedAbility = false;
			
				RWUtils.Cast<GameCard>(x.HeroCard, "314").Do(y=>y.SetState(GameCard.State.NormalHidden));
			});
		}
		
	    public static void SendToGraveyard_Debugging(IGameCard card_)
	    {
			if (RWDebug.IsDebug)
			{
				// Acts only when RWDebug.IsDebug is set. The drop zone is captured before the card
				// leaves it so its grid can be refreshed afterwards. Units are sent to the
				// graveyard as Killed, and other cards are destroyed.
				IDropZone dropzone_ = card_.CurrentDropZone;
				if (card_.IsUnit())
				{
					GameActions.SendToGraveyard(
						null,
						card_,
						false,
						DeathReason.Killed,
						false,
						false);
				}
				else
				{
					GameActions.DestroyCard(null, card_);
				}
				if (dropzone_ != null && dropzone_.IsMB("337"))
				{
					((DropZone)dropzone_).UpdateGrid(true, true);
				}
			}
		}

		public static void SetDropZone_Debugging(IGameCard card_, int dropZoneID_)
		{
			if (RWDebug.IsDebug)
			{
				GameCard.SetDropZoneParams setDropZoneParams_ = new GameCard.SetDropZoneParams()
				{
					dropZoneID = dropZoneID_,
				};

				bool bShouldSend_ = false;

				GameActions.CorrectDestinationDropZoneForCardIfNeeded(card_, setDropZoneParams_, out bShouldSend_);
				
				card_.SetDropZone(setDropZoneParams_);
			}
		}

		public static void SetTimeLeft_Debugging(UserObject.Owner player_, int time_)
		{
			if (RWDebug.IsDebug)
			{
				OwnerTools.GetBoard(player_).CurrentTurnTimeLeft = time_;
			}
		}
		
		public static IGameCard CreateCardFor_Debugging(
			int id_,
			UserObject.Owner player_,
			int dropzone_id_,
			bool bSmooth_,
			bool bForceHide_,
			bool bAnimate_)
		{
			GameCard.SetDropZoneParams setDropZoneParams_ = new GameCard.SetDropZoneParams()
			{
				dropZoneID = dropzone_id_,
				bSmoothDestinationGrid = bSmooth_,
				bForceHide = bForceHide_,
				bAnimate = bAnimate_,
			};
			
			IGameCard output_ = GameCard.Create(
				id_, 
				player_, 
				setDropZoneParams_, 
				null,
				null,
				false,
				GameManager.CardType.Logic);

				
		
			return output_;
		}
		
		
		/// <summary>
		/// Records player_ as the first-turn player. In tutorial mode, or with notifications turned
		/// off, the round starts directly and the toss view is hidden; otherwise the coin toss
		/// plays for player_.
		/// </summary>
		public static void SetCoinTossingResult(UserObject.Owner player_)
		{
			if ( RWUtils.GManager.BGameHasEnded)
			{
				return;
			}
			
            GameManager.GetRealGameInstance().SetFirstTurnPlayer(player_); 


			if (TutorialManager.InTutorialMode ||
				GamePlaySettingsManager.BDontShowNotifications)
			{
				// start new round
				RWUtils.GManager.StartNewRound();
				
				CoinTossing.Hide();
			}
			else
			{
				CoinTossing.Toss(player_);
			}
		}

		public static void SetPlayerLoadedGameSceneSuccessfully(UserObject.Owner player_)
		{
			// Offline mode marks both players as loaded in a single call.
			if (GameManager.BOfflineMode)
			{
				GameManager.BPlayer1LoadedGameSceneSuccessfully = true;
				GameManager.BPlayer2LoadedGameSceneSuccessfully = true;
			}
			else if ((int)player_ == 0) //player is human player1
			{
				GameManager.BPlayer1LoadedGameSceneSuccessfully = true;
			}
			else if (player_ == UserObject.Owner.Player2)
			{
				GameManager.BPlayer2LoadedGameSceneSuccessfully = true;
			}
		}
	
		
		
		/// <summary>
		/// Marks this side or the opponent as ready and drops duplicates. Once both are ready, only
		/// the side whose own player value is 0 rolls the toss and sends it. Offline, the starting
		/// player is chosen by mode and tossed locally. Online, when only this side is ready, a
		/// coroutine waits for the opponent.
		/// </summary>
		public static void Ready(bool bMe_)
		{
			if (RWUtils.IsNull(GameManager.MeMB, "1"))
			{
				return;
			}
			else if (GameManager.MeMB.BGameHasEnded)
			{
				RWDebug.LogWarning("Ready was called after game has ended");
				return;
			}
			else if (EndGameResultsDisplay.GetIsVisible())
			{
				RWDebug.LogWarning("Ready was called when EndGameResultsDisplay is visible");
				return;
			}
			
			
			// When bMe_ is false, the opponent is the one ready, found as the opponent of this
			// side's player.
			UserObject.Owner targetPerson_ = bMe_ ? RWNetworkManager.GetMyPlayer() : RWNetworkManager.GetMyPlayer().GetOpponent(); 
			
			// A second Ready for the same player is logged and dropped before any of the checks
			// below run again.
			if  (GameManager.ReadyPlayers.ContainsKey(targetPerson_))
			{
				RWDebug.LogError("DataType.Ready was already called for this player! Duplicated action!");
				return;
			}
			else
			{
				GameManager.ReadyPlayers[targetPerson_] = true;
			}
				
			// is game ready to start:
			if (	GameManager.ReadyPlayers.ContainsKey(UserObject.Owner.Player1) 	&&
					GameManager.ReadyPlayers.ContainsKey(UserObject.Owner.Player2) )
			{
				// Only the side whose player value is 0 rolls, so a single result exists and the
				// other side receives it through CoinTossingResult. Random.Range(0, 2) on ints
				// gives 0 or 1, which is cast straight to Owner.
				if ((int)RWNetworkManager.GetMyPlayer() == 0)
				{

					// randomize the coin tossing (mulligan first)
					int result_ = UnityEngine.Random.Range(0, 2);
					SetCoinTossingResult((UserObject.Owner)result_);
					
					if (GameManager.BShouldSendData)
					{
						NetworkHandler.SendDataIntParams(NetworkHandler.DataType.CoinTossingResult, new List<int>
						{
							result_,
						});
					}
				}
				
				// silly notification fix because of bad design. 
				if (TweenWindow.Current &&
					TweenWindow.Current is WaitingForOtherPlayerToFinishRedrawMessage)
				{
					WaitingForOtherPlayerToFinishRedrawMessage.Hide();
				}
			}
			else if (GameManager.BOfflineMode)
			{
				// starting drawing for p2 after p1 did redraw:
				if (!GamePlaySettingsManager.BSkipCarousel &&
					OwnerTools.GetHand(RWUtils.P2).Cards.Count == 0)
				{
					SoundsManager.PlayCardsFromDeckToHandWithAnimation();
					OwnerTools.GetDeck(RWUtils.P2).DrawCardsInQueue(GamePlaySettingsManager.GetCardsToStartWithInHand(false));
				}
					
				// Starting player, checked in order: Player1 in tutorial or onboarding. In a
				// campaign, the campaign's choice, or a random pick when it returns None. Player2
				// in debugging mode when BPlayer2StartFirst is set; otherwise debugging keeps
				// RWUtils.P1. Any other mode picks at random.
				UserObject.Owner player_ = RWUtils.P1;
				
				// if the onboarding process is running:
				if (TutorialManager.InTutorialMode)
				{
					player_ = UserObject.Owner.Player1;
				}
				else if (OnBoardingSPGameManager.IsOnboarding)
				{
					player_ = UserObject.Owner.Player1;
				}
				else if (GameManager.BInCampaign)
				{
					player_ = Singleplayer.CampaignManager.GetStartingPlayerIfNeeded();
					if (player_ == UserObject.Owner.None)
					{
						player_ = (UserObject.Owner)UnityEngine.Random.Range(0, 2);
					}
				}
				else if (GameManager.BDebuggingMode)
				{
					if (GamePlaySettingsManager.BPlayer2StartFirst)
					{
						player_ = UserObject.Owner.Player2;
					}
				}
				else
				{
					player_ = (UserObject.Owner)UnityEngine.Random.Range(0, 2);
				}
					
				// A spectator takes the toss that the watched player sends (CoinTossingResult).
				if (!GameManager.BSpectateMode)
				{
					SetCoinTossingResult(player_);
				}
				
				if (GameManager.BShouldSendData)
				{
					NetworkHandler.SendDataIntParams(NetworkHandler.DataType.CoinTossingResult, new List<int>
					{
						(int)player_,
					});
				}
			}
			else if (bMe_ && SceneInfo.InGame && GameManager.IsValid)
			{
				GameManager.MB.StartCoroutine(WaitForOtherPlayerToFinishRedraw());
			}
		}
		
		/// <summary>
		/// Waits in two phases polled once a second: first for the time returned by
		/// WaitingForOtherPlayerToFinishRedrawMessage.Show, then for 60 more seconds. Either phase
		/// ends early once the game has begun or the opponent holds cards. For example, if Show
		/// returns 15, the longest wait is 15 + 60 = 75 seconds before the match is cancelled with
		/// ReadyTimeUp.
		/// </summary>
		static IEnumerator WaitForOtherPlayerToFinishRedraw()
		{
			float timeToWait_ = WaitingForOtherPlayerToFinishRedrawMessage.Show();
			
			// A single WaitForSeconds is reused for every yield.
			WaitForSeconds waitSecond_ = new WaitForSeconds(1);
			
			Func<bool> getBShouldBreak_ = () => 
				GameManager.MeMB.BGameHasBegan ||
				OwnerTools.GetHand(RWUtils.Opponent).Cards.Count > 0;

			while (timeToWait_ > 0)
			{
				timeToWait_--;
				
				yield return waitSecond_;
				
				// The break check runs after each one-second yield, so even an opponent who is
				// already ready costs at least one second.
				if (getBShouldBreak_())
				{
					WaitingForOtherPlayerToFinishRedrawMessage.Hide();
					yield break;
				}
			}
			
			WaitingForOtherPlayerToFinishRedrawMessage.Hide();
		
			// this is the drop dead number, above this timeout number we are returning to the multiplayer menu:
			int timeout_ = 60;
			
			WaitingForOtherPlayerMessage.Show(timeout_);

			int extraTimeToWait_ = timeout_;	
			while (extraTimeToWait_ > 0)
			{
				extraTimeToWait_--;
				
				yield return waitSecond_;
				
				if (getBShouldBreak_())
				{
					WaitingForOtherPlayerMessage.Hide();
					yield break;
				}
			}
			
			RWDebug.LogError("Waiting for opponent to finish redraw cards for too long ( " + timeout_ + " seconds after the timer is up ), returning to the multiplayer menu...");
			
			RWMatchManager.CancelCurrentMatchDueToTimeUp(true, 
				() =>
				{
					RWSceneEventsManager.LoadMultiplayerMenuWithOpponentLeftMessage();
				},
				RWMatchManager.LeaveMatchReason.ReadyTimeUp);
		}
	}
}
