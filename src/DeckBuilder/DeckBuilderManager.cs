/*
 * Runs the deck builder scene. A singleton MonoBehaviour holds the current mode (main, deck
 * creation, crafting, fusion, card backs), the race of the deck being built, the card lists and
 * the salvage-all totals, and exposes them through static accessors that return defaults when no
 * instance exists. SetMode queues hide callbacks for the panel being left and show callbacks for
 * the panel entered on RotatingPanelsRotator, then starts one rotation that finishes the change.
 * Start loads decks and the available cards section, then runs callbacks registered through
 * AddToOnInitializationFinished once. The nested NetworkActions forwards craft, salvage and fusion
 * requests to the sparks manager, and after a fusion succeeds it refreshes user data and every
 * affected panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameSparks.Core;

namespace DeckBuilder
{
    /// <summary>
    /// RWUpdate is driven through IRWUpdate, and OnDestroy takes this object off that loop with
    /// RWStopUpdating.
    /// </summary>
    public class DeckBuilderManager : MonoBehaviour, IRWUpdate
    {
        /// <summary>
        /// Set in Awake. OnDestroy clears it only while it still points to this object, so it does
        /// not wipe a newer instance.
        /// </summary>
        public static DeckBuilderManager Instance;

        [SerializeField]
        TMPro.TextMeshPro textMesh_race_headline;

        /// <summary>
        /// Stays None until SetRaceForCreatingDeckMode is called. It is read when CreateDeck mode
        /// is entered and becomes the race filter for that mode.
        /// </summary>
        Card.Race _currentDeckRace = Card.Race.None;

        /// <summary>
        /// Returned by reference through AllCards, so callers that change the returned list change
        /// this one.
        /// </summary>
        List<IDeckBuilderCard> _allCards = new List<IDeckBuilderCard>();

        /// <summary>
        /// Returned by reference through MBCards. With no instance, callers get a fresh empty list
        /// instead, and changes to that list are lost.
        /// </summary>
        List<DeckBuilderCard> _mbCards = new List<DeckBuilderCard>();

        /// <summary>
        /// _previousMode holds the mode in force before the latest successful SetMode.
        /// GoToProperPreviousMode falls back to it when no forced mode is recorded.
        /// </summary>
        Mode _currentMode = Mode.Main;
        Mode _previousMode = Mode.Main;

        /// <summary>
        /// None is returned by CurrentMode when there is no instance, and it marks
        /// _forcedPreviousMode as unset.
        /// </summary>
        public enum Mode
        {
            None,
            Main,
            CreateDeck,
            Crafting,
            Fusion,
            CardBacks
        }

        /// <summary>
        /// Becomes true only as the last step of Start.
        /// </summary>
        bool _bInitializationFinished;

        /// <summary>
        /// Multicast delegate that Start invokes once and then sets to null. Actions added after
        /// Start has run are never invoked by this class.
        /// </summary>
        Action _onInitializationFinished;

        /// <summary>
        /// Reads false when there is no instance, whatever value was last set.
        /// </summary>
        public static bool BInitiatingChosenCardsListInProgress
        {
            get
            {
                return RWUtils.IsValid(Instance,"41") && Instance._bInitiatingChosenCardsListInProgress;
            }
        }

        bool _bInitiatingChosenCardsListInProgress;

        /// <summary>
        /// With no instance, the value is dropped silently.
        /// </summary>
        public static void SetBInitiatingChosedCardsListInProgress(bool bValue_)
        {
            if (RWUtils.IsNull(Instance,"44"))
            {
                return;
            }
            Instance._bInitiatingChosenCardsListInProgress = bValue_;
        }

        /// <summary>
        /// Starts as None, the first enum member. It is set when Crafting, Fusion or CardBacks is
        /// entered from CreateDeck or Main, and GoToProperPreviousModeInternal uses it once and
        /// then clears it.
        /// </summary>
        Mode _forcedPreviousMode;

        public static Card.Race CurrentDeckRace
        {
            get
            {
                if(RWUtils.IsNull(Instance, "42"))
                {
                    return Card.Race.None;
                }

                return Instance._currentDeckRace;
            }
        }

        public static bool BInitializationFinished
        {
            get
            {
                return RWUtils.IsValid(Instance, "43") && Instance._bInitializationFinished;
            }
        }

        /// <summary>
        /// Actions registered before Start runs are invoked at the end of Start. With no instance,
        /// the action is dropped.
        /// </summary>
        public static void AddToOnInitializationFinished(Action Action_)
        {

            if (RWUtils.IsNull(Instance, "47"))
            {
                return;
            }
            
            Instance._onInitializationFinished += Action_;
        }

        /// <summary>
        /// This flag and the mode flags below all read false when there is no instance.
        /// </summary>
        public static bool InCreateDeckMode
        {
            get
            {
                return RWUtils.IsValid(Instance, "46") && Instance._currentMode == Mode.CreateDeck;
            }
        }

        public static bool InCraftingMode
        {
            get
            {
                return RWUtils.IsValid(Instance, "47") && Instance._currentMode == Mode.Crafting;
            }
        }

        public static bool InFusionMode
        {
            get
            {
                return RWUtils.IsValid(Instance, "48") && Instance._currentMode == Mode.Fusion;
            }
        }


        public static bool IsMainMode
        {
            get
            {
                return RWUtils.IsValid(Instance,"72") && Instance._currentMode == Mode.Main;
            }
        }

        public static bool InCardBacksMode
        {
            get
            {
                return RWUtils.IsValid(Instance, "72") && Instance._currentMode == Mode.CardBacks;
            }
        }

        /// <summary>
        /// Returns the live list or a new empty one, so the result is never null.
        /// </summary>
        public static List<DeckBuilderCard> MBCards
        {
            get
            {
                if (RWUtils.IsNull(Instance, "59"))
                {
                    return new List<DeckBuilderCard>();
                }

                return Instance._mbCards;
            }
        }

        public static List<IDeckBuilderCard> AllCards
        {
            get
            {
                if (RWUtils.IsNull(Instance, "70"))
                {
                    return new List<IDeckBuilderCard>();
                }

                return Instance._allCards;
            }
        }

        /// <summary>
        /// Returns None when there is no instance, so callers can tell "no scene" apart from Main.
        /// </summary>
        public static Mode CurrentMode
        {
            get
            {
                if (RWUtils.IsValid(Instance, "1"))
                {
                    return Instance._currentMode;
                }
 
                return Mode.None;
            }
        }

        /// <summary>
        /// Instance is assigned here, before any Start method runs, so other objects can use the
        /// static accessors during their own Start.
        /// </summary>
        void Awake()
        {
            Instance = this;

            StorageManager.InstantiateDeckBuilderResources();
        }

        /// <summary>
        /// Teardown order: leave the update loop, drop VFX references, unload textures and sounds,
        /// reset the static state of the deck builder classes, and finally release Instance.
        /// </summary>
        void OnDestroy()
        {
            RWUpateFuncitons.RWStopUpdating(this);

            DeckBuilderVFXStorageManager.ClearEffectsReferences();

            TexturesStorageManager.UnloadAllTextures();

            SoundsStorageManager.UnloadAllUnitPlaceOnBattleFieldSounds();

            ResetStaticVariables();

            if(Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Static, so it can be called without an instance. OnDestroy calls it so the next deck
        /// builder scene starts from reset statics.
        /// </summary>
        public static void ResetStaticVariables()
        {
            DeckBuilderCard.ResetStaticVariables();
            CardInDeck.ResetStaticVariables();
            CardToTransmute.ResetStaticVariables();
            DeckBuilderDeck.ResetStaticVariables();
            HeroInDeck.ResetStaticVariables();
            ChosenCardsCounter.ResetStaticVariables();
            RotatingPanelBase.ResetStaticVariables();
        }

        /// <summary>
        /// Returns null when there is no instance, so callers must check the result.
        /// </summary>
        public static Transform GetTransform()
        {
            if(RWUtils.IsNull(Instance, "137"))
            {
                return null;
            }

            return Instance.transform;
        }

        /// <summary>
        /// Unlike the card lists, this returns null rather than an empty dictionary when there is
        /// no instance.
        /// </summary>
        public static Dictionary<Card.Rarity, SalvageAllRarity> SalvageAllRarities
        {
            get
            {
                if (RWUtils.IsNull(Instance, "143"))
                {
                    return null;
                }
                return Instance._salvageAllRarities;
            }
               
        }

        /// <summary>
        /// Returns 0 when there is no instance.
        /// </summary>
        public static int SalvageAllRunes
        {
            get
            {
                if (RWUtils.IsNull(Instance, "149"))
                {
                    return 0;
                }
                return Instance._salvageAllRunes;
            }

        }

        /// <summary>
        /// Cleared and rebuilt with five fresh entries, Basic through Hero, on each calculation, so
        /// totals never carry over from an earlier run.
        /// </summary>
        Dictionary<Card.Rarity, SalvageAllRarity> _salvageAllRarities = new Dictionary<Card.Rarity, SalvageAllRarity>();

        int _salvageAllRunes;

        /// <summary>
        /// With no instance, nothing is recalculated and the previous totals stay as they were.
        /// </summary>
        public static void CalculateSalvageAllAmount()
        {
            if (RWUtils.IsNull(Instance, "155"))
            {
                return;
            }
            Instance.CalculateSalvageAllAmountInternal();
        }

        /// <summary>
        /// Works out how many runes "salvage all" would give for copies owned beyond each card's
        /// amount. It also collects the rarities whose button VFX should play. If
        /// SalvageAllOpenButton is missing it returns before the totals are reset, so the old
        /// totals remain.
        /// </summary>
        void CalculateSalvageAllAmountInternal()
        {
            RWDebug.Log("Start salvageAll");

            RWUtils.Do(SalvageAllButton.RaritiesToShowVFXOn, (List<Card.Rarity> x) => {x.Clear(); });
            if (RWUtils.IsNull(SalvageAllOpenButton.Instance, "1"))
            {
                return;
            }
            RWDebug.Log("Start salvageAll In Calculation");
            SalvageAllOpenButton.Instance.InCalculation = true;
            _salvageAllRarities.Clear();
            _salvageAllRunes = 0;

            Dictionary<int, Card.Params> cardsParams = Card.CardsParamsCollection;
            // Counts copies per card ID. For example, CardsIDs [5,5,5,8] gives {5:3, 8:1}.
            Dictionary<int, int> ownedCards = new Dictionary<int, int>();
            for (int i = 0; i < UserProfile.CurrentData.CardsIDs.Count; i++)
            {
                int cardID = UserProfile.CurrentData.CardsIDs[i];
                if (!ownedCards.ContainsKey(cardID))
                {
                    ownedCards.Add(cardID, 0);
                } 
                ownedCards[cardID]+=1;
            }

            if (!_salvageAllRarities.ContainsKey(Card.Rarity.Basic))
            {
                _salvageAllRarities.Add(Card.Rarity.Basic, new SalvageAllRarity());
                _salvageAllRarities.Add(Card.Rarity.Rare, new SalvageAllRarity());
                _salvageAllRarities.Add(Card.Rarity.Unique, new SalvageAllRarity());
                _salvageAllRarities.Add(Card.Rarity.Mythical, new SalvageAllRarity());
                _salvageAllRarities.Add(Card.Rarity.Hero, new SalvageAllRarity());
            }

            // Only IDs known to Card.CardsParamsCollection and owned beyond their amount count.
            // For example, card 5 with amount 2, three copies owned and a sell price of 20 has 1
            // excess copy, which adds 20 runes to its rarity and to the total. Hero cards are
            // skipped, so the Hero entry always stays empty.
            foreach (KeyValuePair<int, int> card in ownedCards)
            {
                if (cardsParams.ContainsKey(card.Key) 
                    && card.Value > cardsParams[card.Key].amount)
                {
                    int excessCards = card.Value - cardsParams[card.Key].amount;
                    Card.Params iCardParams_ = cardsParams[card.Key];

                    // Entries whose params are null are skipped without counting.
                    if (RWUtils.IsNull(iCardParams_, "219"))
                    {
                        continue;
                    }

                    if (iCardParams_.rarity != Card.Rarity.Hero)
                    {
                        // A rarity outside the five keys is not recorded per rarity, but its runes
                        // are still added to the total below.
                        if (RWUtils.IsKeyValid(_salvageAllRarities, iCardParams_.rarity, "160"))
                        {
                            _salvageAllRarities[iCardParams_.rarity].Cards.Add(iCardParams_);
                            _salvageAllRarities[iCardParams_.rarity].CardNumber += excessCards;
                            _salvageAllRarities[iCardParams_.rarity].RunesSalvaged += iCardParams_.crafting_sell_price * excessCards;
                            _salvageAllRarities[iCardParams_.rarity].Rarity = iCardParams_.rarity;
                        }
                        _salvageAllRunes += iCardParams_.crafting_sell_price * excessCards;

                        // Each rarity is added to the VFX list only once, however many of its
                        // cards have extra copies.
                        RWUtils.Do(SalvageAllButton.RaritiesToShowVFXOn, (List<Card.Rarity> x) 
                            => {if(!x.Contains(iCardParams_.rarity))
                            {
                                    x.Add(iCardParams_.rarity);
                            }
                        });
                    }
                }
            }
            // The button is refreshed only after every total is final.
            SalvageAllOpenButton.Instance.UpdateSalvageAllRunesAmount();
            Debug.Log("Finish salvageAll In Calculation");
        }

        /// <summary>
        /// Ignored when there is no instance.
        /// </summary>
        public static void SetMode(Mode mode_)
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }

            Instance.SetModeIntenral(mode_);
        }

        /// <summary>
        /// A request for the current mode returns before anything is queued or rotated. Otherwise
        /// the method records the previous mode, queues teardown for that mode, applies the new
        /// mode (partly now and partly after the rotation), queues one refresh shared by every
        /// mode, and starts the rotation.
        /// </summary>
        void SetModeIntenral(Mode mode_)
        {
            if (mode_ == _currentMode)
            {

                if (RWDebug.IsDebug)
                {
                    RWDebug.Log("You are already in mode " + mode_);
                }

                return;
            }

            _previousMode = _currentMode;
            _currentMode = mode_;

            switch (_previousMode)
            {
                // The decks panel is hidden only when the rotation finishes, so it stays on screen
                // while the panels turn.
                case Mode.Main:

                    RotatingPanelsRotator.AddOnFinishForNextRotation(() =>
                        {
                            DecksPanel.Show(false);
                        }
                    );
                 
                    break;
                case Mode.CreateDeck:

                    // Unlike the panels, the fill button is hidden at once.
                    FillDeckButton.Hide();

                    //~~~~~~ When you go to Main screen by CreateDeck, remove the cards and ChosenCardsCounter and SDeck stuff

                    if (mode_ == Mode.Main)
                    {
                        // The deck in progress is dropped only on the way back to Main. Going from
                        // CreateDeck to Crafting, Fusion or CardBacks keeps the chosen cards, so
                        // GoToProperPreviousMode can return to them.
                        RotatingPanelsRotator.AddOnFinishForNextRotation(() =>
                            {
                                CardsInDeckSection.RemoveCards();

                                ChosenCardsCounter.Reset();
                                DeckBuilderDeck.SetCurrentDeck(null);

                                DeckNameInputField.Show(false);

                                AvailableCardsSection.ResetChosenCounterOnAllCards();
                            }
                        );
                    }
                    

                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        =>
                        {
                            CardsInDeckSection.Instance.ResetScroll();//rotatingPanelsRotator doesnt have hide, but hide only refernces gameobject, which will never be destroyed in deckbuilderscene
                            CreateDeckPanel.Show(false);
                        }
                    );

                    break;
                case Mode.Crafting:
                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        => 
                        {
                            CraftingPanel.Show(false);
                        }
                    );
                    break;
                case Mode.Fusion:

                    // Fusion effects are switched off at once. The panel itself is hidden only
                    // after the rotation.
                    FusionRaritiesIndicators.SetEffectsActive(false);
                    FusionPanel.ShowFusionBulbGlowEffect(false);
                     

                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        =>
                        {
                            CardsInDeckSection.Instance.ResetScroll();
                            FusionPanel.Show(false);
                        }
                    );
                    break;
                case Mode.CardBacks:
                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        =>
                        {
                            CardBacksPanel.Show(false);
                        }
                    );
                    break;
            }

            // Remains None in every mode except CreateDeck. It is captured now and applied to
            // FilterRaceButton in the shared callback, so other modes always show all races.
            Card.Race raceToShow_ = Card.Race.None;

            switch (Instance._currentMode)
            {
                case Mode.Main:

                    // Decks become clickable again when Main is shown.
                    DeckBuilderDeck.SetCanBeClickedForAllDecks(true);

                    DecksPanel.Show(true);
                    ChosenCardsRaritiesCounter.Hide();
                    break;
                case Mode.CreateDeck:

                    raceToShow_ = CurrentDeckRace;

                    // The deck counts only its own copies: the fusion list's copies leave it.
                    CardsToTransmuteSection.RemoveCards();

                    DeckNameInputField.Show(true);

                    CreateDeckPanel.Show(true);

                    // Decks are locked only on the way in from Main. From other modes, the
                    // clickable state set earlier is left unchanged.
                    if (_previousMode == Mode.Main)
                    {
                        DeckBuilderDeck.SetCanBeClickedForAllDecks(false);
                    }

                    FillDeckButton.Show();

                    // The onboarding handler waits until the rotation has finished, so it runs
                    // once the deck creation panel is in place.
                    if (DeckBuilderOnBoardingManager.IsOnboarding1)
                    {
                        RotatingPanelsRotator.AddOnFinishForNextRotation(()
                            =>
                            {
                                DeckBuilderOnBoardingManager.OnEnteringCreateDeckModeHandler();
                            }
                        );
                    }

                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        =>
                        {
                            ChosenCardsRaritiesCounter.ShowForCreateDeckMode();
                        }
                    );

                    break;
                case Mode.Crafting:
                    // Salvage totals are recalculated on each entry, so the crafting screen
                    // reflects the current collection.
                    CalculateSalvageAllAmount();
                    SetProperForcedPreviousModeForNextCallToGoToProperPreviousMode();
                    CraftingPanel.Show(true);
                    ChosenCardsRaritiesCounter.Hide();
                    break;
                case Mode.Fusion:

                    // The glow is turned off now and turned on in the callback after the rotation,
                    // so it appears only once the fusion panel is in place.
                    FusionRaritiesIndicators.SetEffectsActive(true);

                    SetProperForcedPreviousModeForNextCallToGoToProperPreviousMode();

                    FusionPanel.Show(true);
                    FusionPanel.ShowFusionBulbGlowEffect(false);
                    RotatingPanelsRotator.AddOnFinishForNextRotation(()
                        =>
                        {
                            // Runs after the rotation, so the first-time message shows over the
                            // finished fusion panel.
                            ShowFirstTimeFusionMessageIfNeeded();
                            FusionPanel.ShowFusionBulbGlowEffect(true);

                            ChosenCardsRaritiesCounter.ShowForFusionMode();
                        }
                    );
                    break;
                case Mode.CardBacks:

                    SetProperForcedPreviousModeForNextCallToGoToProperPreviousMode();

                    CardBacksPanel.Show(true);
                    break;
            }

            // Queued for every mode, so the card list, race filter and search are refreshed
            // whichever panel is shown, and the clicks blocked for the change (a hero chosen, a
            // deck entered or done) are let through again.
            RotatingPanelsRotator.AddOnFinishForNextRotation(()
                =>
                {
                    ClickBlocker.Enabled = false;

                    // The mode is read when the callback runs, not when it was queued.
                    // raceToShow_, by contrast, was captured at queue time.
                    if (InCardBacksMode)
                    {
                        AvailableCardsSection.SetMode(AvailableCardsSection.Mode.CardBacks);
                    }
                    else
                    {
                        AvailableCardsSection.SetMode(AvailableCardsSection.Mode.UnitsAndSpells);
                    }

                    //------ we need this to trigger refreshPageIndex and pageUpdate. Otherwise it had to happend if we go to availablecardsection page first time
                    AvailableCardsSection.Instance.InitiatePageCounter();

                    FilterRaceButton.SetRace(raceToShow_);

                    SearchBar.Clear();

                    // The search is cleared in every mode, but it is reapplied only to the units
                    // and spells list.
                    if (!InCardBacksMode)
                    {
                        SearchBar.ApplySearch();
                    }

                    AvailableCardsSection.RefreshMBCards();
                }
            );
            

            // Starts the single rotation whose finish runs every callback queued above.
            RotatingPanelsRotator.Rotate();
        }

        /// <summary>
        /// The message shows only while the server-side flag reads false, and the flag is set true
        /// right away, so it appears once per stored preference.
        /// </summary>
        static void ShowFirstTimeFusionMessageIfNeeded()
        {
            if (RWServerPlayerPrefs.GetIsFalse(RWServerPlayerPrefs.Type.DeckBuilderFusionFirstTime))
            {
                Innkeeper_FusionFirstTimeMessage.Show();
                RWServerPlayerPrefs.SetBool(RWServerPlayerPrefs.Type.DeckBuilderFusionFirstTime, true);
            }
        }

        /// <summary>
        /// Only CreateDeck and Main are recorded as forced modes. For example, Main to Crafting
        /// records Main; then Crafting to Fusion keeps Main, so going back from Fusion lands on
        /// Main, not Crafting.
        /// </summary>
        void SetProperForcedPreviousModeForNextCallToGoToProperPreviousMode()
        {
            if (_previousMode == Mode.CreateDeck)
            {
                _forcedPreviousMode = Mode.CreateDeck;
            }
            else if (_previousMode == Mode.Main)
            {
                _forcedPreviousMode = Mode.Main;
            }
        }

        /// <summary>
        /// The registered callbacks run before _bInitializationFinished is set, so
        /// BInitializationFinished still reads false inside them.
        /// </summary>
        void Start()
        {

            UserProfile.UpdatePlayerStatus(Constants.PLAYERSTATUS.InTheDeckBuilder);

            Initiate();

            if (DeckBuilderOnBoardingManager.IsSomeKindOfOnboarding)
            {
                DeckBuilderOnBoardingManager.OnStartHandler();
            }

            UserRunesAmountDisplay.Refresh();

            if(_onInitializationFinished != null)
            {

                _onInitializationFinished();
                _onInitializationFinished = null;
            }

            _bInitializationFinished = true;
        }

        /// <summary>
        /// Ignored when there is no instance.
        /// </summary>
        public static void GoToProperPreviousMode()
        {
            if (RWUtils.IsNull(Instance, "1"))
            {
                return;
            }
            Instance.GoToProperPreviousModeInternal();
        }

        /// <summary>
        /// The forced mode is used once and cleared after SetMode returns. For example, Main, then
        /// CreateDeck, then Fusion records CreateDeck, so back goes to CreateDeck; a second back
        /// then uses _previousMode, which is now Fusion.
        /// </summary>
        void GoToProperPreviousModeInternal()
        {
            if (_forcedPreviousMode != Mode.None)
            {
                SetMode(_forcedPreviousMode);
                _forcedPreviousMode = Mode.None;
            }
            else
            {
                SetMode(_previousMode);
            }
        }

        /// <summary>
        /// Only stores the race. It changes no mode or filter, and it takes effect the next time
        /// CreateDeck is entered.
        /// </summary>
        public static void SetRaceForCreatingDeckMode(Card.Race race_)
        {
            if (RWUtils.IsNull(Instance,"1"))
            {
                return;
            }

            Instance._currentDeckRace = race_;
        }

        /// <summary>
        /// Auto-property required by IRWUpdate and not read in this class.
        /// </summary>
        public bool IsUpdating
        {
            get;
            set;
        }

        /// <summary>
        /// On the frame the left mouse button is released, the card clone is removed, unless a card
        /// is enlarged or the enlarge animation is still running.
        /// </summary>
        public void RWUpdate()
        {
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                if (DeckBuilderCard.CurrentlyEnlargedCard != null)
                {
                    return;
                }

                if (DeckBuilderCard.IsEnlargeAnimationInProgress)
                {
                    return;
                }

                DeckBuilderCard.RemoveClone();
            }
        }

        /// <summary>
        /// Static, and it needs no instance. Excluded IDs are hidden, upgradable cards are hidden
        /// once the user has upgraded them, cards obtained only by upgrade stay hidden until the
        /// user has earned them, and every other card is shown.
        /// </summary>
        public static bool GetBShouldCardBeVisibleInAvailableCardsSection(int id_)
        {
            if (Constants.ExcludedIDs.Contains(id_))
            {
                return false;
            }

            if (UserProfile.GetIsCardUpgradable(id_))
            {
                if (UserProfile.GetIsCardUpgradedByUser(id_))
                {
                    return false;
                }
            }
            else if (UserProfile.GetCanCardBeEarnedByUpgrade(id_))
            {
                if (!UserProfile.GetDidUserEarnedThisUpgradedCard(id_))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Decks load only when profile data exists. The available cards section is initiated
        /// whether or not decks were loaded.
        /// </summary>
        public static void Initiate()
        {
            if(UserProfile.CurrentData != null)
            {
                DeckBuilderDeck.LoadDecks();
            }

            RWUtils.Do(AvailableCardsSection.Instance, "1", (AvailableCardsSection x) => x.Initiate());
        }

        /// <summary>
        /// Ignored when there is no instance.
        /// </summary>
        public static void SetRaceHeadline(Card.Race race_)
        {
            if (RWUtils.IsNull(Instance, "524"))
            {
                return;
            }
            Instance.SetRaceHeadlineInternal(race_);
        }

        /// <summary>
        /// None shows the localized "All Races" string, with "All Races" passed as the fallback.
        /// Any other race shows that race's localized name.
        /// </summary>
        void SetRaceHeadlineInternal(Card.Race race_)
        {
            if (RWUtils.IsNull(textMesh_race_headline, "488"))
            {
                return;
            }

            string raceHeadline_ = string.Empty;
            if (race_== Card.Race.None)
            {
                raceHeadline_ = RWUIMultilanguageManager.GetString(new string[] {"Scenes","DeckBuilder","AllRaces"});
                raceHeadline_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(raceHeadline_, "All Races", "586");
            }
            else
            {
                raceHeadline_ = RWUtils.GetMultilanguageString(race_); 
            }

            RWUtils.RWSetTextMultilanguage(textMesh_race_headline, raceHeadline_);
        }

        /// <summary>
        /// A copy of the IDs sent in the latest TransmuteCards call. It is reported to analytics
        /// after a success with an earned card and then replaced by an empty list.
        /// </summary>
        static List<int> _lastTransmutedCards = new List<int>();

        /// <summary>
        /// Server calls made from the deck builder. Craft and salvage are passed straight through;
        /// transmute adds its own success and failure handling.
        /// </summary>
        public static class NetworkActions
        {
            /// <summary>
            /// Marks _transmuteEarnedCardID as holding no card.
            /// </summary>
            const int NO_CARD = -1;

            #region actions

            /// <summary>
            /// This method and the four below forward to the sparks manager unchanged, passing the
            /// caller's callbacks through.
            /// </summary>
            public static void CraftCard(int cardid_, Action onFinish_)
            {
                ZalteNiaSparksManager.CraftCard(cardid_, onFinish_);
            }

            public static void SalvageCard(int cardid_, Action onFinish_)
            {
                ZalteNiaSparksManager.SalvageCard(cardid_,onFinish_);
            }

            public static void CraftCardBack(CardBack.Type type_, Action onFinish_)
            {
                ZalteNiaSparksManager.CraftCardBack(type_, onFinish_);
            }

            public static void SalvageCardBack(CardBack.Type type_, Action onFinish_)
            {
                ZalteNiaSparksManager.SalvageCardBack(type_, onFinish_);
            }

            public static void SalvageAll(Action onSuccess_, Action onFailed_)
            {
                ZalteNiaSparksManager.SalvageAll(onSuccess_, onFailed_);
            }

            /// <summary>
            /// The IDs are copied, so later changes to the caller's list do not affect analytics.
            /// Adding with += builds new combined delegates: the caller's handler runs first, then
            /// this class's handler. A null caller handler leaves just this class's handler.
            /// </summary>
            public static void TransmuteCards(List<int> cardids_, Action<GSTypedResponse> onSuccess_, Action<string> onFailed_)
            {
                _lastTransmutedCards = RWUtils.GetCopy(cardids_);

                onSuccess_ += TransmuteCardsSucceeded;
                onFailed_ += TransmuteCardsFailed;

                ZalteNiaSparksManager.TransmuteCards(cardids_, onSuccess_ , onFailed_);
            }

            /// <summary>
            /// A null response, or a response without "randomCardByRarity", shows an error and
            /// releases UI input. When a card was earned, input stays blocked until the user data
            /// refresh handler runs.
            /// </summary>
            static void TransmuteCardsSucceeded(GSTypedResponse response_)
            {
                if (RWUtils.IsNull(response_, "1"))
                {
                    UICamera.ignoreAllEvents = false;
                    ProgressBar.ShowFailedMessage("ERROR");
                    return;
                }

                GSData scriptData = response_.ScriptData;

                long? cardEarned = scriptData.GetNumber("randomCardByRarity");
                if (cardEarned != null)
                {
                    int cardid = (int)cardEarned;
                    _transmuteEarnedCardID = cardid;

                    // Subscribed before GetUserData is called, so the handler is in place when the
                    // refresh reports back.
                    ZalteNiaSparksManager.instance.RefreshedUserDataAction += OnGetUserDataSucceededForTransmuteAction;
                    UserProfile.GetUserData();

                    ZalteNiaAnalytics.ResourcesEvents.Sink.TransmuteCards(_lastTransmutedCards);
                    ZalteNiaAnalytics.ResourcesEvents.Source.TransmuteCard(cardid);

                    _lastTransmutedCards = new List<int>();
                }
                else
                {
                    ProgressBar.ShowFailedMessage("ERROR");
                    UICamera.ignoreAllEvents = false;
                }
            }

            /// <summary>
            /// Tells failures apart by message text. "Not enough gold" opens the gold purchase
            /// menu, "No such combination exists" picks an innkeeper message, and any other message
            /// gets no handling here.
            /// </summary>
            static void TransmuteCardsFailed(string message)
            {
                if (message.Contains("Not enough gold"))
                {
                    PurchaseGoldMenu.Show();
                    return;
                }
                else if (message.Contains("No such combination exists"))
                {
                    RWUtils.Do(CardsToTransmuteSection.Instance, "742", (CardsToTransmuteSection x)
                                =>
                                {
                                    // The rarities of the chosen fusion cards, in section order,
                                    // are compared with Basic, Rare, Unique, Mythical. A match
                                    // shows the "already have all heroes" message; anything else
                                    // shows the no-such-combination message.
                                    List<int> legendaryHeroCheck = new List<int> { (int)Card.Rarity.Basic, (int)Card.Rarity.Rare, (int)Card.Rarity.Unique, (int)Card.Rarity.Mythical };
                                    List<int> cardToTransmuteInOrder = new List<int>();
                                    foreach (IDeckBuilderCard fusionCard in x.Cards)
                                    {
                                        if (RWUtils.IsNull(fusionCard, "747"))
                                        {
                                            continue;
                                        }
                                        cardToTransmuteInOrder.Add((int)fusionCard.MyRarity);
                                    }
                                    bool cardListEquals = RWUtils.GetIsListHaveEqualVariables(cardToTransmuteInOrder, legendaryHeroCheck);
                                    if (cardListEquals)
                                    {
                                        Innkeeper_AlreadyHaveAllHeroes.Show();
                                    }
                                    else
                                    {
                                        Innkeeper_FusionNoSuchCombinationExistsMessage.Show();
                                    }
                                }
                    );
                }
            }

            /// <summary>
            /// Runs once per successful transmute, because it unsubscribes itself below. The page
            /// index is saved before the search is reapplied and restored afterwards, so the player
            /// stays on the same page.
            /// </summary>
            static void OnGetUserDataSucceededForTransmuteAction(GSData data_)
            {
                if (RWUtils.IsNull(DeckBuilderManager.Instance, "1"))
                {
                    UICamera.ignoreAllEvents = false;
                    ProgressBar.ShowFailedMessage("ERROR");
                    return;
                }

                int tempCurrentPageIndex_ = AvailableCardsSection.Instance.CurrentPageIndex;

                DeckBuilderManager.CalculateSalvageAllAmount();
                UserRunesAmountDisplay.RefreshWithAnimation();
                DeckBuilderGoldAmountDisplay.RefreshWithAnimation();

                FusionRaritiesIndicators.SetEmittng(Card.Rarity.None);

                TransmuteEarnedCardPanel.Show(_transmuteEarnedCardID);

                CardsToTransmuteSection.RemoveCards();

                // Resetting to NO_CARD after the panel has read the ID keeps a stale ID from
                // showing on a later refresh.
                _transmuteEarnedCardID = NO_CARD;

                SearchBar.ApplySearch();

                AvailableCardsSection.GotoPage(tempCurrentPageIndex_);

                AvailableCardsSection.RefreshMBCards();

                ZalteNiaSparksManager.instance.RefreshedUserDataAction -= OnGetUserDataSucceededForTransmuteAction;

                LoadingCircle.Hide();

                // UI input is released one second after the loading circle hides, not at once.
                RWUtils.SetTimer(MBInstance.Instance, 1.0f, () => UICamera.ignoreAllEvents = false);
            }

            /// <summary>
            /// Written by TransmuteCardsSucceeded and read once the user data refresh arrives.
            /// </summary>
            static int _transmuteEarnedCardID = NO_CARD;

            

            #endregion
        }
    }
}
