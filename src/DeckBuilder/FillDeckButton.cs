/*
 * Button that fills the current deck from the cards the player owns, one rarity at a time, until
 * the minimum unit and spell counts are met. Each FillDeck pass counts what is already chosen and
 * builds a candidate list with one entry per copy that may still go in. It caps the picks by the
 * mythical or unique limit, orders units by rarity-specific rules and puts spells of the deck's
 * race first, then adds the picks. A single static instance, set in Awake, serves the static Show,
 * Hide and SetButtonState calls and the auto-tester.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
	public class FillDeckButton : Button3DBase, IRWAutoTester
	{
		TweenPosition _revealTweenPosition;
		Coroutine _onTweenFinishTimerCoroutine;
		private static FillDeckButton instance = null;

		public static IRWAutoTester Tester { get { return instance; } }

		protected override void Awake()
		{
			base.Awake();
			instance = this;
			_revealTweenPosition = GetComponent<TweenPosition>();
		}

		public static void Show()
		{
			if (RWUtils.IsNull(instance, "60")) return;
			instance.ShowButtonInternal(true);
		}

		public static void Hide()
		{
			if (RWUtils.IsNull(instance, "65")) return;
			instance.ShowButtonInternal(false);
		}

		/// <summary>
		/// Showing plays the reveal tween forward and, after its duration, sets the state from the
		/// deck's playability. Any pending timer is stopped first, so repeated shows leave one
		/// update. Hiding only plays the tween back, and without a tween no update is scheduled.
		/// </summary>
		public void ShowButtonInternal(bool bShow_)
		{
			if (RWUtils.IsValid(_revealTweenPosition, "59", LogType.Error))
			{
				_revealTweenPosition.Play(bShow_);
			}

			if (bShow_)
			{
				System.Action onTweenFinish = delegate
				{
				};
				onTweenFinish += UpdateButtonState;

				if (_revealTweenPosition)
				{
					RWUtils.Stop(_onTweenFinishTimerCoroutine, this);
					_onTweenFinishTimerCoroutine = RWUtils.SetTimer(this, onTweenFinish, _revealTweenPosition.duration);
				}
			}
		}

		void UpdateButtonState()
		{
			SetState(DeckBuilderDeck.CurrentDeck.IsPlayable == false ? State.Normal : State.Active);
		}

		public static void SetButtonState(State state_)
		{
			if(RWUtils.IsNull(instance, "108")) return;
			instance.SetState(state_);
		}

		void OnClick()
		{
			if (CardDragDropBase.CurrentlyDragged != null) return;

			if (DeckBuilderOnBoardingManager.IsOnboarding1) DeckBuilderOnBoardingManager.OnFillDeckButtonClickedHandler();

			AvailableCardsSection.SetMode(AvailableCardsSection.Mode.UnitsAndSpells);

			// sort the currently available cards
			if (
				FillDeck(Card.Rarity.Mythical, false) &&
				FillDeck(Card.Rarity.Unique, false) &&
				FillDeck(Card.Rarity.Unique, true) &&
				FillDeck(Card.Rarity.Rare, false) &&
				FillDeck(Card.Rarity.Rare, true) &&
				FillDeck(Card.Rarity.Basic, false) &&
				FillDeck(Card.Rarity.Basic, true)
				) { }

			// Card visuals and rarity counters are refreshed once after all passes rather than
			// after each added card.
			AvailableCardsSection.RefreshMBCards();
			ChosenCardsRaritiesCounter.RefreshForCreateDeckMode_Static();
		}

		/// <summary>
		/// Returns false only when the unit and spell minimums are already reached, which ends the
		/// &amp;&amp; chain in OnClick. Every other path returns true, including a rarity already
		/// at its cap, so the next rarity is tried. Rarities run from Mythical down to Basic; each
		/// one except Mythical first takes one copy per card, then further copies.
		/// </summary>
		bool FillDeck(Card.Rarity rarity_, bool bAllowDuplicates_)
		{
			// Each chosen card ID is listed once per chosen copy, so two chosen copies count twice
			// below.
			System.Collections.Generic.List<int> currentCardsIDs = new System.Collections.Generic.List<int>();
			foreach (var card in AvailableCardsSection.Instance.GetAllCards())
			{
				for (int i = 0; i < card.ChosenCounter; i++)
				{
					currentCardsIDs.Add(card.ID);
				}
			}

            int spellsChosenAlready = 0;
            int unitsChosenAlready = 0;
            int currentRarityCardsInDeckAmount = 0;

            foreach (var item in currentCardsIDs)
            {
                foreach(Card.Params p_ in Card.CardsParamsCollection.Values)
                {
                    if(item == p_.id)
                    {
                        if(p_.rarity == rarity_) currentRarityCardsInDeckAmount++;
                        if (p_.IsUnit) unitsChosenAlready++;
                        else if (p_.IsSpell) spellsChosenAlready++;
                    }
                }
            }

            // if all cards added, return here already and go to next rarity in FillDeck
			if (spellsChosenAlready >= Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS && unitsChosenAlready >= Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS)
			{
				return false;
			}

			// filtering logic, find cards that match quality 
			System.Collections.Generic.List<IDeckBuilderCard> availableCards = AvailableCardsSection.GetAllAvailableCardsForCreatingDeckMode(); // available now chosen
			System.Collections.Generic.List<IDeckBuilderCard> availableCardsFilterd = new System.Collections.Generic.List<IDeckBuilderCard>();
			foreach (var ac_ in availableCards)
			{
				if (RWUtils.IsNull(ac_.DefaultParams, "153"))
					continue;

				int requiredAmount = ac_.DefaultParams.amount;
				// For example, owning 3 with 1 chosen and amount 2 gives 1 entry with duplicates
				// and 1 without. The value is never negative because of the clamp.
				int canBeAdded = Mathf.Min(DeckBuilderCardFuncitons.GetAmountForUser(ac_), requiredAmount) - ac_.ChosenCounter;
				int amount = Mathf.Clamp(canBeAdded, 0, bAllowDuplicates_ == true ? requiredAmount : 1);
				for (int i = 0; i < amount; i++)
				{
					availableCardsFilterd.Add(ac_);
				}
			}

			// Only Mythical and Unique are capped; 999 leaves the others practically uncapped.
			// With a cap of 4 and 1 mythical chosen, at most 3 more go in.
			int rarityMaximum = 999;
			if (rarity_ == Card.Rarity.Mythical)
			{
				rarityMaximum = Constants.DECKBUILDER.DECK_CONTENT.MAX_MYTHICALS;
				rarityMaximum -= currentRarityCardsInDeckAmount;
			}
			else if (rarity_ == Card.Rarity.Unique)
			{
				rarityMaximum = Constants.DECKBUILDER.DECK_CONTENT.MAX_UNIQUES;
				rarityMaximum -= currentRarityCardsInDeckAmount;
			}

			// A reached cap skips this rarity but still returns true, so the next rarity runs.
			if (rarityMaximum <= 0) return true;

			int amountFilled = 0;
			List<IDeckBuilderCard> chosenOnes = new List<IDeckBuilderCard>();

			if (unitsChosenAlready < Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS)
			{
				// add units to complete min unit count
				int unitsLeft = Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS - unitsChosenAlready;
				var availableUnitsFilterd = availableCardsFilterd.FindAll(x => DeckBuilderCardFuncitons.IsUnit(x) && x.MyRarity == rarity_);

				// List.Sort is not stable, so cards that compare equal can come out in any order.
				availableUnitsFilterd.Sort((card1_, card2_) =>
				{
					switch (rarity_)
					{
						case Card.Rarity.Mythical:
						case Card.Rarity.Unique:
						case Card.Rarity.Rare:

							if (DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card1_)
								> DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card2_))
							{
								return -1;
							}
							else if (DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card1_)
								< DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card2_))
							{
								return 1;
							}

							if (card1_.PowerPoints > card2_.PowerPoints) return -1;
							else if (card1_.PowerPoints < card2_.PowerPoints) return 1;
							break;

						case Card.Rarity.Basic:
							// Basic units are ordered by power first only when the gap exceeds 3:
							// 7 against 3 puts the 7 first, while 6 against 3 goes on to the
							// ability check. A null DefaultParams on either card leaves the pair
							// equal. After that, cards with an ability come first, then more
							// power, then a higher race value.
							if (card1_.PowerPoints - card2_.PowerPoints > 3) return -1;
							else if (card2_.PowerPoints - card1_.PowerPoints > 3) return 1;

							else if (RWUtils.IsNull(card1_.DefaultParams, "1")) break;
							else if (RWUtils.IsNull(card2_.DefaultParams, "2")) break;

							if (card1_.DefaultParams.HasAbility && !card2_.DefaultParams.HasAbility)
							{ return -1; }
							else if (card2_.DefaultParams.HasAbility && !card1_.DefaultParams.HasAbility)
							{ return 1; }

							if (card1_.PowerPoints > card2_.PowerPoints) return -1;
							else if (card1_.PowerPoints < card2_.PowerPoints) return 1;

							if (DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card1_)
								> DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card2_))
							{
								return -1;
							}
							else if (DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card1_)
								< DeckBuilderCardFuncitons.GetFillDeckSortRaceValue(card2_))
							{
								return 1;
							}

							break;
					}
					return 0;
				});

				// The pick count is the units still missing, cut to the cap; for example 5 missing
				// units with a cap of 3 gives 3.
				int max = Mathf.Clamp(unitsLeft, 0, rarityMaximum);
				amountFilled += FillFrom(availableUnitsFilterd, chosenOnes, max);
			}

			if (rarityMaximum > 0 && spellsChosenAlready < Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS)
			{
				// add spells to complete min spell count
				int spellsLeft = Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS - spellsChosenAlready;
				var availableSpellsFilterd_ = availableCardsFilterd.FindAll(x => DeckBuilderCardFuncitons.IsSpell(x) && x.MyRarity == rarity_);

                // add race spells first
                availableSpellsFilterd_.Sort((card1_, card2_) =>
                {
                    if (card1_.MyRace == DeckBuilderManager.CurrentDeckRace && card2_.MyRace != DeckBuilderManager.CurrentDeckRace)
                    {
                        return -1;
                    }
                    else if (card2_.MyRace == DeckBuilderManager.CurrentDeckRace && card1_.MyRace != DeckBuilderManager.CurrentDeckRace)
                    {
                        return 1;
                    }

                    return 0;
                });

                // Units taken above come off the cap first, so the units and spells of one rarity
                // together stay within it.
                rarityMaximum -= amountFilled;
				int max = Mathf.Clamp(spellsLeft, 0, rarityMaximum);
				FillFrom(availableSpellsFilterd_, chosenOnes, max);
			}

			if (chosenOnes.Count > 0)
			{
				foreach (var c_ in chosenOnes)
				{
					// Each pick is checked again at adding time, since the list can hold several
					// entries for one card and earlier additions may change whether it still fits.
					if (DeckBuilderCardFuncitons.GetCanCardBeAddedToDeck(c_))
						DeckBuilderCardFuncitons.AddUnitOrSpellToCurrentDeck(c_, null, false);
				}
			}

			return true;
		}

		/// <summary>
		/// Takes entries from from_ in order until amount_ of them pass GetCanCardBeAddedToDeck,
		/// skipping failures without counting them. Returns how many it took, which is fewer when
		/// the source runs out.
		/// </summary>
		int FillFrom(List<IDeckBuilderCard> from_, List<IDeckBuilderCard> to_, int amount_)
		{
			// Without this early return, a first addable card would be added before the count
			// check, giving 1 instead of 0.
			if (amount_ == 0) return 0;

			int amountAddedTo = 0;
			foreach (var from in from_)
			{
				if (DeckBuilderCardFuncitons.GetCanCardBeAddedToDeck(from))
				{
					to_.Add(from);
					amountAddedTo++;
				}
				
				if (amount_ == amountAddedTo)
				{
					break;
				}
			}
			return amountAddedTo;
		}
	}
}
