/*
 * Slide-in panel with details of one deck-builder card. Show stores the card, shows either the
 * front layout (race sprite plus race, rarity, affiliation and artist texts) or the card-back
 * layout (choose button and description) depending on DeckBuilderManager.InCardBacksMode, and
 * tweens the panel in from the right. Hide tweens it back and disables it once the tween ends. The
 * private Show(bool) also drives the play-audio button and the uncraftable message from the stored
 * card. PlayAudio plays a hero emote or a unit placement sound for that card through the attached
 * AudioSource.
 */
using UnityEngine;
using TMPro;

namespace DeckBuilder
{
	public class EnlargedCardDetails : MonoBehaviour
	{
		[SerializeField]
		private GameObject _content;
		[SerializeField]
		private GameObject _frontMode;
		[SerializeField]
		private GameObject _backMode;

		[SerializeField]
		private Sprite _humansSprite;
		[SerializeField]
		private Sprite _natureSprite;
		[SerializeField]
		private Sprite _monstersSprite;
		[SerializeField]
		private Sprite _mercenariesSprite;

		[SerializeField]
		private TextMeshPro _cardBackDescription;

		[SerializeField]
		private SpriteRenderer _raceRenderer;
		[SerializeField]
		private TextMeshPro _textMesh_Artist;

		private TweenPosition _tweenPosition;
		/// <summary>
		/// The panel slides between local x 15 (off to the side) and x 4.3, keeping y 0 and z 25.
		/// </summary>
		private float _tweenDuration = Constants.DECKBUILDER.ENLARGED_CARD.AVAILABLE_CARDS_SECTION.ANIMATION_DURATION;
		private Vector3 _startPosition = new Vector3 (15.0f, 0.0f, 25.0f);
		private Vector3 _destinationPosition = new Vector3 (4.3f, 0.0f, 25.0f);

		[SerializeField]
		private TextMeshPro _race;
		[SerializeField]
		private TextMeshPro _rarity;
		[SerializeField]
		private TextMeshPro _affiliation;

		/// <summary>
		/// Public static handle set in Awake; the static Show, Hide, RefreshCardBackButton and
		/// PlayAudio all go through it.
		/// </summary>
		public static EnlargedCardDetails instance;

		private AudioSource _audioSource;
		private UIWidget _widget;
		/// <summary>
		/// Set only by ShowInternal. Show(bool), InitiateTexts and PlayAudioInternal all read it,
		/// so ShowInternal must store it before calling them.
		/// </summary>
		private DeckBuilderCard _currentCard;
		[SerializeField]
		private float _volume = 1.0f;

		[SerializeField]
		private ChooseCardBackAsCurrentButton _backCardChooseButton;

		private void Awake ()
		{
			instance = this;
			_audioSource = GetComponent <AudioSource> ();
			_widget = GetComponent <UIWidget> ();
			_tweenPosition = GetComponent <TweenPosition> ();
		}

		private void Start ()
		{
			// Starts hidden: the audio button and uncraftable message are not shown, and the
			// AudioSource and widget are disabled.
			Show (false);
		}

		private void TweenIn ()
		{
			// Jumping to the start position first makes every show slide the full distance, even
			// if a previous tween was still running.
			transform.localPosition = _startPosition;
			RWUtils.CustomPlay (_tweenPosition, _destinationPosition, _tweenDuration);
		}

		private void TweenOut ()
		{
			// The uncraftable notice belongs to the card being closed, so it goes away before the
			// slide-out starts.
			if (UncraftableMessage.GetIsVisible ()) {
				UncraftableMessage.Hide ();
			}
			// Disabling waits for the tween's completion callback, so the panel stays visible
			// while it slides away.
			RWUtils.CustomPlay (_tweenPosition, _startPosition, _tweenDuration, () => {
				Show (false);
			});
		}

		public static void Show (DeckBuilderCard card_)
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}
			instance.ShowInternal (card_);
		}

		public void ShowInternal (DeckBuilderCard card_)
		{
			// A null card leaves the panel and the previously stored card unchanged.
			if (RWUtils.IsNull (card_, "1")) {
				return;
			}
			_currentCard = card_;

			RWUtils.SetActiveWithLog (_frontMode, !DeckBuilderManager.InCardBacksMode, "2");
			RWUtils.SetActiveWithLog (_backMode, DeckBuilderManager.InCardBacksMode, "3");

			if (DeckBuilderManager.InCardBacksMode) {
				// In card-backs mode only the choose button is set up for the card's back type;
				// the race sprite is left untouched.
				RefreshCardBackButton (_currentCard.MyCardBackType);
			} else {
				InitiateSprites ();
			}

			// Show(true) comes after _currentCard is set because it reads the card to decide the
			// audio button and uncraftable message. The texts are filled before the slide-in
			// starts.
			Show (true);
			InitiateTexts ();
			TweenIn ();
		}

		public static void RefreshCardBackButton (CardBack.Type type_)
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}

			RWUtils.Do (instance._backCardChooseButton, "1", (x) => {
				x.Initiate (type_);
			});
		}

		/// <summary>
		/// Maps the card's race to one of four serialized sprites. Any other race leaves the sprite
		/// null, so IsValid logs an error and the renderer keeps its old sprite.
		/// </summary>
		private void InitiateSprites ()
		{
			Sprite _searchedSprite = null;

			switch (_currentCard.MyRace) {
			case Card.Race.Humans:
				_searchedSprite = _humansSprite;
				break;
			case Card.Race.Nature:
				_searchedSprite = _natureSprite;
				break;
			case Card.Race.Monsters:
				_searchedSprite = _monstersSprite;
				break;
			case Card.Race.Mercenaries:
				_searchedSprite = _mercenariesSprite;
				break;
			}

			if (RWUtils.IsValid (_searchedSprite, "100", LogType.Error) == true) {
				RWUtils.RWSetSprite (_raceRenderer, _searchedSprite, "102");
			}
		}

		public static void Hide ()
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}
			instance.TweenOut ();
		}

		private void Show (bool bShow_)
		{
			// Spells never get the audio button. For other cards, the value passed to the button
			// is whether the player's profile owns the card's ID.
			if (bShow_ == true && _currentCard != null && _currentCard.IsSpell == false) {
				PlayUnitAudioButton.Show (UserProfile.CurrentData.CardsIDs.Contains (instance._currentCard.ID));
			} else {
				PlayUnitAudioButton.Hide ();
			}

			if (bShow_ == true && !DeckBuilderManager.InCardBacksMode) {
				RWUtils.Do (RWUtils.Get (_currentCard, "1", (DeckBuilderCard x) => x.DefaultParams), "2", (Card.Params x) => {
					// A non-zero craftable value on the card's default params brings up the
					// uncraftable message. This never happens in card-backs mode.
					if (x.craftable != 0) {
						UncraftableMessage.Show ();
					}
				});
			}

			// The AudioSource and the widget follow visibility, so a hidden panel neither renders
			// nor keeps an enabled audio source.
			RWUtils.Do (_audioSource, "138", (AudioSource x) => {
				x.enabled = bShow_;
			});
			RWUtils.SetEnabled (_widget, bShow_, "141");
		}

		private void InitiateTexts ()
		{
			RWUtils.Do (_currentCard, "173A", (DeckBuilderCard lCard_) => {
				if (DeckBuilderManager.InCardBacksMode) {
					CardBack.Type playerCardBackType = lCard_.MyCardBackType;
					var description = RWUtils.Get (CardBack.Get (playerCardBackType), "96", (CardBack x) => x.GetDescription ());
					RWUtils.RWSetTextMultilanguage (_cardBackDescription, description, "97");
				} else {
					RWUtils.Do (lCard_.DefaultParams, "173B", (Card.Params x) => {
						var raceString = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "Race");
						raceString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (raceString, "Race", "182");
						// Each label is two lines: an underlined title at 65% size, then the
						// localized value. For example, "Race" over the card's race name. The
						// artist label uses 75% size and prints the artist name without
						// localization.
						RWUtils.RWSetTextMultilanguage (_race, "<u><size=65%>" + raceString + "</u></size>\n" + RWUtils.GetMultilanguageString (x.race), "129");

						var rarityString = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "Rarity");
						rarityString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (rarityString, "Rarity", "186");
						RWUtils.RWSetTextMultilanguage (_rarity, "<u><size=65%>" + rarityString + "</u></size>\n" + RWUtils.GetMultilanguageString (x.rarity), "130");

						var affiliationString = RWUIMultilanguageManager.GetString ("Scenes", "Game", "Glossary", "Descriptions", "AffiliationTitle");
						affiliationString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (affiliationString, "Affiliation", "190");
						RWUtils.RWSetTextMultilanguage (_affiliation, "<u><size=65%>" + affiliationString + "</u></size>\n" + RWUtils.GetMultilanguageString (x.affiliation), "131");

						var artistString = RWUIMultilanguageManager.GetString ("Scenes", "DeckBuilder", "Artist");
						artistString = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage (artistString, "Artist", "194");
						RWUtils.RWSetTextMultilanguage (_textMesh_Artist, "<u><size=75%>" + artistString + "</u></size>\n" + x.artist, "132");
					});
				}
			});
		}

		public static void PlayAudio ()
		{
			if (RWUtils.IsNull (instance, "1")) {
				return;
			}

			if (RWUtils.IsNull (SoundsManager.Instance, "2")) {
				return;
			}

			instance.PlayAudioInternal ();
		}

		private void PlayAudioInternal ()
		{
			if (RWUtils.IsNull (_currentCard, "1")) {
				return;
			}

			if (RWUtils.IsNull (_audioSource, "2")) {
				return;
			}

			AudioClip clip = null;
			if (_currentCard.IsHero) {
				// Random.Range with int bounds excludes the upper bound, so the index runs from 0
				// to the number of HeroEmoteType values minus one. It is then cast to that enum,
				// and variant 0 is requested.
				int randomEmote = Random.Range (0, System.Enum.GetValues (typeof(ZalteNia.UserControllers.UserAvatars.HeroEmoteType)).Length);
				clip = SoundsStorageManager.GetHeroEmoteSound (_currentCard.ID, (ZalteNia.UserControllers.UserAvatars.HeroEmoteType)randomEmote, 0);
			} else {
				clip = SoundsStorageManager.GetUnitPlaceOnBattleFieldSound (_currentCard.ID);
			}

			if (RWUtils.IsNull (clip, "3")) {
				return;
			}
			_audioSource.clip = clip;
			// Muted to 0 when SoundElement.BShouldPlay is false. Otherwise the SFX slider value is
			// scaled by _volume; for example, a slider at 0.8 with _volume 1.0 gives 0.8.
			_audioSource.volume = !SoundElement.BShouldPlay ? 0.0f : VolumeSlider.GetValue (VolumeSlider.Type.SFX) * _volume;
			_audioSource.Play ();
		}

	}
}
