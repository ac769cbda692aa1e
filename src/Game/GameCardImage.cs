/*
 * Flat snapshot of a game card's state, made of public fields and auto-properties that GetJson
 * writes into a positional JSON array and SetFromJson reads back by index. Only position
 * identifies a value, so both methods must list members in the same order, and a new member needs
 * the same new index in both. Card parameters, the ability and the dictionaries go through
 * JsonUtil helpers, and the enum list is stored as a list of ints.
 */
namespace Game {

	using System.Collections.Generic;


	public class GameCardImage : UserObjectImage {

		public int UniqueID;

		public Card.Params CurrentParams;

		public Card.Params DefaultParams;

		public Ability MyAbiltity;

		public bool IsAvailableOptionCard;

		public int MatchHistoryLinkID;

		public bool BChangedParamsWhileOnBattleField;

		/// <summary>
		/// Starts at -3 and keeps that value until SetFromJson loads index 8 or a caller assigns
		/// it.
		/// </summary>
		public int BattleFormationOptionNumber = -3;

		public bool IsSummoned;

		public bool BShowToBothPlayersInMatchHistory;

		public List<int> ExtraHistoryTicketsByCardsUniqueIDs = new List<int>();

		/// <summary>
		/// Written with JsonUtil.ToJson and rebuilt at index 24 by the converter for this key type.
		/// </summary>
		public Dictionary<GameCard.ExtraParamsType, int> ExtraParams = new Dictionary<GameCard.ExtraParamsType, int>();

		/// <summary>
		/// DiedInRound and PlayedInTurn start at -1, so an image built but never loaded keeps -1 in
		/// both.
		/// </summary>
		public int DiedInRound = -1;

		public int PlayedInTurn = -1;

		public List<int> ActiveAbilitiesAppliedOnMeUniqueIDs = new List<int>();

		public List<int> PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = new List<int>();

		/// <summary>
		/// Enum values become ints through RWUtils.GetInts on write and turn back into enum values
		/// through RWUtils.GetAbilityPassiveInfluenceManipulationTypes on read, at index 32.
		/// </summary>
		public List<AbilityPassive.PassiveInfluenceManipulationType> PassiveInfluenceManipulationTypes = new List<AbilityPassive.PassiveInfluenceManipulationType>();

		public Dictionary<GameCard.PermanentExtraParamsType, int> PermanentExtraParams = new Dictionary<GameCard.PermanentExtraParamsType, int>();

		public GameCardImage() {
		}
		public GameCardImage(UserObject.Owner player_)
			: base(player_) {
		}

		public Card.Params ParamsForGrantedAbilityPresentorCardForEnlargedCard {
			get;
			set;
		}

		public bool BDontPlayTalkingSoundOnNextPlacingOnBattleField {
			get;
			set;
		}

		public bool BAboutToChangeDropZoneViaNetwork {
			get;
			set;
		}

		public int CurrentDropZoneID {
			get;
			set;
		}

		public int LastDropZoneID {
			get;
			set;
		}

		public bool BFitAnyAffiliationSection {
			get;
			set;
		}

		public bool BPlayAbilityAutomatically {
			get;
			set;
		}

		public int CreatedByCardUniqueID {
			get;
			set;
		}

		public int LastPowerPointsValue {
			get;
			set;
		}

		public bool BInsideCarousel {
			get;
			set;
		}

		public bool BPreventInteraction {
			get;
			set;
		}

		public bool BExcludeFromBeenAutoclicked {
			get;
			set;
		}

		public bool IsImmuned {
			get;
			set;
		}

		public bool BNotAffectedByBlizzardThunderstormOrFireball {
			get;
			set;
		}

		public float ChangeGlow {
			get;
			set;
		}

		/// <summary>
		/// Produces 34 entries, indices 0 to 33. Bools and the float are added as they are, whereas
		/// BattleFieldSectionImage turns its bools into ints first; SetFromJson reads them back
		/// with JsonUtil.ToBool and ToFloat.
		/// </summary>
		public JSONObject GetJson() {
			var json = new JSONObject();
			json.Add((int)Player);
			json.Add(UniqueID);
			json.Add(JsonUtil.ToJson(CurrentParams));
			json.Add(JsonUtil.ToJson(DefaultParams));
			json.Add(JsonUtil.ToJson(MyAbiltity));
			json.Add(IsAvailableOptionCard);
			json.Add(MatchHistoryLinkID);
			json.Add(BChangedParamsWhileOnBattleField);
			json.Add(BattleFormationOptionNumber);
			json.Add(IsSummoned);
			json.Add(BShowToBothPlayersInMatchHistory);
			json.Add(JsonUtil.ToJson(ParamsForGrantedAbilityPresentorCardForEnlargedCard));
			json.Add(BDontPlayTalkingSoundOnNextPlacingOnBattleField);
			json.Add(BAboutToChangeDropZoneViaNetwork);
			json.Add(CurrentDropZoneID);
			json.Add(LastDropZoneID);
			json.Add(BFitAnyAffiliationSection);
			json.Add(BPlayAbilityAutomatically);
			json.Add(CreatedByCardUniqueID);
			json.Add(LastPowerPointsValue);
			json.Add(BInsideCarousel);
			// Index 21 sits between BInsideCarousel and BPreventInteraction, so the written order
			// does not follow the declaration order.
			json.Add(JsonUtil.ToJson(ExtraHistoryTicketsByCardsUniqueIDs));
			json.Add(BPreventInteraction);
			json.Add(BExcludeFromBeenAutoclicked);
			json.Add(JsonUtil.ToJson(ExtraParams));
			json.Add(IsImmuned);
			json.Add(BNotAffectedByBlizzardThunderstormOrFireball);
			json.Add(ChangeGlow);
			json.Add(DiedInRound);
			json.Add(PlayedInTurn);
			json.Add(JsonUtil.ToJson(ActiveAbilitiesAppliedOnMeUniqueIDs));
			json.Add(JsonUtil.ToJson(PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs));
			json.Add(JsonUtil.ToJson(RWUtils.GetInts(PassiveInfluenceManipulationTypes)));
			json.Add(JsonUtil.ToJson(PermanentExtraParams));
			return json;
		}

		/// <summary>
		/// Expects the 34-entry array that GetJson makes, with each index tied to one member.
		/// Collections are reassigned to whatever the converters return, so references held to the
		/// previous lists or dictionaries no longer track this image.
		/// </summary>
		public void SetFromJson(JSONObject json_) {
			Player = (UserObject.Owner)JsonUtil.ToInt(json_[0]);
			UniqueID = JsonUtil.ToInt(json_[1]);
			CurrentParams = JsonUtil.ToCardParams(json_[2]);
			DefaultParams = JsonUtil.ToCardParams(json_[3]);
			MyAbiltity = JsonUtil.ToAbility(json_[4]);
			IsAvailableOptionCard = JsonUtil.ToBool(json_[5]);
			MatchHistoryLinkID = JsonUtil.ToInt(json_[6]);
			BChangedParamsWhileOnBattleField = JsonUtil.ToBool(json_[7]);
			BattleFormationOptionNumber = JsonUtil.ToInt(json_[8]);
			IsSummoned = JsonUtil.ToBool(json_[9]);
			BShowToBothPlayersInMatchHistory = JsonUtil.ToBool(json_[10]);
			ParamsForGrantedAbilityPresentorCardForEnlargedCard = JsonUtil.ToCardParams(json_[11]);
			BDontPlayTalkingSoundOnNextPlacingOnBattleField = JsonUtil.ToBool(json_[12]);
			BAboutToChangeDropZoneViaNetwork = JsonUtil.ToBool(json_[13]);
			CurrentDropZoneID = JsonUtil.ToInt(json_[14]);
			LastDropZoneID = JsonUtil.ToInt(json_[15]);
			BFitAnyAffiliationSection = JsonUtil.ToBool(json_[16]);
			BPlayAbilityAutomatically = JsonUtil.ToBool(json_[17]);
			CreatedByCardUniqueID = JsonUtil.ToInt(json_[18]);
			LastPowerPointsValue = JsonUtil.ToInt(json_[19]);
			BInsideCarousel = JsonUtil.ToBool(json_[20]);
			ExtraHistoryTicketsByCardsUniqueIDs = JsonUtil.ToIntsList(json_[21]);
			BPreventInteraction = JsonUtil.ToBool(json_[22]);
			BExcludeFromBeenAutoclicked = JsonUtil.ToBool(json_[23]);
			ExtraParams = JsonUtil.ToGameCardExtraParamsTypeIntsDictionary(json_[24]);
			IsImmuned = JsonUtil.ToBool(json_[25]);
			BNotAffectedByBlizzardThunderstormOrFireball = JsonUtil.ToBool(json_[26]);
			ChangeGlow = JsonUtil.ToFloat(json_[27]);
			DiedInRound = JsonUtil.ToInt(json_[28]);
			PlayedInTurn = JsonUtil.ToInt(json_[29]);
			ActiveAbilitiesAppliedOnMeUniqueIDs = JsonUtil.ToIntsList(json_[30]);
			PassiveAbilitiesCurrentlyInfluencingMeUniqueIDs = JsonUtil.ToIntsList(json_[31]);
			// Reverses the write path at index 32: the ints are read as a list and then mapped
			// back to enum values.
			PassiveInfluenceManipulationTypes = RWUtils.GetAbilityPassiveInfluenceManipulationTypes(JsonUtil.ToIntsList(json_[32]));
			PermanentExtraParams = JsonUtil.ToGameCardPermanentExtraParamsTypeIntsDictionary(json_[33]);
		}
	}
}
