/*
 * Snapshot of a player's board counters, flags and middle-grid card unique IDs, which GetJson
 * writes as a positional JSON array of 15 entries and SetFromJson reads back at the same indices.
 */
namespace Game {

	using System.Collections.Generic;
	
	public class UserBoardImage : UserObjectImage {
		
		public int PowerPointsByCards;

		public int PowerPointsByAbilities;
		
		public bool BPlayerPressedPass;

		public int AmountOfPowerPointsToStartWith;

		/// <summary>
		/// Starts at -1 and keeps it until index 10 is loaded or a caller assigns a value.
		/// </summary>
		public int TurnTime = -1;

		public int PlayerMissedTurnsCount;
		
		public List<int> MiddleGridCardsUniqueIDs = new List<int>();

		public int Wins;

		public bool BHeroUsedAbility;

		public UserBoardImage() {
		}
		public UserBoardImage(UserObject.Owner player_)
			: base(player_) {
		}

		public int ForcedTurnsCounter {
			get;
			set;
		}

		public int CachedUnPassableTurnsCounter {
			get;
			set;
		}

		public int UnPassableTurnsCounter {
			get;
			set;
		}
		
		public bool BForcePlaySpellCard {
			get;
			set;
		}

		public bool BForceLose {
			get;
			set;
		}

		/// <summary>
		/// The order differs from the declaration order: the auto-properties ForcedTurnsCounter,
		/// CachedUnPassableTurnsCounter and UnPassableTurnsCounter sit at indices 3 to 5, and the
		/// middle-grid ID list comes last, at index 14.
		/// </summary>
		public JSONObject GetJson() {
			var json = new JSONObject();
			json.Add((int)Player);
			json.Add(PowerPointsByCards);
			json.Add(PowerPointsByAbilities);
			json.Add(ForcedTurnsCounter);
			json.Add(CachedUnPassableTurnsCounter);
			json.Add(UnPassableTurnsCounter);
			json.Add(BForcePlaySpellCard);
			json.Add(BPlayerPressedPass);
			json.Add(AmountOfPowerPointsToStartWith);
			json.Add(PlayerMissedTurnsCount);
			json.Add(TurnTime);
			json.Add(BForceLose);
			json.Add(Wins);
			json.Add(BHeroUsedAbility);
			json.Add(JsonUtil.ToJson(MiddleGridCardsUniqueIDs));
			return json;
		}

		/// <summary>
		/// Each index must match GetJson, for example index 10 for TurnTime and index 11 for
		/// BForceLose. MiddleGridCardsUniqueIDs is replaced by the list that JsonUtil.ToIntsList
		/// returns.
		/// </summary>
		public void SetFromJson(JSONObject json_) {
			Player = (UserObject.Owner)JsonUtil.ToInt(json_[0]);
			PowerPointsByCards = JsonUtil.ToInt(json_[1]);
			PowerPointsByAbilities = JsonUtil.ToInt(json_[2]);
			ForcedTurnsCounter = JsonUtil.ToInt(json_[3]);
			CachedUnPassableTurnsCounter = JsonUtil.ToInt(json_[4]);
			UnPassableTurnsCounter = JsonUtil.ToInt(json_[5]);
			BForcePlaySpellCard = JsonUtil.ToBool(json_[6]);
			BPlayerPressedPass = JsonUtil.ToBool(json_[7]);
			AmountOfPowerPointsToStartWith = JsonUtil.ToInt(json_[8]);
			PlayerMissedTurnsCount = JsonUtil.ToInt(json_[9]);
			TurnTime = JsonUtil.ToInt(json_[10]);
			BForceLose = JsonUtil.ToBool(json_[11]);
			Wins = JsonUtil.ToInt(json_[12]);
			BHeroUsedAbility = JsonUtil.ToBool(json_[13]);
			MiddleGridCardsUniqueIDs = JsonUtil.ToIntsList(json_[14]);
		}
	}
}
