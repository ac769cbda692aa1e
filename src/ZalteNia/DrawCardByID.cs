/*
 * Provides an in-game debug console for a card match, shown only in debug builds, where submitted
 * text drives SubmitValue to change time scale, frame rate, match data, rounds, recordings and the
 * player's cards. SubmitValue tests the text against command substrings in a fixed order, so an
 * earlier, broader match hides a later one. Many commands call SubmitValue again with a bare card
 * id. Its final fallback resolves that id or a card name and creates the card in hand, deck or
 * graveyard, chosen by two one-shot flags. RWUpdate, registered in Awake, adds a Q+W+E hotkey that
 * force-releases a dragged card.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;




namespace ZalteNia
{

	public class DrawCardByID : UserSceneObject, IRWUpdate
	{

		[SerializeField]
		private UILabel _label;
		/// <summary>
		/// Assigned only in Awake's debug branch, which is also the only place RWUpdate gets
		/// registered and the submit handler gets hooked, so every reader of this field runs after
		/// it is set.
		/// </summary>
		private UIInput _input;

		/// <summary>
		/// One-shot redirects for the next card that SubmitValue creates. They are set just before
		/// a recursive SubmitValue call and cleared right after the card is made, so each loop pass
		/// must set them again.
		/// </summary>
		private bool _bSendNextCardToDeck;
		private bool _bSendNextCardToGraveyard;

		/// <summary>
		/// Count of unseen cards the "m" command skips before it starts adding cards. It is reset
		/// to zero whenever input falls through to the plain id lookup.
		/// </summary>
		private int _startAtLoopNumber;
		/// <summary>
		/// Static, so ids already added by "m" commands are remembered across calls and across
		/// instances. Repeated "m" commands therefore walk further through the card collection
		/// instead of re-adding the same cards.
		/// </summary>
		private static List<int> _iteratedIds = new ();
		/// <summary>
		/// One console per owner. A later Awake for the same owner replaces the earlier entry.
		/// </summary>
		private static Dictionary<UserObject.Owner, DrawCardByID> _instances = new (); 

		protected override void Awake()
		{
			base.Awake();

			if (RWDebug.IsDebug)
			{
				// With the Twitch bot flag on, the console stays hidden and unregistered even in
				// debug builds.
				if (GamePlaySettingsManager.BTwitchBotOn)
					return;

					_label.enabled = true;
				GetComponent<BoxCollider>().enabled = true;
				_input = GetComponent<UIInput>();
				_input.enabled = true;
				GetComponent<UISprite>().enabled = true;
				_input.onSubmit.Add(new EventDelegate(OnSubmit));
				RWUpateFuncitons.RWStartUpdating(this);

				// Registration in _instances happens only in debug builds, so Get can find an
				// instance only there.
				_instances[Player] = this;
			}
		}

		public static DrawCardByID Get(UserObject.Owner player_)
		{
			return RWUtils.Get(_instances, player_);
		}

		private void OnClick()
		{
			if (RWUtils.IsMobile && Application.isEditor)
					this.SubmitValue(GetComponent<UIInput>().label.text);
		}

		private void OnDestroy()
		{
			// Pairs with RWStartUpdating in Awake, so the update list drops this object once it is
			// destroyed.
			RWUpateFuncitons.RWStopUpdating(this);
		}

		#region IRWUpdate
		public bool IsUpdating
		{
			get;
			set;
		}

		public void RWUpdate()
		{
			// The component switches itself off when debugging is off or it does not belong to P1,
			// so only P1's console ever acts on the hotkey.
			if (!RWDebug.IsDebug)
			{
				enabled = false;
				return;
			}

			if (Player != UserObject.Owner.P1)
			{
				enabled = false;
				return;
			}

			// Any key press while the text field has focus is treated as typing, which keeps Q, W
			// and E typed into a command from firing the release hotkey.
			if (Input.anyKeyDown && _input.isSelected)
			{
				return;
			}

			if (Input.GetKey(KeyCode.Q) && Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.E))
			{
				if (CardDragDropBase.CurrentlyDragged)
				{
					Debug.LogWarning("Released by debugging tools!");

					var releaseCard = CardDragDropBase.CurrentlyDragged as GameCardDragDrop;

					// The card is marked as simulating and made interactable before ForceRelease,
					// so the release goes through even when the card was locked.
					releaseCard.SetIsSimulating(true);
					releaseCard.interactable = true;

					releaseCard.ForceRelease();
				}
				return;
			}
		}
		#endregion

		private void SendToGraveyard(IGameCard card_)
		{
			RWNetworkManager.SendToGraveyard_Debugging(card_);
		}

		private void SetDropZone(IGameCard card_, IDropZone dropZone_)
		{
			RWNetworkManager.SetDropZone_Debugging(card_, dropZone_);
		}

		private void InitiateHero(UserObject.Owner player_, int id_)
		{
			RWNetworkManager.InitiateHero_Debugging(player_, id_);
		}

		private void ForceTimeUp()
		{
			RWNetworkManager.SetTimeLeft_Debugging(Player, 1);
		}

		private void DontTimeUp()
		{
			// Sets the turn timer to a very large value, so the clock never runs out in practice;
			// ForceTimeUp instead leaves a single unit.
			RWNetworkManager.SetTimeLeft_Debugging(Player, 999999999);
		}

		void OnSubmit()
		{
			var value = _input.value;
			SubmitValue(value);
		}

		public void SubmitValue(string value_)
		{
			if (!RWDebug.IsDebug)
				return;

			// An empty submission does nothing. Null is not handled here, so callers pass the
			// field text.
			if (value_ == string.Empty)
				return;

			// Example: "timescale3" splits on "scale" into "time" and "3", which sets
			// Time.timeScale to 3.
			if (value_.Contains("timescale"))
			{
				var parts = RWUtils.Split(value_, "scale");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Example: timescale3");
					return;
				}

				Time.timeScale = RWJsonUtil.ToFloat(parts[1]);
				return;
			}

			else if (value_.Contains("fps"))
			{
				var parts = RWUtils.Split(value_, "fps");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Example: fps60");
					return;
				}

				// Example: "fps60" sets targetFrameRate to 60. Text that does not parse gives -1,
				// which Unity reads as the platform default.
				Application.targetFrameRate = RWJsonUtil.ToInt(parts[1], -1);
				return;
			}
			else if (value_.Contains("!mda"))
			{
				FillMatchDataAndAddPowerPoints();
				return;
			}
			else if (value_.Contains("!md_"))
			{
				// Example: "!md_scorePoints_$5" gives "scorePoints" as the second segment after
				// splitting on "_", and "5" as the second segment after splitting on "_$". Because
				// of this, the key name itself must not contain an underscore.
				var parts1 = RWUtils.Split(value_, "_");
				if (parts1.Length < 2)
				{
					RWDebug.LogError("Example: !md_enumString_$amount");
					return;
				}

				var parameterString = parts1[1];

				var parts2 = RWUtils.Split(value_, "_$");
				if (parts2.Length < 2)
				{
					RWDebug.LogError("Example: !md_enumString_$amount");
					return;
				}

				var amountString = parts2[1];
				var amount = RWJsonUtil.ToInt(amountString, -1);

				if (!Enum.IsDefined(typeof(Constants.MatchDataKeys), parameterString))
				{
					RWDebug.LogError($"Constants.MatchDataKeys doesn't contain enum value: {parameterString}");
					return;
				}

				// Both cardsPlayed and the named key are set to the amount. If parsing the name
				// fails, GetAsEnum falls back to roundsPlayed.
				GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.cardsPlayed, amount);
				GameManager.UpdateMatchDataValue(RWUtils.GetAsEnum(parameterString, string.Empty, Constants.MatchDataKeys.roundsPlayed), amount);
				Debug.LogWarning($"enumString: {parameterString} set to amount: {amountString}");
				return;
			}
			else if (value_ == "!SendSyncTest")
			{
				RWNetworkManager.SendAutomaticNetworkDebuggingSyncCheckTest();
				return;
			}
			else if (value_ == "!LogMD5")
			{
				Debug.LogWarning(GameManagerFunctions.GetStringForNetworkComparation(GameManager.GetRealGameInstance(), true));
				return;
			}
			else if (value_ == "!boton")
			{
				// Bot mode is refused offline. Turning it on creates the simulation objects on
				// demand the first time, then sets the fast-game and automatic-debugging flags
				// together; "!botoff" clears both flags.
				if (GameManager.BOfflineMode)
				{
					RWDebug.LogWarning("bot mode works only for Online games!");
					return;
				}
				
				if (GameManager.SimulationGameManager == null)
					OpponentAI.CreateSimulationObjects();

				GamePlaySettingsManager.BFastGame = true;
				GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = true;
				RWDebug.LogWarning("bot on");
				return;
			}
			else if (value_ == "!botoff")
			{
				if (GameManager.BOfflineMode)
				{
					RWDebug.LogWarning("bot mode works only for Online games!");
					return;
				}
				
				GamePlaySettingsManager.BFastGame = false;
				GamePlaySettingsManager.BNetworkAutomaticDebuggingMode = false;
				RWDebug.LogWarning("bot off");
				return;
			}

			else if (value_.Contains("SaveDebug"))
			{
				// Splitting on "SaveDebug " with its trailing space means the name is everything
				// after that space. The story, the game image and the current record are all saved
				// under that one name.
				var parts = RWUtils.Split(value_, "SaveDebug ");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Please supply a name after the command, example: SaveDebug MyCoolDebug");
					return;
				}

				var name_ = parts[1];

				RWUtils.SaveStoryToFile();
				RWUtils.SaveGameImageToFileFromDebugLine(name_);
				GameRecorder.SaveCurrentRecordFromDebugInputLine(name_);
				return;
			}

			else if (value_.Contains("LoadImage"))
			{
				// Records are fetched from files before the name is checked, so they are refreshed
				// even when the command is rejected for a missing name.
				GameRecorder.FetchRecordsFromFilesFromDebugLine();
				
				var parts = RWUtils.Split(value_, "LoadImage ");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Please supply a name after the command, example: LoadImage MyCoolImage");
					return;
				}

				var name_ = parts[1];

				RWUtils.LoadGameImageFromFile(name_);
				return;
			}

			else if (value_.Contains("round") && value_.Length == 6)
			{
				var parts = RWUtils.Split(value_, "round");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Please supply a round number, Example: round3");
					return;
				}

				var round = RWJsonUtil.ToInt(parts[1], -1);

				GameManager.Me.CurrentRound = round - 1;
				GameManagerFunctions.StartNewRound(GameManager.Me);
				return;
			}

			else if (value_.Contains("LoadRecord"))
			{
				GameRecorder.FetchRecordsFromFilesFromDebugLine();
				
				var parts = RWUtils.Split(value_, "LoadRecord ");
				if (parts.Length < 2)
				{
					RWDebug.LogWarning("Please supply a name after the command, example: LoadRecord MyCoolRecord");
					return;
				}

				var name_ = parts[1];

				GameRecorder.RunRecord(name_);
				return;
			}

			else if (value_.Contains("!md"))
			{
				FillMatchDataAndAddPowerPoints();
				RWDebug.LogWarning("Filled MatchData!");
				return;
			}

			else if (value_.Contains("fw") || value_.Contains("fe"))
			{
				// Accepts "fw" or "fe", one of them followed by a single delay digit, or one of
				// them with "md" in a 4-character string. Any other text containing "fw" or "fe"
				// falls through to the card commands below.
				if (value_.Length == 2 || value_.Length == 3 || (value_.Contains("md") && value_.Length == 4))
				{
					if (value_.Contains("md"))
					{
						FillMatchDataAndAddPowerPoints();
						// Example: "fwmd" fills match data and then removes "md", leaving "fw",
						// which forces the local player as winner and ends the game at once.
						value_ = value_.Remove(value_.IndexOf("md"), 2);
					}

					if (value_ == "fw")
					{
						GameManager.ForcedWinner = RWNetworkManager.GetMyPlayer();
						GameManagerFunctions.EndGame(GameManager.GetInterfaceInstance());
					}
					else if (value_ == "fe")
					{
						GameManagerFunctions.EndGame(GameManager.GetInterfaceInstance());
					}

					// Example: "fw5" does not equal "fw", so nothing ends right away. A timer
					// parsed from the third character fires after 5 and then forces the win and
					// ends the game.
					if (value_.Length == 3)
					{
						if (value_.Contains("fw"))
						{
							var box_ = RWJsonUtil.ToFloat(value_[2].ToString());
							RWUtils.SetTimer(box_, () => 
							{
								GameManager.ForcedWinner = RWUtils.Me;
								GameManagerFunctions.EndGame(RWUtils.GManager);	
							});
						}
						if (value_.Contains("fe"))
						{
							RWUtils.SetTimer(
								this,
								() => GameManagerFunctions.EndGame(RWUtils.GManager),
								RWJsonUtil.ToFloat(value_[2].ToString())
							);
						}
					}
					return;
				}
			}
			
			if (value_.Contains("!play"))
			{
				// Everything after "!play" is taken as the id. The card is created for the deck
				// and then played through the drop-release path, as if it were created by an
				// ability.
				var idString = value_.Replace("!play", string.Empty);
				if (RWUtils.HasContent(idString, "No id found!"))
				{
					var id = RWJsonUtil.ToInt(idString, -1);

					var c = GameCard.CreateCardForDebugging(id, Player, OwnerTools.GetDeck(Player).ID, true, false, true);

					GameActions.PlayCardDropRelease(c, PlayCardFromAbilityType.Create);
				}

				return;
			}
			else if (value_.Contains("!dk"))
			{
				var idString = value_.Replace("!dk", string.Empty);
				if (idString != string.Empty)
				{
					// Each pass sets the deck flag again, because the recursive SubmitValue clears
					// it once its one card is created. The result is five copies of the card in
					// the deck.
					for (int i = 0; i < 5; i++)
					{
						_bSendNextCardToDeck = true;
						this.SubmitValue(idString);
						Debug.LogWarning("Sent 5 cards with ID " + idString + " to deck");
					}
				}

				return;
			}
			else if (value_ == "!cd")
			{
				// The deck's cards are copied first, so the loop does not enumerate the deck's own
				// list while cards leave it for the destroyed zone.
				var myDeck = new List<IGameCard>(OwnerTools.GetDeck(Player).Cards);

				foreach (var c in myDeck)
				{
					this.SetDropZone(c, DestroyedCardsZone.Instance);
				}
				Debug.LogWarning("Cleared deck of cards");

				return;
			}
			else if (value_.Contains("refresh"))
			{
				GameCard.RefreshInteractionPermissions();
				GameManager.GetRealGameInstance().RefreshVisualEffects();
				return;
			}
			else if (value_.Contains("infinity"))
			{
				this.DontTimeUp();
				return;
			}
			else if (value_.Contains("timeup"))
			{
				this.ForceTimeUp();
				return;
			}
			else if (value_.Contains("!ml"))
			{
				var idString = value_.Replace("!ml", string.Empty);
				// Room is counted against a hand limit of 10. Example: with 7 cards in hand,
				// "!ml42" submits "42" three times, filling the hand.
				var suitableSpaceInHand = (10 - OwnerTools.GetHand(Player).Cards.Count);

				if (idString != string.Empty && suitableSpaceInHand > 0)
				{
					// Fill whole hand to make legal
					for (int i = 0; i < suitableSpaceInHand; i++)
					{
						this.SubmitValue(idString);
					}
				}
				return;
			}
			else if (value_.Contains("!gr"))
			{
				var idString = value_.Replace("!gr", string.Empty);
				if (idString != string.Empty)
				{
					// This works like "!dk" but sends the five copies to the graveyard.
					for (int i = 0; i < 5; i++)
					{
						_bSendNextCardToGraveyard = true;
						this.SubmitValue(idString);
					}
				}
				return;
			}

			// "redraw" is checked before "draw", which it contains. If no number parses, control
			// still falls through to the "draw" check.
			if (value_.Contains("redraw"))
			{
				var number = RWJsonUtil.ToInt(value_.Replace("redraw", string.Empty), -1);
				if (number != -1)
				{
					// Example: "redraw9" with 6 cards in hand clamps to 6 and shows all of them in
					// the carousel.
					number = Mathf.Clamp(number, 0, OwnerTools.GetHand(Player).Cards.Count);

					RedrawCardsCarousel.Show(OwnerTools.GetHand(Player).Cards.GetRange(0, number));
					return;
				}
			}

			if (value_.Contains("draw"))
			{
				var number = RWJsonUtil.ToInt(value_.Replace("draw", string.Empty), -1);
				if (number != -1)
				{
					UserDeckFunctions.DrawCardsInQueue(OwnerTools.GetDeck(Player), number);
					return;
				}
			}

			if (value_.Contains("tobf"))
			{
				var number = RWJsonUtil.ToInt(value_.Replace("tobf", string.Empty), -1);

				if (OwnerTools.GetHand(Player).Cards.Count == 0)
				{
					RWDebug.LogWarning("There are no more cards in the hand!");
					return;
				}

				var handCards = RWUtils.GetCopy(OwnerTools.GetHand(Player).Cards);
				// The hand is copied first because moved cards leave it. Spells are skipped, but
				// they still use up one of the N indices. Example: "tobf3" on [spell, unit, unit]
				// moves two units, each to the battlefield section matching its affiliation.
				for (int i = 0; i < number; i++)
				{
					if (handCards.Count <= i)
					{
						break;
					}
					var c = handCards[i];

					if (GameCardFunctions.IsSpell(c))
					{
						continue;
					}

					SetDropZone(c, UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(c.Player), c.MyAffiliation));
				}
				return;
			}
			else if (value_.Contains("kbf"))
			{
				List<IGameCard> targetedCards = null;

				float number = 0f;
				// The suffix picks the section: "s" for Strength, "a" for Agility, "i" for
				// Intelligence. Plain "kbf" targets every battlefield card. The number after the
				// suffix caps how many of the first cards in that list go to the graveyard.
				if (value_.Contains("kbfs"))
				{
					number = RWJsonUtil.ToInt(value_.Replace("kbfs", string.Empty), -1);
					targetedCards = RWUtils.GetCopy(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(Player), Card.Affiliation.Strength).Cards);
				}
				else if (value_.Contains("kbfa"))
				{
					number = RWJsonUtil.ToInt(value_.Replace("kbfa", string.Empty), -1);
					targetedCards = RWUtils.GetCopy(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(Player), Card.Affiliation.Agility).Cards);
				}
				else if (value_.Contains("kbfi"))
				{
					number = RWJsonUtil.ToInt(value_.Replace("kbfi", string.Empty), -1);
					targetedCards = RWUtils.GetCopy(UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(Player), Card.Affiliation.Intelligence).Cards);
				}
				else
				{
					number = RWJsonUtil.ToInt(value_.Replace("kbf", string.Empty), -1);
					targetedCards = RWUtils.GetCopy(UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(Player)));
				}

				for (int i = 0; i < number; i++)
				{
					if (!RWUtils.IsIndexValid(targetedCards, i))
					{
						break;
					}

					if (targetedCards[i] != null)
					{
						SendToGraveyard(targetedCards[i]);
					}
				}
				return;
			}
			else//by here do the handling of the items at hand being Q and / or W.
			{
				var isWFlag = false;

				// "w" is shorthand for "k1" followed by "q": it discards the first hand card and
				// then adds the synthetic card.
				if (value_.Contains("w") && value_.Length == 1)
				{
					value_ = "k1";
					isWFlag = true;
				}

				// Example: "k3" sends the first three hand cards to the graveyard and returns.
				// Only the "w" path keeps going, with its text now "q".
				if (value_.Contains("k") && value_.Length < 3)
				{
					var number = RWJsonUtil.ToInt(value_.Replace("k", string.Empty), -1);
					if (number != -1)
					{
						List<IGameCard> targetedCards = new List<IGameCard>(OwnerTools.GetHand(Player).Cards);

						for (int i = 0; i < number; i++)
						{
							if (!RWUtils.IsIndexValid(targetedCards, i))
							{
								break;
							}

							if (targetedCards[i] != null)
							{
								SendToGraveyard(targetedCards[i]);
							}
						}

						if (isWFlag)
						{
							value_ = "q";
						}
						else
						{
							return;
						}
					}
				}
				// Example: "d2" moves the first two hand cards to the destroyed zone. Unlike "k",
				// this branch does not return, so the text goes on to the id lookup below.
				if (value_.Contains("d") && value_.Length < 3)
				{
					var number = RWJsonUtil.ToInt(value_.Replace("d", string.Empty), -1);
					if (number != -1)
					{
						List<IGameCard> targetedCards = new List<IGameCard>(OwnerTools.GetHand(Player).Cards);

						for (int i = 0; i < number; i++)
						{
							if (!RWUtils.IsIndexValid(targetedCards, i))
							{
								break;
							}

							if (targetedCards[i] != null)
							{
								this.SetDropZone(targetedCards[i], DestroyedCardsZone.Instance);
							}
						}
					}
				}
				if (value_.Contains("q") && value_.Length == 1)
				{
					// Registers a synthetic card with id 99999 and no ability, then rewrites the
					// text to that id. The lookup below then finds it and creates it in hand.
					var title = "OP";
					var id = 99999;
					var uselessAbility = new Ability.Params()
					{
						myDelegate = AbilityDelegates.NoAbilityDelegate
					};

					Card.Params paramsUnitCard = new Card.Params(
						id,
						Card.Race.Humans,
						title,
						Card.Affiliation.Strength,
						Card.Rarity.Basic,
						1,
						uselessAbility,
						100,
						0, 
						0,
						0
					);

					Card.CardsParamsCollection[paramsUnitCard.id] = paramsUnitCard;
					value_ = "99999";
				}

				bool containsId = false;
				// The text counts as containing an id if any single character parses as an int,
				// which here means any digit.
				foreach (var c in value_)
				{
					if (RWJsonUtil.ToInt(c.ToString(), -1) != -1)
					{
						containsId = true;
						break;
					}
				}

				if (value_.Contains("m"))
				{
					if (value_.Length < 3 || containsId)
					{
						// An "s" form stores a start offset parsed from the text after its first
						// character, then reruns as plain "m".
						if (value_.Contains("s"))
						{
							_startAtLoopNumber = RWJsonUtil.ToInt(value_.Remove(0, 1), -1);
							this.SubmitValue("m");
							return;
						}

						// Double check that there is room in hand
						var howMany = 10 - OwnerTools.GetHand(Player).Cards.Count;
						// With a third character, that character becomes the count instead of the
						// free hand space. Example: "m14" filters like "m1" and adds up to four
						// cards.
						if (value_.Length > 2)
						{
							var whatAffiliation = value_[2];
							howMany = RWJsonUtil.ToInt(whatAffiliation.ToString(), -1);
						}

						// No room
						if (howMany < 1)
						{
							return;
						}

						var paramsOfUnitCardsAddedCount= 0;
						var paramsOfUnitCardsCount = 0;

						// Then fill cards
						foreach (var paramsOfUnitCard in Card.CardsParamsCollection.Values)
						{
							// Heroes are never listed. Each active filter skips cards outside it:
							// m1–m3 select an affiliation, m4 selects spells, m5–m8 select a race,
							// mu keeps only cards without an ability, and mq/mw/me/mr select a
							// rarity.
							if (paramsOfUnitCard.affiliation == Card.Affiliation.Hero)
								continue;
							
							if (value_ != "m")
							{
								if (value_.Contains("m1"))
								{
									if (paramsOfUnitCard.affiliation != Card.Affiliation.Strength || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}

								if (value_.Contains("m2"))
								{
									if (paramsOfUnitCard.affiliation != Card.Affiliation.Agility || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}

								if (value_.Contains("m3"))
								{
									if (paramsOfUnitCard.affiliation != Card.Affiliation.Intelligence || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}

								if (value_.Contains("m4"))
								{
									if (paramsOfUnitCard.affiliation != Card.Affiliation.Spell)
									{
										continue;
									}
								}

								if (value_.Contains("m5"))
								{
									if (paramsOfUnitCard.race != Card.Race.Humans || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("m6"))
								{
									if (paramsOfUnitCard.race != Card.Race.Monsters || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("m7"))
								{
									if (paramsOfUnitCard.race != Card.Race.Nature || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("m8"))
								{
									if (paramsOfUnitCard.race != Card.Race.Mercenaries || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("mu"))
								{
									if (paramsOfUnitCard.abilityParams.myDelegate != AbilityDelegates.NoAbilityDelegate)
									{
										continue;
									}
								}
								if (value_.Contains("mq"))
								{
									if (paramsOfUnitCard.rarity != Card.Rarity.Basic || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("mw"))
								{
									if (paramsOfUnitCard.rarity != Card.Rarity.Rare || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("me"))
								{
									if (paramsOfUnitCard.rarity != Card.Rarity.Unique || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
								if (value_.Contains("mr"))
								{
									if (paramsOfUnitCard.rarity != Card.Rarity.Mythical || paramsOfUnitCard.affiliation == Card.Affiliation.Spell)
									{
										continue;
									}
								}
							}

							// Cards already added in earlier runs are not counted, so the skip
							// offset and the added count both apply only to cards not yet seen.
							if (!_iteratedIds.Contains(paramsOfUnitCard.id))
							{
								paramsOfUnitCardsCount++;

								if (paramsOfUnitCardsCount < _startAtLoopNumber)
								{
									continue;
								}

								// Each pick is created through a recursive SubmitValue call with
								// its id, which goes through the normal lookup and creation path.
								this.SubmitValue(paramsOfUnitCard.id.ToString());
								_iteratedIds.Add(paramsOfUnitCard.id);
								paramsOfUnitCardsAddedCount++;

								if (paramsOfUnitCardsAddedCount == howMany)
								{
									break;
								}
							}
						}

						// Loop is done, so start over
						if (paramsOfUnitCardsAddedCount == 0)
						{
							// When a run finds nothing new to add, the memory of added ids is
							// cleared, so the next "m" command starts again from the top.
							_iteratedIds = new List<int>();
						}
						return;
					}
				}
				_startAtLoopNumber = 0;

				var cardFound = false;

				foreach (var paramsOfUnitCard in Card.CardsParamsCollection.Values)
				{
					if(paramsOfUnitCard == null)
						continue;
					
					if(paramsOfUnitCard.name == null)
						continue;

					// A card matches by exact name ignoring case, by substring of its name, by
					// substring of its lowercased name, or by substring of its ability's name. The
					// first card in the collection that matches wins.
					var matchedByName = string.Equals(paramsOfUnitCard.name, value_, StringComparison.OrdinalIgnoreCase)
						||
							paramsOfUnitCard.name.Contains(value_) 
						||
							paramsOfUnitCard.name.ToLower().Contains(value_)
						||
							(paramsOfUnitCard.abilityParams != null && paramsOfUnitCard.abilityParams.name != null && (paramsOfUnitCard.abilityParams.name.Contains(value_) || paramsOfUnitCard.abilityParams.name.ToLower().Contains(value_)));

					if ((paramsOfUnitCard.id.ToString() == value_) || matchedByName)
					{
						var isHero = paramsOfUnitCard.affiliation == Card.Affiliation.Hero;

						if (isHero)
						{
							// A matched hero is set up as the player's hero and never created as a
							// card. The method returns before the card-creation step.
							InitiateHero(Player, paramsOfUnitCard.id);
						}

						if(matchedByName)
						{
							Debug.LogWarning(value_ + " ID: " + paramsOfUnitCard.id.ToString());
							// A name match rewrites the text to the card's id, so the creation
							// step below can parse it as a number.
							value_ = paramsOfUnitCard.id.ToString();
						}

						if (isHero)
						{
							return;
						}

						cardFound = true;
						break;
					}
				}

				if (!cardFound)
				{
					Debug.LogWarning("ID is not legal!");
					return;
				}

				// After this, just regular send cards by ID
				{
					// Cards go to the hand unless a one-shot flag redirects them, and the deck
					// flag wins if both are set. Both flags are cleared once the card is created.
					var id = RWJsonUtil.ToInt(value_, -1);
					var sendToLocation = OwnerTools.GetHand(Player).ID;

					if (_bSendNextCardToDeck)
					{
						sendToLocation = OwnerTools.GetDeck(Player).ID;
					}
					else if (_bSendNextCardToGraveyard)
					{
						sendToLocation = OwnerTools.GetGraveyard(Player).ID;
					}

					GameCard.CreateCardForDebugging(id, Player, sendToLocation, true, false, true);

					_bSendNextCardToDeck = false;
					_bSendNextCardToGraveyard = false;

					// Interaction permissions and visual effects are refreshed after about five
					// frames' worth of delay, not right away.
					RWUtils.SetTimer(this, () => {
						GameCard.RefreshInteractionPermissions();
						GameManager.GetRealGameInstance().RefreshVisualEffects(true);
					}, Time.deltaTime * 5f);
				}
			}
		}
		
		/// <summary>
		/// Writes fixed values into several match-data counters. The two wins go to whichever slot
		/// belongs to the local player. It then grants the local player 1000 power points. It is
		/// shared by the "!mda", "!md" and "md" forms of fw/fe.
		/// </summary>
		public static void FillMatchDataAndAddPowerPoints()
		{
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.roundsPlayed, 3f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.cardsPlayed, 500f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.mercenaryCardsPlayed, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.humanCardsPlayed, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.monsterCardsPlayed, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.natureCardsPlayed, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.summonUnits, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.scorePoints, 300f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.playSpells, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.disableUnits, 100f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.Player1Wins, RWUtils.Me == RWUtils.P1 ? 2f : 0f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.Player2Wins,  RWUtils.Me == RWUtils.P1 ? 0f : 2f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.minutesPlayed, 150f);
			GameManager.UpdateMatchDataValue(Constants.MatchDataKeys.playUnits, 250f);
			
			Debug.LogWarning($"Filled match data!");
			
			OwnerTools.AddPowerPoints(RWNetworkManager.GetMyPlayer(), 1000);
			Debug.LogWarning("Added 1000 powerpoints to player");
		}
	}
}
