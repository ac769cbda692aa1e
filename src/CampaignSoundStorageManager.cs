/*
 * Maps a campaign chapter number and a message kind to an AudioClip loaded by name from an asset
 * bundle, and caches each successful load in a nested dictionary keyed by chapter, then by message
 * kind. The public getters first ask FindLoadedClipForChapterAndMessageType for a cached clip. On
 * a miss they fetch a bundle from RWAssetBundlesManager and load a named asset with
 * RWUtils.RWLoadAsset. GetOpponentName and GetDialogueSound store non-null results back into the
 * cache and log a warning when nothing loads. The three map-effect getters read cache slot 0 but
 * never write to it. UnloadAllCampaignSounds releases every cached clip and vsSound, then starts
 * over with an empty cache.
 */
using UnityEngine;
using System.Collections.Generic;

public static class CampaignSoundStorageManager
{
	
	/// <summary>
	/// Inner key of the cache and the selector in GetDialogueSound. Each chapter's switch there
	/// handles only some of these kinds; any kind it leaves out gives null and a warning. The enum
	/// name is written into that warning, so renaming a member changes the log text.
	/// </summary>
	public enum MessageTypeNumber
	{
		playerStart1,
		playerStart2,
		playerWin1,
		playerWin2,
		playerLose1,
		opponentStart1,
		opponentStart2,
		opponentStart3,
		opponentWin1,
		opponentWin2,
		opponentWin3,
		opponentLose1,
		opponentLose2,
		opponentLose3,
		opponentLose4,
		innkeeper1,
		innkeeper2,
		innkeeper3,
		innkeeper4,
		innkeeper5,
		innkeeper6,
		innkeeper7,
		innkeeper8,
		innkeeper9,
		innkeeper10,
		opponentAnnounce,
		alchemistAbility,
		butcherAbility,
		dragonAbility1,
		dragonAbility2,
		reaperAbility,
		chapter11TheElderSistersLaurielAbility,
		chapter11TheElderSistersLenoraAbility,
		chapter11TheElderSistersLeyanaAbility,
        pathPointPopup,
        stageMarkerPopup,
        cloudMovement,
		cutSceneInnkeeper1,
		cutSceneInnkeeper2,
		cutSceneOpponent1,
        cutSceneOpponent2,
        Level1opponentStart1
	}


	/// <summary>
	/// Outer key is the chapter number, 1 to 15 for dialogue and announcer clips; 0 is only ever
	/// read, by the map-effect getters. The inner dictionary for a chapter is created the first
	/// time a clip for that chapter loads. Only non-null clips are stored, so a null from the
	/// lookup always means "not cached yet". The field is private and only this class writes to it.
	/// </summary>
	static private Dictionary<int, Dictionary<MessageTypeNumber,AudioClip>> _loadedClips = new Dictionary<int, Dictionary<MessageTypeNumber, AudioClip>>();
	
	/// <summary>
	/// Checks the chapter key and then the message key. It returns null if either is missing, so
	/// the chapter dictionary is never created as a side effect. Callers treat null as a cache miss
	/// and fall through to loading from the bundle.
	/// </summary>
	static private AudioClip FindLoadedClipForChapterAndMessageType(int chapter_, MessageTypeNumber messageNum_)
	{
		if(_loadedClips.ContainsKey(chapter_))
		{
			if(_loadedClips[chapter_].ContainsKey(messageNum_))
			{
				return _loadedClips[chapter_][messageNum_];
			}
			else
			{
				return null;
			}
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Performs the same two-key test as the lookup above, but returns whether the clip is cached
	/// instead of the clip. A chapter entry with no matching message kind counts as not loaded.
	/// </summary>
	static private bool LoadedClip(int chapter_, MessageTypeNumber messageNum_)
	{
		if(_loadedClips.ContainsKey(chapter_) && _loadedClips[chapter_].ContainsKey(messageNum_))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Returns the opponent announcement for a chapter. It is cached under opponentAnnounce inside
	/// that chapter's dictionary, which is the same dictionary GetDialogueSound fills for the
	/// chapter, so both methods share one entry per chapter.
	/// </summary>
	static public AudioClip GetOpponentName(int chapter_)
	{
		
		AudioClip returnToken = null;
		
		returnToken = FindLoadedClipForChapterAndMessageType(chapter_,MessageTypeNumber.opponentAnnounce);
		if(returnToken != null)
		{
			return returnToken;
		}
		
		// The campaign bundle is fetched before the switch as the default source. The chapter
		// cases that need another bundle replace it.
		AssetBundle thisBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);
		
		switch(chapter_)
		{
		case 1:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceGuildmaster");
			break;
		case 2:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceKathrisArrowfel");
			break;
		case 3:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceCaptainBarnes");
			break;
		case 4:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceKarsustheAlchemist");
			break;
		case 5:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceLadyLafayette");
			break;
		case 6:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceTheNightcrawler");
			break;
		case 7:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceTheButcher");
			break;
		case 8:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceYaggrasil");
			break;
		case 9:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceReaperMorticos");
			break;
		case 10:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnouncePrinceVangharr");
			break;
		case 11:
			// Chapters 11, 12 and 15 load from the versus-announcer bundle instead of the campaign
			// bundle. Their asset names follow a different pattern, so moving one of these cases
			// back to the campaign bundle also means changing the name.
			thisBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"The_Elder_Sisters");
			break;
		case 12:
			thisBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"Primordial_Watcher");
			break;
		case 13:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceTheLadyOfTheLake");
			break;
		case 14:
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceKingOfTheJungle");
			break;
		case 15:
			thisBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioGameVsAnnouncer);
			returnToken = RWUtils.RWLoadAsset<AudioClip>(thisBundle,"AnnounceHeartOfTheForest");
			break;
		// A chapter outside 1 to 15 (for example 0 or 16) returns here at once. It skips the
		// warning and writes nothing to the cache, which is unlike GetDialogueSound.
		default:
			return null;
		}
		
		// This point is reached only for chapters 1 to 15. A failed load is logged and not cached,
		// so every later call for that chapter tries the bundle again.
		if(returnToken == null)
		{
			RWDebug.LogWarning("CampaignSoundStorageManager.GetOpponentName: no sound found for chapter " + chapter_ +"!");
		}
		else
		{
			// Creates the chapter's inner dictionary lazily, so the assignment below has somewhere
			// to go.
			if(!_loadedClips.ContainsKey(chapter_))
			{
				_loadedClips[chapter_] = new Dictionary<MessageTypeNumber, AudioClip>();
			}
			
			// Uses the indexer instead of Add, so storing a clip for an existing key overwrites it
			// and does not throw.
			_loadedClips[chapter_][MessageTypeNumber.opponentAnnounce] = returnToken;
		}
		
		return returnToken;
		
	}

    /// <summary>
    /// Returns the sound for a path point popping up on the campaign map, loaded from the
    /// "PathPopUp" asset.
    /// </summary>
    static public AudioClip GetPathPopupSound()
    {
        AudioClip clipToReturn = null;

        // Nothing in this class stores anything under chapter 0. This lookup therefore misses, and
        // the clip is loaded from the bundle on every call. Because the clip is never cached,
        // UnloadAllCampaignSounds does not release it either.
        clipToReturn = FindLoadedClipForChapterAndMessageType(0, MessageTypeNumber.pathPointPopup);
        if (clipToReturn != null)
        {
            return clipToReturn;
        }

        AssetBundle campaignBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);

        // The result is returned without a null check or a warning, so a missing asset reaches the
        // caller as null with nothing logged.
        clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle, "PathPopUp");

        return clipToReturn;
    }

    /// <summary>
    /// Works the same way as GetPathPopupSound, for the stage-marker popup using the "FlagPopUp"
    /// asset. Its chapter-0 lookup likewise never hits, and the clip is not cached.
    /// </summary>
    static public AudioClip GetMarkerPopupSound()
    {
        AudioClip clipToReturn = null;

        clipToReturn = FindLoadedClipForChapterAndMessageType(0, MessageTypeNumber.stageMarkerPopup);
        if (clipToReturn != null)
        {
            return clipToReturn;
        }

        AssetBundle campaignBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);

        clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle, "FlagPopUp");

        return clipToReturn;
    }

    /// <summary>
    /// Works the same way as GetPathPopupSound, for the cloud-reveal effect using the
    /// "RevealClouds" asset. It is not cached or logged, and UnloadAllCampaignSounds leaves it
    /// alone.
    /// </summary>
    static public AudioClip GetCloudMovementSound()
    {
        AudioClip clipToReturn = null;

        clipToReturn = FindLoadedClipForChapterAndMessageType(0, MessageTypeNumber.cloudMovement);
        if (clipToReturn != null)
        {
            return clipToReturn;
        }

        AssetBundle campaignBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);

        clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle, "RevealClouds");

        return clipToReturn;
    }

    /// <summary>
    /// UnloadAllCampaignSounds releases this clip and then clears the field. Nothing else in this
    /// class reads or writes it.
    /// </summary>
    static private AudioClip vsSound;

	/// <summary>
	/// Resolves a dialogue line with a two-level switch on chapter, then on message kind. For
	/// example, chapter 7 with playerWin1 loads "Campaign_Act2_Chapter2_playerWin". Chapters 1 to
	/// 5, 6 to 10 and 11 to 15 use asset names with Act1, Act2 and Act3, and the chapter number
	/// inside the name restarts at 1 for each act. A successful load is cached under the chapter
	/// and message kind it was asked for.
	/// </summary>
	static public AudioClip GetDialogueSound(int chapter_,MessageTypeNumber messageNum_)
	{
		AudioClip clipToReturn = null;
		
		clipToReturn = FindLoadedClipForChapterAndMessageType(chapter_,messageNum_);
		if(clipToReturn != null)
		{
			return clipToReturn;
		}
		
		// Every dialogue clip comes from the campaign bundle, including chapters 11, 12 and 15,
		// whose announcements in GetOpponentName come from the versus-announcer bundle.
		AssetBundle campaignBundle = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.AudioCampaign);
		
		switch(chapter_)
		{
		case 1:
			// If a message kind has no case here, clipToReturn keeps its null value and reaches
			// the warning below. Adding a line for a chapter means adding a case to that chapter's
			// inner switch.
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_playerStart1");
				break;
			case MessageTypeNumber.playerStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_playerStart2");
				break;
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter1_opponentLose");
				break;
			// innkeeper1 is handled only in chapter 1. Asking for it in any other chapter yields
			// null and a warning.
			case MessageTypeNumber.innkeeper1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Act1_Beginning");
				break;
			}
			break;
		case 2:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_playerStart1");
				break;
			case MessageTypeNumber.playerStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_playerStart2");
				break;
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_opponentWin1");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter2_opponentLose1");
				break;
			}
			break;
		case 3:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_playerStart1");
				break;
			case MessageTypeNumber.playerStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_playerStart2");
				break;
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter3_opponentLose");
				break;
			}
			break;
		case 4:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_playerStart1");
				break;
			case MessageTypeNumber.playerStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_playerStart2");
				break;
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_opponentLose");
				break;
			case MessageTypeNumber.alchemistAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter4_opponentAbility");
				break;
			}
			break;
		case 5:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter5_playerStart1");
				break;				
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter5_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter5_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter5_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_Chapter5_opponentLose");
				break;
			// opponentWin2 and opponentWin3 are listed but load nothing, so they behave like
			// unhandled kinds: null, a warning, and no caching.
			case MessageTypeNumber.opponentWin2:
			case MessageTypeNumber.opponentWin3:
				break;
			// The cutscene kinds are handled only under chapter 5. Their asset names carry the act
			// but no chapter number, and they are cached under chapter 5.
			case MessageTypeNumber.cutSceneInnkeeper1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_CutSceneInnkeeper1");
				break;				
			case MessageTypeNumber.cutSceneInnkeeper2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_CutSceneInnkeeper2");
				break;
			case MessageTypeNumber.cutSceneOpponent1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_cutSceneOpponent1");
				break;
			case MessageTypeNumber.cutSceneOpponent2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act1_cutSceneOpponent2");
				break;
			}
			break;
		case 6:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter1_playerStart1");
				break;				
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter1_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter1_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter1_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter1_opponentLose");
				break;
			// Like chapter 5, these kinds are accepted and left null, so callers get null plus a
			// logged warning.
			case MessageTypeNumber.opponentWin2:
			case MessageTypeNumber.opponentWin3:			
				break;
			}
			break;
		case 7:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_playerStart1");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_opponentWin");
				break;
			case MessageTypeNumber.butcherAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_opponentAbility");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter2_opponentLose");
				break;
			}
			break;
		case 8:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_playerStart1");
				break;					
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_Player/playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_opponentLose");
				break;
			// This chapter has two ability lines, selected by dragonAbility1 and dragonAbility2.
			// The other ability chapters use one kind each.
			case MessageTypeNumber.dragonAbility1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_opponentAbility1");
				break;
			case MessageTypeNumber.dragonAbility2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter3_opponentAbility2");
				break;
			}
			break;
		case 9:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_playerStart1");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_opponentLose");
				break;
			case MessageTypeNumber.reaperAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter4_opponentAbility");
				break;
			}
			break;
		case 10:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_playerStart1");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_playerWin1");
				break;
			case MessageTypeNumber.playerWin2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_playerWin2");
				break;
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_opponentStart1");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act2_Chapter5_opponentLose");
				break;
			}
			break;
		case 11:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_playerStart");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentStart");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentWin1");
				break;
			// Chapter 11 is the only chapter that loads opponentWin2 and opponentWin3. The same
			// kinds give null in chapters 5, 6 and 12.
			case MessageTypeNumber.opponentWin2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentWin2");
				break;
			case MessageTypeNumber.opponentWin3:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentWin3");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentLose1");
				break;
			case MessageTypeNumber.opponentLose2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentLose2");
				break;
			case MessageTypeNumber.opponentLose3:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_opponentLose3");
				break;
			// Each of the three sister ability kinds loads its own asset within chapter 11.
			// Outside chapter 11 they are unhandled.
			case MessageTypeNumber.chapter11TheElderSistersLenoraAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_LenoraAbility");
				break;
			case MessageTypeNumber.chapter11TheElderSistersLaurielAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_LaurielAbility");
				break;
			case MessageTypeNumber.chapter11TheElderSistersLeyanaAbility:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter1_LeyanaAbility");
				break;
			}
			break;
		case 12:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter2_playerStart");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter2_playerWin");
				break;
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter2_opponentStart");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter2_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter2_opponentLose");
				break;
			// These cases are listed but load nothing, the same pattern as in chapters 5 and 6.
			case MessageTypeNumber.opponentWin2:
			case MessageTypeNumber.opponentWin3:
				break;
			}
			break;
		case 13:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_playerStart");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_opponentStart1");
				break;
			case MessageTypeNumber.opponentStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_opponentStart2");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter3_opponentLose");
				break;
			}
			break;
		case 14:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_playerStart");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_opponentStart1");
				break;
			case MessageTypeNumber.opponentStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_opponentStart2");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter4_opponentLose");
				break;
			}
			break;
		case 15:
			switch(messageNum_)
			{
			case MessageTypeNumber.playerStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_playerStart");
				break;			
			case MessageTypeNumber.playerWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_playerWin");
				break;				
			case MessageTypeNumber.opponentStart1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentStart1");
				break;
			case MessageTypeNumber.opponentStart2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentStart2");
				break;
			case MessageTypeNumber.opponentWin1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentWin");
				break;
			case MessageTypeNumber.opponentLose1:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentLose1");
				break;
			case MessageTypeNumber.opponentLose2:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentLose2");
				break;
			case MessageTypeNumber.opponentLose3:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentLose3");
				break;
			// opponentLose4 is loaded only in chapter 15. Every other chapter stops at
			// opponentLose3 or earlier.
			case MessageTypeNumber.opponentLose4:
				clipToReturn = RWUtils.RWLoadAsset<AudioClip>(campaignBundle,"Campaign_Act3_Chapter5_opponentLose4");
				break;
			}
			break;
        // Chapters outside 1 to 15 end up with null here and, unlike GetOpponentName, fall through
        // to the warning.
        default:
			clipToReturn = null;
			break;
		}

		// Only a non-null clip is cached. A miss is logged on every call and retried from the
		// bundle each time.
		if(clipToReturn == null)
		{
			RWDebug.LogWarning("CampaignSoundStorageManager.GetDialogueSound: no sound found for chapter " + chapter_ + " and MessageType " + messageNum_ + "!");
		}
		else
		{
			// Creates the inner dictionary lazily, mirroring GetOpponentName, so both methods can
			// be the first to add an entry for a chapter.
			if(!_loadedClips.ContainsKey(chapter_))
			{
				_loadedClips[chapter_] = new Dictionary<MessageTypeNumber, AudioClip>();
			}
			
			_loadedClips[chapter_][messageNum_] = clipToReturn;
		}

        return clipToReturn;
	}


	/// <summary>
	/// Releases every clip that GetOpponentName or GetDialogueSound cached, then empties the cache
	/// so the next request reloads from the bundle. The map-effect clips are never cached, so they
	/// are not released here.
	/// </summary>
	static public void UnloadAllCampaignSounds()
	{

		foreach(Dictionary<MessageTypeNumber, AudioClip> thisChapterDictionary in _loadedClips.Values)
		{
			foreach(AudioClip thisClip in thisChapterDictionary.Values)
			{
				// Resources.UnloadAsset releases the clip's loaded data. Any reference a caller
				// still holds stays invalid until the clip is loaded again through a getter.
				Resources.UnloadAsset(thisClip);
			}
		}
		
		// The dictionary is replaced after both loops have finished, not while they are
		// enumerating it. Dropping the old entries keeps the next lookup from returning a clip
		// that was just unloaded.
		_loadedClips = new Dictionary<int, Dictionary<MessageTypeNumber, AudioClip>>();


        // Unity's bool conversion of an Object is false for null and for destroyed objects, so
        // UnloadAsset is called only on a live clip. The field is cleared either way.
        if(vsSound) 
		    Resources.UnloadAsset(vsSound);
        vsSound = null;

    }
	
}
