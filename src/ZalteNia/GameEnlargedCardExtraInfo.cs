/*
 * Builds the small headline-and-description boxes that list a card's keywords beside the enlarged
 * card view, one box per keyword type. Create spawns a box from a stored prefab under the grid of
 * GameEnlargedCardExtraInfosPanel, fills its two texts through Initiate, asks the panel to re-lay
 * out its table and records the box in a static list. That list is shared by every box: OnDestroy
 * drops a box from it and RemoveAll destroys every recorded box, which the panel does before
 * showing a new set. Texts come from the multilanguage manager, with built-in English fallbacks
 * when a lookup comes back missing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
	public class GameEnlargedCardExtraInfo : MonoBehaviour {
		/// <summary>
		/// Keyword kinds a box can describe. Values run without gaps from 0 to 12, which
		/// Editor_CreateRandom in the panel relies on when it casts a random int. Nothing has no
		/// text and yields empty strings.
		/// </summary>
		public enum Type {
			Nothing = 0,
			Immunity = 1,
			BattleFormation = 2,
			Active = 3,
			Passive = 4,
			Summon = 5,
			Sacrifice = 6,
			ShieldWall = 7,
			Disable = 8,
			Dragon = 9,
			Elemental = 10,
			Weather = 11,
			Discard = 12,
		}

		/// <summary>
		/// Text fields assigned on the prefab; Initiate writes the headline here and the
		/// description into _tmPro_description.
		/// </summary>
		[SerializeField] private TMPro.TextMeshPro _tmPro_headline = null;
		[SerializeField] private TMPro.TextMeshPro _tmPro_description = null;

		//----------------------------------------------//

		private static List<GameEnlargedCardExtraInfo> _list = new List<GameEnlargedCardExtraInfo>();

		//----------------------------------------------//

		public static void Create(Type type_) {
			// Each step returns early when RWUtils.IsNull reports a missing dependency. If the
			// prefab, the panel's grid, the spawned object or its component is absent, no text is
			// set, no re-layout is requested and nothing is added to _list.
			GameObject prefab_		= GameStorageManager.GetGameEnlargedCardExtraInfoPrefab()									; if (RWUtils.IsNull(prefab_, "1 prefab_"))		 return;
			Transform parent_		= GameEnlargedCardExtraInfosPanel.GetGridTransform()										; if (RWUtils.IsNull(parent_, "2 parent_"))		 return;
			GameObject object_		= RWUtils.Spawn(prefab_, parent_)															; if (RWUtils.IsNull(object_, "3 object_"))		 return;
			GameEnlargedCardExtraInfo info_ = object_.GetComponent<GameEnlargedCardExtraInfo>()									; if (RWUtils.IsNull(info_, "4 info_"))			 return;

			info_.Initiate(type_);

			// Flags the panel's table for re-layout so the new box takes its slot in the grid.
			GameEnlargedCardExtraInfosPanel.UpdateTable();
			// Recording the box here is what lets RemoveAll find and destroy it later.
			_list.Add(info_);
		}

		/// <summary>
		/// Keeps _list free of boxes destroyed by anything other than RemoveAll. After RemoveAll
		/// has cleared the list, this Remove finds nothing and does nothing.
		/// </summary>
		void OnDestroy() => _list.Remove(this);

		public static void RemoveAll() {
			if (_list.Count == 0)
				return;

			// Iterates over a copy so the loop never walks the same list that OnDestroy edits.
			// Unity's Destroy defers the actual destruction to the end of the frame, so OnDestroy
			// normally runs after this loop and after the Clear below.
			List<GameEnlargedCardExtraInfo> lInfos = new List<GameEnlargedCardExtraInfo>(_list);
			foreach (GameEnlargedCardExtraInfo iInfo in lInfos) {
				// Skips entries whose GameObject was already destroyed elsewhere, since Unity
				// reports those as null, without stopping the loop.
				if (RWUtils.IsNull(iInfo, "1"))
					continue;

				Destroy(iInfo.gameObject);
			}

			// Empties the list at once, so a Create in the same frame starts from an empty set
			// even though the destroyed objects linger until the frame ends.
			_list.Clear();
		}

		//----------------------------------------------//

		private void Initiate(Type type_) {
			// Both texts are resolved on each call, so a box shows whatever language is active at
			// the moment it is created.
			RWUtils.RWSetTextMultilanguage(_tmPro_headline, GetHeadlineText(type_), "1");
			RWUtils.RWSetTextMultilanguage(_tmPro_description, GetDescriptionText(type_), "2", null, true);
		}

		private string GetHeadlineText(Type type_) {
			switch(type_) {
				// Each case looks up Scenes/Game/GameEnlargedCardExtraInfo/Titles/<key> and keeps
				// the result unless the multilanguage check reports it missing, in which case the
				// English literal is returned. For example, an unset Immunity entry yields
				// "Immunity".
				case Type.Active:													string s_1	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Active"			); s_1	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_1, "1") ? s_1 : "Active";					return s_1;
				case Type.Passive:													string s_2	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Passive"			); s_2	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_2, "2") ? s_2 : "Passive";					return s_2;
				case Type.Immunity:													string s_3	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Immunity"		); s_3	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_3, "3") ? s_3 : "Immunity";					return s_3;
				case Type.BattleFormation:											string s_4	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "BattleFormation"); s_4	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_4, "4") ? s_4 : "Battle Formation";			return s_4;
				case Type.Summon:													string s_5	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Summon"			); s_5	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_5, "5") ? s_5 : "Summon";					return s_5;
				case Type.Sacrifice:												string s_6	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Sacrifice"		); s_6	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_6, "6") ? s_6 : "Sacrifice";					return s_6;
				case Type.ShieldWall:												string s_7	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "ShieldWall"		); s_7	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_7, "7") ? s_7 : "ShieldWall";				return s_7;
				case Type.Disable:													string s_8	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Disable"			); s_8	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_8, "8") ? s_8 : "Disable";					return s_8;
				case Type.Dragon:													string s_9	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Dragon"			); s_9	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_9, "9") ? s_9 : "Dragon";					return s_9; 
				case Type.Elemental:												string s_10	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Elemental"		); s_10	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_10, "10") ? s_10 : "Elemental";				return s_10;
				case Type.Weather:													string s_11	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Weather"		); s_11	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_11, "11") ? s_11 : "Weather";				return s_11;
				case Type.Discard:													string s_12	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Titles", "Discard"			); s_12	 = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_12, "12") ? s_12 : "Discard";				return s_12;
				// Nothing, and any value outside the enum, leave the headline empty.
				default: return string.Empty;
			}
		}

		private string GetDescriptionText(Type type_) {
			switch(type_) {
				// Same lookup pattern as the headlines, but under the Descriptions branch and
				// falling back to an English sentence. Dragon and Elemental share the same
				// fallback text.
				case Type.Active:													string s_1	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Active"				); s_1   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_1, "1") ? s_1 : "Activates an Ability when card is played.";					return s_1;
				case Type.Passive:													string s_2	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Passive"				); s_2   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_2, "2") ? s_2 : "Works as long as the card is on the Battlefield.";		return s_2;
				case Type.Immunity:													string s_3	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Immunity"			); s_3   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_3, "3") ? s_3 : "Cannot be targeted by Active Abilities.";				return s_3;
				case Type.BattleFormation:											string s_4	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "BattleFormation"	); s_4   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_4, "4") ? s_4 : "Choose between several Abilities.";					return s_4;
				case Type.Summon:													string s_5	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Summon"				); s_5   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_5, "5") ? s_5 : "Units that are brought to the Battlefield by other cards.";return s_5;
				case Type.Sacrifice:												string s_6	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Sacrifice"			); s_6   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_6, "6") ? s_6 : "Destroy a Unit to activate an Ability.";				return s_6;
				case Type.ShieldWall:												string s_7	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "ShieldWall"			); s_7   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_7, "7") ? s_7 : "Cannot be targeted by Spells and Abilities.";			return s_7;
				case Type.Disable:													string s_8	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Disable"				); s_8   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_8, "8") ? s_8 : "Reset a Unit to its base Power and remove its Ability."; return s_8;
				case Type.Dragon:													string s_9	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Dragon"				); s_9   = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_9, "9") ? s_9 : "A type of Unit that synergize with other Units of the same type."; return s_9;
				case Type.Elemental:												string s_10	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Elemental"			); s_10  = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_10, "10") ? s_10 : "A type of Unit that synergize with other Units of the same type."; return s_10;
				case Type.Weather:													string s_11	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Weather"				); s_11  = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_11, "11") ? s_11 : "Firewall, Blizzard or Thunderstorm Spells.";			return s_11;
				case Type.Discard:													string s_12	= RWUIMultilanguageManager.GetString("Scenes", "Game", "GameEnlargedCardExtraInfo", "Descriptions", "Discard"				); s_12  = !RWUtils.GetIsNullOrEmptyForMultilanguage(s_12, "12") ? s_12 : "A Unit that is sent to the Graveyard.";				return s_12; 
				// Nothing and unknown values give an empty description, so together with the empty
				// headline such a box shows no text.
				default: return string.Empty;
			}
		}
	}
}
