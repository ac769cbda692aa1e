/*
 * Builds the base of every visual card. Server card records become a static table of Params, and
 * each card's look is built from one entry of that table: frame mesh, avatar, name, description,
 * rarity, affiliation and power effects, and the card back. GetCardsCollectionFromServer sends the
 * request. Its reply goes through ExtractCardsParams into CardsParamsCollection and
 * Ability.ParamsCollection, then the callbacks queued by AddOnCardsFetchedFromServer fire once.
 * Texts arrive separately through ExtractCardsTexts, which fills names and descriptions into those
 * same shared entries. A card instance copies an entry in Initiate or InitiateParams, applies it
 * with SetParams and lays out its visuals in InitiateAppearance. Effect objects taken off any card
 * go into one static pool, and any card needing the same effect type and value reuses them.
 */
using UnityEngine;
using ZalteNia;
using DeckBuilder;
using System.Collections.Generic;
using System.Collections;
using Singleplayer;
using GameSparks.Core;

/// <summary>
/// Subclasses are told apart by comparing the exact runtime type in the Is... properties below, so
/// a further subclass of, for example, DeckBuilderCard matches none of them.
/// </summary>
public class Card : Piece
{
    /// <summary>
    /// ExtractCardsParams casts the server's race code straight to this enum, so each number must
    /// equal the code the server sends.
    /// </summary>
    public enum Race
    {
        None        =       0,

        Humans      =       1,
        Nature      =       2,
        Monsters    =       3,
        Mercenaries =       4,
        Dwarves     =       5,

        /// <summary>
        /// Belonging to no race: the same value as None.
        /// </summary>
        Neutral     =       None
    }

    /// <summary>
    /// Cast straight from the server's affiliation code. IsHero and IsSpell test Hero and Spell,
    /// and Card.IsUnit treats every other value as a unit.
    /// </summary>
    public enum Affiliation
    {
        None            =       0,

        Hero            =       1,
        Intelligence    =       2,
        Agility         =       3,
        Strength        =       4,
        Spell           =       5
    }

    /// <summary>
    /// Cast straight from the server's rarity code. ExtractCardsParams picks crafting prices from
    /// it, and card mesh, rarity effect and ribbon shadow are also chosen by it.
    /// </summary>
    public enum Rarity
    {
        None        =       0,

        Hero        =       1,
        Mythical    =       2,
        Unique      =       3,
        Rare        =       4,
        Basic       =       5
    }

    /// <summary>
    /// How a card drawn onto the board by an ability appears.
    /// </summary>
    public enum AppearOptions
    {
        Normal,
        NameAndIconOnTheBattlefield
    }

    /// <summary>
    /// Sentinel orders for SetSortingOrderAndLayer. DONT_CHANGE leaves each renderer's order as it
    /// is, and RESTORE_DEFAULT puts back the order recorded when the renderer was first tracked.
    /// </summary>
    public static class SetSortingOrderAndLayerConstants
    {
        public const int DONT_CHANGE = -1;
        public const int RESTORE_DEFAULT = -2;
    }

    /// <summary>
    /// ExtractCardsParams appends an entry with this ID and otherwise default fields, so lookups of
    /// this ID succeed. Cards with this ID never load an avatar sprite in ShowAvatar.
    /// </summary>
    const int DUMMY_CARD_ID = -5;

    /// <summary>
    /// Shared by all cards. RemoveCardEffect parks deactivated effects here, and AddCardEffect
    /// takes a matching one back before spawning a new one. ResetStaticVariables replaces it with
    /// an empty list.
    /// </summary>
    static List<CardEffectInstance> _cardEffectsPool = new List<CardEffectInstance>();
    /// <summary>
    /// Keyed by card ID. ExtractCardsParams fills it once and ExtractCardsTexts later adds texts in
    /// place. Entries are shared, so cards take their own copy through Params.GetCopyByID.
    /// </summary>
    static Dictionary<int, Params> _cardsParamsCollection = new Dictionary<int, Params>();

    /// <summary>
    /// Records the creating card's race, rarity and affiliation. These values never change
    /// afterwards and serve as the pool key, even when the effect is later reattached to another
    /// card.
    /// </summary>
    public class CardEffectInstance : EffectInstance
    {
        public enum Type
        {
            Rarity, Affiliation, PowerPoints
        }

        public Type type = Type.Rarity;
        public Race race = Race.None;
        public Rarity rarity = Rarity.None;
        public Affiliation affiliation = Affiliation.None;

        public CardEffectInstance(Type type_, Card card_, GameObject instance_, GameObject prefab_) : base(instance_, prefab_)
        {
            type = type_;
            this.race = card_.MyRace;
            this.rarity = card_.MyRarity;
            this.affiliation = card_.MyAffiliation;
        }

        /// <summary>
        /// Type, race, rarity and affiliation must all match. SetProperCardEffect keeps an effect
        /// only when this holds.
        /// </summary>
        public bool GetIsEquals(Type type_, Race race_, Rarity rarity_, Affiliation affiliation_)
        {
            return type_ == this.type && race_ == this.race && rarity_ == this.rarity && affiliation_ == this.affiliation;
        }

        /// <summary>
        /// Runs when a pooled effect is reused. The effect first takes the new parent's layer so it
        /// draws with that card's camera. Nothing happens if either object is gone.
        /// </summary>
        public override void Activate(Transform parent_)
        {
            if (RWUtils.IsValid(parent_, "1737 parent_ null") && RWUtils.IsValid(myGameObject, "1739 myGameObject null"))
            {
                RWUtils.SetLayer(myGameObject, RWUtils.GetLayer(parent_.gameObject), true);
                base.Activate(parent_);
            }
        }
    }

    [SerializeField] protected Transform _effectsContainer = null;

    [SerializeField] TMPro.TextMeshPro textMesh_description = null;
    // Arc
    int _curvedNameConstatlyRequestsAmount = 0;
    Coroutine _updateCurveTextCoroutine = null;

    [SerializeField] protected TMPro.TextMeshPro textMesh_power_points = null;
    [SerializeField] protected TMPro.TextMeshPro textMesh_name = null;
    [SerializeField] protected SpriteRenderer _spriteRenderer_avatar = null;

    /// <summary>
    /// When true, the visibility and effect handling for affiliation, rarity, power points and the
    /// spell frame is skipped throughout.
    /// </summary>
    protected bool _bCanOnlyBeHero;

    /// <summary>
    /// Null means no gray state has been applied yet, so the next SetGrayedOut call always runs.
    /// InitiateAppearance resets it to null.
    /// </summary>
    bool? _bLastSetGrayoutValue = null;

    CardBack.Type _myCardBackType = CardBack.Type.Default;
    /// <summary>
    /// Last type applied by SetCardBack; a call with the same type returns early.
    /// </summary>
    CardBack.Type _lastBackMeshTypeAssigned;
    [SerializeField] GameObject _gameObject_back = null;
    protected MeshRenderer _backMesh = null;

    /// <summary>
    /// Holds at most one live effect per effect type on this card.
    /// </summary>
    Dictionary<CardEffectInstance.Type, CardEffectInstance> _myCardEffects = new Dictionary<CardEffectInstance.Type, CardEffectInstance>();
    /// <summary>
    /// Lets SetLayer skip repeated calls with the same layer name.
    /// </summary>
    string _lastLayerAssigned = null;

    // Make spell cards look like a unit but with sparkly rarity frame around the avatar (no affiliation defines lead on spell cards).
    GameObject _spellCardFrame = null;

    /// <summary>
    /// Captured in Awake so that SetGrayedOut(false) can put back the avatar material replaced by
    /// the gray one.
    /// </summary>
    protected Material _originalSpriteRendererMaterial = null;

    [SerializeField] GameObject mesh_power_effect = null;
    [SerializeField] GameObject mesh_affiliation_effect = null;
    [SerializeField] GameObject mesh_rarity_effect = null;
    [SerializeField] protected MeshRenderer _cardMesh = null;

    /// <summary>
    /// Cleared while the card is grayed out. SetProperCardEffect then removes effects instead of
    /// adding them, and the spell frame stays hidden.
    /// </summary>
    protected bool _bShowCardEffects = true;

    AudioSource _draggingAudioSource = null;
    Coroutine _playDraggingSoundCoroutineCache = null;

    [SerializeField] protected GameObject _normalMode = null;
    [SerializeField] protected GameObject _shadowCaster = null;
    [SerializeField] GameObject _content = null;
    [SerializeField] protected GameObject _glow = null;

    protected bool _bGlowIsOn = false;

    /// <summary>
    /// Set by InitiateAvatar. ShowAvatar loads the sprite only when this flag is set and the avatar
    /// is being shown, then clears it.
    /// </summary>
    bool _bAvatarChanged = false;

    /// <summary>
    /// Every child object of the card, inactive ones included, plus objects added later through
    /// AddGameObjectToElemets. SetLayer walks this list.
    /// </summary>
    List<GameObject> _elements = new List<GameObject>();
    Dictionary<GameObject, Renderer> _elementsRenderers = new Dictionary<GameObject, Renderer>();
    /// <summary>
    /// Sorting order each renderer had when it was first tracked. RESTORE_DEFAULT puts these values
    /// back.
    /// </summary>
    Dictionary<Renderer, int> _elementsRenderersDefaultSortingOrders = new Dictionary<Renderer, int>();

    [SerializeField] int _id = 0;
    public CardBack.Type MyCardBackType
    {
        get
        {
            return _myCardBackType;
        }
        set
        {
            _myCardBackType = value;
        }
    }
    protected AudioSource _audioSource;
    protected SoundElement _soundElement;

    [SerializeField] SpriteRenderer _ribbonShadow = null;
    [SerializeField] SpriteRenderer _power_points_shadow = null;
    [SerializeField] SpriteRenderer _affiliation_slot_shadow = null;

    protected CurvedText _curvedText = null;

    /// <summary>
    /// Changed only by Hover, so repeated hover events with the same state are ignored.
    /// </summary>
    public bool IsMouseHoveringOnMe = false;

    public bool IsCardMeshValid
    {
        get
        {
            return _cardMesh != null;
        }
    }

    public bool BGlowShouldBeOn { get; set; }

    Ability _ability;
    Rarity _rarity;
    Affiliation _affiliation;

    public int PowerPoints { get; set; }

    /// <summary>
    /// Callbacks waiting for the card table. ExecuteOnCardsFetchedFromServer invokes them and then
    /// drops them all.
    /// </summary>
    static event System.Action _onCardsFetchedFromServer;

    static void ExecuteOnCardsFetchedFromServer()
    {
        if (_onCardsFetchedFromServer != null)
        {
            _onCardsFetchedFromServer();
            // Clearing after the call means each queued callback runs at most once, even when
            // ExtractCardsParams is called again.
            _onCardsFetchedFromServer = null;
        }
    }

    public bool BIgnoreNextOnHoverEvent { get; set; }

    public Race MyRace { get; set; }

    protected List<GameObject> GetElements()
    {
        return _elements;
    }

    /// <summary>
    /// Zero unless this card's own drag component is the one currently being dragged.
    /// </summary>
    protected float DraggingTimer
    {
        get
        {
            if (CardDragDropBase.CurrentlyDragged == MyCardDragDrop)
            {
                return MyCardDragDrop.DraggingTimer;
            }

            return 0;
        }
    }


    protected Card.Params _defaultParams = null;

    /// <summary>
    /// Runs the callback at once if the table already has entries; otherwise queues it until
    /// ExtractCardsParams finishes. A null callback is ignored.
    /// </summary>
    public static void AddOnCardsFetchedFromServer(System.Action onFinish_)
    {
        if (RWUtils.IsNull(onFinish_, "213 onFinish_"))
        {
            return;
        }

        if (Card.CardsParamsCollection.Count > 0)
        {
            onFinish_();
        }
        else
        {
            _onCardsFetchedFromServer += onFinish_;
        }
    }

    /// <summary>
    /// Rebuilds the element list from every child transform, inactive ones included, and records
    /// each renderer's current sorting order as its restore default. The renderer dictionaries are
    /// only added to or overwritten, never cleared.
    /// </summary>
    void CatcheElements()
    {
        var elements = GetComponentsInChildren<Transform>(true);

        this._elements = new List<GameObject>();

        foreach (var element in elements)
        {
            _elements.Add(element.gameObject);

            var renderer = element.gameObject.GetComponent<Renderer>();

            if (renderer != null)
            {
                _elementsRenderers[element.gameObject] = renderer;
                _elementsRenderersDefaultSortingOrders[renderer] = renderer.sortingOrder;
            }
        }
    }

    /// <summary>
    /// On first use a looping AudioSource with the dragging clip is added to the card. Each call
    /// stops the running fade before starting a new one, so a fade-in and a fade-out never pull the
    /// volume in opposite directions.
    /// </summary>
    protected void PlayDraggingSound(bool bPlay_)
    {
        if (_draggingAudioSource == null)
        {
            _draggingAudioSource = gameObject.AddComponent<AudioSource>();

            if (SoundsManager.Instance == null)
            {
                RWDebug.LogError("GameCard.PlayDraggingSound: SoundsManager.Instance is null!");
            }
            else
            {
                _draggingAudioSource.clip = SoundsManager.Instance.cardDraggingAboveBattleField;
            }

            _soundElement.GetAudioSources();
            _soundElement.RefreshVolumeValue();

            _draggingAudioSource.loop = true;
        }

		RWUtils.Stop(_playDraggingSoundCoroutineCache, this);

        _playDraggingSoundCoroutineCache = StartCoroutine(PlayDraggingSoundCoroutine(bPlay_));
    }

    IEnumerator PlayDraggingSoundCoroutine(bool bPlay_)
    {
        if (_draggingAudioSource == null)
        {
            Debug.LogError
                (
                    "GameCard.PlayDraggingSoundCoroutine: _audioSource is null!"
                );

            yield break;
        }

        // The target volume is the SFX slider value, multiplied by the dragging clip's volume
        // factor when the sound manager exists.
        float maxVolume_ = VolumeSlider.GetValue(VolumeSlider.Type.SFX);

        if (SoundsManager.Instance == null)
        {
            RWDebug.LogError("GameCard.PlayDraggingSoundCoroutine: SoundsManager.Instance is null!");
        }
        else
        {
            maxVolume_ *= SoundsManager.Instance.cardDraggingAboveBattleFieldVolume;
        }

        // The volume moves 0.05 per frame. With a target of 0.5 the fade-in takes ten frames; a
        // fade-out from 1 takes twenty frames before Stop is called.
        const float speed_ = 0.05f;

        // A source disabled by StopDraggingSoundImmediately or SetCardActive(false) is enabled
        // again before it is used.
        if (_draggingAudioSource.enabled == false)
        {
            _draggingAudioSource.enabled = true;
        }

        if (bPlay_)
        {
            _draggingAudioSource.volume = 0;
            _draggingAudioSource.Play();

            while (_draggingAudioSource.volume < maxVolume_)
            {
                _draggingAudioSource.volume += speed_;

                yield return null;
            }
        }
        else
        {
            while (_draggingAudioSource.volume > 0)
            {
                _draggingAudioSource.volume -= speed_;

                yield return null;
            }

            _draggingAudioSource.Stop();
        }
    }

    /// <summary>
    /// Stops the sound and disables the source at once, with no fade.
    /// </summary>
    public void StopDraggingSoundImmediately()
    {
        RWUtils.StopSafe(_draggingAudioSource);
        RWUtils.SetEnabledSafe(_draggingAudioSource, false);
    }

    protected GameObject GetContent()
    {
        return _content;
    }

    bool IsDummy
    {
        get
        {
            return ID == DUMMY_CARD_ID;
        }
    }

    protected bool IsCardActive
    {
        get
        {
            return _content && _content.activeSelf;
        }
    }

    /// <summary>
    /// Does nothing when the content is missing or already in the requested state. Otherwise it
    /// toggles the content together with the collider, drag handler, panel, audio source and sound
    /// element, so an inactive card takes no input and plays nothing.
    /// </summary>
    public void SetCardActive(bool bActive_)
    {
        if (RWUtils.IsNull(_content, "343"))
        {
            return;
        }

        if (_content.activeSelf == bActive_)
        {
            return;
        }

        _content.SetActive(bActive_);

        SetColliderEnabledIfShouldBe(bActive_);

        if (MyCardDragDrop)
        {
            MyCardDragDrop.enabled = bActive_;
        }

        if (_panel)
        {
            _panel.enabled = bActive_;
        }

        if (_audioSource)
        {
            _audioSource.enabled = bActive_;
        }

        if (_soundElement)
        {
            _soundElement.enabled = bActive_;
        }

        if (!bActive_)
        {
            StopDraggingSoundImmediately();
        }
    }

    /// <summary>
    /// Never returns null. A missing value is replaced by an empty Params with empty ability
    /// params, so Name and Artist then return null instead of throwing.
    /// </summary>
    public Params DefaultParams
    {
        get
        {
            if (RWUtils.IsNull(_defaultParams, "354 _defaultParams"))
            {
                _defaultParams = new Params();
                _defaultParams.abilityParams = new Ability.Params();
            }

            return _defaultParams;
        }
        set
        {
            _defaultParams = value;
        }
    }

    /// <summary>
    /// Resets static variables, so Unity won't hold references to game's objects.
    /// </summary>
    public static void ResetStaticVariables()
    {
        // Only the callbacks and the effect pool are reset; CardsParamsCollection keeps its
        // entries.
        _onCardsFetchedFromServer = null;
        _cardEffectsPool = new List<CardEffectInstance>();
    }

    /// <summary>
    /// On mobile a press plays the role of hover: pressing sets the hover state and releasing
    /// clears it.
    /// </summary>
    protected virtual void OnPress(bool isPressed)
    {
        if (RWUtils.IsMobile)
        {
            Hover(isPressed);
        }
    }

    /// <summary>
    /// Caches components and the child elements with their default sorting orders. Deck builder
    /// chosen cards skip the description tag, the original avatar material and the CurvedText
    /// lookup.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        _panel = GetComponent<UIPanel>();

        _audioSource = GetComponent<AudioSource>();
        _soundElement = GetComponent<SoundElement>();

        _backMesh = RWUtils.GetComponentSafe<MeshRenderer>(_gameObject_back);

        CatcheElements();

        if (!this.IsDeckBuilderChosenCard)
        {
            RWUtils.Do(textMesh_description, "431", x => x.tag = "CardDescription");
            _originalSpriteRendererMaterial = RWUtils.Get(_spriteRenderer_avatar, "436", x => x.sharedMaterial);

            _curvedText = RWUtils.GetComponentSafe<CurvedText>(this.textMesh_name, "438");
        }
    }

    /// <summary>
    /// If the table is already loaded, only the texts in the current language are requested again
    /// and the waiting callbacks run. Otherwise the full collection is requested, and its reply
    /// fills the table before requesting texts, so texts always land on existing entries. In the
    /// login scene a progress bar is shown meanwhile.
    /// </summary>
    public static void GetCardsCollectionFromServer()
    {
        if (Card.CardsParamsCollection.Count > 0)
        {
            ZalteNiaSparksManager.GetCardsText(UserProfile.CurrentLanguage, Card.ExtractCardsTexts, null);

            Card.ExecuteOnCardsFetchedFromServer();
        }
        else
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.Log("getting cards from server...");
            }

            ZalteNiaSparksManager.GetCardsCollection
            (
                delegate (GSData data_)
                {
                    Card.ExtractCardsParams(data_);

                    ZalteNiaSparksManager.GetCardsText(UserProfile.CurrentLanguage, Card.ExtractCardsTexts, null);
                }
            );

            if (SceneInfo.InLogin)
            {
                var progressBarText_ = RWUIMultilanguageManager.GetString(new string[] { "Global", "ProgressBar", "LoadingCards" });
                // Falls back to the English text when the translated string is null or empty.
                progressBarText_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(progressBarText_,
                        "Loading Cards...", "446");

                ProgressBar.Initiate(progressBarText_, false);
                ProgressBar.LerpToNextStage();
            }

            if (RWDebug.IsDebug)
            {
                RWDebug.Log("Cards fetched successfully...");
            }
        }

    }

    /// <summary>
    /// Writes name, artist and ability texts into the shared entries in place. Null records and IDs
    /// missing from the table are skipped. Cards already built keep their own copies until
    /// RefreshExistCardsTexts syncs them.
    /// </summary>
    public static void ExtractCardsTexts(GSData data_)
    {
		if (RWUtils.IsNull(data_, "481 data_"))
		{
			return;
		}

		var eData = RWJsonUtil.GetCardsTexts(data_);

		foreach (DBCardTexts item in eData)
		{
		    if (RWUtils.IsNull(item, "464"))
            {
                continue;
            }

            int cardID_ = item.Id;

            if (RWUtils.IsKeyValid(Card.CardsParamsCollection, cardID_, "462") == false)
            {
                continue;
            }

            var params_ = Card.CardsParamsCollection[cardID_];

            if (RWUtils.IsNull(params_, "466 params_"))
            {
                continue;
            }

			params_.name = item.Name;
			params_.artist = item.Artist;

			if (params_.abilityParams != null)
			{
                params_.abilityParams.description = item.AbilityDescription;
                params_.abilityParams.battleFormationDescriptions = item.BattleFormationDescriptions;
                params_.abilityParams.abilityHistoryTicket = item.AbilityHistoryTicket;
			}
		}
	}

    /// <summary>
    /// After a language change, pushes the shared texts to the cards of the current scene. Exactly
    /// one branch runs, chosen by the scene: game, deck builder, shop with its earned-cards panel
    /// open, or singleplayer.
    /// </summary>
    public static void RefreshExistCardsTexts()
    {
        if (SceneInfo.InGame)
        {
            if (RWUtils.IsValid(GameManager.GetRealGameInstance(), "482") == false)
            {
                return;
            }

            var game = GameManager.GetRealGameInstance();

            foreach (var iGameCard in game.AllCardsInGame.Values)
            {
                if (RWUtils.IsValid(iGameCard, "489") == false)
                {
                    continue;
                }

                // Only cards for which IsMB returns true get their on-screen text refreshed. Every
                // card still has its stored params and ability texts synced, so later reads use
                // the new language.
                if (iGameCard.IsMB(string.Empty))
                {
                    (iGameCard as Card).RefreshVisualTextsToFitCurrentLanguage();
                }

                iGameCard.DefaultParams.SyncTextsWithGlobalParamsCollection();

                if (iGameCard.MyAbility != null)
                {
                    iGameCard.MyAbility.SyncTextsWithGlobalParamsCollection();
                }
            }

            // Abilities already applied in the match hold their own params, so they are synced
            // separately.
            foreach (var appliedAbility in game.AppliedAbilities)
            {
                var ability = RWUtils.Get(appliedAbility, "540A", x => x.MyAbility);
                RWUtils.Do(ability, "540B", x => x.SyncTextsWithGlobalParamsCollection());
            }

            if (EnlargedCard.CurrentCard != null)
            {
                EnlargedCard.RefreshCardTextsToFitCurrentLanguage();
            }

            MatchHistoryInfluenceCard.RefreshCardsTextToFitCurrentLanguage();
            MatchHistoryPiece.RefreshToFitCurrentLanguage();
        }
        else if (SceneInfo.InDeckBuilder)
        {
            if (RWUtils.IsValid(DeckBuilderManager.Instance, "498") == false)
            {
                return;
            }

            var mbsInHand = DeckBuilderManager.MBCards;

            foreach (var mb in mbsInHand)
            {
                if (RWUtils.IsValid(mb, "504") == false)
                {
                    continue;
                }

                mb.RefreshVisualTextsToFitCurrentLanguage();

                if (mb.MyAbility != null)
                {
                    mb.MyAbility.SyncTextsWithGlobalParamsCollection();
                }
            }
        }
        else if (SceneInfo.InShop)
        {
            if (OpenChest.EarnedCardsPanel.IsVisible == false)
            {
                return;
            }

            var earnedCards = OpenChest.EarnedCardsPanel.Cards;

            foreach (var earneaCard in earnedCards)
            {
                if (RWUtils.IsValid(earneaCard, "518") == false)
                {
                    continue;
                }

                earneaCard.RefreshVisualTextsToFitCurrentLanguage();

                if (earneaCard.MyAbility != null)
                {
                    earneaCard.MyAbility.SyncTextsWithGlobalParamsCollection();
                }
            }
        }
        else if (SceneInfo.InSingleplayer)
        {
            RewardPopUpPanel.RefreshCardsTextToFirCurrentLanguage();
            UpgradedCard.RefreshCardTextToFirCurrentLanguage();
        }
    }


    /// <summary>
    /// Reads the shared entry for this ID, not a copy, sets the name and description from it, and
    /// then rebuilds the name arc.
    /// </summary>
    public void RefreshVisualTextsToFitCurrentLanguage()
    {
        var reference = Params.GetReferenceByID(ID);

        if (RWUtils.IsValid(reference, "533 ID: " + ID))
        {
            RWUtils.RWSetTextMultilanguage(textMesh_name, reference.name, "535 ID: " + ID);

            if (RWUtils.IsValid(reference.abilityParams, "536 ID: " + ID))
            {
                SetDescription(reference.abilityParams.description);                
            }
        }

        RefreshTextMeshProNameArc();
    }

    /// <summary>
    /// Builds one Params and one Ability.Params per server record and registers the ability params
    /// under the same ID in Ability.ParamsCollection. A second call logs an error, runs the waiting
    /// callbacks and leaves the table unchanged. Names and artists start empty and are filled by
    /// ExtractCardsTexts, so callbacks run here before any text exists.
    /// </summary>
    public static void ExtractCardsParams(GSData data_)
    {
        if (RWUtils.IsNull(data_, "481 data_"))
        {
            return;
        }

        if (CardsParamsCollection.Count > 0)
        {
            RWDebug.LogError
            (
                @"457 Tried to fetch cards for more than one time!"
            );

            ExecuteOnCardsFetchedFromServer();

            return;
        }

        var eData = RWJsonUtil.GetCardsParams(data_);
        // Appended after the server records, so the dummy ID always has an entry with default
        // values.
        var nonExistentDataBaseCardHero = new DBCardParams();
        nonExistentDataBaseCardHero.Id = DUMMY_CARD_ID;
        eData.Add(nonExistentDataBaseCardHero);

        foreach (DBCardParams item in eData)
        {
            if (RWUtils.IsNull(item, "505"))
            {
                continue;
            }

            int id_ = item.Id;
            Race race_ = (Race) item.RaceCode;

            Affiliation affiliation_ = (Affiliation) item.AffiliationCode;
            Rarity rarity_ = (Rarity) item.RaritytCode;
            int amount_ = item.Amount;
            List<GameEnlargedCardExtraInfo.Type> extraInfo = item.EnlargedCardExtraInfo;
            int craftable = item.Craftable;

            int crafting_sell_price = 0;
            int crafting_buy_price = 0;

            // Only Basic, Rare, Unique and Mythical have prices; Hero and None rarity keep both
            // prices at zero.
            switch (rarity_)
            {
                case Rarity.Basic:
                    crafting_sell_price = Constants.DECKBUILDER.CRAFTING.PRICES.BASIC.SALVAGE;
                    crafting_buy_price = Constants.DECKBUILDER.CRAFTING.PRICES.BASIC.CRAFT;
                    break;

                case Rarity.Rare:
                    crafting_sell_price = Constants.DECKBUILDER.CRAFTING.PRICES.RARE.SALVAGE;
                    crafting_buy_price = Constants.DECKBUILDER.CRAFTING.PRICES.RARE.CRAFT;
                    break;

                case Rarity.Unique:
                    crafting_sell_price = Constants.DECKBUILDER.CRAFTING.PRICES.UNIQUE.SALVAGE;
                    crafting_buy_price = Constants.DECKBUILDER.CRAFTING.PRICES.UNIQUE.CRAFT;
                    break;

                case Rarity.Mythical:
                    crafting_sell_price = Constants.DECKBUILDER.CRAFTING.PRICES.MYTHICAL.SALVAGE;
                    crafting_buy_price = Constants.DECKBUILDER.CRAFTING.PRICES.MYTHICAL.CRAFT;
                    break;
            }

            int effectCode = item.EffectCode;

            // NOTE: We removed IgnoreOtherCards functionality on unity client, BUT it had to work normally for users with earlier versions
            // To balance the accessibility to Equalizer we change effect code from IgnoreOtherCards(3) to Passive(2), just so it will work the same as IgnoreOtherCards
            if (effectCode == 3)
            {
                effectCode = 2;
            }

            Ability.InfluenceMethod influenceMethod = (Ability.InfluenceMethod) effectCode;
            Ability.ActivationMethod activationMethod = (Ability.ActivationMethod) item.TargetCode;

            // Most abilities apply in Normal order; only the card IDs listed below are moved to
            // PostNormal or PowerPointsDepended.
            Ability.ApplyingOrder applyingOrder_ = Ability.ApplyingOrder.Normal;

            switch (id_)
            {
                // these abilities should be handle after the card normal application
                case 116: //AB_Affiliation_Icon_Transfer_9Sin
                case 117: //AB_Affiliation_Icon_Transfer_10Agi
                case 118: //AB_Affiliation_Icon_Transfer_11Int
                    applyingOrder_ = Ability.ApplyingOrder.PostNormal;
                    break;

                case 10: //AB_InsteadNormalBeforeBattle
                case 53: //AB_InsteadOtherAffiliation
                case 68: //AB_Wardraper
                case 77: //AB_Koro
                case 127: //AB_Abaddon
                case 143: //AB_Replace_Until_Destroyed
                case 222: //AB_Sekkona
                case 232: //AB_Taargund
                    applyingOrder_ = Ability.ApplyingOrder.PowerPointsDepended;
                    break;
            }

            var abilityParams_ = new Ability.Params();
            abilityParams_.id = id_;
			abilityParams_.myDelegate = AbilityDelegates.GetByID(id_);
			abilityParams_.myPassiveDelegate = AbilityPassiveDelegates.GetByID(id_);
            abilityParams_.influenceMethod = influenceMethod;
            abilityParams_.activationMethod = activationMethod;
            abilityParams_.applyingOrder = applyingOrder_;
            abilityParams_.enlargedCardExtraInfos = extraInfo;

            // The card entry built below refers to this same object, so text written later through
            // the card table is also visible through Ability.ParamsCollection.
            Ability.ParamsCollection[id_] = abilityParams_;

            int powerPoints_ = item.Power;

            // Each code listed in ClickPermissions sets its slot in a 21-slot array to true; all
            // other slots stay false.
            bool[] clickPermissions = new bool[21];

            if (item.ClickPermissions != null)
            {
                foreach(var iCodeEx in item.ClickPermissions)
                {
                    clickPermissions[iCodeEx] = true;
                }
            }

            abilityParams_.clickPermissions = new Ability.ClickPermissions(clickPermissions);

			abilityParams_.clickPermissions.extraCardCondition = AbilityOnClick.GetExtraClickPermissionCondition(id_);
            abilityParams_.clickPermissions.extraSectionCondition = AbilityOnClick.GetExtraClickPermissionConditioForSection(id_);

            // With a duplicate ID the first card record is kept and an error is logged, while the
            // ability table above already holds the later record's params.
            if (CardsParamsCollection.ContainsKey(id_))
            {
                RWDebug.LogError(id_  +" is already exist in the _cardsParamsCollection dictionary.");
            }
            else
            {
                CardsParamsCollection.Add
                (
                    id_,

                    new Params
                    (
                        id_,
                        race_,
                        string.Empty,
                        affiliation_,
                        rarity_,
                        amount_,
                        abilityParams_,
                        powerPoints_,
                        craftable,
                        crafting_sell_price,
                        crafting_buy_price,
                        string.Empty // for the creator of the card we will use it as artist
                    )
                );
            }            
        }

        // Runs once the whole table is built, so every callback sees all cards.
        ExecuteOnCardsFetchedFromServer();
    }

    #region ArcText

    /// <summary>
    /// Rebuilds the name curve only for cards that have a curved name and whose object, content and
    /// CurvedText are all active; otherwise it returns without changes.
    /// </summary>
    public void RefreshTextMeshProNameArc()
    {
        if (BHasCurvedName == false)
        {
            return;
        }

        if (this.gameObject.activeSelf == false)
        {
            return;
        }

        if (_content == false)
        {
            return;
        }

        if (_content.activeSelf == false)
        {
            return;
        }

        if (RWUtils.IsNull(_curvedText, "646"))
        {
            return;
        }

        if (!_curvedText.isActiveAndEnabled)
        {
            return;
        }

        _curvedText.Initiate();
    }

    #endregion

    /// <summary>
    /// Returns early when the requested state equals the last one applied. Graying hides the card
    /// effects and the spell frame and then swaps in gray materials. The mesh refresh has to run
    /// first, because RefreshCardMesh resets the frame material and would otherwise overwrite the
    /// gray one.
    /// </summary>
    public void SetGrayedOut(bool bGrayedOut_)
    {
        // On the first call HasValue is false, so even SetGrayedOut(false) runs once.
        if (bGrayedOut_ == _bLastSetGrayoutValue.GetValueOrDefault() && _bLastSetGrayoutValue.HasValue)
        {
            return;
        }

        _bLastSetGrayoutValue = bGrayedOut_;

        if (RWUtils.IsNull(_cardMesh, "1"))
        {
            return;
        }

        if (RWUtils.IsNull(_spriteRenderer_avatar, "2"))
        {
            return;
        }

        _bShowCardEffects = !bGrayedOut_;
        UpdateVisibilityAccordingToParams();

        InitiateMeshesAndVisualEffects();

        if (bGrayedOut_ == true)
        {
            _spriteRenderer_avatar.sharedMaterial = GlobalVFXStorageManager.GetAvatarSpriteRendererMaterialGray();
            _cardMesh.sharedMaterial = StorageManager.GetCardMaterial(DeckBuilderCard.CardMode.Uncraftable);
        }
        else
        {
            _spriteRenderer_avatar.sharedMaterial = _originalSpriteRendererMaterial;
            _cardMesh.sharedMaterial = StorageManager.GetCardMaterial(DeckBuilderCard.CardMode.Normal);
        }
    }

    /// <summary>
    /// Reference-counted: each true adds a request and each false removes one. Example: two adds
    /// and one remove leave a count of 1, so the coroutine is restarted; a second remove drops the
    /// count to 0, and the coroutine is stopped and not started again. While the card is inactive
    /// only the count changes.
    /// </summary>
    public void AddOrRemoveRequestToRefreshTextMeshProNameArcConstantly(bool bAdd_)
    {
        if (BHasCurvedName == false)
        {
            return;
        }

        _curvedNameConstatlyRequestsAmount += bAdd_ ? + 1 : -1;

        bAdd_ = _curvedNameConstatlyRequestsAmount > 0;

        RefreshTextMeshProNameArc();

        if (isActiveAndEnabled)
        {
            RWUtils.Stop(_updateCurveTextCoroutine, this);

            if (bAdd_)
            {
                _updateCurveTextCoroutine = StartCoroutine(UpdateCurveText());
            }
        }
    }

    /// <summary>
    /// Never ends by itself; it runs until the method above stops it or the card's object is
    /// deactivated.
    /// </summary>
    IEnumerator UpdateCurveText()
    {
        while (true)
        {
            if (_content && _content.activeSelf && _curvedText.isActiveAndEnabled)
            {
                _curvedText.Initiate();
            }

            yield return null;
        }
    }

    /// <summary>
    /// Spell and Mythical cards show a straight name; every other card bends its name with
    /// CurvedText.
    /// </summary>
    bool BHasCurvedName
    {
        get
        {
            return IsSpell == false && MyRarity != Rarity.Mythical;
        }
    }


    /// <summary>
    /// Shows the affiliation slot only on units and the rarity effect on everything except heroes.
    /// The spell frame appears only on spells that are not grayed out.
    /// </summary>
    public virtual void UpdateVisibilityAccordingToParams()
    {
        if (_bCanOnlyBeHero == false)
        {
            ShowAffiliation(IsUnit);
            ShowRarity(!IsHero);

            ShowSpellAvatarFrame(IsSpell && _bShowCardEffects);
        }

        RefreshTextMeshProNameArc();
    }

    /// <summary>
    /// The frame is spawned on the first request to show it, under the effects container and on the
    /// card's layer. It is added to the tracked elements so later layer and sorting changes reach
    /// it. Hiding it before it exists does nothing.
    /// </summary>
    public void ShowSpellAvatarFrame(bool bShow_)
    {
        if (bShow_ == false && _spellCardFrame == null)
        {
            return;
        }

        if (_spellCardFrame == null)
        {
            var prefab_ = GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardSpellCardFrameEffect);

            if (RWUtils.IsNull(prefab_, "1 prefab"))
            {
                return;
            }

            _spellCardFrame = RWUtils.Spawn(prefab_, _effectsContainer, layer_: RWUtils.GetLayer(this.gameObject));

            if (_spellCardFrame)
            {
                AddGameObjectToElemets(_spellCardFrame);
            }
        }

        if (RWUtils.IsNull(_spellCardFrame, "2"))
        {
            return;
        }

        if (_spellCardFrame.activeSelf != bShow_)
        {
            _spellCardFrame.SetActive(bShow_);
        }
    }

    public virtual void ShowNormalCard(bool show_)
    {
        if (this.IsDeckBuilderChosenCard)
        {
            // NOTE: DECK BUILDER CHOSEN CARD IS ALWAYS IN NORMAL CARD MODE
            return;
        }

        if (_normalMode)
        {
            _normalMode.SetActive(show_);
        }

        if (_bCanOnlyBeHero == false)
        {
            if (show_)
            {
                UpdateVisibilityAccordingToParams();
            }
        }

        // Glow turns on only for non-heroes, only while the normal card is shown, and only when
        // BGlowShouldBeOn is set.
        if (!IsHero)
        {
            SetActiveGlow(show_ && BGlowShouldBeOn);
        }
    }

    private
    void ShowRarity(bool show_)
    {
        RWUtils.SetActiveWithLog(mesh_rarity_effect, show_, "1");
    }

    private
    void ShowAffiliation(bool show_)
    {
        RWUtils.SetEnabled(_affiliation_slot_shadow, show_, "1");
        RWUtils.SetActiveWithLog(mesh_affiliation_effect, show_, "2");
    }

    public
    virtual void SetActiveGlow(bool bActive_)
    {
        RWUtils.SetActiveSafe(_glow, bActive_);
    }

    /// <summary>
    /// Moves the card and its tracked elements to the named layer, skipping elements tagged
    /// ShadowCaster. In the game scene the card leaves its camera layer list before the change and
    /// joins the matching list after it, so the list follows the new layer.
    /// </summary>
    public void SetLayer(string layer_)
    {
        if (_lastLayerAssigned == layer_)
        {
            return;
        }
        _lastLayerAssigned = layer_;

        if (SceneInfo.InGame)
        {
            RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
        }
        
        int newLayer = LayerMask.NameToLayer(layer_);
        gameObject.layer = newLayer;

        foreach (var element in _elements)
        {
            if (element != null)
            {
                if (element.tag == "ShadowCaster")
                {
                    continue;
                }

                // The glow element also gets _GlowAmount set to 1, and its layer changes only when
                // it has a MeshRenderer.
                if (element == this._glow)
                {
                    var glowRend = element.GetComponent<MeshRenderer>();

                    if (RWUtils.IsValid(glowRend, "737 glowRend null"))
                    {
                        glowRend.material.SetFloat("_GlowAmount", 1f);
                        element.layer = newLayer;
                    }                    
                }
                else
                {
                    element.layer = newLayer;
                }
            }
        }

        // Effects spawned under these containers are not in the element list, so each container is
        // passed to RWUtils.SetLayer separately.
        if (IsDeckBuilderChosenCard == false)
        {
            RWUtils.Do(mesh_power_effect, "921", x => RWUtils.SetLayer(x, layer_, true));
            RWUtils.Do(mesh_affiliation_effect, "922", x => RWUtils.SetLayer(x, layer_, true));
            RWUtils.Do(mesh_rarity_effect, "923", x => RWUtils.SetLayer(x, layer_, true));
        }

        if (SceneInfo.InGame)
        {
            RWUtils.AddToProperCameraLayerList(gameObject);
        }

        RefreshTextMeshProNameArc();
    }

    /// <summary>
    /// Adds the object and all its children, inactive ones included, skipping any already tracked.
    /// Each renderer's sorting order at this moment becomes its restore default.
    /// </summary>
    public void AddGameObjectToElemets(GameObject newObject)
    {
        var newObjectElements = newObject.GetComponentsInChildren<Transform>(true);

        foreach (Transform element in newObjectElements)
        {
            if (_elements.Contains(element.gameObject) == false)
            {
                _elements.Add(element.gameObject);

                var renderer = element.gameObject.GetComponent<Renderer>();

                if (renderer != null)
                {
                    _elementsRenderers[element.gameObject] = renderer;
                    _elementsRenderersDefaultSortingOrders[renderer] = renderer.sortingOrder;
                }
            }
        }
    }

    /// <summary>
    /// Gives both text fields their current text again and rebuilds the name arc. Scale,
    /// ScaleImmediately and DragStart call this around size changes.
    /// </summary>
    public void RefreshTextMeshComponents()
    {
        RWUtils.Do(textMesh_description, "1", x => x.text = x.text);
        RWUtils.Do(textMesh_power_points, "2", x => x.text = x.text);

        RefreshTextMeshProNameArc();
    }

    /// <summary>
    /// Applies a private copy of the table entry for the ID as this card's default params, logging
    /// an error when the ID is not found; an unknown ID leaves the card unchanged.
    /// </summary>
    public virtual void Initiate
    (
        int id_,

        UserObject.Owner player_ = UserObject.Owner.Player1,
        bool bResetMatchHistory_ = true,
        System.Action<IGameCard> onPostSetDropZone_ = null
    )
    {
        InitiateParams(Params.GetCopyByID(id_, true), true, false, bResetMatchHistory_);
    }

    /// <summary>
    /// A None back from the player's setting is mapped to Default.
    /// </summary>
    public void RefreshBackCardMesh()
    {
        CardBack.Type type = GetProperBackMesh();

        if (type == CardBack.Type.None)
        {
            type = CardBack.Type.Default;
        }

        SetCardBack(type);
    }

    /// <summary>
    /// In a game the card's owner decides the back; in every other scene the local player's choice
    /// is used.
    /// </summary>
    public CardBack.Type GetProperBackMesh()
    {
        if (SceneInfo.InGame)
        {
            return OwnerTools.GetGamePlayer(Player).currentCardBack;
        }
        
        return RWPlayer.Me.currentCardBack;
    }

    /// <summary>
    /// Stores the params as default when asked (Name and Artist read them), applies them, then
    /// builds the visuals for the resulting ID. Null params leave the card unchanged.
    /// </summary>
    public virtual void InitiateParams
    (
        Params params_,
        bool bSetAsDefault = true,
        bool bReset_ = false,
        bool bResetMatchHistory_ = false
    )
    {
        if (RWUtils.IsNull(params_, "1"))
        {
            return;
        }

        if (bSetAsDefault)
        {
            DefaultParams = params_;
        }

        SetParams(params_);
        InitiateAppearance(ID);
    }

    public void SetDescription(string description_)
    {
        RWUtils.RWSetTextMultilanguage(textMesh_description, description_, "847", null, true);
    }

    /// <summary>
    /// Rarity and race are set before SetAffiliation because its effect and mesh refresh read them.
    /// Each call builds a new Ability from the params.
    /// </summary>
    public void SetParams(Params params_)
    {
        if (RWUtils.IsNull(params_, "853"))
        {
            return;
        }

        PowerPoints = params_.powerPoints;

        MyAbility = new Ability(params_.abilityParams);

        MyRarity = params_.rarity;
        MyRace = params_.race;
        SetAffiliation(params_.affiliation);

        ID = params_.id;

        if (IsDeckBuilderChosenCard == false)
        {
            RWUtils.Do(_curvedText, "1071", x => x.BWorkOnEnabled = BHasCurvedName);
            RWUtils.Do(params_.abilityParams, "1072", x => SetDescription(x.description));
        }
		
        RefreshPowerPointsDisplay();
    }

    /// <summary>
    /// Records the requested glow state and applies it.
    /// </summary>
    public virtual void ShowGlow(bool bGlow_)
    {
        _bGlowIsOn = bGlow_;
        SetActiveGlow(bGlow_);
    }

    /// <summary>
    /// Loading the sprite waits until the avatar is first shown after InitiateAvatar flagged a
    /// change, and dummy cards never load one. Hiding only disables the renderer and keeps the
    /// current sprite.
    /// </summary>
    public void ShowAvatar(bool bShow_)
    {
        if (RWUtils.IsNull(_spriteRenderer_avatar, "1"))
        {
            return;
        }

        if (bShow_ && _bAvatarChanged && !IsDummy)
        {
            _spriteRenderer_avatar.sprite = GetProperAvatarSprite();

            _bAvatarChanged = false;
        }

        _spriteRenderer_avatar.enabled = bShow_;
    }

    /// <summary>
    /// Tutorial avatars are used only for heroes with ID above 1000 in tutorial mode, and campaign
    /// avatars only for heroes with ID above 2000 in a campaign; tutorial is checked first.
    /// Example: a hero with ID 1500 in a campaign gets the normal avatar.
    /// </summary>
    public Sprite GetProperAvatarSprite()
    {
        if (IsHero && TutorialManager.InTutorialMode && ID > 1000)
        {
            return TexturesStorageManager.GetAvatarTexture(ID, TexturesStorageManager.AvatarType.Tutorial, this.MyRace, this.IsSpell, this.IsHero);
        }
        else if (IsHero && CampaignManager.InCampaign && ID > 2000)
        {
            return TexturesStorageManager.GetAvatarTexture(ID, TexturesStorageManager.AvatarType.Campaign, this.MyRace, this.IsSpell, this.IsHero);
        }

        return TexturesStorageManager.GetAvatarTexture(ID, TexturesStorageManager.AvatarType.Normal, this.MyRace, this.IsSpell, this.IsHero);

    }

    public void RestoreDefaultSortingLayerAndOrder()
    {
        // The -2 passed below is RESTORE_DEFAULT, so each renderer goes back to its recorded order
        // while moving to sorting layer Default.
        SetLayer("UI");

        // NOTE: Showing on top of the loading screen
        this.SetSortingOrderAndLayer("Default", -2);

        this.Panel.depth = 3;
    }


    /// <summary>
    /// Acts on every tracked renderer. The layer name changes unless it is DONT_CHANGE, the order
    /// changes unless it is -1, and -2 restores each renderer's recorded default. Example: ("UI",
    /// 5) puts every renderer on UI at order 5, while (default, -2) only restores the orders.
    /// </summary>
    public void SetSortingOrderAndLayer(string layer_ = "DONT_CHANGE", int order_ = -1)
    {
        foreach (var kvPair in this._elementsRenderers)
        {
            if (RWUtils.IsNull(kvPair.Value, "927 iRenderer_"))
            {
                continue;
            }

            if (layer_ != "DONT_CHANGE")
            {
                kvPair.Value.sortingLayerName = layer_;
            }

            if (order_ != -1)
            {
                if (order_ == SetSortingOrderAndLayerConstants.RESTORE_DEFAULT)
                {
                    if (_elementsRenderersDefaultSortingOrders.ContainsKey(kvPair.Value))
                    {
                        kvPair.Value.sortingOrder = _elementsRenderersDefaultSortingOrders[kvPair.Value];
                    }
                    else
                    {
                        RWDebug.LogError("Card.SetSortingOrderAndLayer foreach(var iRenderer_ in _elementsRenderers.Values): _elementsRenderersDefaultSortingOrders.ContainsKey(iRenderer_) == false");
                    }
                }
                else
                {
                    kvPair.Value.sortingOrder = order_;
                }
            }
        }
    }

    /// <summary>
    /// Hides the power text by disabling its MeshRenderer, so the text object itself stays active.
    /// </summary>
    protected void ShowPowerPoints(bool show_)
    {
        if (_bCanOnlyBeHero)
        {
            return;
        }

        {
            var mr = RWUtils.GetComponentSafe<MeshRenderer>(textMesh_power_points, "1A");

            RWUtils.SetEnabled(mr, show_, "1B");
        }

        RWUtils.SetEnabled(_power_points_shadow, show_, "2");

        RWUtils.SetActiveWithLog(mesh_power_effect, show_, "3");
    }

    /// <summary>
    /// Positions depend on affiliation, and the name position also on whether the card is Mythical.
    /// The ribbon shadow uses fixed spell values for spells and rarity-based values for other
    /// cards.
    /// </summary>
    protected virtual void InitateTransforms()
    {
        RWUtils.SetLocalPosition(_spriteRenderer_avatar, Constants.GetAvatarPosition(MyAffiliation), "1");
        RWUtils.SetLocalPosition(textMesh_name, Constants.GetNamePosition(MyAffiliation, MyRarity == Rarity.Mythical), "2");
        RWUtils.SetLocalPosition(textMesh_description, Constants.GetDescriptionPosition(MyAffiliation), "3");

        Vector3 ribbonShadowPos_ = Vector3.zero;
        if (IsSpell)
        {
            ribbonShadowPos_ = Constants.spellRibbonShadowSpritePosition;
        }
        else
        {
            ribbonShadowPos_ = Constants.GetRibbonShadowPosition(MyRarity);
        }
        RWUtils.SetLocalPosition(_ribbonShadow, ribbonShadowPos_, "4");

        Vector3 ribbonShadowScale_ = Vector3.one;
        if (IsSpell)
        {
            ribbonShadowScale_ = Constants.spellRibbonShadowSpriteScale;
        }
        else
        {
            ribbonShadowScale_ = Constants.GetRibbonShadowScale(MyRarity);
        }
        RWUtils.SetScale(_ribbonShadow, ribbonShadowScale_, "4");
    }

    protected void InitiateTexts()
    {
        RWUtils.Do
        (
            textMesh_name,
            "1",

            x =>
            {
                RWUtils.RWSetTextMultilanguage(x, Name, "1137");
                x.fontSizeMax = Constants.NAME_MAX_FONT_SIZE;
                x.rectTransform.sizeDelta = Constants.GetNameDimensions(MyAffiliation);
            }
        );

        RWUtils.Do
        (
            textMesh_description,
            "1241",

            x =>
            {
                // The box dimensions are truncated to whole units before use.
                var dims = Constants.GetDescriptionDimensions(MyAffiliation);
                x.rectTransform.sizeDelta = new Vector2((int) dims.x, (int) dims.y);
            }
        );

        // Same condition as BHasCurvedName. Curve width and strength differ between units and
        // heroes.
        if (IsSpell == false &&
            MyRarity != Rarity.Mythical)
        {
            RWUtils.Do
            (
                _curvedText,
                "1242",

                x =>
                {
                    x.enabled = true;
                    x.Width = IsUnit ? Constants.NAME_CURVE_WIDTH_UNIT : Constants.NAME_CURVE_WIDTH_HERO;

                    x.VertexCurve = GlobalCardsProperties.GetNameCurve(MyAffiliation);
                    x.CurveScale = IsUnit ? Constants.NAME_CURVE_MULTIPLIER_UNIT : Constants.NAME_CURVE_MULTIPLIER_HERO;

                    RefreshTextMeshProNameArc();
                }
            );
        }
    }

    /// <summary>
    /// Empty here. It runs last in InitiateMeshesAndVisualEffects so a subclass can adjust
    /// materials after meshes and effects are in place.
    /// </summary>
    protected virtual void RefreshMeshesMaterials()
    {

    }

    /// <summary>
    /// The frame mesh is chosen by race, rarity and affiliation, and every call resets the frame to
    /// the normal card material.
    /// </summary>
    private void RefreshCardMesh()
    {
        if (RWUtils.IsNull(_cardMesh, "1"))
        {
            return;
        }

		Mesh mesh_ = StorageManager.GetCardMesh(MyRace, MyRarity, MyAffiliation, true);

        RWUtils.Do
        (
            _cardMesh.GetComponent<MeshFilter>(),
            "2",

            x =>
            {
                x.sharedMesh = mesh_;
            }
        );

        _cardMesh.sharedMaterial = StorageManager.GetCardMaterial();
    }

    /// <summary>
    /// Records the type even for cards without a back mesh, so MyCardBackType stays current.
    /// </summary>
    public void SetCardBack(CardBack.Type type_)
    {
        if (_lastBackMeshTypeAssigned == type_)
        {
            return;
        }
        _lastBackMeshTypeAssigned = type_;

        _myCardBackType = type_;

        if (RWUtils.IsNull(_backMesh, string.Empty))
        {
            // Not every card has back
            return;
        }

        SetAppearanceForBackMesh(type_, _backMesh);
    }

	/// <summary>
	/// Static, so any renderer, not only a card's own back, can be given the mesh and material for
	/// a back type.
	/// </summary>
	public static void SetAppearanceForBackMesh(CardBack.Type type_, MeshRenderer meshRenderer_)
	{
		RWUtils.Do
        (
            meshRenderer_,
            "1",

            x =>
            {
				RWUtils.Do
				(
                    x.GetComponent<MeshFilter>(),
                    "2",

                    y =>
                    {
                        y.sharedMesh = StorageManager.GetCardBackMesh(type_);
                    }
                );

                x.sharedMaterial = StorageManager.GetCardBackMaterial(type_);
            }
        );
	}

    public virtual void RefreshPowerPointsDisplay()
    {
        RWUtils.RWSetText(textMesh_power_points, PowerPoints);
    }

    /// <summary>
    /// Heroes lose the rarity effect; units get affiliation and power effects, and all other cards
    /// have those removed. While effects are hidden, SetProperCardEffect removes effects instead of
    /// adding them.
    /// </summary>
    protected void InitiateMeshesAndVisualEffects()
    {
        if (RWUtils.IsValid(_ribbonShadow, "1028 _ribbonShadow") == true)
        {
            if (IsSpell)
            {
                _ribbonShadow.sprite = StorageManager.GetSpellRibbonShadow();
            }
            else
            {
                _ribbonShadow.sprite = StorageManager.GetRibbonShadow(MyRarity);
            }
        }

        RefreshCardMesh();

        if (_bCanOnlyBeHero == false)
        {
            if (IsHero)
            {
                RemoveCardEffect(CardEffectInstance.Type.Rarity);
            }
            else
            {
                SetProperCardEffect(CardEffectInstance.Type.Rarity);
            }

            if (IsUnit)
            {
                SetProperCardEffect(CardEffectInstance.Type.Affiliation);
                SetProperCardEffect(CardEffectInstance.Type.PowerPoints);
            }
            else
            {
                RemoveCardEffect(CardEffectInstance.Type.Affiliation);
                RemoveCardEffect(CardEffectInstance.Type.PowerPoints);
            }
        }

        RefreshMeshesMaterials();
    }

    /// <summary>
    /// Deck builder chosen cards load their small avatar right away; every other card only flags
    /// the avatar so ShowAvatar loads it later.
    /// </summary>
    protected void InitiateAvatar(int id_)
    {
        if (TutorialManager.InTutorialMode && IsHero)
        {
            _bAvatarChanged = true;
        }
        else if (IsDeckBuilderChosenCard)
        {
            if (RWUtils.IsValid(_spriteRenderer_avatar, "1") == true)
            {
                _spriteRenderer_avatar.sprite = TexturesStorageManager.GetAvatarTexture(ID, TexturesStorageManager.AvatarType.Small, this.MyRace, this.IsSpell, this.IsHero);
            }
        }
        else
        {
            _bAvatarChanged = true;
        }
    }

    protected virtual void InitiateAppearance(int id_)
    {
        // Clearing the gray cache lets a following SetGrayedOut apply even with an unchanged
        // value, since the materials are reset below.
        _bLastSetGrayoutValue = null;
        InitiateAvatar(id_);

        if (IsDeckBuilderChosenCard)
        {
            return;
        }

        if (_bCanOnlyBeHero == false)
        {
            RWUtils.SetEnabled(_power_points_shadow, IsUnit, "1255");
            
            ShowPowerPoints(IsUnit);
            ShowSpellAvatarFrame(IsSpell);
            ShowRarity(!IsHero);
            ShowAffiliation(IsUnit);
        }
        
        InitiateMeshesAndVisualEffects();
        InitateTransforms();
        InitiateTexts();

        RefreshBackCardMesh();

        if (RWDebug.IsDebug)
        {
            SetGameObjectNameForEditor();
        }
    }

    /// <summary>
    /// Reads the field rather than DefaultParams so that no empty default is created just to read a
    /// name.
    /// </summary>
    public virtual void SetGameObjectNameForEditor()
    {
        if (_defaultParams == null)
        {
            return;
        }

        gameObject.name = Name;
    }

    /// <summary>
    /// Keeps the current effect of this type when race, rarity and affiliation all still match it;
    /// otherwise the effect goes back to the pool and a new one is attached.
    /// </summary>
    private void SetProperCardEffect(CardEffectInstance.Type type_)
    {
        if (_bShowCardEffects == false)
        {
            RemoveCardEffect(type_);

            return;
        }

        if (_myCardEffects.ContainsKey(type_))
        {
            var effect_ = _myCardEffects[type_];

            if (effect_.GetIsEquals(type_, MyRace, MyRarity, MyAffiliation))
            {
                return;
            }
            else
            {
                RemoveCardEffect(type_);
            }
        }

        AddCardEffect(type_);
    }

    /// <summary>
    /// Each effect type has its own container. A pooled effect with a matching value is reattached
    /// there; otherwise a prefab chosen by rarity, affiliation or race is spawned on the card's
    /// layer.
    /// </summary>
    private void AddCardEffect(CardEffectInstance.Type type_)
    {
        GameObject parent_ = null;

        switch (type_)
        {
            case CardEffectInstance.Type.Rarity: parent_ = mesh_rarity_effect; break;
            case CardEffectInstance.Type.Affiliation: parent_ = mesh_affiliation_effect; break;
            case CardEffectInstance.Type.PowerPoints: parent_ = mesh_power_effect; break;
        }

        if (RWUtils.IsNull(parent_, "1215 parent_"))
        {
            return;
        }

        CardEffectInstance effect_ = GetCardEffectInstanceFromPoolForCard(this, type_);

        if (effect_ == null)
        {
            GameObject prefab_ = null;

            switch (type_)
            {
                case CardEffectInstance.Type.Rarity: prefab_ = StorageManager.GetRarityEffect(MyRarity); break;
                case CardEffectInstance.Type.Affiliation: prefab_ = StorageManager.GetAffiliationEffect(MyAffiliation); break;
                case CardEffectInstance.Type.PowerPoints: prefab_ = StorageManager.GetPowerPointEffect(MyRace); break;
            }

            if (RWUtils.IsNull(prefab_, "1230 prefab_"))
            {
                return;
            }

            GameObject go_ = RWUtils.Spawn(prefab_, parent_.transform, layer_: RWUtils.GetLayer(this.gameObject));
            
            effect_ = new CardEffectInstance(type_, this, go_, prefab_);
        }
        else
        {
            effect_.Activate(parent_.transform);
        }

        _myCardEffects[type_] = effect_;
    }

    /// <summary>
    /// Returns the first pooled effect whose object still exists, whose type matches and whose
    /// recorded value for that type equals the card's, and takes it out of the pool; returns null
    /// when none match. Example: a pooled Rarity effect recorded as Rare serves any Rare card,
    /// whatever its race or affiliation.
    /// </summary>
    public static CardEffectInstance GetCardEffectInstanceFromPoolForCard(Card card_, CardEffectInstance.Type type_)
    {
        if (RWUtils.IsNull(_cardEffectsPool, "1190 _cardEffectsPool"))
        {
            return null;
        }

        if (_cardEffectsPool.Count == 0)
        {
            return null;
        }

        if (RWUtils.IsNull(card_, "1195 card_"))
        {
            return null;
        }

        CardEffectInstance effect_ = _cardEffectsPool.Find
        (
            delegate (CardEffectInstance lItem_)
            {
                if (lItem_.IsGameObjectStillExists && lItem_.type == type_) 
                {
                    switch (type_)
                    {
                        case CardEffectInstance.Type.Rarity: return card_.MyRarity == lItem_.rarity;
                        case CardEffectInstance.Type.Affiliation: return card_.MyAffiliation == lItem_.affiliation;
                        case CardEffectInstance.Type.PowerPoints: return card_.MyRace == lItem_.race;
                    }
                }

                return false;
            }
        );

        if (effect_ != null)
        {
            _cardEffectsPool.Remove(effect_);
        }
        return effect_;
    }

    /// <summary>
    /// Deactivates the effect, adds it to the shared pool unless it is already there, and removes
    /// it from this card.
    /// </summary>
    private void RemoveCardEffect(CardEffectInstance.Type type_)
    {
        if (RWUtils.IsNull(_myCardEffects, "1228 _myCardEffects"))
        {
            return;
        }

        if (!_myCardEffects.ContainsKey(type_))
        {
            return;
        }

        CardEffectInstance effect_ = _myCardEffects[type_];

        if (RWUtils.IsNull(effect_, "1235 effect_"))
        {
            return;
        }

        effect_.Deactivate();

        if (RWUtils.IsNull(_cardEffectsPool, "1239 _cardEffectsPool"))
        {
            return;
        }

        if (!_cardEffectsPool.Contains(effect_))
        {
            _cardEffectsPool.Add(effect_);
        }

        _myCardEffects.Remove(type_);
    }

    /// <summary>
    /// Stops any running scale tween and tweens to a uniform scale of size_ over duration_ (0.3 by
    /// default). Texts are refreshed before the tween and again when it finishes. Does nothing
    /// without MyTweenScale.
    /// </summary>
    public void Scale(float size_, float duration_ = 0.3f)
    {
        if (RWUtils.IsValid(MyTweenScale, "1230 MyTweenScale null") == false)
        {
            return;
        }

        RWUtils.Stop(MyTweenScale);

        RefreshTextMeshComponents();

        TweenScaleCustomPlay
        (
            Vector3.one * size_,
            duration_,
            () => this.RefreshTextMeshComponents(),
            null
        );
    }

    public void ScaleImmediately(float size_)
    {
        if (RWUtils.IsValid(MyTweenScale, "1244 MyTweenScale null") == false)
        {
            return;
        }

        RWUtils.Stop(MyTweenScale);

        transform.localScale = Vector3.one * size_;

        RefreshTextMeshComponents();
    }

    /// <summary>
    /// Texts are refreshed and the card starts tilting toward the mouse and keeping its height
    /// above the floor; DragEnd stops both and zeroes the rotation.
    /// </summary>
    public virtual void DragStart()
    {
        RefreshTextMeshComponents();

        RotateTowardMouse.Begin(transform);
        KeepDistanceFromFloor.Begin(transform);
    }

    public virtual void DragEnd()
    {
        RotateTowardMouse.Stop(transform);
        KeepDistanceFromFloor.Stop(transform);
        ZeroRotation(false);
    }

    /// <summary>
    /// Called when mouse is over card or not on card
    /// </summary>
    /// <param name="isOver">If set to <c>true</c> is over.</param>
    public virtual bool OnHover(bool isOver)
    {
        // On mobile, hover comes through OnPress instead, so pointer hover is ignored.
        if (RWUtils.IsMobile)
        {
            return false;
        }
        else
        {
            return Hover(isOver);
        }
    }

    public void ShowBackMesh(bool bShow_)
    {
        RWUtils.SetActiveSafe(_gameObject_back, bShow_);
    }

	/// <summary>
	/// Returns true only when the hover state actually changes. Hover is ignored while any card is
	/// dragged, and a single event is swallowed after BIgnoreNextOnHoverEvent is set.
	/// </summary>
	public virtual bool Hover(bool isOver)
	{
		if (CardDragDropBase.CurrentlyDragged != null)
		{
			return false;
		}

        if (BIgnoreNextOnHoverEvent)
        {
            BIgnoreNextOnHoverEvent = false;
            return false;
        }

        if (IsMouseHoveringOnMe == isOver)
        {
            return false;
        }

        IsMouseHoveringOnMe = isOver;

        return true;
	}

    public bool IsGameCard
    {
        get
        {
            return this.GetType() == typeof(GameCard);
        }
    }

    public bool IsDeckBuilderCard
    {
        get
        {
            return this.GetType() == typeof(DeckBuilderCard);
        }
    }

    /// <summary>
    /// True for CardInDeck and CardToTransmute, which skip most of the appearance setup.
    /// </summary>
    public bool IsDeckBuilderChosenCard
    {
        get
        {
            return this.GetType() == typeof(CardInDeck) || this.GetType() == typeof(CardToTransmute);
        }
    }

    public bool IsCardInDeck
    {
        get
        {
            return this.GetType() == typeof(CardInDeck);
        }
    }

    public bool IsCardToTransmute
    {
        get
        {
            return this.GetType() == typeof(CardToTransmute);
        }
    }

    public bool IsEarnedCard
    {
        get
        {
            return this.GetType() == typeof(EarnedCard);
        }
    }

    public void ShowCardShadowSprite(bool bCast_)
    {
        RWUtils.SetActiveSafe(_shadowCaster, bCast_);
    }

	/// <summary>
	/// Anything that is not Hero or Spell counts as a unit here, None affiliation included, unlike
	/// Params.IsUnit.
	/// </summary>
	public bool IsUnit
    {
        get
        {
            return !IsHero && !IsSpell;
        }
    }

    public bool IsHero
    {
        get
        {
            return MyAffiliation == Affiliation.Hero;
        }
    }

    public bool IsSpell
    {
        get
        {
            return MyAffiliation == Affiliation.Spell;
        }
    }


    public int ID
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    /// <summary>
    /// Read from DefaultParams, not from the params last passed to SetParams.
    /// </summary>
    public string Name
    {
        get
        {
            return DefaultParams.name;
        }
    }

	public string Artist
	{
		get
		{
			return DefaultParams.artist;
		}
	}

    public static Dictionary<int, Params> CardsParamsCollection
    {
        get
        {
            return _cardsParamsCollection;
        }
    }

    public virtual Ability MyAbility
    {
        get
        {
            return _ability;
        }
        set
        {
            if (_ability == value)
            {
                return;
            }

            _ability = value;
        }
    }

    public Rarity MyRarity
    {
        get
        {
            return _rarity;
        }
        set
        {
            _rarity = value;
        }
    }

    /// <summary>
    /// The only way to change affiliation. An unchanged value does nothing; for units outside the
    /// deck builder the affiliation effect and frame mesh are refreshed at once.
    /// </summary>
    public void SetAffiliation(Affiliation affiliation_)
    {
        if (MyAffiliation == affiliation_)
        {
            return;
        }

        _affiliation = affiliation_;

        if (IsUnit && !this.IsDeckBuilderChosenCard)
        {
            SetProperCardEffect(CardEffectInstance.Type.Affiliation);
            RefreshCardMesh();
        }
    }

    public Affiliation MyAffiliation
    {
        get
        {
            return _affiliation;
        }
    }

    /// <summary>
    /// Editor menu helper that fills the serialized fields by finding children under Content whose
    /// names contain the given text.
    /// </summary>
    [ContextMenu("Get All GameObjects")]
    void Editor_GetAllGameObjects()
    {
        _content = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(gameObject, "Content"));

        textMesh_description = RWUtils.GetComponentSafe<TMPro.TextMeshPro> (RWUtils.Editor_GetChildThatContainsStringInName(_content, "TextMesh Description"));
        textMesh_power_points = RWUtils.GetComponentSafe<TMPro.TextMeshPro> (RWUtils.Editor_GetChildThatContainsStringInName(_content, "TextMesh PowerPoints"));
        textMesh_name = RWUtils.GetComponentSafe<TMPro.TextMeshPro>(RWUtils.Editor_GetChildThatContainsStringInName(_content, "TextMesh Name"));
        _spriteRenderer_avatar = RWUtils.GetComponentSafe<SpriteRenderer> (RWUtils.Editor_GetChildThatContainsStringInName(_content, "SpriteRenderer avatar"));

        mesh_power_effect = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Mesh Power Effect"));
        mesh_affiliation_effect = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Mesh Affiliation Effect"));
        mesh_rarity_effect = RWUtils.GetGameObjectSafe(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Mesh Rarity Effect"));

        _cardMesh = RWUtils.GetComponentSafe<MeshRenderer> (RWUtils.Editor_GetChildThatContainsStringInName(_content, "Mesh_Frame"));

        _ribbonShadow = RWUtils.GetComponentSafe<SpriteRenderer>(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Sprite_Card_Ribbon_Shadow"));
        _power_points_shadow = RWUtils.GetComponentSafe<SpriteRenderer>(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Sprite_PowerValue_Shadow"));
        _affiliation_slot_shadow = RWUtils.GetComponentSafe<SpriteRenderer>(RWUtils.Editor_GetChildThatContainsStringInName(_content, "Sprite_Affiliation_Slot_Shadow"));
    }

#region params

	/// <summary>
	/// Plain data for one card. Entries in CardsParamsCollection are shared, and GetCopy gives a
	/// card its own copy, ability params included.
	/// </summary>
	public class Params
	{
		public const int UNCRAFTABLE = -1;
		public const int CAN_BE_FULLY_SALVAGED = 0;

		public int id;
		public Race race;
		public string name;
		public Affiliation affiliation;
		public Rarity rarity;
		public int amount;
		public Ability.Params abilityParams;
		public int powerPoints;
		public int craftable;
		public int crafting_sell_price;
		public int crafting_buy_price;
		public string artist;

		public Params() {}

		/// <summary>
		/// Shallow: abilityParams stays the same object as the source's until GetCopy replaces it.
		/// A null source leaves every field at its default.
		/// </summary>
		public Params(Params params_)
		{
			if (RWUtils.IsNull(params_, "1564 params_"))
			{
				return;
			}

			id = params_.id;
			race = params_.race;
			name = params_.name;
			affiliation = params_.affiliation;
			rarity = params_.rarity;
			amount = params_.amount;
			abilityParams = params_.abilityParams;
			powerPoints = params_.powerPoints;
			craftable = params_.craftable;
			crafting_sell_price = params_.crafting_sell_price;
			crafting_buy_price = params_.crafting_buy_price;
			artist = params_.artist;
		}

		public Params
				(
					int id_,
					Race race_,
					string name_,
					Affiliation affiliation_,
					Rarity rarity_,
					int amount_,
					Ability.Params abilityParams_,
					int powerPoints_ = 0,
					int craftable_ = 0,
					int crafting_sell_price_ = 0,
					int crafting_buy_price_ = 0,
					string artist_ = ""
				)
		{
			id = id_;

			race = race_;
			name = name_;
			affiliation = affiliation_;
			rarity = rarity_;
			amount = amount_;
			abilityParams = abilityParams_;
			powerPoints = powerPoints_;
			craftable = craftable_;
			crafting_sell_price = crafting_sell_price_;
			crafting_buy_price = crafting_buy_price_;
			artist = artist_;
		}

		/// <summary>
		/// Only Strength, Agility and Intelligence count as units here.
		/// </summary>
		public bool IsUnit
		{
			get
			{
				return affiliation == Affiliation.Strength || affiliation == Affiliation.Agility || affiliation == Affiliation.Intelligence;
			}
		}

		public bool IsSpell
		{
			get
			{
				return affiliation == Affiliation.Spell;
			}
		}

		public bool IsHero
		{
			get
			{
				return affiliation == Affiliation.Hero;
			}
		}

		public bool HasAbility
		{
			get
			{
                if (abilityParams == null)
                {
                    return false;
                }

				return abilityParams.HasAbility;
			}
		}

		/// <summary>
		/// Returns the shared table entry itself, found by scanning for a matching id, so changes
		/// to it affect every later lookup and copy.
		/// </summary>
		public static Params GetReferenceByID(int id_)
		{
			return RWUtils.Find
				(
					Card.CardsParamsCollection,
					delegate(Params dParams_)
					{
						return dParams_.id == id_;
					}
				);
		}

		/// <summary>
		/// Copies the name and ability texts from the shared entry into this copy after a language
		/// change. Other fields, such as power points, are left as they are.
		/// </summary>
		public void SyncTextsWithGlobalParamsCollection()
		{
			Params reference = GetReferenceByID(id);

			if (RWUtils.IsValid(reference, "1738 id: " + id))
			{
				name = reference.name;

                if (RWUtils.IsValid(abilityParams, "1741 id: " + id) && 
					RWUtils.IsValid(reference.abilityParams, "1743 id: " + id))
                {
					abilityParams.description = reference.abilityParams.description;
                    abilityParams.abilityHistoryTicket = reference.abilityParams.abilityHistoryTicket;
                    abilityParams.battleFormationDescriptions = reference.abilityParams.battleFormationDescriptions;
                }
			}
		}

		/// <summary>
		/// Returns a copy with its own ability params, or null when no entry has the ID; an error
		/// is logged only when asked.
		/// </summary>
		public static Params GetCopyByID(int id_, bool bLogIfNotFound_= false)
		{
			Params param = RWUtils.Find
			(
				Card.CardsParamsCollection,
				delegate(Params dParams_)
				{
					return dParams_.id == id_;
				}
			);

			if (param != null)
			{
				return param.GetCopy();
			}

            if (bLogIfNotFound_)
            {
                RWDebug.LogError("1714 Card.Params not found for ID " + id_);
            }

			return null;
		}

		/// <summary>
		/// The copy constructor shares abilityParams, so it is replaced here by its own copy; a
		/// copy without ability params is returned as it is.
		/// </summary>
		public Params GetCopy()
		{
			Params newParams = new Params(this);

			if (RWUtils.IsNull(newParams, "1"))
			{
				return null;
			}

			if (RWUtils.IsNull(newParams.abilityParams, "1"))
			{
				return newParams;
			}

			newParams.abilityParams = newParams.abilityParams.GetCopy();

			return newParams;
		}

		/// <summary>
		/// Applies the unit filter and the optional condition first, then keeps only the given
		/// rarity.
		/// </summary>
		public static List<Params> GetUnitsWithRarity(Rarity rarity_, System.Predicate<Params> extraCondition_ = null)
		{
			List<Params> allunits = GetUnits(extraCondition_);

			return allunits.FindAll
			(
				delegate(Params dParams_)
				{
					return dParams_.rarity == rarity_;
				}
			);
		}

		/// <summary>
		/// Exclusion checks the ability params' id, which ExtractCardsParams sets equal to the card
		/// ID. Results follow the dictionary's enumeration order.
		/// </summary>
		public static List<Params> GetUnits(System.Predicate<Params> extraCondition_ = null)
		{
			List<Params> unitsWithCondition_ = new List<Params>();

			foreach (var iParams in Card.CardsParamsCollection.Values )
			{
				if (iParams.IsUnit && !Constants.ExcludedIDs.Contains(iParams.abilityParams.id))
				{
					//If we need filtering by race or rarity etc we should add the condition in the extraCondition
					if (extraCondition_ == null || extraCondition_(iParams))
					{
						unitsWithCondition_.Add(iParams);
					}
				}
			}

			return unitsWithCondition_;
		}

		/// <summary>
		/// Spells of the given race, minus excluded IDs.
		/// </summary>
		public static List<Params> GetSpellsOfRace(Race race_)
		{
			List<Params> Spells = new List<Params>();

			foreach (var iParams in Card.CardsParamsCollection.Values)
			{
				if (iParams.race == race_ && iParams.affiliation == Affiliation.Spell && !Constants.ExcludedIDs.Contains(iParams.abilityParams.id))
				{
					Spells.Add(iParams);
				}
			}

			return Spells;
		}

        /// <summary>
        /// Fields are separated by " | " for a single-line game story entry and by newlines
        /// otherwise.
        /// </summary>
        public string GetPrint(bool bForGameStory_ = false)
        {
            string dashN = bForGameStory_ ? " | " : "\n";

            var sb = new System.Text.StringBuilder();

            sb.Append(dashN + "ID: " + id);
            sb.Append(dashN + "Name: " + name);
            sb.Append(dashN + "Affiliation: " + affiliation);
            sb.Append("\nAbility ID :" + (abilityParams == null ? "None" : abilityParams.id + ""));

            return sb.ToString();
        }
    }
#endregion
}
