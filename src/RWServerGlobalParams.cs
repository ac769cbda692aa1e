/*
 * Caches level thresholds sent by the server in static fields. The fields stay at the int default
 * of zero until Parse runs. Parse then overwrites all five from one GSData object, passing each
 * value through GetInt and then RWUtils.ToInt.
 */
using GameSparks.Core;

public static class RWServerGlobalParams {
	
	//
	public static int MINIMUM_HUMANS_LEVEL_FOR_MONSTERS ;
	public static int MINIMUM_MONSTERS_LEVEL_FOR_NATURE ;
	
	public static int MINIMUM_LEVEL_FOR_MULTIPLAYER_RANKED ;
	public static int MINIMUM_LEVEL_FOR_MULTIPLAYER_UNRANKED ;
	
	public static int MINIMUM_LEVEL_FOR_ADVENTURE ;
	
	/// <summary>
	/// data_ must not be null, since GetInt is called on it directly.
	/// </summary>
	public static void Parse(GSData data_) {
		
		MINIMUM_HUMANS_LEVEL_FOR_MONSTERS = RWUtils.ToInt(data_.GetInt("MINIMUM_HUMANS_LEVEL_FOR_MONSTERS")) ; 
		MINIMUM_MONSTERS_LEVEL_FOR_NATURE = RWUtils.ToInt(data_.GetInt("MINIMUM_MONSTERS_LEVEL_FOR_NATURE")) ; 
		
		MINIMUM_LEVEL_FOR_MULTIPLAYER_RANKED = RWUtils.ToInt(data_.GetInt("MINIMUM_LEVEL_FOR_MULTIPLAYER_RANKED")) ; 
		MINIMUM_LEVEL_FOR_MULTIPLAYER_UNRANKED = RWUtils.ToInt(data_.GetInt("AMINIMUM_LEVEL_FOR_MULTIPLAYER_UNRANKED")) ; 
		
		MINIMUM_LEVEL_FOR_ADVENTURE = RWUtils.ToInt(data_.GetInt("MINIMUM_LEVEL_FOR_ADVENTURE")) ; 
		
	} 
}
