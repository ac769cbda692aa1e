/*
 * Captures a whole card game's state as plain data objects and converts them to and from JSON
 * arrays in which each value is found by its position, not by a name. GameManagerImage holds the
 * top-level state: turn and round counters, the cards keyed by int, the two player boards, ability
 * bookkeeping, drop zones, battlefield sections, match history and pending moves. Its GetJson and
 * SetFromJson delegate nested values to the other image classes, each of which has its own
 * matching GetJson/SetFromJson pair. Every pair depends on the writer and the reader using the
 * same order of positions, so adding, removing or reordering a value on one side without the other
 * shifts every later index. Match history is only written or read when
 * OpponentAI.InSimulatingModeOrOtherThread is false.
 */
using System.Collections.Generic;

namespace ZalteNia
{
    /// <summary>
    /// Top-level snapshot of a game; GetJson wraps a 38-entry array (indices 0 to 37) under the
    /// "gameImage" field and SetFromJson reads the same indices back.
    /// </summary>
    public class GameManagerImage
    {
        /// <summary>
        /// Card images keyed by int, written at position 0 and rebuilt at position 0 through
        /// RWJsonUtil.ToGameCardImages.
        /// </summary>
        public Dictionary<int, GameCardImage> AllCardsInGame = new Dictionary<int, GameCardImage>();

        /// <summary>
        /// Counter stored at position 7 of the game array, next to the game-card counter at
        /// position 6.
        /// </summary>
        public int AvailableAppliedAbilityUniqueID = 0;
        public int CurrentTurn = 0;
        public int CurrentRound = 0;
        /// <summary>
        /// Enum values such as this are written as their int cast and cast back to UserObject.Owner
        /// on read, so the numeric values of the enum members are part of the stored format.
        /// </summary>
        public UserObject.Owner LastPlayerPassed = UserObject.Owner.None;
        /// <summary>
        /// Neither points array has an initializer, so both stay null until SetFromJson assigns
        /// them from positions 2 and 3.
        /// </summary>
        public int[] Player1RoundsPoints { get; set; }
        public int[] Player2RoundsPoints { get; set; }
        /// <summary>
        /// Both boards start null; GetJson calls GetJson on them directly, so they must be assigned
        /// before serializing, while SetFromJson creates fresh boards itself.
        /// </summary>
        public UserBoardImage Player1board = null;
        public UserBoardImage Player2board = null;

        public List<int> CurrentTurnClickedCardsUniqueIDs = new List<int>();
        public List<int> OptionCardsUniqueIDs = new List<int>(); 
        public List<int> CardsPoolUniqueIDs = new List<int>();
        public UserObject.Owner MyPlayer;
        public int GeneralUniqueIDAvailable = 0;

        /// <summary>
        /// Three separate counters with different starting values (1, 1000000 and 2000000); they
        /// are written at positions 6, 36 and 37 so a restored game resumes from the saved values
        /// rather than these defaults.
        /// </summary>
        public int AvailableGameCardUniqueID = 1;
        public int AvailableOptionCardUniqueID = 1000000;
        public int AvailableDummyCardUniqueID = 2000000;

        public bool BCurrentPlayerAlreadyMadeAMove { get; set; }
        public bool BGameHasEnded { get; set; }
        public bool BGameHasBegan { get; set; }
        public bool IsFirst = true;
        public UserObject.Owner CoinTossingWinner = UserObject.Owner.None;
        public UserObject.Owner CurrentPlayerTurn = UserObject.Owner.None;
        public UserObject.Owner PreviousPlayerTurn = UserObject.Owner.None;

        public List<int> MiddleGridCardsUniqueIDs = new List<int>();

        /// <summary>
        /// Ability lists and registered objects, written in this order at positions 18 to 21 and
        /// converted back by type-specific RWJsonUtil readers.
        /// </summary>
        public List<GameManager.ClickAbilitiesParams> PendingClickingAbilities = new List<GameManager.ClickAbilitiesParams>();
        public List<AppliedAbility> AppliedAbilities = new List<AppliedAbility>();
        public List<GlobalAbilityRegisteredObject> GlobalRegisteredObjects = new List<GlobalAbilityRegisteredObject>();
        public List<RoundAbilityRegisteredObject> RoundRegisteredObjects = new List<RoundAbilityRegisteredObject>();
        /// <summary>
        /// Dictionaries keyed by int; drop zones go to position 22 and battlefield sections to
        /// position 23.
        /// </summary>
        public Dictionary<int, DropZoneImage> DropZones = new Dictionary<int, DropZoneImage>();
        public Dictionary<int, BattleFieldSectionImage> BattleFieldSections = new Dictionary<int, BattleFieldSectionImage>();

        public int ModifiedByBattleFormaitonOption = 0;

        public List<MatchHistoryPieceImage> MatchHistoryPieces = new List<MatchHistoryPieceImage>();

        public RedrawCardsCarouselImage MyRedrawCardsCarouselImage = new RedrawCardsCarouselImage();

        /// <summary>
        /// Per-owner flags, written at position 31 and rebuilt with RWJsonUtil.ToReadyPlayers.
        /// </summary>
        public Dictionary<UserObject.Owner, bool> ReadyPlayers = new Dictionary<UserObject.Owner, bool>();

        /// <summary>
        /// The four move lists occupy positions 32 to 35 in this order: player, opponent, finished
        /// player, finished opponent.
        /// </summary>
        public List<int> MovesFromPlayer = new List<int>();
        public List<int> MovesFromOpponent = new List<int>();
        public List<int> FinishedMovesFromPlayer = new List<int>();
        public List<int> FinishedMovesFromOpponent = new List<int>();

        /// <summary>
        /// Builds a JSON array by appending values in a fixed order, then returns an outer object
        /// whose only field, "gameImage", holds that array; the index comments in SetFromJson
        /// mirror this sequence.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject jsonGame = new JSONObject();

            // Position 0.
            jsonGame.Add(RWJsonUtil.ToJson(AllCardsInGame));

            jsonGame.Add((int)LastPlayerPassed);

            jsonGame.Add(RWJsonUtil.ToJson(Player1RoundsPoints));
            jsonGame.Add(RWJsonUtil.ToJson(Player2RoundsPoints));

            jsonGame.Add(RWJsonUtil.ToJson(OptionCardsUniqueIDs));
            jsonGame.Add(RWJsonUtil.ToJson(CardsPoolUniqueIDs));

            jsonGame.Add(AvailableGameCardUniqueID);

            jsonGame.Add(AvailableAppliedAbilityUniqueID);

            // Most flags are stored as ints via RWUtils.ToInt and read back with
            // RWJsonUtil.ToBool.
            jsonGame.Add(RWUtils.ToInt(BCurrentPlayerAlreadyMadeAMove));

            jsonGame.Add(RWUtils.ToInt(BGameHasEnded));
            jsonGame.Add(CurrentTurn);
            jsonGame.Add(RWUtils.ToInt(BGameHasBegan));
            jsonGame.Add(CurrentRound);
            // Position 13; IsFirst is added as a raw bool rather than through RWUtils.ToInt, and
            // is read back with RWJsonUtil.ToBool like the int-encoded flags.
            jsonGame.Add(IsFirst);
            jsonGame.Add((int)CoinTossingWinner);
            jsonGame.Add((int)CurrentPlayerTurn);
            jsonGame.Add((int)PreviousPlayerTurn);

            jsonGame.Add(RWJsonUtil.ToJson(MiddleGridCardsUniqueIDs));

            jsonGame.Add(RWJsonUtil.ToJson(PendingClickingAbilities));
            jsonGame.Add(RWJsonUtil.ToJson(AppliedAbilities));
            jsonGame.Add(RWJsonUtil.ToJson(GlobalRegisteredObjects));
            jsonGame.Add(RWJsonUtil.ToJson(RoundRegisteredObjects));
            jsonGame.Add(RWJsonUtil.ToJson(DropZones));
            jsonGame.Add(RWJsonUtil.ToJson(BattleFieldSections));
            // Positions 24 and 25 hold each board's own 16-entry array from
            // UserBoardImage.GetJson.
            jsonGame.Add(Player1board.GetJson());
            jsonGame.Add(Player2board.GetJson());
            jsonGame.Add(RWJsonUtil.ToJson(CurrentTurnClickedCardsUniqueIDs));
            jsonGame.Add((int)MyPlayer);
            jsonGame.Add(GeneralUniqueIDAvailable);

            // When the flag is set, match history is replaced by a placeholder instead of being
            // serialized.
            if (!OpponentAI.InSimulatingModeOrOtherThread)
            {
                jsonGame.Add(RWJsonUtil.ToJson(MatchHistoryPieces));
            }
            else
            {
                // The null entry keeps position 29 occupied so the carousel, ready players, move
                // lists and counters keep their indices 30 to 37.
                jsonGame.Add((JSONObject)null);
            }

            jsonGame.Add(MyRedrawCardsCarouselImage.GetJson());

            jsonGame.Add(RWJsonUtil.ToJson(ReadyPlayers));

            jsonGame.Add(RWJsonUtil.ToJson(MovesFromPlayer));
            jsonGame.Add(RWJsonUtil.ToJson(MovesFromOpponent));
            jsonGame.Add(RWJsonUtil.ToJson(FinishedMovesFromPlayer));
            jsonGame.Add(RWJsonUtil.ToJson(FinishedMovesFromOpponent));

            // Positions 36 and 37 are the last two entries of the array.
            jsonGame.Add(AvailableOptionCardUniqueID);
            jsonGame.Add(AvailableDummyCardUniqueID);
            
            // The array is wrapped in an object so SetFromJson can locate it by the "gameImage"
            // key.
            JSONObject json = new JSONObject();
            json.AddField("gameImage", jsonGame);

            return json;
        }

        /// <summary>
        /// Restores state from JSON produced by GetJson, reading each value by the same index it
        /// was written at; every collection is replaced with a new instance, so references to the
        /// previous lists or dictionaries held elsewhere no longer reflect this object.
        /// </summary>
        public void SetFromJson(JSONObject json_)
        {
            // If RWUtils.IsNull reports the input or the inner "gameImage" value as null, the
            // method returns and leaves all current fields unchanged.
            if (RWUtils.IsNull(json_, "1")) return;
            // From here on json_ refers to the inner positional array, not the wrapper object.
            json_ = json_["gameImage"];
            if (RWUtils.IsNull(json_, "2")) return;

            // Index 0 to 37 below must stay in step with the Add order in GetJson; for example,
            // index 27 is MyPlayer because it is the 28th value added.
            AllCardsInGame = RWJsonUtil.ToGameCardImages(RWUtils.Get(json_, 0));

            LastPlayerPassed = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 1));

            Player1RoundsPoints = RWJsonUtil.ToIntsArray(RWUtils.Get(json_, 2));
            Player2RoundsPoints = RWJsonUtil.ToIntsArray(RWUtils.Get(json_, 3));

            OptionCardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 4));
            CardsPoolUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 5));

            AvailableGameCardUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 6));

            AvailableAppliedAbilityUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 7));

            BCurrentPlayerAlreadyMadeAMove = RWJsonUtil.ToBool(RWUtils.Get(json_, 8));

            BGameHasEnded = RWJsonUtil.ToBool(RWUtils.Get(json_, 9));
            CurrentTurn = RWJsonUtil.ToInt(RWUtils.Get(json_, 10));
            BGameHasBegan = RWJsonUtil.ToBool(RWUtils.Get(json_, 11));
            CurrentRound = RWJsonUtil.ToInt(RWUtils.Get(json_, 12));
            IsFirst = RWJsonUtil.ToBool(RWUtils.Get(json_, 13));
            CoinTossingWinner = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 14));
            CurrentPlayerTurn = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 15));
            PreviousPlayerTurn = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 16));

            MiddleGridCardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 17));

            PendingClickingAbilities = RWJsonUtil.ToClickAbilitiesParamsList(RWUtils.Get(json_, 18));
            AppliedAbilities = RWJsonUtil.ToAppliedAbilityList(RWUtils.Get(json_,19));
            GlobalRegisteredObjects = RWJsonUtil.ToAbilityGlobalRegisteredDelegateObjectList(RWUtils.Get(json_, 20));
            RoundRegisteredObjects = RWJsonUtil.ToAbilityRoundRegisteredDelegateObjectList(RWUtils.Get(json_, 21));
            DropZones = RWJsonUtil.ToDropZonesImages(RWUtils.Get(json_,22));
            BattleFieldSections = RWJsonUtil.ToBattleFieldSectionImages(RWUtils.Get(json_, 23));
            // Fresh board objects are created before filling them, so earlier board instances are
            // discarded rather than updated.
            Player1board = new UserBoardImage();
            Player2board = new UserBoardImage();
            Player1board.SetFromJson(RWUtils.Get(json_,24));
            Player2board.SetFromJson(RWUtils.Get(json_,25));
            CurrentTurnClickedCardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_,26));
            MyPlayer = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_,27));
            GeneralUniqueIDAvailable = RWJsonUtil.ToInt(RWUtils.Get(json_, 28));

            // With the flag set, position 29 is skipped and MatchHistoryPieces keeps whatever it
            // held before the call.
            if (!OpponentAI.InSimulatingModeOrOtherThread)
            {
                MatchHistoryPieces = RWJsonUtil.ToMatchHistoryPiecesImages(RWUtils.Get(json_,29));
            }

            // A new carousel replaces the old one and is filled from position 30.
            MyRedrawCardsCarouselImage = new RedrawCardsCarouselImage();
            MyRedrawCardsCarouselImage.SetFromJson(RWUtils.Get(json_, 30));

            ReadyPlayers = RWJsonUtil.ToReadyPlayers(RWUtils.Get(json_,31));

            MovesFromPlayer = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 32));
            MovesFromOpponent = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 33));
            FinishedMovesFromPlayer = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 34));
            FinishedMovesFromOpponent = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 35));

            // Indices 36 and 37 restore the option-card and dummy-card counters.
            AvailableOptionCardUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 36));

            AvailableDummyCardUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 37));
        }
    }

    /// <summary>
    /// Card-redraw state, stored as a five-entry array: redraw flag, counter, focused card, card
    /// list, replaced-card list.
    /// </summary>
    public class RedrawCardsCarouselImage
    {
        public bool IsRedrawingCards;
        public int RedrawsCounter = 0;
        public int FocusedCard;
        public List<int> Cards = new List<int>();
        public List<int> ReplacedCards = new List<int>(); 

        /// <summary>
        /// Reads positions 0 to 4 in the same order GetJson writes them; the flag at position 0 was
        /// stored as an int.
        /// </summary>
        public void SetFromJson(JSONObject json_)
        {
            IsRedrawingCards = RWJsonUtil.ToBool(RWUtils.Get(json_, 0));
            RedrawsCounter = RWJsonUtil.ToInt(RWUtils.Get(json_, 1));
            FocusedCard = RWJsonUtil.ToInt(RWUtils.Get(json_, 2));
            Cards = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 3));
            ReplacedCards = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 4));
        }

        /// <summary>
        /// Produces the bare five-entry array without a wrapper; GameManagerImage places it at
        /// position 30 of its own array.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject json = new JSONObject();

            json.Add(RWUtils.ToInt(IsRedrawingCards));
            json.Add(RedrawsCounter);
            json.Add(FocusedCard);
            json.Add(RWJsonUtil.ToJson(Cards));
            json.Add(RWJsonUtil.ToJson(ReplacedCards));

            return json;
        }

    }

    /// <summary>
    /// Base for the images that belong to a player; the Player field is written first by each
    /// derived class's GetJson.
    /// </summary>
    public class UserObjectImage
    {
        public UserObject.Owner Player;

        /// <summary>
        /// Leaves Player at its enum default; derived SetFromJson methods assign it from position
        /// 0.
        /// </summary>
        public UserObjectImage()
        {
            
        }
        
        public UserObjectImage(UserObject.Owner player_)
        {
            Player = player_;
        }
    }

    /// <summary>
    /// One match-history entry, serialized as a six-entry array; its influences are nested arrays
    /// produced by InfluenceImage.GetJson.
    /// </summary>
    public class MatchHistoryPieceImage
    {
        public int ByCardUniqueID;
        public Card.Params CardParamsWhenInfluencing;
        public List<InfluenceImage> Influences = new List<InfluenceImage>();

        public bool IsMine;
        public int MatchHistoryLinkID;

        public int BattleFormationOption;

        public MatchHistoryPieceImage()
        {

        }

        /// <summary>
        /// Order: card unique ID, card params, IsMine as int, influences, link ID, battle formation
        /// option; IsMine sits at position 2, before the influences.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject jsonPiece = new JSONObject();
            jsonPiece.Add(ByCardUniqueID);
            jsonPiece.Add(RWJsonUtil.ToJson(CardParamsWhenInfluencing));
            jsonPiece.Add(RWUtils.ToInt(IsMine));
            jsonPiece.Add(RWJsonUtil.ToJson(Influences));
            jsonPiece.Add(MatchHistoryLinkID);
            jsonPiece.Add(BattleFormationOption);

            return jsonPiece;
        }

        /// <summary>
        /// The i++ counter makes the order of these statements define the index each value is read
        /// from, so they must follow the Add order in GetJson exactly.
        /// </summary>
        public void SetFromJson(JSONObject json_)
        {
            int i = 0;
            ByCardUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            CardParamsWhenInfluencing = RWJsonUtil.ToCardParams(RWUtils.Get(json_,i++));
            IsMine = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            Influences = RWJsonUtil.ToMatchHistoryPieceInfluenceImagesList(RWUtils.Get(json_, i++));
            MatchHistoryLinkID = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BattleFormationOption = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
        }

        /// <summary>
        /// Pairs a change ID with an applied-ability ID, stored as a two-entry array in that order.
        /// </summary>
        public class InfluenceImage
        {
            public int ChangeUniqueID;
            public int AppliedAbilityUniqueID;

            public InfluenceImage()
            {
                
            }

            public void SetFromJson(JSONObject json_)
            {
                ChangeUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 0));
                AppliedAbilityUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, 1));
            }

            public JSONObject GetJson()
            {
                JSONObject json = new JSONObject();

                json.Add(ChangeUniqueID);
                json.Add(AppliedAbilityUniqueID);
                return json;
            }
        }
    }

    /// <summary>
    /// Per-card snapshot with 35 serialized values; some declared fields, such as IsSuperImmuned
    /// and the turn extra params, have no position in the array.
    /// </summary>
    public class GameCardImage : UserObjectImage
    {
        public int UniqueID;

        public Card.Params CurrentParams;
        public Card.Params DefaultParams;
        public Card.Params ParamsForGrantedAbilityPresentorCardForEnlargedCard { get; set; }

        public Ability MyAbiltity;

        public bool BDontPlayTalkingSoundOnNextPlacingOnBattleField { get; set; }

        public bool IsAvailableOptionCard;
        public int MatchHistoryLinkID;
        public bool BChangedParamsWhileOnBattleField;
        /// <summary>
        /// Non-zero defaults (-3 here, -1 for DiedInRound, PlayedInTurn and
        /// ModifiedByBattleFormaitonOption) apply to a newly constructed image; SetFromJson
        /// overwrites them with stored values.
        /// </summary>
        public int BattleFormationOptionNumber = -3;
        public bool IsSummoned;
        public bool BShowToBothPlayersInMatchHistory;
        public bool BAboutToChangeDropZone { get; set; }
        public int CurrentDropZoneID { get; set; }
        public int LastDropZoneID { get; set; }

        public List<int> ExtraHistoryTicketsByCardsUniqueIDs = new List<int>();
        public bool BPlayAbilityAutomatically { get; set; } // its default is false
        public int CreatedByCardUniqueID { get; set; }

        public int LastPowerPointsValue { get; set; }

        /// <summary>
        /// Enum-keyed extras, written at position 23 and rebuilt with a reader specific to
        /// GameCard.ExtraParamsType keys.
        /// </summary>
        public Dictionary<GameCard.ExtraParamsType, int> ExtraParams = new Dictionary<GameCard.ExtraParamsType, int>();
        public bool BInsideCarousel { get; set; }
        public bool BPreventInteraction { get; set; }
        public bool BExcludeFromBeenAutoclicked { get; set; }
        public bool IsImmuned { get; set; }
        public bool IsSuperImmuned { get; set; }

        public float ChangeGlow { get; set; }

        public int DiedInRound = -1;
        public int PlayedInTurn = -1;
        public List<int> ActiveAbilitiesAppliedOnMeUniqueIDs = new List<int>();
        public List<int> PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = new List<int>();
        public List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>();
        public Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();
        public Dictionary<GameCard.TurnExtraParamsType, int> TurnExtraParams = new Dictionary<GameCard.TurnExtraParamsType, int>();
        public Dictionary<GameCard.TurnExtraParamsListType, List<int>> TurnExtraParamsList = new Dictionary<GameCard.TurnExtraParamsListType, List<int>>();
        public List<GameCard.ExtraParamsObject> ExtraParamsObjects = new List<GameCard.ExtraParamsObject>();
        public List<GameCard.ExtraParamsObject> PermanentExtraParamsObjects = new List<GameCard.ExtraParamsObject>();
        public int ModifiedByBattleFormaitonOption = -1;
        public bool BDontPlayAnySpecialEffectOnNextPlaceOnBattleField;
        public bool BDrawnFromDeck;

        public GameCardImage()
        {
        }

        public GameCardImage(UserObject.Owner player_):  base(player_)
        {
        }

        /// <summary>
        /// Writes 35 values at indices 0 to 34; Player comes first, as in the other UserObjectImage
        /// subclasses, and BDrawnFromDeck is last.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject json = new JSONObject();

            json.Add((int)Player);
            json.Add(UniqueID);
            json.Add(RWJsonUtil.ToJson(CurrentParams));
            json.Add(RWJsonUtil.ToJson(DefaultParams));
            json.Add(RWJsonUtil.ToJson(MyAbiltity));
            json.Add(RWUtils.ToInt(IsAvailableOptionCard));
            json.Add(MatchHistoryLinkID);
            json.Add(RWUtils.ToInt(BChangedParamsWhileOnBattleField));
            json.Add(BattleFormationOptionNumber);
            json.Add(IsSummoned);
            json.Add(RWUtils.ToInt(BShowToBothPlayersInMatchHistory));
            json.Add(RWJsonUtil.ToJson(ParamsForGrantedAbilityPresentorCardForEnlargedCard));
            json.Add(RWUtils.ToInt(BDontPlayTalkingSoundOnNextPlacingOnBattleField));
            json.Add(RWUtils.ToInt(BAboutToChangeDropZone));
            json.Add(CurrentDropZoneID);
            json.Add(LastDropZoneID);
            json.Add(RWUtils.ToInt(BPlayAbilityAutomatically));
            json.Add(CreatedByCardUniqueID);
            json.Add(LastPowerPointsValue);
            json.Add(RWUtils.ToInt(BInsideCarousel));
            json.Add(RWJsonUtil.ToJson(ExtraHistoryTicketsByCardsUniqueIDs));
            json.Add(RWUtils.ToInt(BPreventInteraction));
            json.Add(RWUtils.ToInt(BExcludeFromBeenAutoclicked));
            json.Add(RWJsonUtil.ToJson(ExtraParams));
            json.Add(IsImmuned);
            json.Add(ChangeGlow);
            json.Add(DiedInRound);
            json.Add(PlayedInTurn);
            json.Add(RWJsonUtil.ToJson(ActiveAbilitiesAppliedOnMeUniqueIDs));
            json.Add(RWJsonUtil.ToJson(PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs));
            // The enum list is turned into ints before conversion, and SetFromJson converts those
            // ints back into enum values at position 30.
            json.Add(RWJsonUtil.ToJson(RWUtils.GetInts(PassiveInfluenceManipulationTypes)));
            json.Add(RWJsonUtil.ToJson(PermanentExtraParams));
            json.Add(ModifiedByBattleFormaitonOption);
            json.Add(BDontPlayAnySpecialEffectOnNextPlaceOnBattleField);
            json.Add(BDrawnFromDeck);

            return json;
        }

        /// <summary>
        /// Reads indices 0 to 34 through the i++ counter, so inserting a line shifts every later
        /// field; a new value should be appended at the end on both sides.
        /// </summary>
        public void SetFromJson(JSONObject json_)
        {
            int i = 0;
            Player = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            UniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_,i++));
            CurrentParams = RWJsonUtil.ToCardParams(RWUtils.Get(json_, i++));
            DefaultParams = RWJsonUtil.ToCardParams(RWUtils.Get(json_, i++));
            MyAbiltity = RWJsonUtil.ToAbility(RWUtils.Get(json_, i++));
            IsAvailableOptionCard = RWJsonUtil.ToBool(RWUtils.Get(json_,i++));
            MatchHistoryLinkID = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BChangedParamsWhileOnBattleField = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            BattleFormationOptionNumber = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            IsSummoned = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            BShowToBothPlayersInMatchHistory = RWJsonUtil.ToBool(RWUtils.Get(json_,i++));
            ParamsForGrantedAbilityPresentorCardForEnlargedCard = RWJsonUtil.ToCardParams(RWUtils.Get(json_, i++));
            BDontPlayTalkingSoundOnNextPlacingOnBattleField = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            BAboutToChangeDropZone = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            CurrentDropZoneID = RWJsonUtil.ToInt(RWUtils.Get(json_,i++));
            LastDropZoneID = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BPlayAbilityAutomatically = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            CreatedByCardUniqueID = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            LastPowerPointsValue = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BInsideCarousel = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            ExtraHistoryTicketsByCardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, i++));
            BPreventInteraction = RWJsonUtil.ToBool(RWUtils.Get(json_,i++));
            BExcludeFromBeenAutoclicked = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            ExtraParams = RWJsonUtil.ToGameCardExtraParamsTypeIntsDictionary(RWUtils.Get(json_,i++));
            IsImmuned = RWJsonUtil.ToBool(RWUtils.Get(json_,i++));
            ChangeGlow = RWJsonUtil.ToFloat(RWUtils.Get(json_,i++));
            DiedInRound = RWJsonUtil.ToInt(RWUtils.Get(json_,i++));
            PlayedInTurn = RWJsonUtil.ToInt(RWUtils.Get(json_,i++));
            ActiveAbilitiesAppliedOnMeUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_,i++));
            PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_,i++));
            // Two steps: the JSON array becomes an int list, then RWUtils maps each int back to
            // AbilityPassive.PassiveInfluenceManipulationType.
            PassiveInfluenceManipulationTypes = RWUtils.GetAbilityPassiveInfluenceManipulationTypes(RWJsonUtil.ToIntsList(RWUtils.Get(json_, i++)));
            PermanentExtraParams = RWJsonUtil.ToGameCardPermanentExtraParamsTypeIntsDictionary(RWUtils.Get(json_,i++));
            ModifiedByBattleFormaitonOption = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BDontPlayAnySpecialEffectOnNextPlaceOnBattleField = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            BDrawnFromDeck = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
        }
    }

    /// <summary>
    /// Owned drop zone holding a list of card unique IDs.
    /// </summary>
    public class DropZoneImage : UserObjectImage
    {
        public int ID;
        public List<int> CardsUniqueIDs = new List<int>();

        public DropZoneImage()
        {
        }

        public DropZoneImage(UserObject.Owner player_): base(player_)
        {
        }

        /// <summary>
        /// Three entries: Player at 0, card IDs at 1, ID at 2.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject json = new JSONObject();

            json.Add((int)Player);
            json.Add(RWJsonUtil.ToJson(CardsUniqueIDs));
            json.Add(ID);

            return json;
        }

        public void SetFromJson(JSONObject json_)
        {
            Player = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 0));
            CardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, 1));
            ID = RWJsonUtil.ToInt(RWUtils.Get(json_,2));
        }
    }

    /// <summary>
    /// Battlefield section image holding only its owner and a weather flag, stored as two entries
    /// with the flag as an int.
    /// </summary>
    public class BattleFieldSectionImage : UserObjectImage
    {
        public bool BHaveWeatherAbilityOnMe;

        public BattleFieldSectionImage()
        {
        }

        public BattleFieldSectionImage(UserObject.Owner player_) : base(player_)
        {
        }

        public JSONObject GetJson()
        {
            JSONObject json = new JSONObject();

            json.Add((int)Player);
            json.Add(RWUtils.ToInt(BHaveWeatherAbilityOnMe));

            return json;
        }

        public void SetFromJson(JSONObject json_)
        {
            Player = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, 0));
            BHaveWeatherAbilityOnMe = RWJsonUtil.ToBool(RWUtils.Get(json_, 1));
        }
    }

    /// <summary>
    /// Per-player board state, stored as a 16-entry array with Player at position 0 and
    /// BCantPlaySpells at position 15.
    /// </summary>
    public class UserBoardImage : UserObjectImage
    {
        public int PowerPointsByCards;
        public int PowerPointsByAbilities;
        
        public int ForcedTurnsCounter { get; set; }
        public int CachedUnPassableTurnsCounter { get; set; }
        public int UnPassableTurnsCounter { get; set; }
        public bool BForcePlaySpellCard { get; set; }

        public bool BCantPlaySpells { get; set; }

        public bool BPlayerPressedPass;
        public int PlayerMissedTurnsCount;
        /// <summary>
        /// Starts at -1 on a new image; the stored value replaces it at position 9.
        /// </summary>
        public int TurnTime = -1;
        public bool BForceLose { get; set; }

        public int Wins;

        public bool BHeroUsedAbility;

        public List<int> MiddleGridCardsUniqueIDs = new List<int>();
        public int CurrentTurnTimeLeft;

        public UserBoardImage()
        {
        }

        public UserBoardImage(UserObject.Owner player_) : base(player_)
        {
        }

        /// <summary>
        /// BCantPlaySpells is added as a raw bool at position 15, while the other flags go through
        /// RWUtils.ToInt; RWJsonUtil.ToBool reads both.
        /// </summary>
        public JSONObject GetJson()
        {
            JSONObject json = new JSONObject();

            json.Add((int)Player);
            json.Add(PowerPointsByCards);
            json.Add(PowerPointsByAbilities);
            json.Add(ForcedTurnsCounter);
            json.Add(CachedUnPassableTurnsCounter);
            json.Add(UnPassableTurnsCounter);
            json.Add(RWUtils.ToInt(BForcePlaySpellCard));
            json.Add(RWUtils.ToInt(BPlayerPressedPass));
            json.Add(PlayerMissedTurnsCount);
            json.Add(TurnTime);
            json.Add(RWUtils.ToInt(BForceLose));
            json.Add(Wins);
            json.Add(RWUtils.ToInt(BHeroUsedAbility));
            json.Add(RWJsonUtil.ToJson(MiddleGridCardsUniqueIDs));
            json.Add(CurrentTurnTimeLeft);
            json.Add(BCantPlaySpells);

            return json;
        }

        /// <summary>
        /// Uses the same i++ scheme as GameCardImage, so the statement order must match the Add
        /// order in GetJson.
        /// </summary>
        public void SetFromJson(JSONObject json_)
        {
            int i = 0;
            Player = (UserObject.Owner)RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            PowerPointsByCards = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            PowerPointsByAbilities = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            ForcedTurnsCounter = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            CachedUnPassableTurnsCounter = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            UnPassableTurnsCounter = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BForcePlaySpellCard = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            BPlayerPressedPass = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            PlayerMissedTurnsCount = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            TurnTime = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BForceLose = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            Wins = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BHeroUsedAbility = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
            MiddleGridCardsUniqueIDs = RWJsonUtil.ToIntsList(RWUtils.Get(json_, i++));
            CurrentTurnTimeLeft = RWJsonUtil.ToInt(RWUtils.Get(json_, i++));
            BCantPlaySpells = RWJsonUtil.ToBool(RWUtils.Get(json_, i++));
        }
    }
}
