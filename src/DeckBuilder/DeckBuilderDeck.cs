/*
 * Represents one saved deck as a pressable 3D tile in the decks panel and opens that deck for
 * editing. Create instantiates the tile under the panel grid, and Initiate copies a Deck into it.
 * The Race, Name, HeroID and CardsIDs properties write through to that Deck and update the labels
 * and avatar. Every created tile is kept in the static _decks list until it is destroyed, and
 * SetCanBeClickedForAllDecks uses that list to lock or unlock input on all tiles together. A click
 * runs the Enter coroutine, which makes this tile the current deck, switches the manager to
 * deck-creation mode and fills the deck list; a long press shows the delete button instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using System;

namespace DeckBuilder
{

    public class DeckBuilderDeck : Button3DBase, IRWAutoTester
    {
        public bool IsNewDeck
        {
            get;
            set;
        }


        [SerializeField]
        private TextMeshPro textMesh_name;

        [SerializeField]
        private TextMeshPro textMesh_race;

        [SerializeField]
        protected SpriteRenderer spriteRenderer_avatar;

        [SerializeField]
        protected GameObject hoverEffectPrefab;
        [SerializeField]
        protected GameObject hoverEffectContainer;
        [SerializeField]
        protected GameObject selectedEffectPrefab;
        [SerializeField]
        protected GameObject clickedEffectPrefab;
        [SerializeField]
        protected GameObject selectedEffectContainer;
        [SerializeField]
        protected DeleteDeckButton deleteButton;
        [SerializeField]
        protected bool enableSelectDeckTriggerEffect;

        /// <summary>
        /// Long-press state: isBeingPressed is true only while the press is held, and longPressed
        /// stays true for _longClickDuration after a long press fires, so that the release does not
        /// also count as a click.
        /// </summary>
        bool isBeingPressed = false;
        bool longPressed = false;
        [SerializeField]
        float _longClickDuration = 0.5f;
        float _lastPress = -0.5f;
        [NonSerialized]
        public bool BCanBeClicked = true;
        /// <summary>
        /// Backing data for the properties below; Initiate replaces it.
        /// </summary>
        Deck _deck = new Deck();

        public Deck GetDeck()
        {
            return _deck;
        }

        /// <summary>
        /// Live tiles: Create adds to this list and OnDestroy removes from it.
        /// </summary>
        public static List<DeckBuilderDeck> Decks { get { return _decks; } }

        /// <summary>
        /// Starts a fresh, empty tile list and clears the current deck; tiles already in the scene
        /// are not destroyed here.
        /// </summary>
        public static void ResetStaticVariables()
        {
            _decks = new List<DeckBuilderDeck>();
            _currentDeck = null;
        }

        /// <summary>
        /// Returns null without creating anything if the grid, the storage instance or its deck
        /// prefab is missing, or if the new object has no DeckBuilderDeck component. On success the
        /// tile is initiated from deck_, scaled and registered in Decks.
        /// </summary>
        public static DeckBuilderDeck Create(Deck deck_)
        {
            if (RWUtils.IsNull(DecksPanel.GetGrid(), "70"))
                return null;

            if (RWUtils.IsNull(StorageDeckBuilder.Instance, "71"))
                return null;

            if (RWUtils.IsNull(StorageDeckBuilder.Instance.prefab_deckBuilder_deck, "73"))
                return null;

            GameObject decK_ = NGUITools.AddChild(DecksPanel.GetGrid().gameObject, StorageDeckBuilder.Instance.prefab_deckBuilder_deck);
            if (RWUtils.IsNull(decK_, "74"))
                return null;

            DeckBuilderDeck deckBuilderDeck_ = decK_.GetComponent<DeckBuilderDeck>();
            if (RWUtils.IsNull(deckBuilderDeck_, "76"))
                return null;

            deckBuilderDeck_.Initiate(deck_);
            deckBuilderDeck_.transform.localScale = Vector3.one * 1.43f;
            Decks.Add(deckBuilderDeck_);
            return deckBuilderDeck_;
        }

        public void Initiate(Deck deck_)
        {
            if (RWUtils.IsNull(deck_, "79"))
                return;

            // The delete button starts hidden, but only on tiles of exactly this type, not on
            // subclasses.
            if (GetType() == typeof(DeckBuilderDeck) && RWUtils.IsValid(deleteButton, "83"))
                deleteButton.ShowImplement(false);

            // An unnamed deck gets its race's string form plus the number of the user's saved
            // decks; for example, race Orc with 3 decks gives Orc3.
            if (deck_.Name == string.Empty)
                deck_.Name = deck_.Race.ToString() + UserProfile.CurrentData.Decks.Count;
            // _deck is set first because the property setters below write into it. Setting Name
            // can still rename the deck if another deck already has that name.
            _deck = deck_;
            DeckId = deck_.ID;
            Race = deck_.Race;
            CardsIDs = deck_.CardsIDs;
            Name = deck_.Name;
            SetHeroID(deck_.HeroID);
            Sprite avatar_ = TexturesStorageManager.GetAvatarTexture(deck_.HeroID, TexturesStorageManager.AvatarType.Deck, deck_.Race);
            RWUtils.RWSetSprite(spriteRenderer_avatar, avatar_, "103");
        }

        public Bounds GetBounds()
        {
            return _mesh_normal.Get("1", (x)=>x.bounds);
		}


        /// <summary>
        /// Drag and scroll-wheel input on a tile is passed to the panel's scroll view, so the list
        /// can still be scrolled while the pointer is over a tile.
        /// </summary>
        void OnDrag(Vector2 delta)
        {
			if (DecksPanel.GetScrollView()!=null)
            {
                DecksPanel.GetScrollView().Drag();
            }
        }

        void OnScroll(float delta_)
        {
		if (DecksPanel.GetScrollView() != null)
            {
                DecksPanel.GetScrollView().Scroll(delta_);
            }
        }


        /// <summary>
        /// Destroy takes effect at the end of the frame, so OnDestroy removes the tile from Decks
        /// after this method returns. With bUpdateServer_ the deck ID is sent for removal through a
        /// coroutine hosted on MBInstance, so that request is not tied to this tile's lifetime. The
        /// manager returns to main mode in every case.
        /// </summary>
        public void Delete(bool bUpdateServer_ = true)
        {
            Destroy(gameObject);
            DecksPanel.UpdateGrid();
            if (bUpdateServer_)
            {
                List<string> lIdsToRemove_ = new List<string>();
                lIdsToRemove_.Add(_deck.ID);
                MBInstance.Instance.StartCoroutine(UserProfile.RemoveDeck(this, lIdsToRemove_));
            }
            DeckBuilderManager.SetMode(DeckBuilderManager.Mode.Main);
        }

        /// <summary>
        /// Destroys every child of both the selected and the hover effect containers, walking the
        /// indices from last to first.
        /// </summary>
        public void DestroyEffects()
        {
            if (RWUtils.IsValid(selectedEffectContainer, "124"))
            {
                for (int i = selectedEffectContainer.transform.childCount - 1; i >= 0; i--)
                {
                    Transform currentTransform_ = selectedEffectContainer.transform.GetChild(i);
                    if (RWUtils.IsValid(currentTransform_, "129"))
                    {
                        Destroy(currentTransform_.gameObject);
                    }

                }
            }
            if (RWUtils.IsValid(hoverEffectContainer, "136"))
            {
                for (int i = hoverEffectContainer.transform.childCount - 1; i >= 0; i--)
                {
                    Transform currentTransform_ = hoverEffectContainer.transform.GetChild(i);
                    if (RWUtils.IsValid(currentTransform_, "141"))
                    {
                        Destroy(currentTransform_.gameObject);
                    }

                }
            }
        }

        /// <summary>
        /// Ignored while clicks are locked or right after a long press. On desktop, only the left
        /// mouse button (NGUI touch ID -1) counts. All tiles are locked before Enter starts, so a
        /// second tile cannot be opened during the transition; Enter unlocks them.
        /// </summary>
        protected virtual void OnClick()
        {
            if (!BCanBeClicked || longPressed)
                return;

            // Check for mouse click, on windows
            if (RWUtils.IsDesktop && UICamera.currentTouchID != -1)
                return;

            SetCanBeClickedForAllDecks(false);
            StartCoroutine(Enter());
        }

        /// <summary>
        /// Opens this deck for editing. The in-progress flag is set before the current deck changes
        /// and stays set until the deck list is filled and its scroll is reset. The wait of
        /// _in_duration plus _out_duration lets the transition run before the mode switch, and each
        /// yield return null pushes the next step to the following frame.
        /// </summary>
        IEnumerator Enter()
        {
            if (RWUtils.IsNull(_deck, "1"))
                yield break;

            DeckBuilderManager.SetBInitiatingChosedCardsListInProgress(true);

            SetCurrentDeck(this);
            DeckNameInputField.Value = _deck.Name;
            DeckBuilderManager.SetRaceForCreatingDeckMode(_deck.Race);
            ClickBlocker.Enabled = true;

            

            deleteButton.ShowImplement(false);
            yield return CoroutinesYieldsCollection.GetForDuration(_in_duration + _out_duration);

            SetCanBeClickedForAllDecks(true);// end of the DecksPanel cycle
            DeckBuilderManager.SetMode(DeckBuilderManager.Mode.CreateDeck);
            yield return null;

            // ~~~~~~~~~~~~~~~~~ Add all the default cards from deck to the left panel. ~~~~~~~~~~~~~~~~~ //

            AddAllCardsInDeck();
            CardsInDeckSection.Instance.UpdateGrid();
            yield return null;

            CardsInDeckSection.Instance.ResetScroll();

            DeckBuilderManager.SetBInitiatingChosedCardsListInProgress(false);


        }

        void OnDestroy()
        {
            Decks.Remove(this);
        }

        /// <summary>
        /// Looks up each ID of the deck among all available units and spells and skips IDs that
        /// have no match. A repeated ID finds the same card again, so a deck holding two copies
        /// adds that card twice. The list is sorted by power and rarity first, so cards enter the
        /// current deck in that order.
        /// </summary>
        private void AddAllCardsInDeck()
        {
            List<IDeckBuilderCard> dCardsInDeck_ = new List<IDeckBuilderCard>();
            for (int j = 0; j < _deck.CardsIDs.Count; j++)// all the unit and spell cards available
            {
                List<IDeckBuilderCard> lSource_ = AvailableCardsSection.Instance.AllUnitsAndSpells;
                IDeckBuilderCard foundMe_ = lSource_.Find((dCard_) => dCard_.ID == _deck.CardsIDs[j]);
                if (RWUtils.IsNull(foundMe_, "228"))
                    continue;
                dCardsInDeck_.Add(foundMe_);
            }
            dCardsInDeck_.Sort(DeckBuilderCard.CompareCardByPowerAndRarity);
            for (int i = 0; i < dCardsInDeck_.Count; i++)// in the current Deck
            {
                if (RWUtils.IsValid(dCardsInDeck_[i], "187 cardsInDeck"))
                {
                    DeckBuilderCardFuncitons.AddUnitOrSpellToCurrentDeck(dCardsInDeck_[i]);
                }
            }
        }


        /// <summary>
        /// Called from the timer set in OnPress. It fires only if the press is still held and more
        /// than _longClickDuration has passed since the latest press. Example with 0.5 s: press at
        /// 10.0, release at 10.1, press again at 10.3. The first timer, at 10.55, sees 0.25 s and
        /// does nothing; the second, at 10.85, sees 0.55 s and fires.
        /// </summary>
        void catchLongPress()
        {

            if (isBeingPressed && Time.realtimeSinceStartup - _lastPress > _longClickDuration)
            {
                longPressed = true;
                // Clears longPressed after the same duration, so OnClick ignores a click that
                // arrives within that time.
                RWUtils.SetTimer(this, () => longPressed = false, _longClickDuration);
                // Cleared so that no other pending timer fires a second long press for this hold.
                isBeingPressed = false;
                DoLongPress();
            }

        }

        /// <summary>
        /// Every press and release is forwarded to the scroll view before the desktop check, so the
        /// list scrolls with any mouse button. Only the left button (touch ID -1) reaches the base
        /// press handling.
        /// </summary>
        protected override void OnPress(bool isPressed)
        {
            // ~~~~~~~~~~~~~~~~~ Long press ~~~~~~~~~~~~~~~~~ //

            if (isPressed)
            {
                isBeingPressed = true;
                _lastPress = Time.realtimeSinceStartup;
                // The extra 0.05 s ensures the elapsed time is already past _longClickDuration
                // when the check runs, because catchLongPress requires it to be strictly greater.
                RWUtils.SetTimer(this, () => { catchLongPress(); }, (_longClickDuration + 0.05f));

            }
            else
            {
                isBeingPressed = false;


            }

            if (DecksPanel.GetScrollView() != null)
            {
                DecksPanel.GetScrollView().Press(isPressed);
            }

            // Check for mouse click, on windows
            if (RWUtils.IsDesktop && UICamera.currentTouchID != -1)
                return;

            base.OnPress(isPressed);
        }

        /// <summary>
        /// Passes the delete button to DeleteButtonBackClick.Setup and then shows it.
        /// </summary>
        void DoLongPress()
        {
            if (RWUtils.IsValid(deleteButton, "272"))
            {
                RWDebug.LogWarning("Long Pressing");
                DeleteButtonBackClick.Setup(deleteButton);
                deleteButton.ShowImplement(true);
            }
        }

        public void turnOnHoverEffects()
        {
        }

        /// <summary>
        /// Removes all spawned hover effects by destroying the container's children from last to
        /// first.
        /// </summary>
        public void turnOffHoverEffects()
        {
            for (int i = hoverEffectContainer.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(hoverEffectContainer.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Hover is ignored while clicks are locked, so tiles do not react during the open
        /// transition. Effects are handled only for tiles of exactly this type, but the base
        /// handler runs for all of them.
        /// </summary>
        protected override void OnHover(bool isOver)
        {
            if (!BCanBeClicked)
                return;

            if (GetType() == typeof(DeckBuilderDeck))
            {
                if (isOver)
                {
                    if (!_bIsMouseOverMe)
                        turnOnHoverEffects();
                }
                else
                {
                    turnOffHoverEffects();
                }


            }

            base.OnHover(isOver);
        }

        /// <summary>
        /// Creates one tile per deck saved in the user profile and then lays out the grid; does
        /// nothing when the profile has no deck list.
        /// </summary>
        public static void LoadDecks()
        {
            if (UserProfile.CurrentData.Decks == null)
                return;

            {
                foreach (Deck deck in UserProfile.CurrentData.Decks)
                {
                    Create(deck);
                }
            }
            DecksPanel.UpdateGrid();
        }

        /// <summary>
        /// Re-applies the stored hero, which redraws the avatar and, inside the initialized deck
        /// builder, updates the hero view.
        /// </summary>
        public void RefreshChosenHero()
        {
            SetHeroID(HeroID);
        }

        public string DeckId
        {
            get
            {
                return _deck.ID;
            }
            set
            {
                _deck.ID = value;
            }
        }
        /// <summary>
        /// Returns Race.None when there is no deck. Setting it writes the deck's race and redraws
        /// the race label in the current language.
        /// </summary>
        public Card.Race Race
        {
            get
            {
                if (RWUtils.IsNull(_deck, "341"))
                    return Card.Race.None;
                return _deck.Race;
            }
            set
            {
                if (RWUtils.IsNull(_deck, "346"))
                    return;

                _deck.Race = value;

                string race_ = RWUtils.GetMultilanguageString(_deck.Race);

                RWUtils.RWSetTextMultilanguage(textMesh_race, race_, "352");
            }
        }

        /// <summary>
        /// Re-runs the Race and Name setters on every live tile so that their labels are rendered
        /// again in the current language.
        /// </summary>
        public static void RefreshTextsToFitCurrentLanguage()
        {
            if (_decks.Count == 0)
                return;

            _decks.ForEach((dDeck_) =>
            {
                if (RWUtils.IsNull(dDeck_, "394"))
                    return;
                dDeck_.RefreshRaceTextToFitCurrentLanguage();
            });


        }

        public void RefreshRaceTextToFitCurrentLanguage()
        {
            if (RWUtils.IsNull(_deck, "392"))
                return;

            // Assigning the current values back to the properties runs their setters, which redraw
            // the labels. The Name setter may also rename the deck if its name is now taken.
            Race = _deck.Race;
            Name = _deck.Name;
        }

        /// <summary>
        /// Inside the deck builder after initialization, the setter keeps renaming until no other
        /// saved deck has the same name; for example, Orc1 becomes Orc2 if another deck is already
        /// called Orc1. Outside that state, any name is kept.
        /// </summary>
        public string Name
        {
            get
            {
                if (RWUtils.IsNull(_deck, "358"))
                    return string.Empty;

                return _deck.Name;
            }
            set
            {
                if (RWUtils.IsNull(_deck, "359"))
                    return;

                _deck.Name = value;
                if (SceneInfo.InDeckBuilder && DeckBuilderManager.BInitializationFinished)
                {
                    while (GetIsNameAlreadyExist(_deck.Name))
                    {
                        _deck.Name = GetSerializedName(_deck.Name);
                    }
                }
                RWUtils.RWSetTextMultilanguage(textMesh_name, _deck.Name, "374");
            }
        }


        /// <summary>
        /// Compares against the decks saved in the user profile and skips the one with this tile's
        /// ID, so a deck never clashes with itself.
        /// </summary>
        bool GetIsNameAlreadyExist(string name_)
        {
            foreach (Deck dDeck_ in UserProfile.CurrentData.Decks)
            {
                if (dDeck_.ID != DeckId && dDeck_.Name == name_)
                    return true;
            }

            return false;
        }

        public static void SetCanBeClickedForAllDecks(bool bEnabled_)
        {
            foreach (DeckBuilderDeck dDeck_ in Decks)
            {
                if (RWUtils.IsNull(dDeck_, "1"))
                    continue;

                dDeck_.BCanBeClicked = bEnabled_;
            }
        }

        /// <summary>
        /// Increments a trailing digit or appends 1, reading only the last character: Orc3 becomes
        /// Orc4, Orc9 becomes Orc10, Orc10 becomes Orc11, and Orc becomes Orc1.
        /// </summary>
        string GetSerializedName(string name_)
        {
            char x = name_[name_.Length - 1];
            int num = 0;
            if (int.TryParse(x.ToString(), out num))
            {
                name_ = name_.Remove(name_.Length - 1);
                name_ = name_ + (num + 1);
            }
            else
            {
                name_ = name_ + 1;
            }

            return name_;
		}

		/// <summary>
		/// Stores the hero and redraws the avatar for that hero and race. The hero view is updated
		/// only inside the initialized deck builder.
		/// </summary>
		public void SetHeroID(int id_)
		{
            if (RWUtils.IsNull(_deck, "384"))
                return;

            _deck.HeroID = id_;
			spriteRenderer_avatar.sprite = TexturesStorageManager.GetAvatarTexture(_deck.HeroID, TexturesStorageManager.AvatarType.Deck, _deck.Race);
			if (SceneInfo.InDeckBuilder&&DeckBuilderManager.BInitializationFinished)
				HeroInDeck.SetCurrentHero(_deck.HeroID);
		}


		/// <summary>
		/// Without a valid deck, HeroID is 0 and CardsIDs returns a new empty list. Changes to that
		/// list are not kept, and the CardsIDs setter does nothing.
		/// </summary>
		public int HeroID { get { return !RWUtils.IsValid(_deck, "1") ? 0 : _deck.HeroID; } }

		public List<int> CardsIDs
		{
			get
			{
				return !RWUtils.IsValid(_deck, "1") ? new List<int>() : _deck.CardsIDs;
			}
			set
			{
                if (RWUtils.IsValid(_deck, "2"))
                {
                    _deck.CardsIDs = value;
                }
			}
		}

        static DeckBuilderDeck _currentDeck = null;
        /// <summary>
        /// Deck.Current is cleared first, so passing null leaves no current deck. Otherwise it
        /// points at this tile's Deck and the hero is refreshed.
        /// </summary>
        public static void SetCurrentDeck(DeckBuilderDeck deck_)
        {
            _currentDeck = deck_;
            Deck.Current = null;
            if (_currentDeck != null)
            {
                Deck.Current = _currentDeck._deck;
                _currentDeck.RefreshChosenHero();
            } 

        }

        public static DeckBuilderDeck CurrentDeck
        {
            get
            {
                return _currentDeck;
            }
        }

        static List<DeckBuilderDeck>  _decks = new List<DeckBuilderDeck>();

        /// <summary>
        /// False when there is no deck; otherwise the deck decides.
        /// </summary>
        public bool IsPlayable
        {
            get
            {
                return _deck != null && _deck.GetIsPlayable();
            }
        }
    }
}
