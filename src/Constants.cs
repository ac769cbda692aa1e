/*
 * Holds the game's tuning values in one static class: timings, limits, card scales, menu and
 * message positions, card id lists, spotlight settings and shared enums. Most methods read
 * RWUtils.IsMobile on each call and return a mobile or a desktop value, so nothing is cached.
 * Others switch on affiliation, rarity, card count, side or id. Nested static classes group values
 * by screen and are reached through the outer class, as in Constants.CAROUSEL.GetTimeLimit().
 * Several public fields are writable statics, so any code can change them at run time for every
 * reader. The login helpers at the end map a server response string to an enum, then to user text.
 */
using System;
using System.Collections.ObjectModel;
using UnityEngine;
using ZalteNia;

/// <summary>
/// Every member is static, so nothing here is instantiated. Nested classes are reached by qualified
/// name. Several of them reuse names such as CARD_DRAGGING, MATCH_HISTORY or MOBILE, so the
/// enclosing class decides which one a short name means.
/// </summary>
public static class Constants
{
	#region GameStory
	/// <summary>
	/// Being const, the value true is copied into each compiled use, so code that reads it keeps
	/// seeing true until it is rebuilt with a new value.
	/// </summary>
	public const bool SHOW_GAME_STORY = true;
	#endregion

	#region Steam
	public const int STEAM_APP_ID = 0; // app id placeholder
	#endregion

	#region DeckBuilder
	public const int MAX_DECKS = 9;
	#endregion

	#region ResourcesLoader
	private const bool USE_STREAMING_ASSETS_FOR_ASSET_BUNDLE = false;

	/// <summary>
	/// The result follows RWUtils.IsBazaar alone: true when that flag is set, false otherwise.
	/// </summary>
	public static bool GetBUseStreamingAssetsForAssetBundles()
	{
		if (RWUtils.IsBazaar)
			return true;
		return false;
	}
	#endregion

	#region Card CustomData

	/// <summary>
	/// The three id ranges start one million apart: logic ids from 1, option ids from 1000000,
	/// dummy ids from 2000000. A range stays clear of the next only while it hands out fewer than
	/// 1000000 ids, for example logic ids 1 to 999999.
	/// </summary>
	public const int FIRST_AVAILABLE_LOGIC_CARD_UNIQUE_ID = 1;
	public const int FIRST_AVAILABLE_OPTION_CARD_UNIQUE_ID = 1000000;
	public const int FIRST_AVAILABLE_DUMMY_CARD_UNIQUE_ID = 2000000;

	/// <summary>
	/// A negative id, so it can't fall inside any of the three ranges above. The same value -5 is
	/// also written as a literal in ExcludedIDs further down.
	/// </summary>
	public const int DUMMY_CARD_ID = -5;

	#endregion

	#region Matchmaking
	public const int PLACEMENT_MATCHES_AMOUNT = 10;
	#endregion
	
	#region VirtualGoods
	/// <summary>
	/// Matches exact stage numbers only. Stages 6, 11 and 16 return the good for acts 2, 3 and 4,
	/// and every other stage returns None. For stage 7 this returns None, while
	/// GetVirtualGoodRequiredForStage, which tests ranges, returns campaign_act2.
	/// </summary>
	public static VirtualGood.Type GetVirtualGoodForCampaignAct(int stage_)
	{
		// None is the result for any stage that no branch matches, including zero and negative
		// stages.
		VirtualGood.Type virtualGood = VirtualGood.Type.None;

		if (stage_ == 6)
			virtualGood = VirtualGood.Type.campaign_act2;
		else if (stage_ == 11)
			virtualGood = VirtualGood.Type.campaign_act3;
		else if (stage_ == 16)
			virtualGood = VirtualGood.Type.campaign_act4;

		return virtualGood;
	}

	/// <summary>
	/// Stages 6 to 10 need act 2, 11 to 15 need act 3, and 16 to 20 need act 4. For example, stage
	/// 5 returns None, stage 15 returns campaign_act3, and stage 21 returns None.
	/// </summary>
	public static VirtualGood.Type GetVirtualGoodRequiredForStage(int stage_)
	{
		VirtualGood.Type virtualGood = VirtualGood.Type.None;

		// Each range includes its lower bound and excludes its upper one, so stage 10 still needs
		// campaign_act2 and stage 11 already needs campaign_act3.
		if (stage_ >= 6 && stage_ < 11)
			virtualGood = VirtualGood.Type.campaign_act2;
		else if (stage_ >= 11 && stage_ < 16)
			virtualGood = VirtualGood.Type.campaign_act3;
		else if (stage_ >= 16 && stage_ < 21)
			virtualGood = VirtualGood.Type.campaign_act4;

		return virtualGood;
	}
	#endregion

	#region MessageInBottomBlock
	/// <summary>
	/// Both waits are 20. As consts, a new value reaches their users only when that code is
	/// rebuilt.
	/// </summary>
	public const float TIME_TO_WAIT_FOR_SHOWING_NO_INTERNET_CONNECTION_MESSAGE_IN_INTO_SCENE = 20f;
	public const float TIME_TO_WAIT_FOR_SHOWING_TIMEOUT_MESSAGE_IN_INTO_SCENE = 20f;
	#endregion

	#region CarouselAndBattleField
	/// <summary>
	/// The turn limit shrinks with each missed turn: 60, then 30 after one miss, then 15 after two.
	/// It stays 15 after three, so the last step does not halve it.
	/// </summary>
	public const int TURN_TIME = 60;
	public const int TURN_TIME_AFTER_ONE_MISSED_TURN = 30;
	public const int TURN_TIME_AFTER_TWO_MISSED_TURN = 15;
	public const int TURN_TIME_AFTER_THREE_MISSED_TURN = 15;
	/// <summary>
	/// Not const or readonly: this is a writable static. Any code may set a new draw count, and
	/// every later reader sees it, unlike the consts around it.
	/// </summary>
	public static int CARDS_TO_DRAW_EACH_ROUND = 2;

	/// <summary>
	/// Caps of 10 cards in hand and 6 cards per battlefield section, both compiled into their uses
	/// as consts.
	/// </summary>
	public const int MAX_CARDS_ON_HAND = 10;
	public const int MAX_CARDS_ON_BATTLEFIELD_SECTION = 6;

	public const float PASS_RESPOND_DELAY_DURATION = 0.1f;

	public const float TIME_BEFORE_AUTOCLICK_DURATION = 1.0f;

	/// <summary>
	/// Only card id 38 gets an extra wait, of 2. Any other id, including negative ids, gets 0.
	/// Another special id needs another branch here.
	/// </summary>
	public static float GetExtraTimeToWaitBeforeAutoClick(int id_)
	{
		if (id_ == 38)
			return 2f;
		return 0f;
	}

	public const float COIN_TOSSING_DELAY_AFTER_ANIMATION_END_AND_ROUND_CHANGING_NOTIFIER_APPEARS = 2.0f;

	private const float DELAY_BEFORE_SHOWING_BATTLE_FORMATION_CARD = 0.9f;
	private const float DELAY_BEFORE_SHOWING_BATTLE_FORMATION_CARD_MOBILE = 0.9f;

	/// <summary>
	/// Picks the mobile delay when RWUtils.IsMobile is true and the desktop delay otherwise. Both
	/// are 0.9, so the branch changes the result only once one of them is edited.
	/// </summary>
	public static float GetDelayBeforeShowingBettleFormationCard()
	{
		if (RWUtils.IsMobile)
			return DELAY_BEFORE_SHOWING_BATTLE_FORMATION_CARD_MOBILE;
		return DELAY_BEFORE_SHOWING_BATTLE_FORMATION_CARD;
	}

	/// <summary>
	/// Draws during a round change are spaced 0.1 apart, against 1 during play. For five cards that
	/// is 0.4 from first to last draw at a round change and 4 during play.
	/// </summary>
	public const float DURATION_BETWEEN_DRAWING_CARDS_WHILE_ROUND_CHANGING = 0.1f;
	public const float DURATION_BETWEEN_DRAWING_CARDS_WHILE_GAMING = 1;
	/// <summary>
	/// Cards burned from the deck are spaced 2 apart, twice the in-play draw spacing.
	/// </summary>
	public const float DURATION_BETWEEN_BURNING_CARDS_FROM_DECK = 2;
	/// <summary>
	/// How long a card burns before it leaves the board; a burned card's move waits this plus 0.6.
	/// </summary>
	public const float CARD_BURN_ANIMATION_TIME = 1.0f;
	/// <summary>
	/// Frames waited after a card is dropped, so that the drop has settled before the next step.
	/// </summary>
	public const int AMOUNT_OF_FRAMES_PREVENT_DROP_DELAY_BUG = 2;
	/// <summary>
	/// The longest a tutorial sequence step is waited for, in seconds.
	/// </summary>
	public const float TUTORIAL_MAX_DURATION = 30f;
	/// <summary>
	/// The emote a hero plays when its player leaves the match.
	/// </summary>
	public static readonly Action<HeroPlayEmotesPanel> PLAY_EMOTE_YOW = x => x.PlayEmote(ZalteNia.UserControllers.UserAvatars.HeroEmoteType.Forfeit);
	#endregion
	
	#region InputManager
	/// <summary>
	/// The three button codes are negative. Middle is -3 and right is -2, so the values do not
	/// follow the left, middle, right order of the names; compare against these constants rather
	/// than literals.
	/// </summary>
	public const int LEFT_MOUSE_BUTTON = -1;
	public const int MIDDLE_MOUSE_BUTTON = -3;
	public const int RIGHT_MOUSE_BUTTON = -2;
	#endregion

	#region SinglePlayer
	/// <summary>
	/// Vector3 positions are static readonly rather than const because C# const allows only
	/// built-in simple types and strings. Being readonly, neither the field nor its x, y or z can
	/// be assigned outside the static initializer.
	/// </summary>
	public static readonly Vector3 WAITING_FOR_OTHER_PLAYER_IN_CAROUSEL_MESSAGE_POSITION = new Vector3(0, 0, 40);
	public static readonly Vector3 WAITING_FOR_OTHER_PLAYER_IN_GRAVEYARD_MESSAGE_POSITION = new Vector3(0, 0, 40);
	public static readonly Vector3 WAITING_FOR_OTHER_PLAYER_BEFORE_GAME_STARTED_MESSAGE_POSITION = new Vector3(0, 0, 40);
	/// <summary>
	/// The mobile variant sits closer, at z 20 instead of 30, and is raised by 0.25 on y.
	/// </summary>
	public static readonly Vector3 VERSION_IS_NOT_UP_TO_DATE_MESSAGE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 VERSION_IS_NOT_UP_TO_DATE_MESSAGE_POSITION_MOBILE = new Vector3(0, 0.25f, 20);
	
	#region GameSparks
	/// <summary>
	/// A single position at z 35, with no mobile twin.
	/// </summary>
	public static readonly Vector3 NO_INTERNET_CONNECTION_POSITION = new Vector3(0, 0, 35);
	#endregion
	#endregion

	#region EndGame
	public const float DELAY_BEFORE_RECEIVE_CLICK_AT_GAME_RESULTS_SCREEN = 2;
	
	#region GameResultsViewController
	#endregion
	#endregion

	#region WeatherFieldViewController
	#region TurnChange
	/// <summary>
	/// The display duration is static readonly float rather than const, so callers read it from the
	/// field at run time instead of compiling it in.
	/// </summary>
	public static readonly Vector3 TURN_CHANGE_DISPLAY_POSITION = new Vector3(0, 0, 30);
	public static readonly float TURN_CHANGE_DISPLAY_DURATION = 1;
	#endregion
	
	#region RoundChange
	/// <summary>
	/// The round-change notice shows for 1.5, half as long again as the turn-change notice at 1.
	/// </summary>
	public static readonly Vector3 ROUND_CHANGE_DISPLAY_POSITION = new Vector3(0, 0, 30);
	public static readonly float ROUND_CHANGE_DISPLAY_DURATION = 1.5f;
	
	
	/// <summary>
	/// 1.75 before the turn notice and 0.5 between the round and turn notices. These are separate
	/// values, and nothing here adds them together.
	/// </summary>
	public static readonly float DELAY_BEFORE_TURN_CHANGE_NOTIFIER = 1.75f;
	public static readonly float DELAY_BETWEEN_ROUND_AND_TURN_CHANGE_NOTIFIER = 0.5f;
	#endregion
	#endregion

	#region LoginInfo

	#region CreateAccountMenu
	/// <summary>
	/// Mobile variants of these menus are moved closer, to z 25 instead of 35, and raised 0.1 on y.
	/// The desktop login and settings positions hold the same value.
	/// </summary>
	public static readonly Vector3 CREATE_ACCOUNT_MENU_LOGIN_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CREATE_ACCOUNT_MENU_LOGIN_MOBILE_POSITION = new Vector3(0, 0.1f, 25);
	public static readonly Vector3 CREATE_ACCOUNT_MENU_SETTINGS_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 CREATE_ACCOUNT_MENU_SETTINGS_POSITION_MOBILE = new Vector3(0, 0.1f, 25);
	#endregion
	
	#region ResetPasswordMenu
	/// <summary>
	/// Reset password sits at z 30 on desktop. On mobile it is at z 21 and shifted down 0.2 on y.
	/// </summary>
	public static readonly Vector3 RESET_PASSWORD_MENU_LOGIN_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 RESET_PASSWORD_MENU_LOGIN_MOBILE_POSITION = new Vector3(0, -0.2f, 21);
	#endregion
	#endregion

	#region SettingsMenu
	/// <summary>
	/// On mobile the settings menu is at z 28.5 and 0.15 lower on y, against z 35 on desktop.
	/// </summary>
	public static readonly Vector3 SETTINGS_MENU_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 SETTINGS_MENU_POSITION_MOBILE = new Vector3(0, -0.15f, 28.5f);
	#endregion
	
	#region ChallengeMenu
	/// <summary>
	/// One position per scene and platform: every desktop value is (0, 0, 30) and every mobile
	/// value is (0, 0, 25). No getter here picks between them, so the caller chooses the field for
	/// its scene and platform.
	/// </summary>
	public static readonly Vector3 CHALLENGE_MENU_GAME_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_GAME_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_MAINMENU_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_MAINMENU_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_DECKBUILDER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_DECKBUILDER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_MULTIPLAYER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_MULTIPLAYER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_TUTORIAL_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_TUTORIAL_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_SINGLEPLAYER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_SINGLEPLAYER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_ADVENTURE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_ADVENTURE_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 CHALLENGE_MENU_SHOP_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHALLENGE_MENU_SHOP_MOBILE_POSITION = new Vector3(0, 0, 25);
	#endregion

	#region PlayerProfile
	/// <summary>
	/// Same pattern as the challenge menu, desktop at z 30 and mobile at z 25 for every scene. It
	/// adds a login pair that the challenge menu does not have.
	/// </summary>
	public static readonly Vector3 PLAYER_PROFILE_MENU_GAME_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_GAME_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_MAINMENU_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_MAINMENU_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_DECKBUILDER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_DECKBUILDER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_MULTIPLAYER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_MULTIPLAYER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_LOGIN_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_LOGIN_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_TUTORIAL_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_TUTORIAL_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_SINGLEPLAYER_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_SINGLEPLAYER_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_ADVENTURE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_ADVENTURE_MOBILE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 PLAYER_PROFILE_MENU_SHOP_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 PLAYER_PROFILE_MENU_SHOP_MOBILE_POSITION = new Vector3(0, 0, 25);
	#endregion

	#region ESC keys
	/// <summary>
	/// The escape menu sits at z 30 on desktop and z 25 on mobile, like most overlay menus here.
	/// </summary>
	public static readonly Vector3 ESC_MENU_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 ESC_MENU_MOBILE = new Vector3(0, 0, 25);
	#endregion

	#region Shop
	/// <summary>
	/// Both platforms use the same off-centre point, (-7.4, 0.75, 35).
	/// </summary>
	public static readonly Vector3 OPEN_SHOP_IN_PACKS_MODE_PC = new Vector3(-7.4f, 0.75f, 35);
	public static readonly Vector3 OPEN_SHOP_IN_PACKS_MODE_MOBILE = new Vector3(-7.4f, 0.75f, 35);
	#endregion

	#region Leaderboard
	/// <summary>
	/// The leaderboard sits further back than most menus: z 40 on desktop and 35 on mobile, both
	/// slightly below centre.
	/// </summary>
	public static readonly Vector3 LEADERBOARD_MENU_PC = new Vector3(0, -0.10f, 40);
	public static readonly Vector3 LEADERBOARD_MENU_MOBILE = new Vector3(0, -0.2f, 35);
	#endregion
	
	#region LevelRewardsDetailsPanel
	public static readonly Vector3 LEVEL_REWARDS_DETAILS_PANEL_MAINMENU_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 LEVEL_REWARDS_DETAILS_PANEL_MAINMENU_MOBILE = new Vector3(0, 0, 25);
	public static readonly Vector3 LEVEL_REWARDS_DETAILS_PANEL_MULTIPLAYER_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 LEVEL_REWARDS_DETAILS_PANEL_MULTIPLAYER_MOBILE = new Vector3(0, 0, 25);
	#endregion

	#region OpponentOptions
	public static readonly Vector3 GAME_OPPONENT_OPTIONS_MENU_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 GAME_OPPONENT_OPTIONS_MENU_MOBILE = new Vector3(0, 0, 25);
	#endregion

	#region FriendList
	/// <summary>
	/// A displacement, not a position: only x is non-zero (3), unlike the absolute positions that
	/// follow.
	/// </summary>
	public static readonly Vector3 CHAT_WINDOW_OFFSET_WHEN_FRIENDS_LIST_OPEN = new Vector3(3, 0, 0);
	/// <summary>
	/// Every friend list position is (-6.45, 0, 36.5) on both platforms, except the main menu pair.
	/// </summary>
	public static readonly Vector3 FRIENDLIST_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_POSITION_MOBILE = new Vector3(-6.45f, 0.00f, 36.5f);
	
	public static readonly Vector3 FRIENDLIST_OPEN_CHEST_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_SHOP_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_SHOP_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	
	public static readonly Vector3 FRIENDLIST_MULTIPLAYER_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_MULTIPLAYER_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	
	/// <summary>
	/// The main menu entries sit 0.6 closer on z than the other friend list positions, at 35.9.
	/// </summary>
	public static readonly Vector3 FRIENDLIST_MAIN_MENU_POSITION = new Vector3(-6.45f, 0.00f, 35.9f);
	public static readonly Vector3 FRIENDLIST_MAIN_MENU_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 35.9f);
	
	public static readonly Vector3 FRIENDLIST_SINGLEPLAYER_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_SINGLEPLAYER_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	
	public static readonly Vector3 FRIENDLIST_ADVENTURE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_ADVENTURE_POSITION_MOBILE = new Vector3(-6.45f, 0.00f, 36.5f);
	
	public static readonly Vector3 FRIENDLIST_DECKBUILDER_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_DECKBUILDER_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	
	public static readonly Vector3 FRIENDLIST_GAME_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	public static readonly Vector3 FRIENDLIST_GAME_MOBILE_POSITION = new Vector3(-6.45f, 0.00f, 36.5f);
	#endregion

	#region SearchingForGame
	/// <summary>
	/// Two offsets for the searching panel. The small-chat one moves only on y, by 2, while the
	/// big-chat one moves on all three axes.
	/// </summary>
	public static readonly Vector3 SEARCHING_FOR_GAME_PANEL_SMALL_CHAT_OPEN_OFFSET = new Vector3(0f, 2f, 0f);
	public static readonly Vector3 SEARCHING_FOR_GAME_PANEL_BIG_CHAT_OPEN_OFFSET = new Vector3(13.07f, 7.45f, 28.01f);
	#endregion

	#region DeckBuilder
	/// <summary>
	/// The hero choice menu sits at z 35 on desktop and z 31 on mobile.
	/// </summary>
	public static readonly Vector3 DECKBUILDER_CHOOSE_HERO_MENU_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 DECKBUILDER_CHOOSE_HERO_MENU_POSITION_MOBILE =  new Vector3(0, 0, 31);
	#endregion
	
	#region ChatWindow
	/// <summary>
	/// Chat window positions are (0, 0, 35) for every scene and platform, except the open-chest
	/// scene at z 30. The shop and open-chest entries have no mobile twin.
	/// </summary>
	public static readonly Vector3 CHAT_WINDOW_MAINMENU_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_MAINMENU_MOBILE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_MULTIPLAYER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_MULTIPLAYER_MOBILE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_DECKBUILDER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_DECKBUILDER_MOBILE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_GAME_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_GAME_MOBILE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_SHOP_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_OPEN_CHEST_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 CHAT_WINDOW_SINGLEPLAYER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_SINGLEPLAYER_MOBILE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_ADVENTURE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 CHAT_WINDOW_ADVENTURE_MOBILE_POSITION = new Vector3(0, 0, 35);
	#endregion

	#region Shop

	#region ShopWaitingForPurchaseToFinishMessage
	/// <summary>
	/// The waiting-for-purchase message sits close to the camera: z 25 on desktop and 17.5 on
	/// mobile.
	/// </summary>
	public static readonly Vector3 SHOP_WAITING_FOR_PURCHASE_TO_FINISH_MESSAGE_POSITION = new Vector3(0, 0, 25);
	public static readonly Vector3 SHOP_WAITING_FOR_PURCHASE_TO_FINISH_MESSAGE_MOBILE_POSITION = new Vector3(0, 0, 17.5f);
	#endregion
	
	#region ShopGoldPurchasesPanel
	/// <summary>
	/// Gold and rune purchase menus both use (0, 0, 30) on both platforms.
	/// </summary>
	public static readonly Vector3 PURCHASE_GOLD_MENU_POSITION_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 PURCHASE_GOLD_MENU_POSITION_MOBILE = new Vector3(0, 0, 30);
	#endregion
	
	#region ShopRunesPurchasesPanel
	public static readonly Vector3 PURCHASE_RUNES_MENU_POSITION_PC = new Vector3(0, 0, 30);
	public static readonly Vector3 PURCHASE_RUNES_MENU_POSITION_MOBILE = new Vector3(0, 0, 30);
	#endregion
	#endregion

	#region ServerNotificationMessage
	/// <summary>
	/// Server messages use (0, 0, 15) in every scene and on both platforms, closer than any menu
	/// above. A change for one scene means editing only that scene's pair.
	/// </summary>
	public static readonly Vector3 SERVER_MESSAGE_SINGLEPLAYER_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_SINGLEPLAYER_MOBILE_POSITION = new Vector3(0, 0, 15);
	
	public static readonly Vector3 SERVER_MESSAGE_ADVENTURE_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_ADVENTURE_MOBILE_POSITION = new Vector3(0, 0, 15);
	
	public static readonly Vector3 SERVER_MESSAGE_TUTORIAL_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_TUTORIAL_MOBILE_POSITION = new Vector3(0, 0, 15);
	
	public static readonly Vector3 SERVER_MESSAGE_LOGININTRO_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_LOGININTRO_MOBILE_POSITION = new Vector3(0, 0, 15);
	
	public static readonly Vector3 SERVER_MESSAGE_LOGIN_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_LOGIN_MOBILE_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_MAINMENU_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_MAINMENU_MOBILE_POSITION = new Vector3(0, 0, 15);
	
	public static readonly Vector3 SERVER_MESSAGE_MULTIPLAYER_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_MULTIPLAYER_MOBILE_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_DECKBUILDER_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_DECKBUILDER_MOBILE_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_GAME_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_GAME_MOBILE_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_SHOP_POSITION = new Vector3(0, 0, 15);
	public static readonly Vector3 SERVER_MESSAGE_SHOP_MOBILE_POSITION = new Vector3(0, 0, 15);

	#endregion

	#region PopUpMessage
	/// <summary>
	/// A single fixed point for this pop-up, with no mobile twin.
	/// </summary>
	public static readonly Vector3 SEARCHING_FOR_GAME_SERVER_ADMINSTRATOR_POP_UP_MESSAGE_POSITION = new Vector3(-5.31f, 3.46f, 33.85f);
	#endregion

	#region NotificationMessage
	#region SkipTutorialMessage
	/// <summary>
	/// The skip-tutorial message sits at z 30 on desktop and z 20 on mobile.
	/// </summary>
	public static readonly Vector3 SKIP_TUTORIAL_MESSAGE_TUTORIAL_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 SKIP_TUTORIAL_MESSAGE_TUTORIAL_MOBILE_POSITION = new Vector3(0, 0, 20);
	#endregion
	#endregion
	
	#region ServerNotification
	/// <summary>
	/// Server notifications share (-3.35, 2.021, 15) across scenes and platforms. Only the shop
	/// pair differs.
	/// </summary>
	public static readonly Vector3 SERVER_NOTIFICATION_SINGLEPLAYER_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_SINGLEPLAYER_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_ADVENTURE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_ADVENTURE_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_TUTORIAL_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_TUTORIAL_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_LOGININTRO_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_LOGININTRO_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_LOGIN_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_LOGIN_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_MAINMENU_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_MAINMENU_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_MULTIPLAYER_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_MULTIPLAYER_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_DECKBUILDER_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_DECKBUILDER_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_GAME_POSITION = new Vector3(-3.35f, 2.021f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_GAME_MOBILE_POSITION = new Vector3(-3.35f, 2.021f, 15);
	/// <summary>
	/// The shop entries are the only ones nearer the centre on x and y, at (-2.187, 1.387).
	/// </summary>
	public static readonly Vector3 SERVER_NOTIFICATION_SHOP_POSITION = new Vector3(-2.187f, 1.387f, 15);
	public static readonly Vector3 SERVER_NOTIFICATION_SHOP_MOBILE_POSITION = new Vector3(-2.187f, 1.387f, 15);
	#endregion
	
	#region QuestsMenu
	/// <summary>
	/// The quests menu sits 0.25 below centre, at z 31 on mobile against 35 on desktop.
	/// </summary>
	public static readonly Vector3 QUESTS_MENU_MAINMENU_POSITION_PC = new Vector3(0, -0.25f, 35);
	public static readonly Vector3 QUESTS_MENU_MAINMENU_POSITION_MOBILE = new Vector3(0, -0.25f, 31);

	/// <summary>
	/// First-time messages are raised 0.5 on y, at z 30 on desktop and 25 on mobile.
	/// </summary>
	public static readonly Vector3 QUESTS_MENU_FIRST_TIME_MESSAGE_POSITION_PC = new Vector3(0, 0.5f, 30);
	public static readonly Vector3 QUESTS_MENU_FIRST_TIME_MESSAGE_POSITION_MOBILE = new Vector3(0, 0.5f, 25);

	/// <summary>
	/// Updated-quest positions are (0, 0, 35) on desktop and (0, 0, 30) on mobile in each scene.
	/// </summary>
	public static readonly Vector3 UPDATED_QUEST_MAINMENU_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 UPDATED_QUEST_MAINMENU_POSITION_MOBILE = new Vector3(0, 0, 30);
	public static readonly Vector3 UPDATED_QUEST_SINGLEPLAYER_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 UPDATED_QUEST_SINGLEPLAYER_POSITION_MOBILE = new Vector3(0, 0, 30);
	public static readonly Vector3 UPDATED_QUEST_ADVENTURE_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 UPDATED_QUEST_ADVENTURE_POSITION_MOBILE = new Vector3(0, 0, 30);
	public static readonly Vector3 UPDATED_QUEST_MULTIPLAYER_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 UPDATED_QUEST_MULTIPLAYER_POSITION_MOBILE = new Vector3(0, 0, 30);
	#endregion
	
	#region journeyMenu
	/// <summary>
	/// The journey menu uses the same values as the quests menu, both for the menu and for its
	/// first-time message.
	/// </summary>
	public static readonly Vector3 JOURNEY_MENU_MAINMENU_POSITION_PC = new Vector3(0, -0.25f, 35);
	public static readonly Vector3 JOURNEY_MENU_MAINMENU_POSITION_MOBILE = new Vector3(0, -0.25f, 31);

	public static readonly Vector3 JOURNEY_MENU_FIRST_TIME_MESSAGE_POSITION_PC = new Vector3(0, 0.5f, 30);
	public static readonly Vector3 JOURNEY_MENU_FIRST_TIME_MESSAGE_POSITION_MOBILE = new Vector3(0, 0.5f, 25);
	#endregion
	
	#region Reward
	/// <summary>
	/// Reward positions follow one rule: (0, 0, 35) on desktop and (0, 0, 30) on mobile in every
	/// scene.
	/// </summary>
	public static readonly Vector3 REWARD_SINGLEPLAYER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_SINGLEPLAYER_MOBILE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_ADVENTURE_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_ADVENTURE_POSITION_MOBILE = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_MAINMENU_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_MAINMENU_MOBILE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_MULTIPLAYER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_MULTIPLAYER_MOBILE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_DECKBUILDER_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_DECKBUILDER_MOBILE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_GAME_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_GAME_MOBILE_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 REWARD_SHOP_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 REWARD_SHOP_MOBILE_POSITION = new Vector3(0, 0, 30);
	#endregion

	#region SmallReward
	/// <summary>
	/// Small rewards sit at z 34 on desktop and z 30 on mobile.
	/// </summary>
	public static readonly Vector3 SMALL_REWARD_POSITION_PC = new Vector3(0, 0, 34);
	public static readonly Vector3 SMALL_REWARD_POSITION_MOBILE = new Vector3 (0f, 0f, 30f);
	#endregion

	#region ConfirmationMessage
	/// <summary>
	/// One forfeit confirmation position serves both platforms, at z 25.
	/// </summary>
	public static readonly Vector3 FORFIET_MESSAGE_POSITION = new Vector3 (0f, 0f, 25f);
	#endregion
	
	#region ProgressBar
	/// <summary>
	/// The progress bar, daily reward and starter pack pairs use (0, 0, 35) on both platforms. Only
	/// the first-time daily reward message differs by platform.
	/// </summary>
	public static readonly Vector3 PROGRESSBAR_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 PROGRESSBAR_POSITION_MOBILE = new Vector3(0, 0, 35);
	#endregion
	
	#region DailyReward
	public static readonly Vector3 MAINMENU_DAILYREWARD_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 MAINMENU_DAILYREWARD_POSITION_MOBILE = new Vector3(0, 0, 35);
	/// <summary>
	/// Like the other first-time messages: raised 0.5 on y, at z 30 on desktop and 25 on mobile.
	/// </summary>
	public static readonly Vector3 DAILYREWARD_MENU_FIRST_TIME_MESSAGE_POSITION_PC = new Vector3(0, 0.5f, 30);
	public static readonly Vector3 DAILYREWARD_MENU_FIRST_TIME_MESSAGE_POSITION_MOBILE = new Vector3(0, 0.5f, 25);
	#endregion

	#region StarterPack
	public static readonly Vector3 STARTERPACK_MENU_POSITION_PC = new Vector3(0, 0, 35);
	public static readonly Vector3 STARTERPACK_MENU_POSITION_MOBILE = new Vector3(0, 0, 35);
	#endregion
	
	#region Glossary
	/// <summary>
	/// The glossary sits far back, z 40 on desktop and 36 on mobile, in both the main menu and the
	/// game.
	/// </summary>
	public static readonly Vector3 MAINMENU_GLOSSARY_POSITION = new Vector3(0, 0, 40);
	public static readonly Vector3 MAINMENU_GLOSSARY_POSITION_MOBILE = new Vector3(0, 0, 36);
	public static readonly Vector3 GAME_GLOSSARY_POSITION = new Vector3(0, 0, 40);
	public static readonly Vector3 GAME_GLOSSARY_POSITION_MOBILE = new Vector3(0, 0, 36);
	#endregion

	#region UpgradeToAdventurePanel
	/// <summary>
	/// Upgrade payment panel at z 30 on desktop and z 25 on mobile.
	/// </summary>
	public static readonly Vector3 ADVENTURE_UPGRADE_PAYMENT_PANEL_POSITION = new Vector3(0, 0, 30);
	public static readonly Vector3 ADVENTURE_UPGRADE_PAYMENT_PANEL_POSITION_MOBILE = new Vector3(0, 0, 25);
	public const float SEARCHING_FOR_GAME_MUSIC_FADE_SPEED = 1;
	#endregion
	
	#region SearchingForGame
	/// <summary>
	/// The searching-for-game menu is at z 35 on desktop. On mobile it is at z 25 and raised 0.5.
	/// </summary>
	public static readonly Vector3 SEARCHING_FOR_GAME_MENU_POSITION = new Vector3(0, 0, 35);
	public static readonly Vector3 SEARCHING_FOR_GAME_MENU_POSITION_MOBILE = new Vector3(0, 0.5f, 25);
	#endregion
	
	#region OUT_OF_VIEW
	/// <summary>
	/// At -30 on x and y with z 0, far from the centred positions the menus above use.
	/// </summary>
	public static readonly Vector3 OUT_OF_VIEW = new Vector3(-30, -30, 0);
	#endregion

	#region HandMobile
	public const float HAND_SCALE_MULTIPLAYER_WHEN_ENLARGED_FOR_MOBILE = 2.3f;
	/// <summary>
	/// A plain public static, not readonly, so any code can move this point, and every later reader
	/// gets the moved value.
	/// </summary>
	public static Vector3 HAND_POSITION_WHEN_ENLARGED_FOR_MOBILE = new Vector3(0, 98, -150);
	#endregion

	#region GRANTED ABILITY PRESENTOR
	/// <summary>
	/// An int const of 5, compiled into callers as a whole number.
	/// </summary>
	public const int GRANTED_ABILITY_PRESENTOR_CARD_DISPLAY_DURATION = 5;
	#endregion
	
	#region Effects
	#region RibbonShadowSprite
	/// <summary>
	/// Both ribbon shadow fields are writable statics. The scale of 220 on each axis matches every
	/// result of GetRibbonShadowScale.
	/// </summary>
	public static Vector3 spellRibbonShadowSpritePosition = new Vector3(0, -90, -5);
	public static Vector3 spellRibbonShadowSpriteScale = new Vector3(220, 220, 220);
	#endregion
	#endregion
	
	#region GameField
	#region BattleField
	#region BattleFieldGrid
	/// <summary>
	/// Private cell widths, read only through GetBattleFieldGridCellWidth, which returns 200 on
	/// mobile and 162 on desktop as a float.
	/// </summary>
	private static readonly int BATTLEFIELD_GRID_CELL_WIDTH = 162;
	private static readonly int BATTLEFIELD_GRID_CELL_WIDTH_MOBILE = 200;
	public const float CENTERING_GRID_DURATION = 0.1f;
	#endregion
	#endregion

	#region Hand
	#region Grid
	public static readonly Vector3 BATTLEFIELD_CARD_POWERPOINTS_VALUE_POSITION = new Vector3(-486, 340, -47.5f);
	public static readonly float BATTLEFIELD_CARD_POWERPOINTS_VALUE_SCALE = 20259;
	#endregion

	#region Repositioning
	/// <summary>
	/// Hand repositioning uses speed 5 whether or not the cards come from the deck.
	/// </summary>
	public const float REPOSITIONING_CARDS_IN_HAND_SPEED = 5;
	public const float REPOSITIONING_CARDS_IN_HAND_FROM_DECK_SPEED = 5;
	#endregion
	#endregion
	#endregion

	#region GameCard
	#region Scale
	/// <summary>
	/// These public scales are read directly; the private ones below are read through platform
	/// getters.
	/// </summary>
	public static readonly float DEFAULT_CARD_SCALE = 0.15f;
	public static readonly float CARD_IN_HAND_SCALE = 0.2f;
	
	public static readonly float CARD_IN_HAND_Z_OFFSET_BETWEEN_CARDS = -18f;
	public static readonly float CARD_IN_HAND_Y_OFFSET_BETWEEN_CARDS = 3f;
	
	/// <summary>
	/// Read through GetBattleFieldCardScale: 0.14 on mobile, 0.11 on desktop.
	/// </summary>
	private static readonly float BATTLEFIELD_CARD_SCALE = 0.11f;
	private static readonly float BATTLEFIELD_CARD_SCALE_MOBILE = 0.14f;
	
	public static readonly float ACTIVE_SPELL_CARD_SCALE = 0.10f;
	
	public static readonly float FLOATING_CARD_SCALE = 0.2f;
	/// <summary>
	/// Read through GetGameDraggingCardScale: 0.318 on mobile, 0.25 on desktop.
	/// </summary>
	private static readonly float GAME_DRAGGING_CARD_SCALE = 0.25f;
	private static readonly float GAME_DRAGGING_CARD_SCALE_MOBILE = 0.318f;
	public static readonly float HERO_CARD_SCALE = 0.3f;
	public static readonly float CARD_SENT_TO_MIDDLE_SCALE = 0.3f;
	/// <summary>
	/// Read through GetCardGraveyardScale: 0.6 on mobile, 0.4 on desktop.
	/// </summary>
	private static readonly float CARD_GRAVEYARD_SCALE = 0.4f;
	private static readonly float CARD_GRAVEYARD_SCALE_MOBILE = 0.6f;
	#endregion
	
	#region Graveyard
	/// <summary>
	/// Private page sizes of 8 cards on desktop and 3 on mobile. GetCardsAmountInPageForGraveyard
	/// returns them as a float.
	/// </summary>
	private const int CARDS_AMOUNT_IN_PAGE_FOR_GRAVEYARD = 8;
	private const int CARDS_AMOUNT_IN_PAGE_FOR_GRAVEYARD_MOBILE = 3;
	#endregion
	
	#region Dropping on the battlefield
	#region Dropping from possitions
	#region FromHand
	public static readonly float DURATION_BETWEEN_SENDING_CARDS_TO_MIDDLEGRID = 0.3f;
	#endregion
	#endregion
	#endregion
	#endregion

	#region CustomText
	#region Name
	/// <summary>
	/// Unit and hero names each get their own curve multiplier and width: 40 and 500 for units, 50
	/// and 550 for heroes.
	/// </summary>
	public static readonly float NAME_CURVE_MULTIPLIER_UNIT = 40;
	public static readonly float NAME_CURVE_MULTIPLIER_HERO = 50;
	public static readonly float NAME_CURVE_WIDTH_HERO = 550;
	public static readonly float NAME_CURVE_WIDTH_UNIT = 500;
	
	/// <summary>
	/// GetNamePosition chooses among these four: mythical or plain unit, spell, or hero.
	/// </summary>
	public static readonly Vector3 NAME_POSITION_MYTHICAL = new Vector3(0, -50, -69);
	public static readonly Vector3 NAME_POSITION_UNIT = new Vector3(0, -56, -55);
	public static readonly Vector3 NAME_POSITION_SPELL = new Vector3(0, -45, -22.5f);
	public static readonly Vector3 NAME_POSITION_HERO = new Vector3(0, -84, -65);
	#endregion
	#endregion

	#region CardCreation
	#region DescriptionName
	/// <summary>
	/// The description name and description positions are chosen by affiliation through the getters
	/// further down; mainly y differs between them.
	/// </summary>
	public static readonly Vector3 DESCRIPTION_NAME_POSITION_UNIT = new Vector3(0, -173.5f, 0);
	public static readonly Vector3 DESCRIPTION_NAME_POSITION_HERO = new Vector3(0, -193, 0);
	#endregion
	
	#region Description
	public static readonly Vector3 DESCRIPTION_POSITION_UNIT = new Vector3(-1, -275, 0);
	public static readonly Vector3 DESCRIPTION_POSITION_SPELL = new Vector3(0, -290, 0);
	public static readonly Vector3 DESCRIPTION_POSITION_HERO = new Vector3(0, -300, 0);
	#endregion

	#region Avatar
	#region UnitOnBattleField
	public static readonly float  AVATAR_SCALE_MULTIPLIER_UNIT_BATTLEFIELD = 1.82f;
	public static readonly Vector3 AVATAR_FRAME_SCALE_UNIT_BATTLEFIELD = new Vector3 (12800, 12467.15f, 12467.15f);
	public static readonly Vector3 AVATAR_FRAME_POSITION_UNIT_BATTLEFIELD = new Vector3 (0, 0, 17);
	#endregion
	
	/// <summary>
	/// Private avatar positions, one pair per card kind, picked by GetAvatarPosition through the
	/// three private getters below. Desktop and mobile differ only on z: units -8 against 0, heroes
	/// -22 against -17, and spells are the same.
	/// </summary>
	private static readonly Vector3 AVATAR_POSITION_UNIT = new Vector3(0, 227, -8);
	private static readonly Vector3 AVATAR_POSITION_UNIT_MOBILE = new Vector3(0, 227, 0);
	private static readonly Vector3 AVATAR_POSITION_SPELL = new Vector3(12.5f, 249.8f, -36.8f);
	private static readonly Vector3 AVATAR_POSITION_SPELL_MOBILE = new Vector3(12.5f, 249.8f, -36.8f);
	private static readonly Vector3 AVATAR_POSITION_HERO = new Vector3(0, 220, -22);
	private static readonly Vector3 AVATAR_POSITION_HERO_MOBILE = new Vector3(0, 220, -17);
	
	/// <summary>
	/// Read through GetGraveyardPosition: mobile is at (0, 0, 19.8) and desktop at (0, 0.27, 36.8).
	/// </summary>
	private static readonly Vector3 GRAVEYARD_POSITION = new Vector3(0f, 0.27f, 36.8f);
	private static readonly Vector3 GRAVEYARD_POSITION_MOBILE = new Vector3(0, 0, 19.8f);
	#endregion
	
	#region Adjusting
	/// <summary>
	/// These sizes are Vector3 with z 0. GetDescriptionDimensions and GetNameDimensions return
	/// Vector2, so Unity's implicit conversion drops the z.
	/// </summary>
	public static readonly Vector3 DESCRIPTION_NAME_DIMENSIONS_UNIT = new Vector3(380, 50, 0);
	public static readonly Vector3 DESCRIPTION_NAME_DIMENSIONS_HERO = new Vector3(500, 50, 0);
	public static readonly Vector3 DESCRIPTION_DIMENSIONS_UNIT = new Vector3(515, 275, 0);
	public static readonly Vector3 DESCRIPTION_DIMENSIONS_SPELL = new Vector3(515, 275, 0);
	public static readonly Vector3 DESCRIPTION_DIMENSIONS_HERO = new Vector3(515, 240, 0);
	
	public static readonly float NAME_MAX_FONT_SIZE = 700;
	public static readonly Vector3 NAME_DIMENSIONS_UNIT = new Vector3(490, 100, 0);
	public static readonly Vector3 NAME_DIMENSIONS_SPELL = new Vector3(510, 100, 0);
	public static readonly Vector3 NAME_DIMENSIONS_HERO = new Vector3(510, 100, 0);
	#endregion
	#endregion
	
	#region Card
	
	#region Elemental units
	/// <summary>
	/// A public static array, not readonly, so any code can replace both the array reference and
	/// its four ids.
	/// </summary>
	public static int[] ELEMENTAL_UNITS = new int[] { 180, 45, 50, 229 };
	#endregion
	
	#region Races

	/// <summary>
	/// Each read wraps the private array in a new ReadOnlyCollection. Callers cannot add, remove or
	/// set items through it, and the wrapper shows the array's current contents.
	/// </summary>
	public static System.Collections.ObjectModel.ReadOnlyCollection<Card.Race> MAIN_RACES
	{
		get
		{
			return Array.AsReadOnly<Card.Race>(_mainRaces);
		}
	}

	/// <summary>
	/// Declared after the property but read only inside the getter, so static initializer order
	/// does not affect it. The three races are Humans, Nature and Monsters.
	/// </summary>
	private static Card.Race[] _mainRaces = new Card.Race[] { Card.Race.Humans, Card.Race.Nature, Card.Race.Monsters };
	#endregion
	#endregion

	#region Dragons
	/// <summary>
	/// readonly fixes the array reference, not its items: code can still assign DRAGONS_IDS[0]. The
	/// array holds six card ids.
	/// </summary>
	public static readonly int[] DRAGONS_IDS = new int[]
	{
		171,
		172,
		100,
		62,
		86,
		91,
	};
	#endregion

	#region Summoners
	/// <summary>
	/// Six card ids. As with the other readonly arrays, the items stay writable.
	/// </summary>
	public static readonly int[] SUMMONERS_IDS = new int[]
	{
		83,
		84,
		179,
		39,
		96,
		224,
	};
	#endregion

	#region Battle Field
	/// <summary>
	/// A mutable List of the three unit affiliations. The switch-based getters below treat these
	/// same three as one case.
	/// </summary>
	public static System.Collections.Generic.List<Card.Affiliation> BF_AFFILIATIONS = new System.Collections.Generic.List<Card.Affiliation>{Card.Affiliation.Strength, Card.Affiliation.Agility, Card.Affiliation.Intelligence};
	#endregion
	
	#region Battle Formation
	#region BattleFormationCard
	/// <summary>
	/// A plain, non-static class holding two consts, read as Constants.BATTLEFORMATION.SCALE and
	/// Constants.BATTLEFORMATION.GRID_CELL_WIDTH.
	/// </summary>
	public class BATTLEFORMATION
	{
		public const float SCALE = 0.3f;
		
		public const float GRID_CELL_WIDTH = 275;
	}
	#endregion
	#endregion
	
	#region CustomData
	#region Affiliation
	
	#endregion
	
	#region Summoning
	/// <summary>
	/// Five card ids. Four of them, 182, 183, 184 and 225, also appear in ExcludedIDs.
	/// </summary>
	public static readonly int[] MYTHICALS_WITH_NORMAL_DROP_ON_BATTLEFIELD_ANIMATION = new int[]
    {
        161,
        182,
        183,
        184,
        225
    };
	#endregion

	#region HeroModification

	#endregion

	#region FromCodeSpecialCardsData


	/// <summary>
	/// A writable list that includes -5 and both ids of GivenAbilities, 111240 and 111121. The -5
	/// is a literal, not a reference to DUMMY_CARD_ID, so changing that constant leaves this entry
	/// as it is.
	/// </summary>
	public static System.Collections.Generic.List<int> ExcludedIDs = new System.Collections.Generic.List<int>(){ 182,183,184, -5 ,181, 225
        ,1011,1074,111240,111121,111254};

	/// <summary>
	/// Writable lists of card ids: three ids here, and one id in the opponent list below.
	/// </summary>
	public static System.Collections.Generic.List<int> CanBePlacedOnAnyPlayerAffiliation = new System.Collections.Generic.List<int>(){ 46,208,233 };
	public static System.Collections.Generic.List<int> CanBePlacedOnAnyOpponentAffiliation = new System.Collections.Generic.List<int>(){ 246 };
	/// <summary>
	/// Four card ids, held in a writable list.
	/// </summary>
	public static System.Collections.Generic.List<int> GainAbilityAndPlayIt = new System.Collections.Generic.List<int>(){ 8,20,3201,236 };
	/// <summary>
	/// Both ids here are also in ExcludedIDs.
	/// </summary>
	public static System.Collections.Generic.List<int> GivenAbilities = new System.Collections.Generic.List<int>(){ 111240,111121 };

	/// <summary>
	/// Six ids in a writable list.
	/// </summary>
	public static System.Collections.Generic.List<int> BaseHeroesAndTheirUpgrades = new System.Collections.Generic.List<int>(){ 4,36,226,73,215,221 };
	#endregion

	#endregion

    #region Weather
    /// <summary>
    /// Three ids in a readonly array whose items can still be set.
    /// </summary>
    public static readonly int[] WEATHER_SPELLS = new int[]
    {
        116,
        117,
        118,
    };
    #endregion

    #region GetScene name
    #region MainMenu
    /// <summary>
    /// Each scene-name getter returns an enum member's name through ToString, so the string equals
    /// the member name exactly, and renaming a SceneName member changes what it returns. Mobile
    /// builds get the Mobile member where one exists.
    /// </summary>
    public static string GetMainMenuSceneName()
	{
		if (RWUtils.IsMobile)
			return Constants.SceneName.MainMenuMobile.ToString();
		return Constants.SceneName.MainMenu.ToString();
	}
	#endregion
	
	#region Game
	public static string GetGameSceneName()
	{
		if (RWUtils.IsMobile)
			return Constants.SceneName.GameMobile.ToString();
		return Constants.SceneName.Game.ToString();
	}
	#endregion
	
	#region Singleplayer
	public static string GetSingleplayerSceneName()
	{
		if (RWUtils.IsMobile)
			return Constants.SceneName.SingleplayerMenuMobile.ToString();
		return Constants.SceneName.SingleplayerMenu.ToString();
	}
	#endregion
	
	#region Login
	public static string GetLoginSceneName()
	{
		if (RWUtils.IsMobile)
			return Constants.SceneName.LoginMobile.ToString();
		return Constants.SceneName.Login.ToString();
	}
	#endregion
	
	#region Intro
	public static string GetIntroSceneName()
	{
		if (RWUtils.IsMobile)
			return Constants.SceneName.LogoIntroMobile.ToString();
		return Constants.SceneName.LogoIntro.ToString();
	}
	#endregion
	
	#region Shop
	/// <summary>
	/// SceneName has no mobile shop member, so both platforms get ShopMenu.
	/// </summary>
	public static string GetShopSceneName()
	{
		return Constants.SceneName.ShopMenu.ToString();
	}
	#endregion
	
	#region OpenChest
	public static string GetOpenChestSceneName()
	{
		return Constants.SceneName.OpenChestMenu.ToString();
	}
	#endregion

	#region MultiPlayer
	/// <summary>
	/// Like the shop, the open chest, multiplayer, end game, adventure, event and friendly
	/// challenge scenes each have one name for both platforms.
	/// </summary>
	public static string GetMultiplayerSceneName()
	{
		return Constants.SceneName.MultiplayerMenu.ToString();
	}
	#endregion
	
	#region EndGame
	public static string GetEndGameSceneName()
	{
		return Constants.SceneName.EndGameMenu.ToString();
	}
	#endregion
	
	#region DeckBuilder
	public static string GetDeckBuilderSceneName()
	{
		if(RWUtils.IsMobile)
			return Constants.SceneName.DeckBuilderMobile.ToString();
		return Constants.SceneName.DeckBuilder.ToString();
	}
	#endregion

	#region AdventureScene
	public static string GetAdventureSceneName()
	{
		return Constants.SceneName.AdventureMenu.ToString();
	}
	
	#endregion
	#region Tutorial
	public static string GetTutorialSceneName()
	{

		if(RWUtils.IsMobile)
			return Constants.SceneName.TutorialMenuMobile.ToString();
		return Constants.SceneName.TutorialMenu.ToString();
	}
	#endregion

	#region Event
	public static string GetEventSceneName()
	{
		return Constants.SceneName.EventMenu.ToString();
	}
	#endregion

	#region FriendlyChallenge
	public static string GetFriendlyChallengeSceneName()
	{
		return Constants.SceneName.FriendlyChallengeMenu.ToString();
	}
	#endregion
	#endregion

	#region Battlefield
	/// <summary>
	/// Returns the private int width widened to float: 200 on mobile, 162 on desktop.
	/// </summary>
	public static float GetBattleFieldGridCellWidth()
	{
		if (RWUtils.IsMobile)
			return Constants.BATTLEFIELD_GRID_CELL_WIDTH_MOBILE;
		return Constants.BATTLEFIELD_GRID_CELL_WIDTH;
	}
	
	public static float GetBattleFieldCardScale()
	{
		if (RWUtils.IsMobile)
			return Constants.BATTLEFIELD_CARD_SCALE_MOBILE;
		return Constants.BATTLEFIELD_CARD_SCALE;
	}
	#endregion

	#region GameCardDragging
	public static float GetGameDraggingCardScale()
	{
		if (RWUtils.IsMobile)
			return Constants.GAME_DRAGGING_CARD_SCALE_MOBILE;
		return Constants.GAME_DRAGGING_CARD_SCALE;
	}
	#endregion
	
	#region CardGraveyard
	public static float GetCardGraveyardScale()
	{
		if (RWUtils.IsMobile)
			return Constants.CARD_GRAVEYARD_SCALE_MOBILE;
		return Constants.CARD_GRAVEYARD_SCALE;
	}
	
	/// <summary>
	/// Returns a page size as a float: 3f on mobile, 8f on desktop. A caller that needs a count
	/// must convert it back.
	/// </summary>
	public static float GetCardsAmountInPageForGraveyard()
	{
		if (RWUtils.IsMobile)
			return Constants.CARDS_AMOUNT_IN_PAGE_FOR_GRAVEYARD_MOBILE;
		return Constants.CARDS_AMOUNT_IN_PAGE_FOR_GRAVEYARD;
	}
	#endregion

	#region CustomText
	#region Name
	#endregion
	
	#region CardCreation
	#region CardAvatar
	/// <summary>
	/// Called from GetAvatarPosition. Each of the three returns the mobile or desktop twin for its
	/// card kind.
	/// </summary>
	private static Vector3 GetAvatarPositionUnit()
	{
		if(RWUtils.IsMobile)
			return AVATAR_POSITION_UNIT_MOBILE;
		return AVATAR_POSITION_UNIT;
	}
	
	private static Vector3 GetAvatarPositionSpell()
	{
		if(RWUtils.IsMobile)
			return AVATAR_POSITION_SPELL_MOBILE;
		return AVATAR_POSITION_SPELL;
	}
	
	private static Vector3 GetAvatarPositionHero()
	{
		if(RWUtils.IsMobile)
			return AVATAR_POSITION_HERO_MOBILE;
		return AVATAR_POSITION_HERO;
	}

	public static Vector3 GetGraveyardPosition()
	{
		if(RWUtils.IsMobile)
			return GRAVEYARD_POSITION_MOBILE;
		return GRAVEYARD_POSITION;
	}
	#endregion
	#endregion
	#endregion
	
	#region CustomImage
	/// <summary>
	/// Heroes get 12.1, spells 14, and the three unit affiliations 15. Any other value, such as
	/// None, also gets 15 through the default case.
	/// </summary>
	public static float GetMatchHistoryAvatarScale(Card.Affiliation affiliation_)
	{
		switch(affiliation_)
		{
			case Card.Affiliation.Hero:
				return 12.1f;
			case Card.Affiliation.Spell:
				return 14;
			case Card.Affiliation.Intelligence:
			case Card.Affiliation.Agility:
			case Card.Affiliation.Strength:
				return 15;
			default:
				return 15;
		}
	}
	
	/// <summary>
	/// Only spells shift 1 on x. Every other affiliation, including values not listed, gets (0, 0,
	/// -1).
	/// </summary>
	public static Vector3 GetMatchHistoryAvatarPosition(Card.Affiliation affiliation_)
	{
		switch(affiliation_)
		{
			case Card.Affiliation.Hero:
				return new Vector3(0, 0, -1);
			case Card.Affiliation.Spell:
				return new Vector3(1, 0, -1);
			case Card.Affiliation.Intelligence:
			case Card.Affiliation.Agility:
			case Card.Affiliation.Strength:
				return new Vector3(0, 0, -1);
			default:
				return new Vector3(0, 0, -1);
		}
	}
	#endregion

	#region MessagesFromServer
	#region Affiliations
	/// <summary>
	/// Starts from white and replaces it only for the five listed affiliations, so None or any
	/// other value stays white. Agility gives green, Intelligence blue, Strength red, Spell magenta
	/// and Hero yellow.
	/// </summary>
	public static Color GetAffiliationColor(Card.Affiliation affiliation_)
	{
		Color color = Color.white;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Agility:
			color = Color.green;
			break;
		case Card.Affiliation.Intelligence:
			color = Color.blue;
			break;
		case Card.Affiliation.Strength:
			color = Color.red;
			break;
		case Card.Affiliation.Spell:
			color = Color.magenta;
			break;
		case Card.Affiliation.Hero:
			color = Color.yellow;
			break;
		default:
			break;
		}
		
		return color;
	}
	#endregion
	#region Rarities

	/// <summary>
	/// Builds a new list on every call, so a caller may change its copy without affecting later
	/// calls. The order is Mythical, Unique, Rare, Basic; Hero rarity is not included.
	/// </summary>
	public static System.Collections.Generic.List<Card.Rarity> GetMainRarities()
	{
		System.Collections.Generic.List<Card.Rarity> mainRarities = new System.Collections.Generic.List<Card.Rarity>();
		mainRarities.Add(Card.Rarity.Mythical);
		mainRarities.Add(Card.Rarity.Unique);
		mainRarities.Add(Card.Rarity.Rare);
		mainRarities.Add(Card.Rarity.Basic);
		return mainRarities;
	}
	#endregion
	#endregion
	
	#region Position
	/// <summary>
	/// The mythical_ flag matters only for the three unit affiliations: Strength with the flag set
	/// returns NAME_POSITION_MYTHICAL, and without it NAME_POSITION_UNIT. Spell and Hero ignore the
	/// flag, and None or any unlisted value returns Vector3.zero.
	/// </summary>
	public static Vector3 GetNamePosition(Card.Affiliation affiliation_, bool mythical_)
	{
		Vector3 position = Vector3.zero;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			position = mythical_?NAME_POSITION_MYTHICAL:NAME_POSITION_UNIT;
			break;
		case Card.Affiliation.Spell:
			position = NAME_POSITION_SPELL;
			break;
		case Card.Affiliation.Hero:
			position = NAME_POSITION_HERO;
			break;
		default:
			break;
		}
		
		return position;
	}
	
	/// <summary>
	/// Units share one description position, spells and heroes each have their own, and any other
	/// affiliation returns Vector3.zero.
	/// </summary>
	public static Vector3 GetDescriptionPosition(Card.Affiliation affiliation_)
	{
		Vector3 position = Vector3.zero;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			position = DESCRIPTION_POSITION_UNIT;
			break;
		case Card.Affiliation.Spell:
			position = DESCRIPTION_POSITION_SPELL;
			break;
		case Card.Affiliation.Hero:
			position = DESCRIPTION_POSITION_HERO;
			break;
		default:
			break;
		}
		
		return position;
	}
	
	/// <summary>
	/// Same case split as the name and description getters. Here the unit, spell and hero positions
	/// come from the private getters, so each result also depends on RWUtils.IsMobile. An unlisted
	/// affiliation returns Vector3.zero on both platforms.
	/// </summary>
	public static Vector3 GetAvatarPosition(Card.Affiliation affiliation_)
	{
		Vector3 position = Vector3.zero;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			position = GetAvatarPositionUnit();
			break;
		case Card.Affiliation.Spell:
			position = GetAvatarPositionSpell();
			break;
		case Card.Affiliation.Hero:
			position = GetAvatarPositionHero();
			break;
		default:
			break;
		}
		
		return position;
	}
	#endregion
	
	#region Dimensions
	/// <summary>
	/// The Vector3 fields become Vector2 here by dropping z. An unlisted affiliation returns
	/// Vector2.zero, a size of nothing.
	/// </summary>
	public static Vector2 GetDescriptionDimensions(Card.Affiliation affiliation_)
	{
		Vector2 dimensions = Vector2.zero;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			dimensions = DESCRIPTION_DIMENSIONS_UNIT;
			break;
		case Card.Affiliation.Spell:
			dimensions = DESCRIPTION_DIMENSIONS_SPELL;
			break;
		case Card.Affiliation.Hero:
			dimensions = DESCRIPTION_DIMENSIONS_HERO;
			break;
		default:
			break;
		}
		
		return dimensions;
	}
	
	/// <summary>
	/// Units get 490 by 100, spells and heroes 510 by 100, and others Vector2.zero.
	/// </summary>
	public static Vector2 GetNameDimensions(Card.Affiliation affiliation_)
	{
		Vector2 dimensions = Vector2.zero;
		
		switch(affiliation_)
		{
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			dimensions = NAME_DIMENSIONS_UNIT;
			break;
		case Card.Affiliation.Spell:
			dimensions = NAME_DIMENSIONS_SPELL;
			break;
		case Card.Affiliation.Hero:
			dimensions = NAME_DIMENSIONS_HERO;
			break;
		default:
			break;
		}
		
		return dimensions;
	}
	#endregion

	/// <summary>
	/// Implicit values: Win 0, Lose 1, Draw 2, None 3. Adding a member before None changes None's
	/// number.
	/// </summary>
	public enum GameResults
	{
		Win,
		Lose,
		Draw,
		None
	}

	#region toBeDeleted
	public static class GAMECARD
	{
		private const string CARD_RAISING_FROM_THE_BATTLEFIELD_ANIMATION_NAME = "CardRisingFromBattleField_PC";
		private const string CARD_RAISING_FROM_THE_BATTLEFIELD_ANIMATION_NAME_MOBILE = "CardRisingFromBattleField_Mobile";

		/// <summary>
		/// Sentinels: NO_CARD and DIDNT_DIE are both -1, and DONT_OVERRIDE_DROPZONE is -4, one
		/// above DUMMY_CARD_ID's -5. A -1 can only be read through the field it came from.
		/// </summary>
		public const int NO_CARD = -1;
		public const float DURATIN_BEFORE_GO = 1.6f;
		
		public const float PLACING_ON_BATTLEFIELD_ANIMATION_START_HEIGHT = 0;
		
		public const float SEND_TO_FLOATING_AREA_AFTER_DURATION = 0.3f;

		public const float PEEK_OUT_AREA_AFTER_DURATION = 0.3f;
		
		public const int DIDNT_DIE = -1;

		public const int DONT_OVERRIDE_DROPZONE = -4;

		/// <summary>
		/// Returns the _Mobile clip name on mobile and the _PC one on desktop.
		/// </summary>
		public static string GetCardRaisingFromTheBAttleFieldAnimationName()
		{
			if (RWUtils.IsMobile)
				return CARD_RAISING_FROM_THE_BATTLEFIELD_ANIMATION_NAME_MOBILE;
			return CARD_RAISING_FROM_THE_BATTLEFIELD_ANIMATION_NAME;
		}

		/// <summary>
		/// Delegates to the top-level Constants.CARD_DRAGGING, so it returns 430 on mobile and
		/// 329.5 on desktop, not the 300 of DECKBUILDER.CARD_DRAGGING.
		/// </summary>
		public static float GetDistanceFromFloorBeforeDroppingOnBattleField()
		{
			return Constants.CARD_DRAGGING.GetDistanceFromFloor();
		}

		public static class DROPPING_ON_BATTLEFIELD_ANIMATIONS
		{
			/// <summary>
			/// Ids 54, 2091 and 3091 get the drop-from-high clip, _Mobile or _PC by platform. Every
			/// other id gets a random default clip, so two calls with the same id may return
			/// different names.
			/// </summary>
			public static string GetAnimationNameForID(int cardId_)
			{
				switch(cardId_)
				{					
					case 54:
						if (RWUtils.IsMobile)
							return "CardPlacingOnBattleField_DroppingFromHigh_Mobile";
						
						return "CardPlacingOnBattleField_DroppingFromHigh_PC";
					case 2091:
					case 3091:
						if (RWUtils.IsMobile)
							return "CardPlacingOnBattleField_DroppingFromHigh_Mobile";
						
						return "CardPlacingOnBattleField_DroppingFromHigh_PC";
					
					default:
						return GetDefalutAnimationName();
				}
			}
			
			/// <summary>
			/// Four clip names, one picked at random by GetDefalutAnimationName.
			/// </summary>
			private static readonly System.Collections.Generic.List<string> DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME = new System.Collections.Generic.List<string>
			{
				"CardPlacingOnBattleFieldV4_PC",
				"CardPlacingOnBattleFieldV5_PC",
				"CardPlacingOnBattleFieldV6_PC",
				"CardPlacingOnBattleFieldV7_PC",
			};
			/// <summary>
			/// The mobile list holds the same four _PC names as the desktop list, so both platform
			/// branches draw from the same set.
			/// </summary>
			private static readonly System.Collections.Generic.List<string> DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME_MOBILE = new System.Collections.Generic.List<string>
			{
				"CardPlacingOnBattleFieldV4_PC",
				"CardPlacingOnBattleFieldV5_PC",
				"CardPlacingOnBattleFieldV6_PC",
				"CardPlacingOnBattleFieldV7_PC",
			};
			
			public static string GetDefalutAnimationName()
			{
				if (RWUtils.IsMobile)
				{
					// UnityEngine.Random.Range with ints excludes its upper bound, so with four
					// names the index is 0 to 3 and never equals Count. If the list were empty,
					// Range(0, 0) would return 0 and the indexer would throw
					// ArgumentOutOfRangeException.
					int randomIndex_mobile = UnityEngine.Random.Range(0, DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME_MOBILE.Count);
					
					return DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME_MOBILE[randomIndex_mobile];
				}

				int randomIndex = UnityEngine.Random.Range(0, DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME.Count);
				
				return DEFAULT_CARD_DROPPING_ON_THE_BATTLEFIELD_ANIMATION_NAME[randomIndex];
			}
			
			public static string GetHideHeroCardAnimationName()
			{
				return "HideHeroCard";
			}
		}
	}
	#endregion
	
	#region ShowBeforeGo
	public static class SHOW_BEFORE_GO
	{
		#region SpellCard
		/// <summary>
		/// How long a spell stays shown: 5. The creation delay below is a separate value.
		/// </summary>
		public const float SPELL_STAY_DURATION = 5;
		#endregion
		
		public static class CREATION
		{
			public static class SPELL
			{
				private const float DELAY_BEFORE_SHOW_DURATION = 0.85f;
				private const float DELAY_BEFORE_SHOW_DURATION_MOBILE = 0.85f;
				
				/// <summary>
				/// Returns 0.85 on both platforms, through the mobile and desktop fields.
				/// </summary>
				public static float GetDelayBeforeShowDuration()
				{
					if (RWUtils.IsMobile)
						return DELAY_BEFORE_SHOW_DURATION_MOBILE;
					return DELAY_BEFORE_SHOW_DURATION;
				}
			}
		}
	}
	#endregion

	#region CAROUSEL
	public static class CAROUSEL
	{
		#region CardConfirmation

		public const float CONFIRM_CARDS_GO_TO_HAND_SPEED = 10;

		/// <summary>
		/// The black cover fades out over 0.3 and is held at 0.5 opacity.
		/// </summary>
		public const float BLACK_COVER_SPRITE_OUT_DURATION = 0.3f;
		public const float BLACK_COVER_SPRITE_OPACITY = 0.5f;

		/// <summary>
		/// Checks run in order. In debugging mode, BNoTimeLimit gives 999999999, and a debug limit
		/// other than -1 gives that limit. Otherwise the limit is 15 once the game has begun and 50
		/// before. For example, debug off and game begun gives 15; debug on, no-limit off and a
		/// debug limit of 20 gives 20.
		/// </summary>
		public static int GetTimeLimit()
		{
			if (GameManager.BDebuggingMode)
			{
				if (GamePlaySettingsManager.BNoTimeLimit)
				{
					// 999999999 is below int.MaxValue (2147483647), so it fits and acts as an
					// effectively unbounded limit.
					return 999999999;
				}
				
				// -1 marks no debug limit, so the normal rules below apply.
				if(GamePlaySettingsManager.DebuggingCarouselTimeLimit != -1)
				{
					return GamePlaySettingsManager.DebuggingCarouselTimeLimit;
				}
			}

			// The && short-circuits, so BGameHasBegan is read only when the first operand converts
			// to true; otherwise the result is 50.
			if(GameManager.MeMB && GameManager.MeMB.BGameHasBegan)
			{
				return 15;
			}
			return 50;
		}
		#endregion
		
		#region ConfirmAndRedraw
		/// <summary>
		/// One redraw once the game has begun. Three before that, or whenever the MeMB check fails.
		/// </summary>
		public static int GetRedrawLimit()
		{
			if(GameManager.MeMB && GameManager.MeMB.BGameHasBegan)
			{
				return 1;
			}
			
			return 3;
		}
		#endregion
		
		#region Cards
		/// <summary>
		/// A single card gets 0.7 whatever the focus. For 2 to 10 cards the focused scale is always
		/// the unfocused one plus 0.1, and both shrink as the count grows: 4 cards give 0.57
		/// focused and 0.47 otherwise. Counts above 10, zero and negatives use the 10-card values,
		/// 0.4 and 0.3.
		/// </summary>
		public static float GetCardScale(int forAmount_, bool bFocused_)
		{
			switch(forAmount_)
			{
				case 1:
					return 0.7f;
				case 2:
					return bFocused_?0.63f:0.53f;
				case 3:
					return bFocused_?0.6f:0.5f;
				case 4:
					return bFocused_?0.57f:0.47f;
				case 5:
					return bFocused_?0.53f:0.43f;
				case 6:
					return bFocused_?0.5f:0.4f;
				case 7:
					return bFocused_?0.47f:0.37f;
				case 8:
					return bFocused_?0.45f:0.35f;
				case 9:
					return bFocused_?0.43f:0.33f;
				case 10:
					return bFocused_?0.4f:0.3f;
				default:
					return bFocused_?0.4f:0.3f;
			}
		}
		
		/// <summary>
		/// Zero for one card. For 2 to 10 cards the radius is 240 plus 20 per card beyond two: 5
		/// cards give 240 + 3 × 20 = 300. Any other count, including zero, gets 400.
		/// </summary>
		public static float GetRadious(int forAmount_)
		{
			switch(forAmount_)
			{
				case 1:
					return 0;
				case 2:
					return 240f;
				case 3:
					return 260f;
				case 4:
					return 280f;
				case 5:
					return 300f;
				case 6:
					return 320f;
				case 7:
					return 340f;
				case 8:
					return 360f;
				case 9:
					return 380f;
				case 10:
					return 400f;
				default:
					return 400f;
			}
		}
		#endregion
	}
    #endregion

    #region GRANTED ABILITY PRESENTOR
    /// <summary>
    /// Fixed values for the enlarged-card animation: a 0.2 start delay, a start offset of 70 on z,
    /// a destination offset of 576 on x, a start scale of 0.1 and a 0.3 duration.
    /// </summary>
    public static class GRANTED_ABILITY_PRESENTOR_ENLARGED_CARD
    {
        public static class ANIMATION
        {
            public static readonly float DELAY_BEFORE_START = 0.2f;

            public static readonly Vector3 POSITION_START_OFFSET = new Vector3(0, 0, 70);
            public static readonly Vector3 POSITION_DESTINATION_OFFSET = new Vector3(576, 0, 0);

            public static readonly float SCALE_START = 0.1f;

            public static readonly float DURATION = 0.3f;
        }
    }
    #endregion

    #region GameEnlargedCardExtraInfosPanel
    public static class GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL
	{
		public static class ANIMATION
		{
			public static readonly float DELAY_BEFORE_START = 0.25f;
			
			private static readonly Vector3 POSITION_START_OFFSET = new Vector3(0, 0, 1);
			private static readonly Vector3 POSITION_START_OFFSET_MOBILE = new Vector3(0, 0, 1);
			/// <summary>
			/// Both start offsets are (0, 0, 1), so either branch gives the same result.
			/// </summary>
			public static Vector3 GetPositionStartOffset()
			{
				if(RWUtils.IsMobile)
					return POSITION_START_OFFSET_MOBILE;
				return POSITION_START_OFFSET;
			}
			
			/// <summary>
			/// Dispatches by platform. On desktop only the Left side differs, with x 5.2 against
			/// 3.65; on mobile every side gets (3.4, 0, -1.2).
			/// </summary>
			public static Vector3 GetPositionDestinationOffsetForBattlefield(ZalteNia.EnlargedCard.Side side_)
			{
				if(RWUtils.IsMobile)
					return GetPositionDestinationOffsetForBattlefield_Mobile(side_);
				return GetPositionDestinationOffsetForBattlefield_Desktop(side_);
			}

			private static Vector3 GetPositionDestinationOffsetForBattlefield_Desktop(ZalteNia.EnlargedCard.Side side_)
			{
				switch(side_)
				{
					case ZalteNia.EnlargedCard.Side.Left:
						return new Vector3(5.2f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Right:
						return new Vector3(3.65f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Up:
						return new Vector3(3.65f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Down:
						return new Vector3(3.65f, 0, -1.2f);
					default:
						return new Vector3(3.65f, 0, -1.2f);
				}
			}
			
			/// <summary>
			/// The side is ignored here. Every side, including values outside the enum, gets the
			/// same offset.
			/// </summary>
			private static Vector3 GetPositionDestinationOffsetForBattlefield_Mobile(ZalteNia.EnlargedCard.Side side_)
			{
				return new Vector3(3.4f, 0, -1.2f);
			}
			
			/// <summary>
			/// Mirrors by side. On desktop, Right gives x -3.65, and Left or any other side gives
			/// +3.65. Mobile uses 6.15 with the same signs.
			/// </summary>
			public static Vector3 GetPositionDestinationOffsetForHand(ZalteNia.EnlargedCard.Side side_)
			{
				if(RWUtils.IsMobile)
					return GetPositionDestinationOffsetForHand_Mobile(side_);
				return GetPositionDestinationOffsetForHand_Desktop(side_);
			}

			public static Vector3 GetPositionDestinationOffsetForHand_Desktop(ZalteNia.EnlargedCard.Side side_)
			{
				switch(side_)
				{
					case ZalteNia.EnlargedCard.Side.Left:
						return new Vector3(3.65f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Right:
						return new Vector3(-3.65f, 0, -1.2f);
					default:
						return new Vector3(3.65f, 0, -1.2f);
				}
			}
			
			public static Vector3 GetPositionDestinationOffsetForHand_Mobile(ZalteNia.EnlargedCard.Side side_)
			{
				switch(side_)
				{
					case ZalteNia.EnlargedCard.Side.Left:
						return new Vector3(6.15f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Right:
						return new Vector3(-6.15f, 0, -1.2f);
					default:
						return new Vector3(6.15f, 0, -1.2f);
				}
			}
			
			/// <summary>
			/// Up and Down put the panel at negative x, every other side at positive x: -3.65 or
			/// 3.65 on desktop, and -6.4 or 6.15 on mobile. On mobile the two sides are therefore
			/// not the same distance away.
			/// </summary>
			public static Vector3 GetPositionDestinationOffsetForHero(ZalteNia.EnlargedCard.Side side_)
			{
				if(RWUtils.IsMobile)
					return GetPositionDestinationOffsetForHero_Mobile(side_);
				return GetPositionDestinationOffsetForHero_Desktop(side_);
			}

			public static Vector3 GetPositionDestinationOffsetForHero_Desktop(ZalteNia.EnlargedCard.Side side_)
			{
				switch(side_)
				{
					case ZalteNia.EnlargedCard.Side.Up:
						return new Vector3(-3.65f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Down:
						return new Vector3(-3.65f, 0, -1.2f);
					default:
						return new Vector3(3.65f, 0, -1.2f);
				}
			}
			
			public static Vector3 GetPositionDestinationOffsetForHero_Mobile(ZalteNia.EnlargedCard.Side side_)
			{
				switch(side_)
				{
					case ZalteNia.EnlargedCard.Side.Up:
						return new Vector3(-6.4f, 0, -1.2f);
					case ZalteNia.EnlargedCard.Side.Down:
						return new Vector3(-6.4f, 0, -1.2f);
					default:
						return new Vector3(6.15f, 0, -1.2f);
				}
			}
			
			#region ScaleStart
			/// <summary>
			/// Start scales are 0.001 everywhere. Finish scales are 0.008 on desktop. On mobile,
			/// hand and hero grow to 0.0125 and the battlefield only to 0.007.
			/// </summary>
			private static readonly float SCALE_START_HAND = 0.001f;
			private static readonly float SCALE_FINISH_HAND = 0.008f;
			private static readonly float SCALE_START_BATTLEFIELD = 0.001f;
			private static readonly float SCALE_FINISH_BATTLEFIELD = 0.008f;
			private static readonly float SCALE_START_HERO = 0.001f;
			private static readonly float SCALE_FINISH_HERO = 0.008f;
			
			private static readonly float SCALE_START_HAND_MOBILE = 0.001f;
			private static readonly float SCALE_FINISH_HAND_MOBILE = 0.0125f;
			private static readonly float SCALE_START_BATTLEFIELD_MOBILE = 0.001f;
			private static readonly float SCALE_FINISH_BATTLEFIELD_MOBILE = 0.007f;
			private static readonly float SCALE_START_HERO_MOBILE = 0.001f;
			private static readonly float SCALE_FINISH_HERO_MOBILE = 0.0125f;

			/// <summary>
			/// Returns 0 when RWUtils.IsNull reports the card missing. Otherwise InHand is tested
			/// first, then InBattleField, then IsHero, so a hero card that is in hand gets the hand
			/// value. A card in none of these places also gets the hand value.
			/// </summary>
			public static float GetScaleStart(GameCard card_)
			{
				if(RWUtils.IsNull(card_, "849 card_"))
					return 0;
				
				if(card_.InHand)
				{
					return GetScaleStartForHand();
				}
				else if(card_.InBattleField)
				{
					return GetScaleStartForBattlefield();
				}
				else if(card_.IsHero)
				{
					return GetScaleStartForHero();
				}
				return GetScaleStartForHand();
			}
			
			private static float GetScaleStartForBattlefield()
			{
				if(RWUtils.IsMobile)
					return SCALE_START_BATTLEFIELD_MOBILE;
				return SCALE_START_BATTLEFIELD;
			}
			
			private static float GetScaleStartForHand()
			{
				if(RWUtils.IsMobile)
					return SCALE_START_HAND_MOBILE;
				return SCALE_START_HAND;
			}
			
			private static float GetScaleStartForHero()
			{
				if(RWUtils.IsMobile)
					return SCALE_START_HERO_MOBILE;
				return SCALE_START_HERO;
			}
			#endregion
			
			#region ScaleFinish
			/// <summary>
			/// Same order as GetScaleStart. For example, a battlefield card on mobile finishes at
			/// 0.007, and a hero card on desktop at 0.008.
			/// </summary>
			public static float GetScaleFinish(GameCard card_)
			{
				if(RWUtils.IsNull(card_, "849 card_"))
					return 0;
				
				if(card_.InHand)
				{
					return GetScaleFinishForHand();
				}
				else if(card_.InBattleField)
				{
					return GetScaleFinishForBattlefield();
				}
				else if(card_.IsHero)
				{
					return GetScaleFinishForHero();
				}
				return GetScaleFinishForHand();
			}
			
			
			
			/// <summary>
			/// Public, unlike the other scale helpers, so it can be read without a card.
			/// </summary>
			public static float GetScaleFinishForBattlefield()
			{
				if(RWUtils.IsMobile)
					return SCALE_FINISH_BATTLEFIELD_MOBILE;
				return SCALE_FINISH_BATTLEFIELD;
			}
			
			private static float GetScaleFinishForHand()
			{
				if(RWUtils.IsMobile)
					return SCALE_FINISH_HAND_MOBILE;
				return SCALE_FINISH_HAND;
			}
			
			private static float GetScaleFinishForHero()
			{
				if(RWUtils.IsMobile)
					return SCALE_FINISH_HERO_MOBILE;
				return SCALE_FINISH_HERO;
			}
			#endregion
			
			private static readonly float DURATION = 0.3f;
			private static readonly float DURATION_MOBILE = 0.3f;
			
			/// <summary>
			/// 0.3 on both platforms.
			/// </summary>
			public static float GetDuration()
			{
				if (RWUtils.IsMobile)
					return DURATION_MOBILE;
				return DURATION;
			}
		}
    }
	#endregion

	#region MainMenuSpotlight
	/// <summary>
	/// Each nested class holds one spotlight setup for a main menu view: position, rotation,
	/// intensity, range and spot angle. These are plain readonly values; nothing in this class
	/// applies them.
	/// </summary>
	public static class MAIN_MENU_SPOTLIGHT
	{
		public static class MULTIPLAYER
		{
			/// <summary>
			/// The multiplayer light is far brighter than the rest, with intensity 5.55 and range
			/// 100, against intensity 1 and range about 29 for most other views.
			/// </summary>
			public static readonly Vector3 POSITION = new Vector3(-4.11f, 17.19f, 10.38f);
			public static readonly Vector3 ROTATION = new Vector3(57.1885f, 5.764496f, 169.3414f);
			public static readonly float INTENSITY = 5.55f;
			public static readonly float RANGE = 100;
			public static readonly float SPOT_ANGLE = 17.64705f;
		}
		
		public static class DECKBUILDER
		{
			/// <summary>
			/// DECKBUILDER and USERPROFILE share position, intensity and range. They differ only in
			/// rotation and spot angle, 41.4 against 22.7.
			/// </summary>
			public static readonly Vector3 POSITION = new Vector3(0.235f, 1.184f, 26.994f);
			public static readonly Vector3 ROTATION = new Vector3(11.8507f, -17.4164f, 173.2892f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 29.15418f;
			public static readonly float SPOT_ANGLE = 41.4f;
		}
		
		public static class USERPROFILE
		{
			public static readonly Vector3 POSITION = new Vector3(0.235f, 1.184f, 26.994f);
			public static readonly Vector3 ROTATION = new Vector3(-6.7382f, -1.8392f, -179.7739f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 29.15418f;
			public static readonly float SPOT_ANGLE = 22.7f;
		}
		
		public static class QUESTS
		{
			public static readonly Vector3 POSITION = new Vector3(-5.19f, -0.79f, 23.27f);
			public static readonly Vector3 ROTATION = new Vector3(9.610915f, 1.007599f, -179.521f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 29.15418f;
			public static readonly float SPOT_ANGLE = 22.7f;
		}
		
		public static class SINGLEPLAYER
		{
			public static readonly Vector3 POSITION = new Vector3(-3, 3.9f, 26.994f);
			public static readonly Vector3 ROTATION = new Vector3(32.86f, 124.5f, 0.0005915443f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 29.15418f;
			public static readonly float SPOT_ANGLE = 41.4f;
		}
		
		/// <summary>
		/// The shop light has range 20 and the widest angle, 55.
		/// </summary>
		public static class SHOP
		{
			public static readonly Vector3 POSITION = new Vector3(-0.21f, -0.995f, 24.838f);
			public static readonly Vector3 ROTATION = new Vector3(10.71383f, 25.89079f, -176.3057f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 20;
			public static readonly float SPOT_ANGLE = 55f;
		}
		
		/// <summary>
		/// Open-chest mode uses a narrow 16.9 angle with range 30.
		/// </summary>
		public static class SHOPOPENCHESTMODE
		{
			public static readonly Vector3 POSITION = new Vector3(0.92f, 1.671f, 22.288f);
			public static readonly Vector3 ROTATION = new Vector3(17.31171f, 20.29801f, -175.5835f);
			public static readonly float INTENSITY = 1;
			public static readonly float RANGE = 30;
			public static readonly float SPOT_ANGLE = 16.9f;
		}
	}
	#endregion

	#region ShopSpotLight
	/// <summary>
	/// Six chest lights in a row. x rises by 2.2 to 2.8 from one chest to the next while y falls
	/// slightly. All use intensity 5 and range 75, except CHEST6 at 90. Angles are 7 for the first
	/// two chests and 8 for the rest.
	/// </summary>
	public static class SHOP_SPOTLIGHT
	{
		public static class CHEST1
		{
			public static readonly Vector3 POSITION = new Vector3(-4.72f, 15.71f, 20.17f);
			public static readonly Vector3 ROTATION = new Vector3(47.62048f, -5.748749f, -3.916168f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 75;
			public static readonly float SPOT_ANGLE = 7f;
		}

		public static class CHEST2
		{
			public static readonly Vector3 POSITION = new Vector3(-2.504f, 15.608f, 20.17f);
			public static readonly Vector3 ROTATION = new Vector3(47.62048f, -5.748749f, -3.916168f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 75;
			public static readonly float SPOT_ANGLE = 7f;
		}

		public static class CHEST3
		{
			public static readonly Vector3 POSITION = new Vector3(0.04f, 15.49f, 20.41f);
			public static readonly Vector3 ROTATION = new Vector3(47.19815f, -5.700012f, -3.884735f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 75;
			public static readonly float SPOT_ANGLE = 8f;
		}

		public static class CHEST4
		{
			public static readonly Vector3 POSITION = new Vector3(2.83f, 15.36f, 20.55f);
			public static readonly Vector3 ROTATION = new Vector3(46.80162f, -6.120575f, -4.191254f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 75;
			public static readonly float SPOT_ANGLE = 8f;
		}

		public static class CHEST5
		{
			public static readonly Vector3 POSITION = new Vector3(5.37f, 15.23f, 20.69f);
			public static readonly Vector3 ROTATION = new Vector3(47.11174f, -6.153961f, -4.215668f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 75;
			public static readonly float SPOT_ANGLE = 8f;
		}

		public static class CHEST6
		{
			public static readonly Vector3 POSITION = new Vector3(7.99f, 15.1f, 20.83f);
			public static readonly Vector3 ROTATION = new Vector3(47.11174f, -6.153961f, -4.215668f);
			public static readonly float INTENSITY = 5;
			public static readonly float RANGE = 90;
			public static readonly float SPOT_ANGLE = 8f;
		}
	}
	#endregion

	#region Tutorial
	/// <summary>
	/// Tutorial speech bubble values, each read through a platform getter.
	/// </summary>
	public static class TUTORIAL
	{
        #region BubbleText
        public static class BUBBLE_TEXT
		{
			/// <summary>
			/// Player and opponent bubbles share x and z and differ on y: -2.00 against 2.97 on
			/// desktop, and -0.77 against 1.67 on mobile, where they also sit closer, at z 30.
			/// </summary>
			private static readonly Vector3 PLAYER_POSITION = new Vector3(4.88f, -2.00f, 39.49f);
			private static readonly Vector3 PLAYER_POSITION_MOBILE = new Vector3(4.69f, -0.77f, 30f);

			public static Vector3 GetPlayerPosition()
			{
				if(RWUtils.IsMobile)
					return PLAYER_POSITION_MOBILE;
				return PLAYER_POSITION;
			}

			private static readonly Vector3 OPPONENT_POSITION = new Vector3(4.88f, 2.97f, 39.49f);
			private static readonly Vector3 OPPONENT_POSITION_MOBILE = new Vector3(4.69f, 1.67f, 30f);
			
			public static Vector3 GetOpponentPosition()
			{
				if(RWUtils.IsMobile)
					return OPPONENT_POSITION_MOBILE;
				return OPPONENT_POSITION;
			}
			
			/// <summary>
			/// Bubbles are 1.2 times larger on mobile.
			/// </summary>
			private static readonly float SCALE = 1;
			private static readonly float SCALE_MOBILE = 1.2f;
			
			public static float GetScale()
			{
				if(RWUtils.IsMobile)
					return SCALE_MOBILE;
				return SCALE;
			}
        }
		#endregion

	}
    #endregion

    #region MatchHistory

    #region INFLUENCE CARDS PANEL
    /// <summary>
    /// Layout tables for the influence cards panel, keyed by the number of cards shown. SINGLE_GRID
    /// lays out one grid, and TWO_GRIDS places a player grid and an opponent grid. Each GRID getter
    /// switches on counts 1 to 12 and falls back to a default for any other count.
    /// </summary>
    public static class MATCH_HISTORY
    {
        public static class INFLUENCE_CARDS_PANEL
        {
			#region SINGLE GRID
			public static class SINGLE_GRID
			{
				/// <summary>
				/// Both single-grid positions are the origin, so GetPosition returns (0, 0, 0) on
				/// either platform.
				/// </summary>
				private static readonly Vector3 POSITION = new Vector3(0, 0, 0);
				private static readonly Vector3 POSITION_MOBILE = new Vector3(0, 0, 0);

				public static Vector3 GetPosition()
				{
					if (RWUtils.IsMobile)
						return POSITION_MOBILE;
					return POSITION;
				}

				#region GRID
				public static class GRID
				{
					/// <summary>
					/// The mobile and desktop tables are the same: 1 to 3 cards give (-150, -200),
					/// 4 to 8 give (-150, -125), 9 to 12 give (-175, -125), and any other count
					/// gives (-150, -200).
					/// </summary>
					public static Vector3 GetPosition(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return new Vector3(-150, -200, 0);
								case 2:
									return new Vector3(-150, -200, 0);
								case 3:
									return new Vector3(-150, -200, 0);
								case 4:
									return new Vector3(-150, -125, 0);
								case 5:
									return new Vector3(-150, -125, 0);
								case 6:
									return new Vector3(-150, -125, 0);
								case 7:
									return new Vector3(-150, -125, 0);
								case 8:
									return new Vector3(-150, -125, 0);
								case 9:
									return new Vector3(-175, -125, 0);
								case 10:
									return new Vector3(-175, -125, 0);
								case 11:
									return new Vector3(-175, -125, 0);
								case 12:
									return new Vector3(-175, -125, 0);
								default:
									return new Vector3(-150, -200, 0);
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return new Vector3(-150, -200, 0);
							case 2:
								return new Vector3(-150, -200, 0);
							case 3:
								return new Vector3(-150, -200, 0);
							case 4:
								return new Vector3(-150, -125, 0);
							case 5:
								return new Vector3(-150, -125, 0);
							case 6:
								return new Vector3(-150, -125, 0);
							case 7:
								return new Vector3(-150, -125, 0);
							case 8:
								return new Vector3(-150, -125, 0);
							case 9:
								return new Vector3(-175, -125, 0);
							case 10:
								return new Vector3(-175, -125, 0);
							case 11:
								return new Vector3(-175, -125, 0);
							case 12:
								return new Vector3(-175, -125, 0);
							default:
								return new Vector3(-150, -200, 0);
						}
					}

                    /// <summary>
                    /// Returns -150 on both platforms, the same x the single-grid tables use for up
                    /// to 8 cards.
                    /// </summary>
                    public static float GetXPositionForOnceCard()
                    {
                        return RWUtils.IsMobile ? -150 : -150;
                    }

					/// <summary>
					/// Column caps per card count, the same on both platforms: 1 gives 1, 2 gives
					/// 3, 3 gives 5, 4 gives 2, 5 gives 4, 6 gives 3, 7 and 8 give 4, 9 to 12 give
					/// 5, and other counts give 3. The cap does not rise steadily with the count: 3
					/// cards allow 5 columns, but 4 cards allow 2.
					/// </summary>
					public static int GetMaxColumes(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return 1;
								case 2:
									return 3;
								case 3:
									return 5;
								case 4:
									return 2;
								case 5:
									return 4;
								case 6:
									return 3;
								case 7:
									return 4;
								case 8:
									return 4;
								case 9:
									return 5;
								case 10:
									return 5;
								case 11:
									return 5;
								case 12:
									return 5;
								default:
									return 3;
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return 1;
							case 2:
								return 3;
							case 3:
								return 5;
							case 4:
								return 2;
							case 5:
								return 4;
							case 6:
								return 3;
							case 7:
								return 4;
							case 8:
								return 4;
							case 9:
								return 5;
							case 10:
								return 5;
							case 11:
								return 5;
							case 12:
								return 5;
							default:
								return 3;
						}
					}

					/// <summary>
					/// Cell width and height: 330 by 500 for 1 or 2 cards, 350 by 475 for 3 to 8,
					/// 275 by 425 for 9 to 12, and 350 by 475 for any other count. The same on both
					/// platforms.
					/// </summary>
					public static Vector2 GetCellWidthAndHeight(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return new Vector2(330, 500);
								case 2:
									return new Vector2(330, 500);
								case 3:
									return new Vector2(350, 475);
								case 4:
									return new Vector2(350, 475);
								case 5:
									return new Vector2(350, 475);
								case 6:
									return new Vector2(350, 475);
								case 7:
									return new Vector2(350, 475);
								case 8:
									return new Vector2(350, 475);
								case 9:
									return new Vector2(275, 425);
								case 10:
									return new Vector2(275, 425);
								case 11:
									return new Vector2(275, 425);
								case 12:
									return new Vector2(275, 425);
								default:
									return new Vector2(350, 475);
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return new Vector2(330, 500);
							case 2:
								return new Vector2(330, 500);
							case 3:
								return new Vector2(350, 475);
							case 4:
								return new Vector2(350, 475);
							case 5:
								return new Vector2(350, 475);
							case 6:
								return new Vector2(350, 475);
							case 7:
								return new Vector2(350, 475);
							case 8:
								return new Vector2(350, 475);
							case 9:
								return new Vector2(275, 425);
							case 10:
								return new Vector2(275, 425);
							case 11:
								return new Vector2(275, 425);
							case 12:
								return new Vector2(275, 425);
							default:
								return new Vector2(350, 475);
						}
					}
				}
				#endregion

				#region CARDS
				/// <summary>
				/// Card scale is 0.4 up to 8 cards and 0.35 for 9 to 12, changing at the same count
				/// where the cells shrink to 275 by 425. Other counts get 0.4.
				/// </summary>
				public static float GetCardScale(int cardsAmount_)
				{
					if (RWUtils.IsMobile)
					{
						switch(cardsAmount_)
						{
							case 1:
								return 0.4f;
							case 2:
								return 0.4f;
							case 3:
								return 0.4f;
							case 4:
								return 0.4f;
							case 5:
								return 0.4f;
							case 6:
								return 0.4f;
							case 7:
								return 0.4f;
							case 8:
								return 0.4f;
							case 9:
								return 0.35f;
							case 10:
								return 0.35f;
							case 11:
								return 0.35f;
							case 12:
								return 0.35f;
							default:
								return 0.4f;
						}
					}

					switch(cardsAmount_)
					{
						case 1:
							return 0.4f;
						case 2:
							return 0.4f;
						case 3:
							return 0.4f;
						case 4:
							return 0.4f;
						case 5:
							return 0.4f;
						case 6:
							return 0.4f;
						case 7:
							return 0.4f;
						case 8:
							return 0.4f;
						case 9:
							return 0.35f;
						case 10:
							return 0.35f;
						case 11:
							return 0.35f;
						case 12:
							return 0.35f;
						default:
							return 0.4f;
					}
				}
				#endregion
			}
			#endregion

			#region TWO GRIDS
			/// <summary>
			/// The player grid is at x -200 and the opponent grid at x 490, 690 apart, both at y
			/// -100, on either platform.
			/// </summary>
			public static class TWO_GRIDS
			{
				private static readonly Vector3 PLAYER_POSITION = new Vector3(-200, -100, 0);
				private static readonly Vector3 PLAYER_POSITION_MOBILE = new Vector3(-200, -100, 0);
				
				private static readonly Vector3 OPPONENT_POSITION = new Vector3(490, -100, 0);
				private static readonly Vector3 OPPONENT_POSITION_MOBILE = new Vector3(490, -100, 0);
				
				public static Vector3 GetPlayerPosition()
				{
					if (RWUtils.IsMobile)
						return PLAYER_POSITION_MOBILE;
					return PLAYER_POSITION;
				}
				
				public static Vector3 GetOpponentPosition()
				{
					if (RWUtils.IsMobile)
						return OPPONENT_POSITION_MOBILE;
					return OPPONENT_POSITION;
				}

				#region GRID
				public static class GRID
				{
					/// <summary>
					/// Grid offsets, the same on both platforms: 1 card (40, -120), 2 cards (50,
					/// -120), 3 cards (0, -120), 4 to 6 the origin, 7 and 8 (0, 100), 9 to 12 (0,
					/// 125), and other counts (0, 100).
					/// </summary>
					public static Vector3 GetPosition(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return new Vector3(40, -120, 0);
								case 2:
									return new Vector3(50, -120, 0);
								case 3:
									return new Vector3(0, -120, 0);
								case 4:
									return new Vector3(0, 0, 0);
								case 5:
									return new Vector3(0, 0, 0);
								case 6:
									return new Vector3(0, 0, 0);
								case 7:
									return new Vector3(0, 100, 0);
								case 8:
									return new Vector3(0, 100, 0);
								case 9:
									return new Vector3(0, 125, 0);
								case 10:
									return new Vector3(0, 125, 0);
								case 11:
									return new Vector3(0, 125, 0);
								case 12:
									return new Vector3(0, 125, 0);
								default:
									return new Vector3(0, 100, 0);
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return new Vector3(40, -120, 0);
							case 2:
								return new Vector3(50, -120, 0);
							case 3:
								return new Vector3(0, -120, 0);
							case 4:
								return new Vector3(0, 0, 0);
							case 5:
								return new Vector3(0, 0, 0);
							case 6:
								return new Vector3(0, 0, 0);
							case 7:
								return new Vector3(0, 100, 0);
							case 8:
								return new Vector3(0, 100, 0);
							case 9:
								return new Vector3(0, 125, 0);
							case 10:
								return new Vector3(0, 125, 0);
							case 11:
								return new Vector3(0, 125, 0);
							case 12:
								return new Vector3(0, 125, 0);
							default:
								return new Vector3(0, 100, 0);
						}
					}

					/// <summary>
					/// For counts 1 to 12 this is the smaller of the count and 3: 1 gives 1, 2
					/// gives 2, and 3 or more give 3. Zero, negatives and counts above 12 also give
					/// 3.
					/// </summary>
					public static int GetMaxColumes(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return 1;
								case 2:
									return 2;
								case 3:
									return 3;
								case 4:
									return 3;
								case 5:
									return 3;
								case 6:
									return 3;
								case 7:
									return 3;
								case 8:
									return 3;
								case 9:
									return 3;
								case 10:
									return 3;
								case 11:
									return 3;
								case 12:
									return 3;
								default:
									return 3;
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return 1;
							case 2:
								return 2;
							case 3:
								return 3;
							case 4:
								return 3;
							case 5:
								return 3;
							case 6:
								return 3;
							case 7:
								return 3;
							case 8:
								return 3;
							case 9:
								return 3;
							case 10:
								return 3;
							case 11:
								return 3;
							case 12:
								return 3;
							default:
								return 3;
						}
					}

					/// <summary>
					/// One card gets a large 500 by 700 cell, two get 325 by 330, three get 225 by
					/// 290, and every larger or unlisted count gets 225 by 350.
					/// </summary>
					public static Vector2 GetCellWidthAndHeight(int cardsAmount_)
					{
						if (RWUtils.IsMobile)
						{
							switch(cardsAmount_)
							{
								case 1:
									return new Vector2(500, 700);
								case 2:
									return new Vector2(325, 330);
								case 3:
									return new Vector2(225, 290);
								case 4:
									return new Vector2(225, 350);
								case 5:
									return new Vector2(225, 350);
								case 6:
									return new Vector2(225, 350);
								case 7:
									return new Vector2(225, 350);
								case 8:
									return new Vector2(225, 350);
								case 9:
									return new Vector2(225, 350);
								case 10:
									return new Vector2(225, 350);
								case 11:
									return new Vector2(225, 350);
								case 12:
									return new Vector2(225, 350);
								default:
									return new Vector2(225, 350);
							}
						}

						switch(cardsAmount_)
						{
							case 1:
								return new Vector2(500, 700);
							case 2:
								return new Vector2(325, 330);
							case 3:
								return new Vector2(225, 290);
							case 4:
								return new Vector2(225, 350);
							case 5:
								return new Vector2(225, 350);
							case 6:
								return new Vector2(225, 350);
							case 7:
								return new Vector2(225, 350);
							case 8:
								return new Vector2(225, 350);
							case 9:
								return new Vector2(225, 350);
							case 10:
								return new Vector2(225, 350);
							case 11:
								return new Vector2(225, 350);
							case 12:
								return new Vector2(225, 350);
							default:
								return new Vector2(225, 350);
						}
					}
				}
				#endregion

				#region CARDS
				/// <summary>
				/// Scale 0.4 for one or two cards and 0.3 for every other count, on both platforms.
				/// </summary>
				public static float GetCardScale(int cardsAmount_)
				{
					if (RWUtils.IsMobile)
					{
						switch(cardsAmount_)
						{
							case 1:
								return 0.4f;
							case 2:
								return 0.4f;
							case 3:
								return 0.3f;
							case 4:
								return 0.3f;
							case 5:
								return 0.3f;
							case 6:
								return 0.3f;
							case 7:
								return 0.3f;
							case 8:
								return 0.3f;
							case 9:
								return 0.3f;
							case 10:
								return 0.3f;
							case 11:
								return 0.3f;
							case 12:
								return 0.3f;
							default:
								return 0.3f;
						}
					}

					switch(cardsAmount_)
					{
						case 1:
							return 0.4f;
						case 2:
							return 0.4f;
						case 3:
							return 0.3f;
						case 4:
							return 0.3f;
						case 5:
							return 0.3f;
						case 6:
							return 0.3f;
						case 7:
							return 0.3f;
						case 8:
							return 0.3f;
						case 9:
							return 0.3f;
						case 10:
							return 0.3f;
						case 11:
							return 0.3f;
						case 12:
							return 0.3f;
						default:
							return 0.3f;
					}
				}
				#endregion
			}
			#endregion
        }
    }
	#endregion

	#endregion
	
	#region VisualEffects
	public static class VISUAL_EFFECTS
	{
		public static class BATTLEFIELD
		{
			private const float DROP_CARD_TIME_OFFSET = 0.1f;
			private const float DROP_CARD_TIME_OFFSET_MOBILE = 0.1f;
			
			/// <summary>
			/// 0.1 on both platforms.
			/// </summary>
			public static float GetDropCardTimeOffset()
			{
				if (RWUtils.IsMobile)
					return DROP_CARD_TIME_OFFSET_MOBILE;
				return DROP_CARD_TIME_OFFSET;
			}

            /// <summary>
            /// A z offset of 1, with no mobile twin.
            /// </summary>
            public static readonly Vector3 DROP_CARD_POSITION_OFFSET = new Vector3(0, 0, 1);
		}
	}
	#endregion

	#region Singleplayer
	/// <summary>
	/// The two positions are public and also reachable through GetChooseModeMenuPosition, which
	/// returns the mobile one (z 31.6) or the desktop one (z 33).
	/// </summary>
	public static class SINGLEPLAYER
	{
		public static readonly Vector3 CHOOSE_MODE_MENU_POSITION = new Vector3(0, 0, 33);
		public static readonly Vector3 CHOOSE_MODE_MENU_POSITION_MOBILE = new Vector3(0, 0, 31.6f);

		public static Vector3 GetChooseModeMenuPosition()
		{
			if (RWUtils.IsMobile)
				return CHOOSE_MODE_MENU_POSITION_MOBILE;
			return CHOOSE_MODE_MENU_POSITION;
		}
	}
	#endregion

	#region CARD DRAGGING
	/// <summary>
	/// Top-level dragging values; GAMECARD.GetDistanceFromFloorBeforeDroppingOnBattleField reads
	/// its distance. Not to be confused with DECKBUILDER.CARD_DRAGGING, which has its own distance
	/// of 300.
	/// </summary>
	public class CARD_DRAGGING
	{
		/// <summary>
		/// The distance from the floor is 329.5 on desktop and 430 on mobile.
		/// </summary>
		private const float DISTANCE_FROM_FLOOR = 329.5f;
		private const float DISTANCE_FROM_FLOOR_MOBILE = 430f;
		
		public static float GetDistanceFromFloor()
		{
			if (RWUtils.IsMobile)
				return DISTANCE_FROM_FLOOR_MOBILE;
			return DISTANCE_FROM_FLOOR;
		}
		
		public const float HIGH_ELEMENTS_HEIGHT_MULTIPLIER = 0.8f;
		
		public const float CHANGING_DISTANCE_SPEED = 10;
		
		public const float MAXIMUM_ANGLE_CARD_CAN_ROTATE = 70;
		public const float ROTATION_MULTIPLIER = 1.5f;
		
		public const float RETURN_TO_HAND_SPEED = 7f;
		
		public const float SOUND_FADE_SPEED = 0.05f;
	}
	#endregion

	#region CardDroppingOnBattlefield
	public static class CARD_DROPPING_ON_BATTLEFIELD
	{
		/// <summary>
		/// The card turns to battlefield mode after 0.74 and scales after 0.6, so scaling starts
		/// 0.14 earlier.
		/// </summary>
		public const float DELAY_BEFORE_CARD_TURNED_INTO_BATTLEFIELD_MODE = 0.74f;
		public const float DELAY_BEFORE_CARD_SCALES = 0.6f;
	}
	#endregion
	
	#region EnlargedCard
	public static class ENLARGED_CARD
	{
		#region MatchHistory
		/// <summary>
		/// For an enlarged card in match history, mobile moves it further right (3.8 against 2.7),
		/// down 0.4 on y, and makes it larger (0.8 against 0.5).
		/// </summary>
		public static class MATCH_HISTORY
		{
			private static readonly Vector3 POSITION_OFFSET = new Vector3(2.7f, 0, 0);
			private static readonly Vector3 POSITION_OFFSET_MOBILE = new Vector3(3.8f, -0.4f, 0);
			
			private static readonly float SCALE = 0.5f;
			private static readonly float SCALE_MOBILE = 0.8f;
			
			public static Vector3 GetPositionOffset()
			{
				if (RWUtils.IsMobile)
					return POSITION_OFFSET_MOBILE;
				return POSITION_OFFSET;
			}
			
			public static float GetScale()
			{
				if (RWUtils.IsMobile)
					return SCALE_MOBILE;
				return SCALE;
			}

            /// <summary>
            /// A const 0.14, with no desktop counterpart.
            /// </summary>
            public const float EXTERA_Y_STEP_FOR_MOBILE = 0.14f;
        }

		#endregion

        #region HAND
        /// <summary>
        /// Values for a card enlarged from the hand. Scale and height go through platform getters;
        /// the rest are read directly.
        /// </summary>
        public static class HAND
        {
            private static readonly float SCALE = 0.5f;
            private static readonly float SCALE_MOBILE = 0.9f;

            public static readonly float MERGING_WHEN_DRAGGING_SPEED = 30;

            /// <summary>
            /// Height -2.7 on desktop and 0.65 on mobile.
            /// </summary>
            private static readonly float HEIGHT = -2.7f;
            private static readonly float HEIGHT_MOBILE = 0.65f;
            public static readonly float Z_HEIGHT = -3;

            public static readonly float ANIMATION_DURATION = 1.3f;
            public static readonly float ANIMATION_DISTANCE = 10;
            public static readonly float PULLING_BACK_DISTANCE = 0.3f;

            /// <summary>
            /// No initializer, so STYLE holds default(UITweener.Style), the enum's zero value.
            /// </summary>
            public static readonly UITweener.Style STYLE;

            public static float GetScale()
            {
                if (RWUtils.IsMobile)
                    return SCALE_MOBILE;
                return SCALE;
            }
            
            public static float GetHeight()
            {
                if (RWUtils.IsMobile)
                    return HEIGHT_MOBILE;
                return HEIGHT;
            }
        }
        #endregion

		#region HERO
        /// <summary>
        /// Values for an enlarged hero card. As in HAND, scale, x offset and height go through
        /// platform getters.
        /// </summary>
        public static class HERO
        {
            private static readonly float SCALE = 0.5f;
            private static readonly float SCALE_MOBILE = 1f;

            public static readonly float MERGING_WHEN_DRAGGING_SPEED = 20;

            /// <summary>
            /// Mobile shifts the hero card much further left: -260 against -60.
            /// </summary>
            private static readonly float POSITION_X_OFFSET = -60;
            private static readonly float POSITION_X_OFFSET_MOBILE = -260;
            private static readonly float HEIGHT = -50;
            /// <summary>
            /// No initializer, so HEIGHT_MOBILE is 0f, and GetHeight returns 0 on mobile and -50 on
            /// desktop.
            /// </summary>
            private static readonly float HEIGHT_MOBILE;
            public static readonly float Z_HEIGHT = -300;

            public static readonly float ANIMATION_DURATION = 1.3f;
            public static readonly float ANIMATION_DISTANCE = 10;
            public static readonly float PULLING_BACK_DISTANCE = 40;

            /// <summary>
            /// Also left at default(UITweener.Style).
            /// </summary>
            public static readonly UITweener.Style STYLE;

            public static float GetScale()
            {
                if (RWUtils.IsMobile)
                    return SCALE_MOBILE;
                return SCALE;
            }

            public static float GetPositionXOffset()
            {
                if (RWUtils.IsMobile)
                    return POSITION_X_OFFSET_MOBILE;
                return POSITION_X_OFFSET;
            }

            public static float GetHeight()
            {
                if (RWUtils.IsMobile)
                    return HEIGHT_MOBILE;
                return HEIGHT;
            }
        }
        #endregion
        
        #region BattleField
		public static class BATTLEFIELD
		{
			/// <summary>
			/// Both platform classes set 0.5, so the result is the same either way.
			/// </summary>
			public static float GetAnimationScaleDestination()
			{
				if (RWUtils.IsMobile)
					return MOBILE.ANIMATION_SCALE_DESTINATION;
				return DESKTOP.ANIMATION_SCALE_DESTINATION;
			}
			
			public static class DESKTOP
			{
				/// <summary>
				/// Static field initializers run in the order written, and the four offsets below
				/// read Z_HEIGHT. If it were declared after them, it would still be 0 when they are
				/// built, and they would get z 0 instead of -100.
				/// </summary>
				public static readonly float Z_HEIGHT = -100;
				
				public static readonly float ANIMATION_SCALE_DESTINATION = 0.5f;
				public static readonly float ANIMATION_SCALE_START = 0.01f;

                public static readonly float DELAY_BEFORE_ENLARGING = 0.3f;
				
				public static readonly Vector3 POSITION_OFFSET_LEFT = new Vector3(-270, 0, Z_HEIGHT);
				public static readonly Vector3 POSITION_OFFSET_RIGHT = new Vector3(270, 0, Z_HEIGHT);
				public static readonly Vector3 POSITION_OFFSET_UP = new Vector3(0, 350, Z_HEIGHT);
				public static readonly Vector3 POSITION_OFFSET_BOTTOM = new Vector3(0, -350, Z_HEIGHT);
				
				/// <summary>
				/// Left and Right sit 270 to either side on x, and Up and Down 350 above or below
				/// on y, all at z -100. Any other side value falls back to Left.
				/// </summary>
				public static Vector3 GetPositionOffset(ZalteNia.EnlargedCard.Side side_)
				{
					switch(side_)
					{
						case ZalteNia.EnlargedCard.Side.Left:
							return POSITION_OFFSET_LEFT;
						case ZalteNia.EnlargedCard.Side.Right:
							return POSITION_OFFSET_RIGHT;
						case ZalteNia.EnlargedCard.Side.Up:
							return POSITION_OFFSET_UP;
						case ZalteNia.EnlargedCard.Side.Down:
							return POSITION_OFFSET_BOTTOM;
						default:
							return POSITION_OFFSET_LEFT;
					}
				}
				
				/// <summary>
				/// Position moves over 6, rotation over 0 and scale over 0.15. The rotation
				/// addition is zero, so these values bring no rotation change.
				/// </summary>
				public static readonly float ANIMATION_POSITION_DURATION = 6;
				public static readonly float ANIMATION_ROTATION_DURATION = 0;
				public static readonly float ANIMATION_SCALE_DURATION = 0.15f;

				public static readonly Vector3 ANIMATION_POSITION_ADDITION = new Vector3(4, 2, 0);
				public static readonly Vector3 ANIMATION_ROTATION_ADDITION = new Vector3(0, 0, 0);
				
				public static readonly UITweener.Style POSITION_STYLE = UITweener.Style.Once;
				public static readonly UITweener.Style ROTATION_STYLE = UITweener.Style.Once;

				public static class HISTORY_TICKET
				{
					/// <summary>
					/// Ticket offsets are x -850 on desktop and x -862 on mobile. Scale 90 and
					/// spacing 230 are the same on both.
					/// </summary>
					public static readonly Vector3 POSITION_OFFSET = new Vector3(-850f, 988, 0);
					public static readonly float SCALE = 90;
					public static readonly float SPACE_BETWEEN_TICKETS = 230;
				}
			}

			public static class MOBILE
			{
				public static readonly float Z_HEIGHT = -80;
				public static readonly float ANIMATION_SCALE_DESTINATION = 0.5f;
				
				public static readonly Vector3 POSITON = new Vector3(-354f, 10, -2042.2f);
			
				public static class HISTORY_TICKET
				{
					public static readonly Vector3 POSITION_OFFSET = new Vector3(-862f, 988, 0);
					public static readonly float SCALE = 90;
					public static readonly float SPACE_BETWEEN_TICKETS = 230;
				}
			}
		}
		#endregion
	}
	#endregion

    #region Enums
    #region ResolutionContainer
    /// <summary>
    /// Implicit values, Easy 0 to Insane 4, in rising order.
    /// </summary>
    public enum Difficulty
    {
        Easy,
        Normal,
        Hard,
        Expert,
        Insane
    }
    #endregion

    #region GamedPlaySettingsManager
    /// <summary>
    /// Implicit values run from roundsPlayed 0 to WinnerPlayer 22 in the order written, so
    /// inserting a member shifts every later value. The names are kept as written, including their
    /// mixed casing.
    /// </summary>
    public enum MatchDataKeys
    {
        roundsPlayed,
        cardsPlayed,
        mercenaryCardsPlayed,
        humanCardsPlayed,
        monsterCardsPlayed,
        natureCardsPlayed,
        singlePlayerDifficulty,
        summonUnits,
        scorePoints,
        finishTutorial,
        playSpells,
        disableUnits,
        Player1Wins,
        Player2Wins,
        ForcedWinner,
        ForcedLoser,
        minutesPlayed,
        playUnits,
        campaignStage,
        eventCampaignStage,
        eventCampaignType,
        OpponenetLeftReason,
        WinnerPlayer,
    }
	#endregion
	
	#region SinglePlayerManager
	/// <summary>
	/// Implicit values, Ranked 0 to RankedBot 9, then Unknown 10. None and Unknown are separate
	/// members with different values.
	/// </summary>
	public enum MatchType
	{
		Ranked,
		UnRanked,
		Single,
		Campaign,
        Tutorial,
        Battle,
        None,
        Adventure,
        EventCampaign,
        RankedBot,
        /// <summary>
        /// No match played yet in this session.
        /// </summary>
        Unknown,
	}
	#endregion

	#region SinglePlayerManager
	/// <summary>
	/// Offline 0 to InSingleplayerGame 4, then InTutorial jumps to 6, so 5 has no name. The members
	/// after it count on from 7 up to InEventCampaignGame 21, and NONE is 22.
	/// </summary>
	public enum PLAYERSTATUS
	{
		Offline,
		Online,
		SearchingForAGame,
		InMultiplayerGame,
		InSingleplayerGame,
		/// <summary>
		/// Casting 5 to PLAYERSTATUS gives an unnamed value, which GetStatusColor turns white
		/// through its default case.
		/// </summary>
		InTutorial = 6,
		InTheMainMenu,
		InTheDeckBuilder,
		InMultiplayerMenu,
		InSingleplayerMenu,
		BattleReady,
        InBattle,
		InTheShop,
        InCampaignGame,
        InAdventureMenu,
        InOpenChest,
        InAdventureGame,
        InSpectateMode,
        InEventCampaignMenu,
        InFriendlyChallengeMenu,
        InEventCampaignGame,
        /// <summary>
        /// No status known. Added at the end, so no member before it moves.
        /// </summary>
        NONE,
        /// <summary>
        /// The status set right after login: the same value as Online.
        /// </summary>
        ONLINE = Online,
    }
	#endregion
	#endregion

	#region AdventureGameController
	/// <summary>
	/// The player's adventure status counts the stages won on the current map type: 0 after a
	/// reset, 6 when the sixth and last stage is won (the map type is then finished).
	/// </summary>
	public enum UserAdventureProgress
	{
		/// <summary>
		/// Only 6 is named. Progress values below it exist only as casts from int and compare by
		/// number.
		/// </summary>
		CompletedAdventure = 6,
	}

	#region AdventureTypesAndIcons
	/// <summary>
	/// Explicit values: quest 0 and achievement 1.
	/// </summary>
	public enum AchievementKind
	{
		quest	= 0,
		achievement	= 1,
	    }
	#endregion

    #region GameResults
    #endregion

    #region Achievements
    /// <summary>
    /// Explicit values active 0 and inactive 1, the same numbers QuestStatus uses below.
    /// </summary>
    public enum AchievementStatus
	{
		active = 0,
		inactive = 1,
	    }
	#endregion

    #region Quests

    public enum QuestStatus
    {
        active = 0,
        inactive = 1,
    }

    /// <summary>
    /// Normal 0, Updated 1.
    /// </summary>
    public enum QuestMenuMode
    {
        Normal = 0,
        Updated = 1,
    }
    #endregion
    #endregion

    #region QuestRewardChestsMenuPanel
    /// <summary>
    /// Gold 0, Chest 1, by order.
    /// </summary>
    public enum RewardMenuMode
    {
        Gold,
        Chest
    }
    #endregion

    #region AdventureCampaignController
    /// <summary>
    /// Each value equals the number of stages completed: CompletedStage7 is 7 and NoData is 0. A
    /// count from 0 to 15 can therefore be cast to this enum directly.
    /// </summary>
    public enum UserCampaignStatus
    {
        NoData = 0,
        CompletedStage1 = 1,
        CompletedStage2 = 2,
        CompletedStage3 = 3,
        CompletedStage4 = 4,
        CompletedStage5 = 5,
        CompletedStage6 = 6,
        CompletedStage7 = 7,
        CompletedStage8 = 8,
        CompletedStage9 = 9,
        CompletedStage10 = 10,
        CompletedStage11 = 11,
        CompletedStage12 = 12,
        CompletedStage13 = 13,
        CompletedStage14 = 14,
        CompletedStage15 = 15,
    }
    #endregion

    #region SinglePlayerOnBoardingController
    /// <summary>
    /// Explicit values 0 and 1.
    /// </summary>
    public enum UserOnBoardingQuests
    {
        finishedFirstSingleplayerGame = 0,
        playTwoSpells = 1
    }
    #endregion

    #region SceneUtils
    /// <summary>
    /// The member names are the strings the Get*SceneName methods return. Desktop and mobile scenes
    /// are separate members; the shop, open chest, multiplayer, adventure, event, friendly
    /// challenge and end game scenes have one member each.
    /// </summary>
    public enum SceneName
    {
        LogoIntro,
        LogoIntroMobile,
        Login,
        LoginMobile,
        MainMenu,
        MainMenuMobile,
        Game,
        GameMobile,
        SingleplayerMenu,
        SingleplayerMenuMobile,
        ShopMenu,
        OpenChestMenu,
        MultiplayerMenu,
        TutorialMenu,
        TutorialMenuMobile,
        DeckBuilder,
        DeckBuilderMobile,
        AdventureMenu,
        EventMenu,
        FriendlyChallengeMenu,
        EndGameMenu
    }
    #endregion

    #region SCENES EXTRAINFO ENUM
    /// <summary>
    /// Explicit values 0 to 43 follow the onboarding sequence in the order written, with
    /// FinishedUserOnBoarding at 1000, above all of them.
    /// </summary>
    public enum UserOnBoardingStatus
    {
        NoData = 0,
        UserRegistered = 1,
        StartedTutorial = 2,
        Tutorial_SeenIxvenexIsAGameMessage = 3,
        Tutorial_SeenWin2RoundsToWinTheMatchMessage = 4,
        Tutorial_StartedRound1 = 5,
        Tutorial_SeenPowerValueMessage = 6,
        Tutorial_FinishedRound1Turn1 = 7,
        Tutorial_ClickOnTheTargetCard = 8,
        Tutorial_FinishedRound1Turn3 = 9,
        Tutorial_FinishedRound1Turn5 = 10,
        Tutorial_PassedRound1Turn7 = 11,
        Tutorial_SeenRound1EndMessage = 12,
        Tutorial_SeenDraw2CardsEachRoundMessage = 13,
        Tutorial_StartedRound2 = 14,
        Tutorial_SeenAffiliationsPart1Message = 15,
        Tutorial_SeenAffiliationsPart2Message = 16,
        Tutorial_SeenAffiliationsPart3Message = 17,
        Tutorial_PlayedRound2Turn2 = 18,
        Tutorial_PlayedRound2Turn4 = 19,
        Tutorial_PlayedInnkeeperAbility = 20,
        Tutorial_FinishedRound2Turn6 = 21,
        Tutorial_SeenRound2EndMessage = 22,

        /// <summary>
        /// FinishedTutorial, 23, comes right after the last tutorial step, 22.
        /// </summary>
        FinishedTutorial = 23,
        MainMenu_SeenWelcomeMessage = 24,
        MainMenu_SeenDeckOfCardsReward = 25,
        EnteredSingleplayerScene = 26,
        SeenSignleplayerWelcomeMessage = 27,
        Singleplayer_StartedGame = 28,
        Singleplayer_SeenCarouselMessage = 29,
        Singleplayer_SeenCoinTossMessage = 30,
        Singleplayer_SeenGraveyardMessage = 31,
        FinishedFirstSingleplayerGame = 32,
        MainMenu_SeenChestReward = 33,
        EnteredTheOpenChestScene = 34,
        Shop_OpenedFirstChest = 35,
        MainMenu_SeenCreateDeckMessage = 36,
        EnteredTheDeckBuilder = 37,
        DeckBuilder_SeenWelcomeMessage = 38,
        DeckBuilder_ClickedOnCreateDeckButton = 39,
        DeckBuilder_ChosedADeckRace = 40,
        DeckBuilder_DraggedCardIntoTheDeck = 41,
        DeckBuilder_FilledDeck = 42,
        DeckBuilder_DoneCreatingDeck = 43,

        /// <summary>
        /// These names mark a stage by the step where it ends, so each one shares that step's
        /// value and keeps the rising order; none of them takes a value of its own.
        /// </summary>
        SkippedTutorial = Tutorial_SeenRound2EndMessage,
        /// <summary>
        /// Because two names share each of these values, Enum.ToString may print either one; 25 may
        /// appear as MainMenu_SeenDeckOfCardsReward or as Opened_CardRewardsMessages_And_Packs.
        /// </summary>
        Opened_CardRewardsMessages_And_Packs = MainMenu_SeenDeckOfCardsReward,
        SPGame_TopBarMightBeHelpful = Singleplayer_SeenCarouselMessage,
        SkippedOpenedChestX2 = Shop_OpenedFirstChest,
        DeckBuilder_JustCreatingANewDeck = DeckBuilder_ChosedADeckRace,
        DeckBuilder_Done = DeckBuilder_DoneCreatingDeck,

        /// <summary>
        /// 1000 leaves room for new steps from 44 upward that still stay below it.
        /// </summary>
        FinishedUserOnBoarding = 1000,
    }
    #endregion

    #region VirtualGoodsController
    /// <summary>
    /// Nine members with values 0 to 8 by order; the lowercase names are kept as written.
    /// </summary>
    public enum VirtualGoodBuyType
    {
        gold,
        paypal,
        credit_card,
        google,
        apple,
        amazon,
        steam,
        bazaar,
		ario,
    }

    /// <summary>
    /// Success 0, Failed 1.
    /// </summary>
    public enum VirtualGoodBuyResult
    {
        Success,
        Failed
    }
	#endregion

	#region Billing
	public enum CreditCardType
    {
        visa,
        mastercard,
        amex,
        jcb,
        discover,
    }
    #endregion

    #region MachineLearning

    #endregion

    #region MultiplayerWaitLobby
    /// <summary>
    /// Corner names as written, including BottonLeft.
    /// </summary>
    public enum SmallMarkType
	{
		TopRight,
		TopLeft,
		BottomRight,
		BottonLeft,
	}
	#endregion
	
	#region CustomImage
	/// <summary>
	/// The hero and non-hero switches hold the same four corners: x ±290, with y 408.6 for the top
	/// and 11 for the bottom. A type outside the four members falls out of both switches, logs an
	/// error through RWDebug.LogError and returns Vector3.zero.
	/// </summary>
	public static Vector3 GetSmallMarksPosition (Card.Affiliation affiliation_, SmallMarkType type_)
	{
	   if (affiliation_ == Card.Affiliation.Hero)
	      {
	      switch (type_)
	         {
	         case SmallMarkType.TopRight:
	            return new Vector3(290, 408.6f, 0);
	         case SmallMarkType.TopLeft:
	            return new Vector3(-290, 408.6f, 0);
	         case SmallMarkType.BottomRight:
	            return new Vector3(290, 11, 0);
	         case SmallMarkType.BottonLeft:
	            return new Vector3(-290, 11, 0);
	         }
	      }
	   else
	      {
	        switch (type_)
	      {
	          case SmallMarkType.TopRight:
	             return new Vector3(290, 408.6f, 0);
	          case SmallMarkType.TopLeft:
	             return new Vector3(-290, 408.6f, 0);
	          case SmallMarkType.BottomRight:
	             return new Vector3(290, 11, 0);
	          case SmallMarkType.BottonLeft:
	             return new Vector3 (-290, 11, 0);
	          }
	       }

	   RWDebug.LogError("Constsants.GetSmallMarksPosition: didnt find any case to return!");

	   return Vector3.zero;
	}
	#endregion
	
	#region CustomText
	#endregion
	
	#region CustomImage
	#region Affiliations
	/// <summary>
	/// Only the three unit affiliations get a shadow position. None, Hero, Spell and any unlisted
	/// value get the origin.
	/// </summary>
	public static Vector3 GetAffiliationShadowPosition(Card.Affiliation affiliation_)
	{
		switch(affiliation_)
		{
			case Card.Affiliation.None:
				return new Vector3(0, 0, 0);
			case Card.Affiliation.Hero:
				return new Vector3(0, 0, 0);
			case Card.Affiliation.Intelligence:
				return new Vector3(289.1f, 439.1f, -42);
			case Card.Affiliation.Agility:
				return new Vector3(276f, 427.7f, -42);
			case Card.Affiliation.Strength:
				return new Vector3(274f, 427.6f, -42);
			case Card.Affiliation.Spell:
				return new Vector3(0, 0, 0);
			default:
				return new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Unit affiliations get 0.8 on every axis. None, Hero and Spell get zero scale, while an
	/// unlisted value gets 1, so the default differs from None.
	/// </summary>
	public static Vector3 GetAffiliationShadowScale(Card.Affiliation affiliation_)
	{
		switch(affiliation_)
		{
			case Card.Affiliation.None:
				return new Vector3(0, 0, 0);
			case Card.Affiliation.Hero:
				return new Vector3(0, 0, 0);
			case Card.Affiliation.Intelligence:
				return new Vector3(0.8f, 0.8f, 0.8f);
			case Card.Affiliation.Agility:
				return new Vector3(0.8f, 0.8f, 0.8f);
			case Card.Affiliation.Strength:
				return new Vector3(0.8f, 0.8f, 0.8f);
			case Card.Affiliation.Spell:
				return new Vector3(0, 0, 0);
			default:
				return new Vector3(1, 1, 1);
		}
	}
	#endregion

	#region Rarities
	/// <summary>
	/// Rare and Basic share a position. Hero and any unlisted rarity get the origin.
	/// </summary>
	public static Vector3 GetRarityShadowPosition(Card.Rarity rarity_)
	{
		switch(rarity_)
		{
			case Card.Rarity.Hero:
				return new Vector3(0, 0, 0);
			case Card.Rarity.Mythical:
				return new Vector3(0, -464.4f, -6.8f);
			case Card.Rarity.Unique:
				return new Vector3(4, -457.7f, -6);
			case Card.Rarity.Rare:
				return new Vector3(0, -460, -5);
			case Card.Rarity.Basic:
				return new Vector3(0, -460, -5);
			default:
				return new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Unique shrinks to 0.95, while Mythical, Rare and Basic use 1.05. Hero gets zero scale, and
	/// an unlisted value gets 1.
	/// </summary>
	public static Vector3 GetRarityShadowScale(Card.Rarity rarity_)
	{
		switch(rarity_)
		{
			case Card.Rarity.Hero:
				return new Vector3(0, 0, 0);
			case Card.Rarity.Mythical:
				return new Vector3(1.05f, 1.05f, 1.05f);
			case Card.Rarity.Unique:
				return new Vector3(0.95f, 0.95f, 0.95f);
			case Card.Rarity.Rare:
				return new Vector3(1.05f, 1.05f, 1.05f);
			case Card.Rarity.Basic:
				return new Vector3(1.05f, 1.05f, 1.05f);
			default:
				return new Vector3(1, 1, 1);
		}
	}
	#endregion

	#region RibbonShadow
	/// <summary>
	/// Unique, Rare and Basic share (0, -100, -13), and Hero and Mythical each have their own. An
	/// unlisted rarity gets the origin.
	/// </summary>
	public static Vector3 GetRibbonShadowPosition(Card.Rarity rarity_)
	{
		switch(rarity_)
		{
			case Card.Rarity.Hero:
				return new Vector3(0, -120, -15);
			case Card.Rarity.Mythical:
				return new Vector3(-3, -125, -3);
			case Card.Rarity.Unique:
				return new Vector3(0f, -100f, -13);
			case Card.Rarity.Rare:
				return new Vector3(0f, -100f, -13);
			case Card.Rarity.Basic:
				return new Vector3(0f, -100f, -13);
			default:
				return new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Every branch, the default included, returns 220 on each axis, the same as
	/// spellRibbonShadowSpriteScale.
	/// </summary>
	public static Vector3 GetRibbonShadowScale(Card.Rarity rarity_)
	{
		switch(rarity_)
		{
			case Card.Rarity.Hero:
				return new Vector3(220, 220, 220);
			case Card.Rarity.Mythical:
				return new Vector3(220, 220, 220);
			case Card.Rarity.Unique:
				return new Vector3(220, 220, 220);
			case Card.Rarity.Rare:
				return new Vector3(220, 220, 220);
			case Card.Rarity.Basic:
				return new Vector3(220, 220, 220);
			default:
				return new Vector3(220, 220, 220);
		}
	}
#endregion
	
	#region StatusColor
	/// <summary>
	/// Gray for Offline, cyan for searching and yellow for BattleReady. Green for Online and the
	/// menu states. Orange (1, 0.5, 0) for the game states and for the event campaign and friendly
	/// challenge menus. InTutorial, InOpenChest, InSpectateMode, NONE and unnamed values such as 5
	/// have no case and get white.
	/// </summary>
	public static Color GetStatusColor(PLAYERSTATUS status_)
	{
		switch(status_)
		{
			case PLAYERSTATUS.Offline:
				return Color.gray;
			// ONLINE shares this value, so it lands here too. A switch cannot list both names, and
			// Enum.ToString on 1 may give either one.
			case PLAYERSTATUS.Online:
				return Color.green;
            case PLAYERSTATUS.SearchingForAGame:
				return Color.cyan;
			case PLAYERSTATUS.InMultiplayerGame:
				return new Color(1f, 0.5f, 0); //ORANGE
			case PLAYERSTATUS.BattleReady:
				return Color.yellow;
			case PLAYERSTATUS.InBattle:
				return new Color(1f, 0.5f, 0); //ORANGE
            case PLAYERSTATUS.InSingleplayerGame:
				return new Color(1f, 0.5f, 0); //ORANGE
			case PLAYERSTATUS.InTheMainMenu:
				return Color.green;
			case PLAYERSTATUS.InTheDeckBuilder:
				return Color.green;
			case PLAYERSTATUS.InMultiplayerMenu:
				return Color.green;
			case PLAYERSTATUS.InSingleplayerMenu:
				return Color.green;
			case PLAYERSTATUS.InTheShop:
				return Color.green;
            case PLAYERSTATUS.InCampaignGame:
                return new Color(1f, 0.5f, 0); //ORANGE
            case PLAYERSTATUS.InAdventureMenu:
                return Color.green;
            case PLAYERSTATUS.InAdventureGame:
                return new Color(1f, 0.5f, 0); //ORANGE
            case PLAYERSTATUS.InEventCampaignMenu:
                return new Color(1f, 0.5f, 0); //ORANGE
            case PLAYERSTATUS.InEventCampaignGame:
                return new Color(1f, 0.5f, 0); //ORANGE
            case PLAYERSTATUS.InFriendlyChallengeMenu:
                return new Color(1f, 0.5f, 0); //ORANGE
            default:
				return Color.white;
		}
	}
	#endregion
	#endregion

	#region Shop
	/// <summary>
	/// Shop timing values grouped by mode.
	/// </summary>
	public static class SHOP
    {
        #region OpenChestsMode
        public static class OPEN_CHESTS_MODE
        {
            public static class EARNED_CARDS
            {
                public const float DURATION_BETWEEN_ANIMATIONS = 0.3f;

                public static class HOVER
                {

                    public const float FORWARDING_DURATION = 0.2f;

                    public const float FORWARD_ADDITION = 30;
                }
            }

            /// <summary>
            /// -0.5, the same as MAINMENU.OPEN_CHESTS_BUTTON's value, but the two are separate
            /// constants.
            /// </summary>
            public const float CHEST_DROPPING_DUST_ACTIVATION_TIME_OFFSET = -0.5f;
        }
        #endregion

        #region ShopWaitingForPurchaseToFinishMessage
        public static class SHOP_WAITING_FOR_PURCHASE_TO_FINISH_MESSAGE
        {
            public const float ROTATING_SPEED = 1;
        }
        #endregion
    }
    #endregion

    #region MainMenu
    public static class MAINMENU
    {
        #region OpenChestsButton
        public static class OPEN_CHESTS_BUTTON
        {
            public const float CHEST_DROPPING_DUST_ACTIVATION_TIME_OFFSET = -0.5f;
        }
        #endregion
    }
    #endregion

    #region MobileScales
    /// <summary>
    /// Const scales for mobile: decks at 1.5 in multiplayer and 1.43 in the deck builder, and a
    /// chosen card at 0.285.
    /// </summary>
    public static class MOBILE_SCALES
    {
        public const float MULTIPLAYER_DECK = 1.5f;
        public const float DECKBUILDER_DECK = 1.43f;
        public const float DECKBUILDER_CHOSENCARD = 0.285f;
    }
    #endregion

    #region LeagueIcons
    public static class LEAGUE_ICON_SPRITE_NAMES
    {
        public const string LOGO_IXVENEX = "Ixvenex_Logo_Symbol";
        public const string BRONZE = "Leagues_Bronze";
        public const string SILVER = "Leagues_Silver";
        public const string GOLD = "Leagues_Gold";
        public const string MASTER = "Leagues_Master";
        public const string DIAMOND = "Leagues_Diamond";
        public const string ARCHON = "Leagues_Archon";
    }
    #endregion

    #region EndGame
    public static class ENDGAME
	{
		#region Wards
		public static class WARDS
		{
			/// <summary>
			/// A const cap of 3.
			/// </summary>
			public const int MAX_WARDS = 3;
		}
		#endregion

		#region Mobile
		public static class MOBILE
		{
			#region OnePlayerGame
			public const float BLACK_COVER_SPRITE_IN_DURATION = 0.3f;
			#endregion
		}
		#endregion
	}
	#endregion

	#region Deckbuilder
	public static class DECKBUILDER
    {
        #region DraggingCard
        /// <summary>
        /// Inside DECKBUILDER the short name CARD_DRAGGING means this nested class, since C# looks
        /// in the nearest enclosing scope first. The top-level Constants.CARD_DRAGGING holds 329.5
        /// and 430 instead of 300 on both platforms.
        /// </summary>
        public class CARD_DRAGGING
        {
            private const float DISTANCE_FROM_FLOOR = 300f;
            private const float DISTANCE_FROM_FLOOR_MOBILE = 300f;

            public static float GetDistanceFromFloor()
            {
				if (RWUtils.IsMobile)
					return DISTANCE_FROM_FLOOR_MOBILE;
                return DISTANCE_FROM_FLOOR;
            }
        }
        #endregion

        public static readonly Vector3 GENERIC_TEXT_MESSAGE_POSITION = new Vector3(-0.09f, 0, -7.51f);

        #region ChosenCardInChosenSection
        public static readonly float CHOSENCARD_SCALE = 0.2f;

        /// <summary>
        /// A 0.4 duration paired with a 1.5 multiplier, both consts.
        /// </summary>
        public const float AVAIILABLE_CARD_CLICK_SCALE_ANIMTION_DURATION = 0.4f;

        public const float AVAIILABLE_CARD_CLICK_SCALE_ANIMTION_MULTIPLIER = 1.5f;
        #endregion

        #region ChooseARace
        public static readonly Vector3 CHOOSE_RACE_MENU_POSITION = new Vector3(0, 0, 35);
        public static readonly Vector3 CHOOSE_RACE_MENU_POSITION_MOBILE = new Vector3(0, 0, 25);

        public const float DELAY_BETWEEN_CHOOSE_HERO_AND_CHANGE_MODE = 0.4f;
		/// <summary>
		/// z 25 on mobile and z 35 on desktop. The delay above is a separate const of 0.4.
		/// </summary>
		public static Vector3 GetRaceMenuPosition()
		{
			if (RWUtils.IsMobile)
				return CHOOSE_RACE_MENU_POSITION_MOBILE;
			return CHOOSE_RACE_MENU_POSITION;
		}
		#endregion
		
		#region EnlargedCard
		public static class ENLARGED_CARD
		{
			#region ChosenCardsSection
			/// <summary>
			/// Every value here is the same on both platforms: offset (-5, 0, -3), limits 1.8 and
			/// -2, and scale 0.5.
			/// </summary>
			public static class CHOSEN_CARDS_SECTION
			{
				private static readonly Vector3 POSITION_OFFSET = new Vector3(-5, 0, -3);
				private static readonly Vector3 POSITION_OFFSET_MOBILE = new Vector3(-5, 0, -3);

				/// <summary>
				/// The higher limit of 1.8 and the lower limit of -2 span a range 3.8 wide.
				/// </summary>
				private static readonly float HIGHER_LIMIT = 1.8f;
				private static readonly float HIGHER_LIMIT_MOBILE = 1.8f;
				private static readonly float LOWER_LIMIT = -2f;
				private static readonly float LOWER_LIMIT_MOBILE = -2f;

                private static readonly float SCALE = 0.5f;
                private static readonly float SCALE_MOBILE = 0.5f;

                public static Vector3 GetPositionOffset()
				{
					if (RWUtils.IsMobile)
						return POSITION_OFFSET_MOBILE;
					return POSITION_OFFSET;
				}
				
				public static float GetHigherLimit()
				{
					if (RWUtils.IsMobile)
						return HIGHER_LIMIT_MOBILE;
					return HIGHER_LIMIT;
				}
				
				public static float GetLowerLimit()
				{
					if (RWUtils.IsMobile)
						return LOWER_LIMIT_MOBILE;
					return LOWER_LIMIT;
				}

                public static float GetScale()
                {
                    if (RWUtils.IsMobile)
                        return SCALE_MOBILE;
                    return SCALE;
                }
            }
			#endregion

			#region AvailableCardsSection
			public static class AVAILABLE_CARDS_SECTION
			{
				public static readonly float ANIMATION_DURATION = 0.2f;
			}
			#endregion
		}
		#endregion

        #region Scale
        /// <summary>
        /// Available cards are 0.35 on mobile and 0.3 on desktop.
        /// </summary>
        private static readonly float AVAILABLE_CARD_SCALE = 0.3f;
        private static readonly float AVAILABLE_CARD_SCALE_MOBILE = 0.35f;
        public static float GetAvailableCardScale()
        {
            if (RWUtils.IsMobile)
                return AVAILABLE_CARD_SCALE_MOBILE;
            return AVAILABLE_CARD_SCALE;
        }
        #endregion

        #region Animation
        /// <summary>
        /// The filter drawer moves half as far on mobile, 80 against 160.
        /// </summary>
        private static readonly float FILTER_DRAWER_ANIMATION_DISTANCE = 160f;
        private static readonly float FILTER_DRAWER_ANIMATION_DISTANCE_MOBILE = 80f;
        public static float GetFilterDrawerAnimationDistance()
        {
            if (RWUtils.IsMobile)
                return FILTER_DRAWER_ANIMATION_DISTANCE_MOBILE;
            return FILTER_DRAWER_ANIMATION_DISTANCE;
        }
        #endregion

        #region MirrorDisplayedCards
        public const float DECKS_PANEL_SPIN_STRENGTH = 4f;
        #endregion

        #region Crafting
        public static class CRAFTING
        {
            /// <summary>
            /// bCarft defaults to true, so GetPrice(Card.Rarity.Rare) returns PRICES.RARE.CRAFT,
            /// and GetPrice(Card.Rarity.Rare, false) returns PRICES.RARE.SALVAGE. Rarities outside
            /// the four, such as Hero, return -1, which a caller can tell apart from any price set
            /// to zero or more.
            /// </summary>
            public static int GetPrice(Card.Rarity rarity_, bool bCarft = true)
            {
                switch (rarity_)
                {
                    case Card.Rarity.Mythical:
                        return bCarft ? PRICES.MYTHICAL.CRAFT : PRICES.MYTHICAL.SALVAGE;
                    case Card.Rarity.Unique:
                        return bCarft ? PRICES.UNIQUE.CRAFT : PRICES.UNIQUE.SALVAGE;
                    case Card.Rarity.Rare:
                        return bCarft ? PRICES.RARE.CRAFT : PRICES.RARE.SALVAGE;
                    case Card.Rarity.Basic:
                        return bCarft ? PRICES.BASIC.CRAFT : PRICES.BASIC.SALVAGE;
                    default:
                        return -1;
                }
            }

            #region Requires

            /// <summary>
            /// A writable static int, 40 at start.
            /// </summary>
            public static int TUTORIAL_REQUIRES = 40;
            #endregion

            #region PRICES
            /// <summary>
            /// Each price is a writable static int with no initializer, so it is 0 until some code
            /// assigns it. GetPrice returns whatever the field holds at the time of the call.
            /// </summary>
            public static class PRICES
            {
                public static class MYTHICAL
                {
                    public static int SALVAGE;
                    public static int CRAFT;
                }

                public static class UNIQUE
                {
                    public static int SALVAGE;
                    public static int CRAFT;
                }

                public static class RARE
                {
                    public static int SALVAGE;
                    public static int CRAFT;
                }

                public static class BASIC
                {
                    public static int SALVAGE;
                    public static int CRAFT;
                }
            }
            #endregion

            #region EFFECTS
            public class EFFECTS
            {
                /// <summary>
                /// Craft and salvage effects both last 6. The card appearance refreshes 3 into a
                /// craft and 3.5 into a salvage, before each effect ends.
                /// </summary>
                public const float CRAFT_EFFECT_DURATION = 6f;
                public const float SALVAGE_EFFECT_DURATION = 6f;

                public const float CRAFT_DELAY_BEFORE_REFRESHING_CARD_APPEARANCE = 3f;
                public const float SALVAGE_DELAY_BEFORE_REFRESHING_CARD_APPEARANCE = 3.5f;
            }
            #endregion
        }
        #endregion

        #region ChosenCardsDraggingIntoTheDeckSection
        /// <summary>
        /// The chosen card's effect starts 0.3 after it is added, and the card shows at 0.4, 0.1
        /// later.
        /// </summary>
        public const float CHOSEN_CARD_EFFECT_ACTIVATION_AFTER_ADDED_DELAY = 0.3f;
        public const float CHOSEN_CARD_SHOW_AFTER_ADDED_DELAY = 0.4f;
        #endregion

        #region TransmuteEarnedCards
        public static class TRANSMUTE_EARNED_CARDS
        {
            /// <summary>
            /// A 0.2 forwarding duration with a forward addition of 50, against 30 for the shop's
            /// earned cards.
            /// </summary>
            public static class HOVER
            {
                public const float FORWARDING_DURATION = 0.2f;

                public const float FORWARD_ADDITION = 50f;
            }
        }
        #endregion

        /// <summary>
        /// Writable statics with no initializer: SHOULD_LIMIT starts false and every count starts
        /// at 0. Readers get those defaults until some code sets them.
        /// </summary>
        public static class DECK_CONTENT
        {
            public static bool SHOULD_LIMIT;

            public static int MAX_UNITS;
            public static int MAX_SPELLS;
            public static int MAX_MYTHICALS;
            public static int MAX_UNIQUES;

            public static int MIN_UNITS;
            public static int MIN_SPELLS;
        }
    }

    #endregion

    #region ServerNotificationMessage
    /// <summary>
    /// Values for a card dropped on the battlefield: position intensity 0.02, with rotation
    /// intensity and rotation range both 0.
    /// </summary>
    public class BOARD_SHAKE
    {
        #region DroppedOnBattlefield
        public class DROPPED_ON_BATTLEFIELD
        {
            public const float POSITION_INTENSITY = 0.02f;
            public const float ROTATION_INTENSITY = 0f;
            public const float ROTATION_RANGE = 0;
            public const float DECAY = 0.0005f;
            public const float DELAY = 0.1f;
            public const float INTERVAL_BETWEEN_PULSES = 1f;
        }
        #endregion
	}
	#endregion

	#region ObjectsLayers
	/// <summary>
	/// Layer names as strings, not layer numbers. A name missing from the project's layers is not
	/// caught by the compiler.
	/// </summary>
	public static class CAMERA_LAYERS
    {
        public const string Default = "Default";// 0

        public const string Menus = "Menus";

        public const string UI = "UI";

        public const string GameCardAnimations = "GameCardAnimations";
        public const string DraggedCard = "DraggedCard";
        public const string EnlargedCard = "EnlargedCard";

        public const string MatchHistory = "MatchHistory";

        public const string InvisibleMaskEffects = "InvisibleMaskEffects";

        public const string Notifications = "Notifications";

        public const string BlackSpriteCover = "BlackSpriteCover";
    }
	#endregion

	#region Layers
	/// <summary>
	/// Sorting layer names as plain strings; the compiler does not check them against the project's
	/// layers.
	/// </summary>
	public static class SORTING_LAYERS
    {
        public const string Background = "Background";
        public const string VFXBelowDefault = "VFXBelowDefault";
        public const string Default = "Default";
        public const string AboveDefault = "AboveDefault";
        public const string VFXAboveDefault = "VFXAboveDefault";
        public const string CardAnimations = "CardAnimations";
        public const string VFXAboveCardAnimations = "VFXAboveCardAnimations";
    }
    #endregion

    #region FadeDuration

    /// <summary>
    /// Most fades take 0.25. The exceptions are MULTIPLAYER_TO_GAME at 1, LOGO_INTRO_TO_LOGIN at 3,
    /// LOGO_INTRO at 2 and LOGIN at 0.1.
    /// </summary>
    public static class BLACK_SPRITE_COVER_FADE_DURATION
    {
        public const float MAIN_TO_LOGIN = 0.25f;
        public const float MAIN_TO_SHOP = 0.25f;
        public const float MAIN_TO_OPENCHEST = 0.25f;
        public const float MAIN_TO_DECKBUILDER = 0.25f;
        public const float MAIN_TO_MULTIPLAYER = 0.25f;
        public const float MAIN_TO_SINGLEPLAYER = 0.25f;
        public const float MAIN_TO_ADVENTURE = 0.25f;

        public const float LOGIN_TO_MAIN = 0.25f;
        public const float DECKBUILDER_TO_MAIN = 0.25f;
        public const float MULTIPLAYER_TO_MAIN = 0.25f;
        public const float SINGLEPLAYER_TO_MAIN = 0.25f;
        public const float ADVENTURE_TO_MAIN = 0.25f;
        public const float EVENT_TO_MAIN = 0.25f;
        public const float FRIENDLYCHALLENGE_TO_MAIN = 0.25f;
        public const float SHOP_TO_MAIN = 0.25f;
        public const float OPENCHEST_TO_MAIN = 0.25f;
        public const float GAME_TO_PREVIOUS_SCENE = 0.25f;

        public const float MULTIPLAYER_TO_GAME = 1f;

        public const float LOGO_INTRO_TO_LOGIN = 3f;

        public const float LOGO_INTRO = 2f;
        public const float LOGIN = 0.1f;
        public const float GAME = 0.25f;
        public const float MAIN = 0.25f;
        public const float MULTIPLAYER = 0.25f;
        public const float DECKBUILDER = 0.25f;
        public const float SHOP = 0.25f;
        public const float OPENCHEST = 0.25f;
        public const float ADVENTURE = 0.25f;

        public const float SHOP_BUTTON_IN_CHOP = 0.25f;
    }
    #endregion

    #region Billing
    /// <summary>
    /// Maps a server login response to text for the user: a string is parsed into SERVER_RESPONSE,
    /// then each member picks a localized or fixed message.
    /// </summary>
    public static class LOGIN_MESSAGES
    {
        /// <summary>
        /// Member names must match the response strings that GetMessageEnumFromResponse parses, so
        /// renaming a member changes which response maps to it.
        /// </summary>
        public enum SERVER_RESPONSE
        {
            success,
            failed,
            EmailNotValidatedYet,
            NoSuchUserName,
            IncorrectPassword,
            EmailIsInvalid,
            PasswordIsInvalid,
            UsernameAlreadyExists,
            EmailAlreadyExists,
            PlayerHasDifferentMail,
            AccountIsLocked,
            timeout,
            facebookFailed,
            noerrorfound,
        }

        /// <summary>
        /// English texts used as the alternative when a localized string is looked up. They are
        /// private static strings, not const.
        /// </summary>
        private static string PLAYER_HAS_DIFFERENT_MAIL = "This account already has a different email linked to it.";
        private static string USERNAME_NOT_EXIST = "Username not exists.";
        private static string PASSWORD_INCORRECT = "The Username or Password is incorrect.";
        private static string EMAIL_NOT_VALIDATED = "Please validate your Account.";
        private static string EMAIL_INVALID = "Email is invalid.";
        private static string PASSWORD_INVALID = "Password is invalid.";
        private static string USERNAME_ALREADY_EXISTS = "Username already exists!";
        private static string EMAIL_ALREADY_EXISTS = "Email already exists!";
        private static string ACCOUNT_IS_LOCKED = "Account is locked!\nReason: Too many login attempts.";
        private static string ERROR_IN_SERVER = "Authentication error occured.\nPlease try again later.";
        private static string FACEBOOK_FAILED_LOGIN = "Failed Login To Facebook";
        private static string NO_ERROR_FOUND = "Failed To Login";

        #region Stuff
        /// <summary>
        /// Chains the two steps: parse the response text, then pick the message for the parsed
        /// value.
        /// </summary>
        public static string GetMessageForUser(string response_)
        {
            return GetMessageForUser(GetMessageEnumFromResponse(response_));
        }

        /// <summary>
        /// Passes SERVER_RESPONSE.failed to RWUtils.GetAsEnum as the fallback value.
        /// </summary>
        public static SERVER_RESPONSE GetMessageEnumFromResponse(string response_)
        {
            return RWUtils.GetAsEnum<SERVER_RESPONSE>(response_, "1903", SERVER_RESPONSE.failed);
        }

        /// <summary>
        /// Most cases look up a localized string and pass the English text to
        /// RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage as the alternative. failed and
        /// noerrorfound return their English text with no lookup. success, timeout or any unlisted
        /// value fall out of the switch to ERROR_IN_SERVER.
        /// </summary>
        public static string GetMessageForUser(SERVER_RESPONSE respose_)
        {

            switch (respose_)
            {
                case SERVER_RESPONSE.NoSuchUserName:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "NoUsernameOrEmail");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, USERNAME_NOT_EXIST, "1881");
                        return temp;
                    }
                case SERVER_RESPONSE.IncorrectPassword:
                    {
                        // The only key with four parts, under Scenes and Login; the others use
                        // Global and Messages.
                        string temp = RWUIMultilanguageManager.GetString("Scenes", "Login", "ErrorText", "PasswordIncorrect");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, PASSWORD_INCORRECT, "1903");
                        return temp;
                    }
                case SERVER_RESPONSE.EmailNotValidatedYet:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "EmailNotValidated");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, EMAIL_NOT_VALIDATED, "1909");
                        return temp;
                    }
                case SERVER_RESPONSE.EmailIsInvalid:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "EmailIsInvalid");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, EMAIL_INVALID, "1915");
                        return temp;
                    }
                case SERVER_RESPONSE.PasswordIsInvalid:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "PasswordInvalid");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, PASSWORD_INVALID, "1920");
                        return temp;
                    }
                case SERVER_RESPONSE.UsernameAlreadyExists:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "UsernameAlreadyExists");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, USERNAME_ALREADY_EXISTS, "1927");
                        return temp;
                    }
                case SERVER_RESPONSE.EmailAlreadyExists:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "EmailAlreadyExists");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, EMAIL_ALREADY_EXISTS, "1933");
                        return temp;
                    }
                case SERVER_RESPONSE.AccountIsLocked:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "AccountIsLocked");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, ACCOUNT_IS_LOCKED, "1939");
                        return temp;
                    }
                case SERVER_RESPONSE.PlayerHasDifferentMail:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "PlayerHasDifferentMail");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, PLAYER_HAS_DIFFERENT_MAIL, "1945");
                        return temp;
                    }
                case SERVER_RESPONSE.failed:
                    {
                        // The same text the method returns after the switch.
                        return ERROR_IN_SERVER;
                    }
                case SERVER_RESPONSE.facebookFailed:
                    {
                        string temp = RWUIMultilanguageManager.GetString("Global", "Messages", "FacebookFailedLogin");
                        temp = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(temp, FACEBOOK_FAILED_LOGIN, "1955");
                        return temp;
                    }
                case SERVER_RESPONSE.noerrorfound:
                    {
                        return NO_ERROR_FOUND;
                    }
            }

            // Reached for success, timeout and any value outside the enum.
            return ERROR_IN_SERVER;
        }
        #endregion
    }
    #endregion

    #region Skype

    #endregion
}
