/*
 * Saves and restores a whole game's state as a flat JSON array. The fields hold card lookups, turn
 * and round counters, player flags, pending abilities and two UserBoardImage snapshots. GetJson
 * appends every value in a fixed order, and SetFromJson reads them back by position. The two
 * methods must therefore list their entries in the same sequence. Owner enums are stored as their
 * int values and cast back on load.
 */
using System.Collections.Generic;

using UnityEngine;
using Tools;

namespace Game
{
	public class GameManagerImage
	{
		/// <summary>
		/// Cards keyed by their unique ID; saved at index 0 and rebuilt from it on load.
		/// </summary>
		public Dictionary<int, GameCardImage> AllCardsInGame = new Dictionary<int, GameCardImage>();
		public int AvailableAppliedAbilityUniqueID;
		public bool BCurrentPlayerAlreadyMadeAMove { get; set; }
		public bool BGameHasEnded { get; set; }
		public int CurrentTurn;
		public bool BGameHasBegan { get; set; }
		public int CurrentRound;
		public UserBoardImage Player1board;
		public UserBoardImage Player2board;
		/// <summary>
		/// The Owner fields start at None, so a fresh image that is never loaded reports no player
		/// for these roles.
		/// </summary>
		public UserObject.Owner LastPlayerPassed = UserObject.Owner.None;
		public bool IsFirst = true;
		public UserObject.Owner CoinTossingWinner = UserObject.Owner.None;
		public UserObject.Owner CurrentPlayerTurn = UserObject.Owner.None;
		public UserObject.Owner PreviousPlayerTurn = UserObject.Owner.None;
		public List<int> CurrentTurnClickedCardsUniqueIDs = new List<int>();
		public List<int> OptionCardsUniqueIDs = new List<int>();
		// the collection of cards left to be collected by users ( on game beginning )
		public List<int> CardsPoolUniqueIDs = new List<int>();
		/// <summary>
		/// Starts at 1 and is saved at index 6, so a restored game keeps the counter it had.
		/// </summary>
		public int AvailableGameCardUniqueID = 1;
		public List<int> MiddleGridCardsUniqueIDs = new List<int>();
		public List<GameManager.ClickAbilitiesParams> PendingClickingAbilities = new List<GameManager.ClickAbilitiesParams>(); // used when game saved while having pending clicking abilities ( eg: Black Rook )
		public List<AppliedAbility> AppliedAbilities = new List<AppliedAbility>(); // used to save the ApplicationCounter member

		public List<Ability.GlobalRegisteredDelegateObject> GlobalRegisteredObjects =
			new List<Ability.GlobalRegisteredDelegateObject>();

		public List<Ability.RoundRegisteredDelegateObject> RoundRegisteredObjects =
			new List<Ability.RoundRegisteredDelegateObject>();

		/// <summary>
		/// Both round-points arrays start null and are only set by SetFromJson or by callers.
		/// </summary>
		public int[] Player1RoundsPoints { get; set; }

		public int[] Player2RoundsPoints { get; set; }

		public Dictionary<int, DropZoneImage> DropZones = new Dictionary<int, DropZoneImage>();

		public Dictionary<int, BattleFieldSectionImage> BattleFieldSection =
			new Dictionary<int, BattleFieldSectionImage>();

		public UserObject.Owner MyPlayer;

		/// <summary>
		/// Builds a JSON array with 28 entries, indices 0 to 27. For example, CurrentTurn lands at
		/// index 10 and MyPlayer at 27. A new field must be appended at the same index here and in
		/// SetFromJson, or every later entry would be read into the wrong field. Player1board and
		/// Player2board are dereferenced, so both must be assigned before this is called.
		/// </summary>
		public JSONObject GetJson()
		{
			JSONObject json = new JSONObject();
			json.Add(JsonUtil.ToJson(AllCardsInGame));
			json.Add((int) LastPlayerPassed);
			json.Add(JsonUtil.ToJson(Player1RoundsPoints));
			json.Add(JsonUtil.ToJson(Player2RoundsPoints));
			json.Add(JsonUtil.ToJson(OptionCardsUniqueIDs));
			json.Add(JsonUtil.ToJson(CardsPoolUniqueIDs));

			json.Add(AvailableGameCardUniqueID);
			json.Add(AvailableAppliedAbilityUniqueID);
			json.Add(BCurrentPlayerAlreadyMadeAMove);
			json.Add(BGameHasEnded);
			json.Add(CurrentTurn);
			json.Add(BGameHasBegan);
			json.Add(CurrentRound);
			json.Add(IsFirst);
			json.Add((int) CoinTossingWinner);
			json.Add((int) CurrentPlayerTurn);
			json.Add((int) PreviousPlayerTurn);
			json.Add(JsonUtil.ToJson(MiddleGridCardsUniqueIDs));
			json.Add(JsonUtil.ToJson(PendingClickingAbilities));
			json.Add(JsonUtil.ToJson(AppliedAbilities));

			json.Add(JsonUtil.ToJson(GlobalRegisteredObjects));
			json.Add(JsonUtil.ToJson(RoundRegisteredObjects));

			json.Add(JsonUtil.ToJson(DropZones));
			json.Add(JsonUtil.ToJson(BattleFieldSection));
			json.Add(Player1board.GetJson());
			json.Add(Player2board.GetJson());
			json.Add(JsonUtil.ToJson(CurrentTurnClickedCardsUniqueIDs));
			json.Add((int) this.MyPlayer);
			return json;
		}

		/// <summary>
		/// Reads back the array written by GetJson, entry by entry. It replaces each collection
		/// with a newly built one instead of merging into the existing one. Indices must match
		/// GetJson exactly. For example, index 14 is cast back to CoinTossingWinner.
		/// </summary>
		public void SetFromJson(JSONObject json_)
		{
			AllCardsInGame = JsonUtil.ToGameCardImages(json_[0]);
			LastPlayerPassed = (UserObject.Owner) JsonUtil.ToInt(json_[1]);
			Player1RoundsPoints = JsonUtil.ToIntsArray(json_[2]);
			Player2RoundsPoints = JsonUtil.ToIntsArray(json_[3]);
			OptionCardsUniqueIDs = JsonUtil.ToIntsList(json_[4]);
			CardsPoolUniqueIDs = JsonUtil.ToIntsList(json_[5]);

			AvailableGameCardUniqueID = JsonUtil.ToInt(json_[6]);
			AvailableAppliedAbilityUniqueID = JsonUtil.ToInt(json_[7]);
			BCurrentPlayerAlreadyMadeAMove = JsonUtil.ToBool(json_[8]);
			BGameHasEnded = JsonUtil.ToBool(json_[9]);
			 CurrentTurn = JsonUtil.ToInt(json_[10]);
			 BGameHasBegan = JsonUtil.ToBool(json_[11]);
			 CurrentRound = JsonUtil.ToInt(json_[12]);
			 IsFirst = JsonUtil.ToBool(json_[13]);
			 CoinTossingWinner = (UserObject.Owner) JsonUtil.ToInt(json_[14]);
			 CurrentPlayerTurn = (UserObject.Owner) JsonUtil.ToInt(json_[15]);
			 PreviousPlayerTurn = (UserObject.Owner) JsonUtil.ToInt(json_[16]);
			 MiddleGridCardsUniqueIDs = JsonUtil.ToIntsList(json_[17]);
			 PendingClickingAbilities = JsonUtil.ToClickAbilitiesParamsList(json_[18]);
			 AppliedAbilities = JsonUtil.ToAppliedAbilityList(json_[19]);
			 GlobalRegisteredObjects = JsonUtil.ToAbilityGlobalRegisteredDelegateObjectList(json_[20]);
			 RoundRegisteredObjects = JsonUtil.ToAbilityRoundRegisteredDelegateObjectList(json_[21]);
			DropZones = JsonUtil.ToDropZonesImages(json_[22]);
			 BattleFieldSection = JsonUtil.ToBattleFieldSectionImages(json_[23]);
			// Fresh board images are created here because the saved data only carries their JSON,
			// not the objects.
			Player1board = new UserBoardImage();
			Player2board = new UserBoardImage();
			Player1board.SetFromJson(json_[24]);
			Player2board.SetFromJson(json_[25]);
			CurrentTurnClickedCardsUniqueIDs = JsonUtil.ToIntsList(json_[26]);

			MyPlayer = (UserObject.Owner) JsonUtil.ToInt(json_[27]);
		}
	}
}
