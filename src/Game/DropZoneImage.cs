/*
 * Snapshot of a drop zone's owner, ID and contained card unique IDs, saved to and restored from a
 * positional JSON array.
 */
namespace Game {

	using System.Collections.Generic;

	public class DropZoneImage : UserObjectImage {

		public int ID;

		public List<int> CardsUniqueIDs = new List<int>();

		public DropZoneImage() {    
		}
		public DropZoneImage(UserObject.Owner player_)
			: base(player_) {
		}
		
		public JSONObject GetJson() {
			var json = new JSONObject();
			json.Add((int)Player);
			json.Add(JsonUtil.ToJson(CardsUniqueIDs));
			// ID is written last, at index 2, although it is declared first, so SetFromJson reads
			// it from json_[2].
			json.Add(ID);
			return json;
		}

		public void SetFromJson(JSONObject json_) {
			Player = (UserObject.Owner)JsonUtil.ToInt(json_[0]);
			CardsUniqueIDs = JsonUtil.ToIntsList(json_[1]);
			ID = JsonUtil.ToInt(json_[2]);
		}
	}
}
