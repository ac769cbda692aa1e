/*
 * Snapshot of one battlefield section's owner and two flags, which GetJson writes as a three-entry
 * positional JSON array and SetFromJson reads back by the same indices.
 */
namespace Game {
	public class BattleFieldSectionImage : UserObjectImage {

		public bool BHaveUnhallowedGroundOnMe;

		public bool BHaveWeatherAbilityOnMe;

		public BattleFieldSectionImage() {
		}
		public BattleFieldSectionImage(UserObject.Owner player_)
			: base(player_) {
		}

		
		public JSONObject GetJson() {
			var json = new JSONObject();
			json.Add((int)Player);
			json.Add(RWUtils.ToInt(BHaveUnhallowedGroundOnMe));
			json.Add(RWUtils.ToInt(BHaveWeatherAbilityOnMe));
			return json;
		}

		/// <summary>
		/// Indices 0 to 2 must match the order GetJson adds values; flags travel as ints from
		/// RWUtils.ToInt.
		/// </summary>
		public void SetFromJson(JSONObject json_) {
			Player = (UserObject.Owner)JsonUtil.ToInt(json_[0]);
			BHaveUnhallowedGroundOnMe = JsonUtil.ToBool(json_[1]);
			BHaveWeatherAbilityOnMe = JsonUtil.ToBool(json_[2]);
		}
	}
}
