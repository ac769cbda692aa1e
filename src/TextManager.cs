/*
 * Turns a player status value into the text shown for it, trying a localized string first and an
 * English text second. A single static method switches on the status. Each named case builds a
 * four-part lookup key ending in that status's name. It then passes the lookup result through a
 * helper along with an English text. Statuses without a case fall back to the enum's own name,
 * with no localization.
 */
using UnityEngine;

/// <summary>
/// Holds no fields, and the constructor does nothing; the one method shown is static, so callers
/// use it without creating an instance.
/// </summary>
public class TextManager{
	// Use this for initialization
	public TextManager () {
		
	}

    /// <summary>
    /// Returns display text for status; the string comes from RWUIMultilanguageManager and RWUtils,
    /// so the language chosen and any fallback depend on those two classes.
    /// </summary>
    public static string getStatusText(Constants.PLAYERSTATUS status){
		// Every branch of the switch below, default included, assigns statusText, so this starting
		// value is replaced on every path and never returned as is.
		string statusText = "Offline";
		
		// Each named case follows the same three steps: look up a localized string, hand it to the
		// helper with an English text and a short string argument, and store the helper's result.
		switch(status){
			case Constants.PLAYERSTATUS.Offline:
				// The key path is Global, Friends, Status, then the enum member's name; each case
				// below keeps that last segment equal to its own case label, so a new status needs
				// a matching entry under the same path in the localization data.
				string multiOffline = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","Offline"});
				// The second argument is the English text for this status and the third is a short
				// string, both passed as literals; whatever the helper returns replaces the lookup
				// result.
				multiOffline = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiOffline,"Offline","16");
				statusText = multiOffline;
				break;
			case Constants.PLAYERSTATUS.Online:
				string multiOnline = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","Online"});
				multiOnline = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiOnline,"Online","23");
				statusText = multiOnline;
				break;
			case Constants.PLAYERSTATUS.SearchingForAGame:
				string multiSearching = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","SearchingForAGame"});
				multiSearching = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiSearching,"Searching For AGame","30");
				statusText = multiSearching;
				break;
			case Constants.PLAYERSTATUS.InMultiplayerGame:
				string multiInMulti = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InMultiplayerGame"});
				multiInMulti = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInMulti,"In a Multiplayer Game","37");
				statusText = multiInMulti;
				break;
			case Constants.PLAYERSTATUS.BattleReady:
				string multiBattleReady = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","BattleReady"});
				multiBattleReady = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiBattleReady,"Battle Ready","44");
				statusText = multiBattleReady;
				break;
			case Constants.PLAYERSTATUS.InBattle:
				string multiInBattle = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InBattle"});
				multiInBattle = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInBattle,"In Battle","51");
				statusText = multiInBattle;
				break;
			case Constants.PLAYERSTATUS.InSingleplayerGame:
				string multiInSingle = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InSingleplayerGame"});
				multiInSingle = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInSingle,"In a Singleplayer Game","58");
				statusText = multiInSingle;
				break;
			case Constants.PLAYERSTATUS.InTheMainMenu:
				string multiInMainMenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InTheMainMenu"});
				multiInMainMenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInMainMenu,"In The MainMenu","65");
				statusText = multiInMainMenu;
				break;
			// Same pattern as above; the English text here is used only through the helper, so
			// changing its spelling changes nothing unless the helper returns it.
			case Constants.PLAYERSTATUS.InTheDeckBuilder:
				string multiInDeckBuilder = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InTheDeckBuilder"});
				multiInDeckBuilder = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInDeckBuilder,"In The DeckBuidler","72");
				statusText = multiInDeckBuilder;
				break;
			case Constants.PLAYERSTATUS.InMultiplayerMenu:
				string multiInMPmenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InMultiplayerMenu"});
				multiInMPmenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInMPmenu,"In Multiplayer Menu","79");
				statusText = multiInMPmenu;
				break;
			case Constants.PLAYERSTATUS.InSingleplayerMenu:
				string multiInSPmenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InSingleplayerMenu"});
				multiInSPmenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInSPmenu,"In Singleplayer Menu","86");
				statusText = multiInSPmenu;
				break;
			case Constants.PLAYERSTATUS.InTheShop:
				string multiInTheShop = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InTheShop"});
				multiInTheShop = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInTheShop,"In The Shop","93");
				statusText = multiInTheShop;
				break;
			case Constants.PLAYERSTATUS.InCampaignGame:
				string multiInCampaign = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InCampaignGame"});
				multiInCampaign = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInCampaign,"In Campaign Game","100");
				statusText = multiInCampaign;
				break;
			case Constants.PLAYERSTATUS.InAdventureMenu:
				string multiInAdventureMenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InAdventureMenu"});
				multiInAdventureMenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInAdventureMenu,"In Adventure Menu","107");
				statusText = multiInAdventureMenu;
				break;
			case Constants.PLAYERSTATUS.InAdventureGame:
				string multiInAdventureGame = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InAdventureGame"});
				multiInAdventureGame = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInAdventureGame,"In Adventure Game","114");
				statusText = multiInAdventureGame;
				break;
			case Constants.PLAYERSTATUS.InEventCampaignMenu:
				string multiInEventCampaignMenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InEventCampaignMenu"});
				multiInEventCampaignMenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInEventCampaignMenu,"In Event Campaign Menu","114");
				statusText = multiInEventCampaignMenu;
				break;
			case Constants.PLAYERSTATUS.InEventCampaignGame:
				string multiInEventCampaignGame = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InEventCampaignGame"});
				multiInEventCampaignGame = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInEventCampaignGame,"In Event Campaign Game","121");
				statusText = multiInEventCampaignGame;
				break;
			// This is the last status with its own case; any status added to the enum without a
			// case lands in default instead.
			case Constants.PLAYERSTATUS.InFriendlyChallengeMenu:
				string multiInFriendlyChallengeMenu = RWUIMultilanguageManager.GetString(new string[]{"Global","Friends","Status","InFriendlyChallengeMenu"});
				multiInFriendlyChallengeMenu = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(multiInFriendlyChallengeMenu,"In Friendly Challenge Menu","121");
				statusText = multiInFriendlyChallengeMenu;
				break;
			// Any status without a case, including an integer cast to the enum that names no
			// member, gives its enum ToString text without localization: a defined but unhandled
			// member yields its name, and an undefined value such as 99 yields "99".
			default:
				statusText = status.ToString();
				break;
		}
		
		// The result may be the localized string, the helper's substitute, or the raw enum text
		// from default.
		return statusText;
	}
}
