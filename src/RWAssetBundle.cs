/*
 * Downloads one asset bundle, keeps Unity's cache at the version the manifest names, and can
 * compare the cached file's MD5 digest with one supplied by the server. Initiate starts
 * GetAssetFromURL on a shared coroutine host. That method takes one of three sources: a local
 * editor path, a streaming-assets path read through WWW, or the remote URL read through
 * UnityWebRequest. The Manifest bundle must finish first, because it stores the
 * AssetBundleManifest on RWAssetBundlesManager and every other bundle reads its hash from there.
 * Callers poll IsDone, IsLoaded, Errors and GetProgress, and after a failed MD5 check they may
 * call SwitchToBackupURL and then Initiate again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// One instance per bundle; the instance holds the loaded AssetBundle, its source URLs, cache hash,
/// MD5 digests and collected errors.
/// </summary>
public class RWAssetBundle {

	/// <summary>
	/// Only Manifest gets its own download path; every other value follows the hashed-cache path.
	/// The value also selects the debug local path and the display name.
	/// </summary>
	public enum Type { None = 0, Manifest,
        Global_Scenes,
        Texture_2,
        Global_Texture, Global_Texture_MainMenu, Global_Texture_OpenChest, Global_Texture_Multiplayer, Global_Texture_Singleplayer, Global_Texture_Deckbuilder, Global_Texture_Friendlist, Global_Texture_Gameboard, Global_Texture_Endgame, Global_Texture_Shop, Global_Texture_Glossary, Texture_1,
        Global_Meshes, Meshes, Meshes_Cards, Meshes_Gameboard,
        Global_LoginObjects, LoginObjects, LoginScene,
        AvatarsHumansCards, AvatarsHumansHeroes, AvatarsMercenariesCards, AvatarsMonstersHeroes, AvatarsMonstersCards, AvatarsNatureHeroes, AvatarsNatureCards,
        AudioCards, AudioHeroesEmotes, AudioGameVsAnnouncer, AudioCampaign, AudioMusic, AudioSFX,
        vfx_1,
        GlobalVfx, Global_ChosenDeckPanelVfx,
        Prefabs_1,
        GlobalPrefabs, GlobalShaders, Global_InnkeeperMessages,
        Scenes,
        Global_OneTimeMessages,
        /// <summary>
        /// The prefabs the scenes spawn at run time, and their per-platform variants.
        /// </summary>
        Gameplay_Objects, Global_Gameplay_Objects,
        /// <summary>
        /// No bundle given: StorageManager then picks the default gameplay bundle.
        /// </summary>
        Invalid = -1,
    };

    private AssetBundle _myAssetBundle;
	private Type _type;
	/// <summary>
	/// Hash that the manifest gives this bundle; used for the cache lookup, for clearing old
	/// versions and in the cached file's folder path.
	/// </summary>
	private Hash128 _hash;
	/// <summary>
	/// Set true whenever the download coroutine ends, whether it succeeded or failed, so IsLoaded
	/// must be checked separately.
	/// </summary>
	private bool _isDone;
	private string _url = string.Empty;
	private string _urlBackup = string.Empty;
	private string _name;
	/// <summary>
	/// Full manifest entry whose name part equals _name; null when no entry matches.
	/// </summary>
	private string _nameForManifest;
	private string _localMD5 = string.Empty;
	private string _serverMD5 = string.Empty;
	private string _pathToCache = string.Empty;
	private bool _isSendingWebRequestInProgress;
	private UnityWebRequest _request;
	private List<string> _errors = new List<string>();

	/// <summary>
	/// Set true only when the cache lacked the manifest's version and a fresh download was needed.
	/// </summary>
	public bool BSendLogToServer;
	/// <summary>
	/// Shared by all instances; lines are appended only in debug builds.
	/// </summary>
	public static string DebugDownloadsLog = "AssetBundles download log:";
	public List<string> Errors { get { return _errors; } }
	/// <summary>
	/// True once SwitchToBackupURL has run, and also when both URLs are empty.
	/// </summary>
	public bool IsUsingBackupURL { get { return _url == _urlBackup; } }
	public bool BHasBackupURL { get { return !string.IsNullOrEmpty(_urlBackup); } }
	/// <summary>
	/// False if either digest is reported null or empty; otherwise true only on an exact string
	/// match.
	/// </summary>
	public bool IsMD5Good { get { if ( RWUtils.GetIsNullOrEmpty(_serverMD5 , "1") ) { return false; } if ( RWUtils.GetIsNullOrEmpty(_localMD5 , "2") )  { return false; } return _serverMD5 == _localMD5; } }
	public void SwitchToBackupURL() { _url = _urlBackup; }

    public bool IsDone { get { return _isDone; } }
	public bool IsLoaded { get { return (_myAssetBundle != null); } }
	public Type MyType { get { return _type; } }

    public RWAssetBundle(Type type_, string url_, string urlBackup_ = "") {
		_type = type_;
		_url = url_;
		_urlBackup = urlBackup_;
		// File name part of the URL, e.g. ".../bundles/meshes" gives "meshes"; this is the cache
		// key and the key into the manifest and server MD5 lookups.
		_name = Path.GetFileName(_url);
	}

	/// <summary>
	/// Types with no case of their own fall to the generic assets label.
	/// </summary>
	public string GetDisplayName() {
		switch (_type) {
			case Type.Texture_1:
            case Type.Texture_2:
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "گرافیک" : "Graphics";
			case Type.Meshes_Cards: 
			case Type.AvatarsHumansCards: 
			case Type.AvatarsHumansHeroes: 
			case Type.AvatarsMercenariesCards:
			case Type.AvatarsMonstersHeroes:
			case Type.AvatarsMonstersCards: 
			case Type.AvatarsNatureHeroes: 
			case Type.AvatarsNatureCards:
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Cards";
			case Type.AudioCards: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "سمعی - کارت ها" : "Audio - Cards";
			case Type.AudioHeroesEmotes: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Audio - Emotes";
			case Type.AudioGameVsAnnouncer: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Audio - Game Announcer";
			case Type.AudioCampaign: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Audio - Campaign";
			case Type.AudioSFX: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Audio - Sound Effects";
			case Type.AudioMusic: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "کارت ها" : "Audio - Music";
            case Type.vfx_1: 
			case Type.GlobalVfx:
			case Type.Global_ChosenDeckPanelVfx: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "جلوههای بصری" : "Visual Effects";
			case Type.Prefabs_1: 
			case Type.GlobalPrefabs: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "رابط کاربری" : "User Interface";
			case Type.Scenes: 
            case Type.Global_Scenes:
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "منوهای بازی" : "Game Menus";
			case Type.Global_LoginObjects: 
			case Type.LoginObjects: 
            case Type.LoginScene:
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "صحنه ورود" : "Login Scene";
			case Type.Global_InnkeeperMessages: 
            case Type.Global_OneTimeMessages: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "پیام ها" : "Messages";
			default: 
                return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "دارایی های" : "Assets";
		}
	}

	/// <summary>
	/// Returns 1 in streaming-assets mode, -1 before any request exists, and otherwise the live
	/// request's fraction.
	/// </summary>
	public float GetProgress() {
		if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
			return 1f;
		}
		if ( RWUtils.IsNull<UnityWebRequest>(_request , string.Empty) ) {
			return -1f;
		}
		return _request.downloadProgress;
	}

	/// <summary>
	/// In streaming-assets mode a fixed value is returned instead of a byte count.
	/// </summary>
	public float GetDownloadedBytes() {
		if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
			return 50f;
		}
		if ( RWUtils.IsNull<UnityWebRequest>(_request , string.Empty) ) {
			return -1f;
		}
		return _request.downloadedBytes;
	}

	/// <summary>
	/// When already loaded, or while a request is in flight, this only marks the bundle done and
	/// starts nothing.
	/// </summary>
	public void Initiate() {
		if (this.IsLoaded) {
			RWDebug.LogWarning("RWAssetBundle.Initiate AlreadyLoaded " + GetLog());
			_isDone = true;
			return;
		}
		if (_isSendingWebRequestInProgress) {
			RWDebug.LogWarning("RWAssetBundle.Initiate Sending WebRequest in progress " + GetLog());
			_isDone = true;
			return;
		}
		_isDone = false;
		MBInstance.Instance.StartCoroutine(GetAssetFromURL());
	}

	private IEnumerator GetAssetFromURL() {
		// The debug and streaming branches replace _url with a local path looked up by type.
		if (RWAssetBundlesManager.BDebugFromLocal) {
			string internalPath_ = RWUtils.Get<Type, string>(RWAssetBundlesManager.DebugLocalPaths, _type, "1");
			string basePath_ = "file:///" + Application.dataPath + "/AssetBundles/";
			_url = basePath_ + internalPath_;
			_name = Path.GetFileName(_url);
			yield return MBInstance.Instance.StartCoroutine(UseUnityWebRequest());
		}
		else if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
			RWAssetBundlesManager.InitiateDebugLocalPaths();
			string internalPath_ = RWUtils.Get<Type, string>(RWAssetBundlesManager.DebugLocalPaths, _type, "2");
			// Android players read streaming assets from inside the APK, so a jar URL is needed
			// there.
			if (RWUtils.IsAndroid && !Application.isEditor) 
				_url = "jar:file://" + Application.dataPath + "!/assets/AssetBundles/" + internalPath_;
			else 
				_url = "file:///" + Application.dataPath + "/StreamingAssets/AssetBundles/" + internalPath_;			
			_name = Path.GetFileName(_url);
			yield return MBInstance.Instance.StartCoroutine(UseWWW());
		}
		else {
            _name = Path.GetFileName(_url);
			yield return MBInstance.Instance.StartCoroutine(UseUnityWebRequest());
		}
        // Only the manifest bundle feeds the manager's shared manifest, and other bundles need it
        // before they can download.
        if (_type == Type.Manifest && RWUtils.IsValid<UnityEngine.AssetBundle>(_myAssetBundle, "manifest assetbundle", LogType.Error)) {
            RWAssetBundlesManager.TheAssetBundleManifest = _myAssetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        }
        // Reached after every inner outcome, including failures.
        _isDone = true;
	}

	private string GetLog() {
		return "\ntype: " + _type + "\nIsUsingBackupURL: " + IsUsingBackupURL + "\nBHasBackupURL: " + BHasBackupURL + "\nname: " + _name + "\nhash: " + _hash + "\nurl: " + _url + "\nnameForManifest: " + _nameForManifest;
	}

	/// <summary>
	/// Yields a single frame.
	/// </summary>
	private IEnumerator WaitALittle() {
		yield return null;
	}
	
	private IEnumerator UseUnityWebRequest() {
		_isSendingWebRequestInProgress = true;
		if (_type == Type.Manifest) {
			// The manifest has no hash to version it, so every cached copy is cleared and it is
			// fetched unversioned.
			Caching.ClearAllCachedVersions(_name);
			if (RWDebug.IsDebug) { DebugDownloadsLog = DebugDownloadsLog + "\n"+ _url +" Downloading Manifest!"; }
			yield return WaitALittle();
			_request = UnityWebRequest.GetAssetBundle(_url);
		}
		else {
			// Without a loaded manifest no hash exists; the method returns with nothing loaded and
			// the outer coroutine marks the bundle done.
			if ( RWUtils.IsNull<UnityEngine.AssetBundleManifest>(RWAssetBundlesManager.TheAssetBundleManifest , "1") ) {
                _isSendingWebRequestInProgress = false;
                yield break;
            }
			List<string> allAssetBundles_ = RWUtils.ToList<string>(RWAssetBundlesManager.TheAssetBundleManifest.GetAllAssetBundles());
            // Compares only the name part of each manifest entry with _name.
            _nameForManifest = allAssetBundles_.Find(x => _name == RWUtils.GetNameOnly(x));
			_hash = RWAssetBundlesManager.TheAssetBundleManifest.GetAssetBundleHash(_nameForManifest);
			// Keeps only the cached version matching _hash.
			Caching.ClearOtherCachedVersions(_name, _hash);
			yield return WaitALittle();
			// If this hash is not cached, all versions are cleared so the request below stores a
			// fresh copy.
			if (Caching.IsVersionCached(_url, _hash)) {
				if (RWDebug.IsDebug) { DebugDownloadsLog = DebugDownloadsLog + "\n"+ _url +" is already up to date!"; }
			}
			else {
                BSendLogToServer = true;
				if ( RWDebug.IsDebug ) { DebugDownloadsLog = DebugDownloadsLog + "\n" + _url +" is NOT up to date and will be updated. <--- !!!"; }
                Caching.ClearAllCachedVersions(_name);
			}
			yield return WaitALittle();
			// A CRC of 0 tells Unity to skip the CRC check; the hash makes the request serve from
			// or write to the cache.
			_request = UnityWebRequest.GetAssetBundle(_url, _hash, 0);
		}
		yield return _request.SendWebRequest();
		_isSendingWebRequestInProgress = false;
		// Network errors end the attempt without a bundle; HTTP error statuses are not tested here
		// and show up as a null bundle below.
		if (_request.isNetworkError) {
			LogABError("1 UseUnityWebRequest type " + _type + " URL " + _url + " error " + _request.error + " " + GetLog());
			_isDone = true;
			yield break;
		}
		// Reads the bundle from the handler; a null result is logged as failure.
		_myAssetBundle = DownloadHandlerAssetBundle.GetContent(_request);
		if (_myAssetBundle == null) {
			LogABError("2 UseUnityWebRequest _myAssetBundle null " + GetLog());
			_isDone = true;
			yield break;
		}
 		if (RWAssetBundlesManager.BUseMD5 ) {
			// Runs in release builds, and in debug builds only when BUseMD5InDev is set.
			if ( !RWDebug.IsDebug || RWAssetBundlesManager.BUseMD5InDev ) {
				// check MD5
				if ( _type != Type.Manifest) {
					_serverMD5 = RWUtils.Get<string,string>(RWAssetBundlesManager.ServerMD5s , _name , "a");
					if ( RWDebug.IsDebug ) { RWDebug.LogWarning(_name + " Server MD5: " + _serverMD5); }
					GetLocalMD5();
					// A missing local digest is logged, and the loaded bundle is kept.
					if ( RWUtils.GetIsNullOrEmpty(_localMD5 , "248") ) {
						LogABError(String.Concat("RWAssetBundle UseUnityWebRequest " + _name + " local MD5 file is null or empty!, will continue as is..."));
					}
					else {
						if ( IsMD5Good ) {
                            if (RWDebug.IsDebug) { RWDebug.LogWarning(_name + "  MD5 match!"); }
						}
						else {
                            if (RWDebug.IsDebug) { RWDebug.LogWarning(_name + "  MD5 Do not match! _serverMD5: " + _serverMD5 + " _localMD5: " + _localMD5); }
							// A second mismatch on the backup URL is only logged, and the bundle
							// is kept.
							if ( IsUsingBackupURL ) {
								LogABError(String.Concat("RWAssetBundle UseUnityWebRequest " + _name + " MD5 check faild twice, will continue as is..."));
							}
							else {
                                // Unload(true) also destroys any objects loaded from the bundle;
                                // the cache is cleared so that a retry downloads again, and
                                // IsLoaded stays false.
                                _myAssetBundle.Unload(true);
                                _myAssetBundle = null;
                                Caching.ClearAllCachedVersions(_name); 
								yield break;
							}
						}
					}
				}
			}
		}		
	}
	
	private void LogABError(string error_) {
		RWDebug.LogError(error_);
		_errors.Add(error_);
	}
	
	private void GetLocalMD5() {
		try {
			// Builds the path of the cached bundle's data file from the cache root, bundle name
			// and hash folder.
			_pathToCache = String.Concat(Caching.currentCacheForWriting.path, "/" , _name , "/" , _hash , "/__data");

			if (File.Exists(_pathToCache)) {
				using (MD5 md5_ = MD5.Create()) {
					using (FileStream stream = File.OpenRead(_pathToCache)) {
						// The hex pairs from BitConverter are joined by dashes; those are
						// replaced, lowercased and then filtered to letters and digits, leaving
						// one plain lowercase hex string.
						_localMD5 = new String( RWUtils.ToList<char>(BitConverter.ToString(md5_.ComputeHash(stream)).Replace("-", "\u200C\u200B").ToLower().ToCharArray()).FindAll(char.IsLetterOrDigit).ToArray() );
					}
				}
			}
		}
		catch(Exception e) { LogABError("RWAssetBundle GetLocalMD5 Exception " + e); }
		// If the file is missing or an exception occurs, _localMD5 keeps its previous value.
		if ( RWDebug.IsDebug ) { RWDebug.LogWarning(_name + " Local MD5: " + _localMD5); }
	}
	
	private IEnumerator UseWWW() {
 		// Used only for streaming-assets paths, including jar URLs on Android.
 		WWW www = new WWW(_url);
		yield return www;
		if(www.error != null) { LogABError("RWAssetBundle UseWWW type " + _type + " www.error " + www.error + " " + GetLog()); }
		// Read even when an error was logged, so _myAssetBundle may end up null.
		_myAssetBundle = www.assetBundle;
	}

	public AssetBundle GetAssetBundle() {
		// Returns null when no bundle is loaded, for instance after a failed download or a
		// rejected MD5.
		if ( RWUtils.IsNull<UnityEngine.AssetBundle>(_myAssetBundle, "1") ) {
			return null;
		}
		return _myAssetBundle;
	}
}
