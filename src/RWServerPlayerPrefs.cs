/*
 * Keeps per-player preference values as strings in a static dictionary keyed by the Type enum.
 * Booleans are stored as "1" or "0", structured values as JSON text, and string lists as JSON with
 * a single "list" array. Reads consult only the local dictionary. SetStringLocally changes just
 * the local copy, while SetString also sends the value through
 * RWGSPlayerDataManager.UpdatePlayerPrefs. ClearLocalData empties the cache, after which every
 * getter reports the value as absent.
 */
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

public static class RWServerPlayerPrefs {

	////
	public enum Type {
		ShopFirstTime,
		PlayCampaignFirstTime ,
		PlayMultiplayerFirstTime ,
		DeckBuilderFusionFirstTime,
		language,
		AgainstAISettings,
		PlayAdventureFirstTime ,
		
		SeenRateUsMessage,
		
		OnBoarding2_BoughtFirstChest,
		
		BDontShowPlayersAreSearchingForMatchIndicator,
		
		OnBoarding2_CollectedFirstDailyReward ,
		
		RegularQuestsMenuFirstTime,
		JourneyMenuFirstTime ,
		OnBoarding2_DailyRewardFirstTimeMessage ,
		OnBoarding2_NewHeroFirstTime ,
		
		CampaignDialogueBubblesHistory,
		MuteEmotesFromUsers,

		BDontShowRedrawWarningButton,
		BEnteredValentineScene,

		PlacementMatchesStatus,
		LastMultiplayerMatchType,
		BSeenDeckBuilderRaceUnlockEffect_Monsters,
		BSeenDeckBuilderRaceUnlockEffect_Nature,

		OnBoarding2_Crafting,
		SeenCampaignDialogues,

		GameAnalyticsEventsSent,

		RankedBotEvent_SeenVFX_MainMenu,
		RankedBotEvent_SeenVFX_MultiplayerMenu,
	}
	
	/////
	static Dictionary<Type, string> _dicitonary = new Dictionary<Type, string>() ;
	
	/////////////////////////////////////////////////////////
	///
	public static void ClearLocalData() {
		_dicitonary.Clear();
	}
	
	///
	public static bool GetIsTrue(Type type_) {
		// A missing key reads as false; otherwise RWJsonUtil.ToBool converts the stored text.
		return _dicitonary.ContainsKey(type_) && RWJsonUtil.ToBool(_dicitonary[type_]) ;
	}
	public static bool GetIsFalse(Type type_) {
		// Also true when the key is absent, so it does not mean the value was explicitly stored as
		// false.
		return GetIsTrue(type_) == false ;
	}
	public static string GetString(Type type_) {
		return _dicitonary.ContainsKey(type_) ? _dicitonary[type_] : string.Empty;
	}
	public static GSRequestData GetData(Type type_) {
		
		// Returns null when RWUtils.IsKeyNotValid rejects the entry for this key.
		if (RWUtils.IsKeyNotValid(_dicitonary, type_, string.Empty)) return null ;
		
		string str_ = _dicitonary[type_] ;
		object obj_ = GSJson.From(str_) ;
		// Text that parses to anything other than a JSON object, such as an array or a plain
		// value, fails this cast and yields null.
		Dictionary<string, object> dictionary_ = obj_ as Dictionary<string, object> ;
		
		if (RWUtils.IsNull(dictionary_)) {
			return null ;
		}
		
		GSRequestData result_ = new GSRequestData(dictionary_) ;
		return result_ ;
	}
	public static List<string> GetStringList(Type type_) {
		GSRequestData data_ = GetData(type_);
		
		// Never returns null: a missing entry and a missing "list" field both give a new empty
		// list.
		if (data_ == null) return new List<string>();
		
		List<string> list_ = data_.GetStringList("list") ;
		
		if (list_ == null) return new List<string>();
		
		return list_ ;
    }
	
	///
	public static void SetStringLocally(Type type_, string value_) {
		_dicitonary[type_] = value_ ;
	}

	public static void SetString(Type type_, string value_) {
		SetStringLocally(type_, value_);
		RWGSPlayerDataManager.UpdatePlayerPrefs(type_, value_);	
	}
	public static void SetData(Type type_ , GSRequestData value_) {
		// value_ must not be null. SetString repeats this dictionary write and also sends the JSON
		// to the server.
		string jsonString_ = value_.JSON ;
		_dicitonary[type_] = jsonString_ ;
		SetString(type_, jsonString_);		
	}
	public static void SetStringList(Type type_, List<string> value_) {
		GSRequestData data_ = new GSRequestData();
		data_.AddStringList("list", value_);
		SetData(type_, data_);
	}
	
	///
	public static bool AddToStringList_NoDuplicates(Type type_, string value_) {
		
		////
		if (UserProfile.BFirstUserDataLoaded == false) return false ;
		
		////
		List<string> _list =  GetStringList(type_) ;
		if (_list == null) _list = new List<string>();
		
		////
		if (_list.Contains(value_)) {
			// A duplicate returns false without saving, as does any call made before
			// UserProfile.BFirstUserDataLoaded is set, so true means a new entry was stored and
			// sent.
			return false ;
		}
		
		////
		_list.Add(value_);
		
		////
		SetStringList(type_, _list);
		
		////
		return true ;
	}
	
	public static bool Contains(Type type_) {
		return _dicitonary.ContainsKey(type_) ;
	}
	
	public static void SetBool(Type type_, bool bool_) {
		// GetIsTrue turns this text back into a bool through RWJsonUtil.ToBool.
		string value_ = bool_ ? "1" : "0" ;
		SetString(type_, value_);
	}
}
