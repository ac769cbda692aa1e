/*
 * Static singleton text input that filters the deck builder's available cards. Typing or
 * submitting re-runs ApplySearchOn over every card from AvailableCardsSection, except while the
 * salvage-all screen or the card-backs panel is current. A card is kept only if it passes the race
 * filter button, fits the current deck's race, and matches the search text. The kept cards are
 * passed to AvailableCardsSection.ShowOnlyCards.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DeckBuilder
{
	public class SearchBar : UIInput
	{
		private static SearchBar instance;

		private void Awake ()
		{
			instance = this;

			// NGUI event lists: every value change and every submit calls the private handlers.
			onChange.Add (new EventDelegate (OnChange));
			onSubmit.Add (new EventDelegate (OnSubmit));
		}

		public static void Clear ()
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}
			instance.value = string.Empty;
		}

		protected override void OnSelect (bool isSelected)
		{
			// Selection is ignored while a card is being dragged, so the field doesn't take focus
			// during a drag.
			if (CardDragDropBase.CurrentlyDragged != null) {
				return;
			}

			base.OnSelect (isSelected);
		}

		public static void ApplySearch ()
		{
			ApplySearchOn (AvailableCardsSection.Instance.GetAllCards ());
		}

		public static void Focus ()
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}
			instance.isSelected = true;
		}

		private void OnChange ()
		{
			if (SalvageAllScreen.GetIsVisible () == true) {
				return;
			}

			if (RotatingPanelBase.Current is CardBacksPanel) {
				return;
			}

			// A value that starts with a space is wiped, and the search is re-run on the empty
			// text. This branch returns before the clear-search button is updated.
			if (value != string.Empty && value [0] == ' ') {
				Clear ();
				ApplySearch ();
				return;
			}

			ClearSearchButton.Show (value != string.Empty);
			ApplySearch ();
		}

		public static void ApplySearchOn (List <IDeckBuilderCard> onCards_)
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}
			var newCardsFitSearch = new List <IDeckBuilderCard> ();
			foreach (var item in onCards_) {
				// A race filter other than None keeps only cards of that race. With a current
				// deck, only cards of the deck's race or Mercenaries are kept. For example, a
				// Humans deck with no filter shows Humans and Mercenaries cards.
				var lFilterButtonRace_ = FilterRaceButton.Selected.Race;
				var lDeck = DeckBuilderDeck.CurrentDeck;
				if (lFilterButtonRace_ != Card.Race.None && lFilterButtonRace_ != item.MyRace) {
					continue;
				}
				if (lDeck && item.MyRace != lDeck.Race && item.MyRace != Card.Race.Mercenaries) {
					continue;
				}
				if (instance.GetBFitSearch (item) == false) {
					continue;
				}
				newCardsFitSearch.Add (item);
			}

			AvailableCardsSection.ShowOnlyCards (newCardsFitSearch);
		}

		private void OnSubmit ()
		{
			if (SalvageAllScreen.GetIsVisible () == true) {
				return;
			}

			if (RotatingPanelBase.Current is CardBacksPanel) {
				return;
			}

			ApplySearch ();
		}

		private bool GetBFitSearch (IDeckBuilderCard card_)
		{
			// In debug builds, logging is limited to errors while the lookups below run, and
			// widened again before the name check.
			if (RWDebug.IsDebug) {
				RWDebug.LOG_ONLY_ERRORS = true;
			}

			if (RWUtils.IsNull (card_, "1")) {
				return false;
			}

			string searchVal = value.ToLower ();

			// Whole-value, case-insensitive matches against the localized rarity, affiliation and
			// extra-info names. "rare" matches a Rare card, but "ra" does not match here.
			var compareWith_ = new List <string> {
				RWUtils.GetMultilanguageString (card_.MyRarity),
				RWUtils.GetMultilanguageString (card_.MyAffiliation)
			};

			RWUtils.Do (RWUtils.Get (RWUtils.Get (card_.DefaultParams, "2", (Card.Params x) => x.abilityParams), "3", (ZalteNia.Ability.Params x) => x.enlargedCardExtraInfos), "4", (List <ZalteNia.GameEnlargedCardExtraInfo.Type> x) => {
				foreach (var i in x) {
					compareWith_.Add (RWUtils.GetMultilanguageString (i));
				}
			});
				
			foreach (string item in compareWith_) {
				if (item.ToLower () == searchVal) {
					return true;
				}
			}

			int powerPoints;
			// Numeric text matches power points exactly: "3" keeps cards whose PowerPoints is 3.
			if (int.TryParse (value, out powerPoints) == true) {
				if (card_.PowerPoints == powerPoints) {
					return true;
				}
			}

			string newCard = string.Empty;
			newCard = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "New");
			newCard = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (newCard, "New", "127");
			// The localized "New" keyword keeps only cards listed in the player's NewCards.
			if (searchVal == newCard.ToLower ()) {
				if (RWPlayer.Me.NewCards.Contains (card_.ID)) {
					return true;
				}
			}

			string unitCard = string.Empty;
			unitCard = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "Unit");
			unitCard = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (unitCard, "Unit", "138");
			if (searchVal == unitCard.ToLower ()) {
				if (DeckBuilderCardFuncitons.IsUnit (card_)) {
					return true;
				}
			}

			if (RWDebug.IsDebug) {
				RWDebug.LOG_ONLY_ERRORS = false;
			}

			// Fallback is a case-insensitive substring search on the card name. An empty search
			// returns index 0, so every card that passed the race checks is shown.
			if (card_.Name.IndexOf (value, System.StringComparison.CurrentCultureIgnoreCase) == -1) {
				return false;
			} else {
				return true;
			}
		}

	}
}
