/*
 * Keeps two static registries of bundles, one for the intro/login scene and one for the logged-in
 * user, filled from GameSparks GSData lists whose platform-prefixed keys give each bundle's URL
 * and backup URL. Coroutines then load or download a registry one bundle at a time, drive a
 * loading bar, and retry a failed bundle once from its backup URL. GetAssetBundle looks in the
 * user registry first. A data entry of type "MD5" sets where a checksum list lives, which
 * DownloadServerMD5List parses into ServerMD5s. Awake reads editor/debug PlayerPrefs switches and
 * moves Unity's write cache to a platform- and device-specific folder.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using GameSparks.Core;

public class RWAssetBundlesManager : MonoBehaviour {

	#region Fields

	/// <summary>
	/// PlayerPrefs keys that act as editor/debug switches; only their presence is checked, never
	/// their stored value, and some are deleted once used.
	/// </summary>
	private const string AssetBundleBUseMD5InDev = "AssetBundleBUseMD5InDev";
	private const string AssetsBundleBDebugFromLocal = "AssetsBundleBDebugFromLocal";
	private const string DONT_USE_ASSET_BUNDLES = "DontUseAssetBundles";
	private const string KEY_PLAY_WITH_SCENES_FROM_ASSET_BUNDLES = "PlayWithScenesFromAssetBundles";

	public static AssetBundleManifest TheAssetBundleManifest;
	/// <summary>
	/// Set by InitiateCache and made Unity's write cache.
	/// </summary>
	private static Cache MyCache;
	public static ILoadingBar _loadingBar;

	/// <summary>
	/// Keyed by type, so a later parse of the same type replaces an unloaded entry.
	/// </summary>
	private static Dictionary<RWAssetBundle.Type, RWAssetBundle> _bundlesToLoadForIntroScene = new Dictionary<RWAssetBundle.Type, RWAssetBundle>();
	private static Dictionary<RWAssetBundle.Type, RWAssetBundle> _bundlesToLoadedForLoggedInUser = new Dictionary<RWAssetBundle.Type, RWAssetBundle>();

	/// <summary>
	/// Maps a bundle name to its MD5 text, filled by DownlaodServerMD5ListInternal; entries are
	/// only added or overwritten.
	/// </summary>
	public static Dictionary<string, string> ServerMD5s = new Dictionary<string, string>();
	/// <summary>
	/// Both set by the "MD5" entry during parsing and read by the MD5 list download.
	/// </summary>
	private static string _serverMD5URL = string.Empty;
	private static string _serverMD5URL_Backup = string.Empty;
	/// <summary>
	/// Set from the "MD5" entry, and cleared when the MD5 list can't be fetched or read.
	/// </summary>
	public static bool BUseMD5 = false;
	/// <summary>
	/// Replaces the dev download folder segment in URLs on debug device builds.
	/// </summary>
	public static string Dev_ForceAssetBundlePath = string.Empty;

	public static bool BDebugFromLocal = false;
	/// <summary>
	/// Relative bundle paths per type, filled by InitiateDebugLocalPaths.
	/// </summary>
	public static Dictionary<RWAssetBundle.Type, string> DebugLocalPaths = new Dictionary<RWAssetBundle.Type, string>();
	/// <summary>
	/// Set true at the end of each load pass; nothing here sets it back to false.
	/// </summary>
	public static bool IsInitiated { get; private set; }

	public static bool BDontUseAssetBundles { get; set; }

	#endregion Fields
	public static bool BUseMD5InDev { get; set; }

	#region Debug methods

	/// <summary>
	/// Reports on the intro registry only, using "_br_" as a line separator. Example: one of three
	/// bundles unloaded gives "[LoginScene:NOT LOADED][STATUS: BAD][Unloaded count:1]", followed by
	/// any error lines.
	/// </summary>
	public static string GetStatusLog()
	{
		string log_ = string.Empty;
		int unloadedCount_ = 0;
		List<string> errors_ = new List<string>();

		foreach (var iBundle_ in _bundlesToLoadForIntroScene.Values)
		{
			if (RWUtils.IsNull(iBundle_, string.Empty)) {
				continue;
			}
			if (!iBundle_.IsLoaded)
			{
				log_ += $"[{iBundle_.MyType}:NOT LOADED]";
				unloadedCount_++;
			}
			errors_ = iBundle_.Errors;
		}

		if (unloadedCount_ == 0) {
			if (errors_.Count == 0) {
				log_ += "_br_[STATUS: ALL LOADED OK]";
			} else {
				log_ += "_br_[STATUS: ALL LOADED WITH ERRORS]";
			}
		} else {
			log_ += $"[STATUS: BAD][Unloaded count:{unloadedCount_}]";
		}

		if (errors_.Count > 0) {
			log_ += $"_br_[Errors count: {errors_.Count}]";
			foreach (var error_ in errors_) {
				log_ += "_br_[" + error_ + "]";
			}
		}
		return log_;
	}

	#endregion


	#region Awake

	/// <summary>
	/// The MD5-in-dev key is deleted once read, so it holds for one editor run only. The
	/// local-debug and don't-use keys stay set. Local debug is also allowed in device builds that
	/// use streaming assets. The cache setup runs in every build.
	/// </summary>
	void Awake()
	{
		if (RWDebug.IsDebug) {
			if (Application.isEditor && PlayerPrefs.HasKey(AssetBundleBUseMD5InDev))
			{
				PlayerPrefs.DeleteKey(AssetBundleBUseMD5InDev);
				BUseMD5InDev = true;
			}
		}
		if (RWDebug.IsDebug) {
			if (Application.isEditor || Constants.GetBUseStreamingAssetsForAssetBundles()) {
				if (PlayerPrefs.HasKey(AssetsBundleBDebugFromLocal)) {
					SetDebugLocal();
				}
			}
			
			if (Application.isEditor && PlayerPrefs.HasKey(DONT_USE_ASSET_BUNDLES)) {
				BDontUseAssetBundles = true;
			}
		}

		InitiateCache();
	}

	private void InitiateCache()
	{
		// The cache folder sits inside the current write cache path and is named by platform and
		// device type. It is created and registered when Unity doesn't yet know it as valid, then
		// becomes the write cache, so later downloads are stored there.
		string path_ = Caching.currentCacheForWriting.path;
		string cacheFolderPath_ = path_ + "/Ixvenex_" + Application.platform.ToString() + "_" + RWUtils.GetDeviceTypeAsString();
		MyCache = Caching.GetCacheByPath(cacheFolderPath_);
		if (!MyCache.valid)
		{
			Directory.CreateDirectory(cacheFolderPath_);
			MyCache = Caching.AddCache(cacheFolderPath_);
		}
		Caching.currentCacheForWriting = MyCache;
	}

	#endregion


	#region Initiate AssetBundles

	/// <summary>
	/// Call this to define the object that is loading the bundles for visual tracking
	/// </summary>
	public static void SetLoadingBar(ILoadingBar loadingBar_)
	{
		_loadingBar = loadingBar_;
	}

	/// <summary>
	/// Four fixed intro entries with empty URLs, used in place of server data in local debug mode.
	/// </summary>
	private static Dictionary<RWAssetBundle.Type, RWAssetBundle> GetIntroSceneAssetBundlesForDebugging()
	{
		Dictionary<RWAssetBundle.Type, RWAssetBundle> returnList_ = new Dictionary<RWAssetBundle.Type, RWAssetBundle>();
		returnList_[RWAssetBundle.Type.Manifest] = new RWAssetBundle(RWAssetBundle.Type.Manifest, string.Empty, string.Empty);
		returnList_[RWAssetBundle.Type.LoginScene] = new RWAssetBundle(RWAssetBundle.Type.LoginScene, string.Empty, string.Empty);
		returnList_[RWAssetBundle.Type.LoginObjects] = new RWAssetBundle(RWAssetBundle.Type.LoginObjects, string.Empty, string.Empty);
		returnList_[RWAssetBundle.Type.Global_LoginObjects] = new RWAssetBundle(RWAssetBundle.Type.Global_LoginObjects, string.Empty, string.Empty);
		return returnList_;
	}

	public static void ParseAssetBundlesWhenLoggedIn(List<GSData> dataList_)
	{
		AddParsedAssetBundlesToDictionary(_bundlesToLoadedForLoggedInUser, dataList_);
	}

	public static void ParseAssetBundlesForIntroScene(List<GSData> dataList_)
	{
		AddParsedAssetBundlesToDictionary(_bundlesToLoadForIntroScene, dataList_);
	}

	/// <summary>
	/// For each entry, type "MD5" only sets the checksum list URLs and the BUseMD5 flag. Any other
	/// type is parsed to RWAssetBundle.Type, with None when it can't be parsed, and stored under
	/// that type. A loaded entry is never replaced. Keys get a platform prefix: on Android, "Url"
	/// is read as "androidUrl".
	/// </summary>
	private static void AddParsedAssetBundlesToDictionary(Dictionary<RWAssetBundle.Type, RWAssetBundle> BundlesToAddTo_, List<GSData> dataList_)
	{
		foreach (var assetData_ in dataList_)
		{
			string typeValue_ = assetData_.GetString("type");
			if (typeValue_ == "MD5")
			{
				#region mD5Data
				string md5UrlKey_ = GetKeyForCurrentPlatform("Url");
				string md5UrlBackupKey_ = GetKeyForCurrentPlatform("Url_Backup");

				RWUtils.GetIsNullOrEmpty(md5UrlKey_, "1 md5UrlKey_");
				RWUtils.GetIsNullOrEmpty(md5UrlBackupKey_, "2 md5UrlBackupKey_");

				_serverMD5URL = assetData_.GetString(md5UrlKey_);
				_serverMD5URL_Backup = assetData_.GetString(md5UrlBackupKey_);
				RWUtils.GetIsNullOrEmpty(_serverMD5URL, "3 _serverMD5URL");
				RWUtils.GetIsNullOrEmpty(_serverMD5URL_Backup, "4 _serverMD5URL_Backup");

				string bUseMD5Key_ = GetKeyForCurrentPlatform("BUseMD5");
				RWUtils.GetIsNullOrEmpty(bUseMD5Key_, "1 bUseMD5Key_");
				BUseMD5 = RWUtils.ToBool(assetData_.GetBoolean(bUseMD5Key_), "5 bUseMD5", false);
				#endregion
				continue;
			}
			
			RWAssetBundle.Type type_ = RWUtils.GetAsEnum(assetData_.GetString("type"), "1", RWAssetBundle.Type.None);
			
			if (BundlesToAddTo_.ContainsKey(type_) && BundlesToAddTo_[type_] != null && BundlesToAddTo_[type_].IsLoaded) {
				continue;
			}
			
			string urlKey_ = GetKeyForCurrentPlatform("Url");
			string urlBackupKey_ = GetKeyForCurrentPlatform("Url_Backup");
			RWUtils.GetIsNullOrEmpty(urlKey_, "1 urlKey_");
			RWUtils.GetIsNullOrEmpty(urlBackupKey_, "2 urlBackupKey_");
			// Only the version key's emptiness is checked; the version value itself isn't read
			// here.
			string versionKey_ = GetKeyForCurrentPlatform("Version");
			if (RWUtils.GetIsNullOrEmpty(versionKey_, "3 versionKey_")) {
				continue;
			}

			

			// In the editor, scene bundles are skipped unless the play-with-scenes key exists. The
			// key is deleted on first use, so in one parse only the first of Scenes and
			// Global_Scenes gets in, and the key must be set again for the next run.
			if (Application.isEditor) {
				if (type_ == RWAssetBundle.Type.Scenes || type_ == RWAssetBundle.Type.Global_Scenes) {
					if (PlayerPrefs.HasKey(KEY_PLAY_WITH_SCENES_FROM_ASSET_BUNDLES)) {
						PlayerPrefs.DeleteKey(KEY_PLAY_WITH_SCENES_FROM_ASSET_BUNDLES);
					} else {
						continue;
					}
				}
			}

			string url_ = assetData_.GetString(urlKey_);
			string backupUrl_ = assetData_.GetString(urlBackupKey_);
			// An entry with no main URL is dropped. The backup URL may be empty.
			if (RWUtils.GetIsNullOrEmpty(url_, "221")) {
				continue;
			}

			#region Set assetbundles path here:
			// Only on debug device builds does the dev downloads folder segment get replaced by
			// Dev_ForceAssetBundlePath.
			if (!Application.isEditor && RWDebug.IsDebug) {
				url_ = RWUtils.Get(url_, "225", x => x.Replace("/ixvenex-downloads-dev/", Dev_ForceAssetBundlePath));
				backupUrl_ = RWUtils.Get(backupUrl_, "226", x => x.Replace("/ixvenex-downloads-dev/", Dev_ForceAssetBundlePath));
			}
			#endregion

			#region HardCoded Bazaar paths renaming
			// The Android bundle folder segment is swapped for its variant folder. The backup uses
			// ?. because it may be null; the main URL was already checked.
			if (RWUtils.IsBazaar) {
				url_ = url_.Replace("/AssetBundles_Android/", "/AssetBundles_Android_Bazaar/");
				backupUrl_ = backupUrl_?.Replace("/AssetBundles_Android/", "/AssetBundles_Android_Bazaar/");

			}
			#endregion //HardCoded Bazaar paths renaming

			BundlesToAddTo_[type_] = new RWAssetBundle(type_, url_, backupUrl_);
		}
	}

	/// <summary>
	/// Tries the main URL and then the backup URL once. Failures are logged only outside the
	/// editor. If both fail or the text is null, BUseMD5 is cleared and ServerMD5s keeps whatever
	/// it held.
	/// </summary>
	private static IEnumerator DownlaodServerMD5ListInternal()
	{
		WWW www_ = new WWW(_serverMD5URL);
		yield return www_;
		if (www_.error != null) {
			if (!Application.isEditor) {
				RWDebug.LogError("RWAssetBundlesManager GetServerMD5List Normal " + _serverMD5URL + " www.error " + www_.error);
			}
			www_ = new WWW(_serverMD5URL_Backup);
			yield return www_;
		}
		if (www_.error != null) {
			if (!Application.isEditor) {
				RWDebug.LogError("RWAssetBundlesManager GetServerMD5List Backup " + _serverMD5URL_Backup + " www.error " + www_.error);
			}
			BUseMD5 = false;
			yield break;
		}
		if (RWUtils.IsNull(www_.text, "1")) {
			BUseMD5 = false;
			yield break;
		}
		
		using (var reader_ = new StringReader(www_.text))
		{
			while (true) {
				string line_ = reader_.ReadLine();
				if (line_ == null) {
					break;
				}
				// Only lines holding "__data" name a bundle entry. Each is split on " *" into the
				// MD5 and a path, and the bundle name is the part of the path before the first
				// '/'. For example, "abc *loginscene/__data" sets ServerMD5s["loginscene"] =
				// "abc".
				if (!line_.Contains("__data")) {
					continue;
				}
				
				string[] temp_ = RWUtils.Split(line_, " *");
				if (!RWUtils.IsIndexValid(temp_, 1, "1")) {
					continue;
				}
				var md5_ = temp_[0];
				var itemStr_ = temp_[1];
				if (RWUtils.IsNull(itemStr_, "2")) {
					continue;
				}
				var bundleTemp_ = RWUtils.Split(itemStr_, "/");
				if (!RWUtils.IsIndexValid(bundleTemp_, 0, "3")) {
					continue;
				}
				var bundleName_ = bundleTemp_[0];
				if (RWUtils.IsNull(bundleName_, "4")) {
					continue;
				}

				ServerMD5s[bundleName_] = md5_;
			}
		}
	}

	/// <summary>
	/// The first matching flag wins, checked in the order PC, Android, Mac, iOS; any other platform
	/// gets the bare key. Parsing relies on this to build its data keys.
	/// </summary>
	private static string GetKeyForCurrentPlatform(string basekey_)
	{
		string returnKey_ = string.Empty;
		if (RWUtils.IsPC)
		{
			returnKey_ = "standaloneWindows" + basekey_;
		} else if (RWUtils.IsAndroid)
		{
			returnKey_ = "android" + basekey_;
		} else if (RWUtils.IsMac)
		{
			returnKey_ = "mac" + basekey_;
		} else if (RWUtils.IsIOS)
		{
			returnKey_ = "ios" + basekey_;
		} else
		{
			returnKey_ = basekey_;
		}
		return returnKey_;
	}

	/// <summary>
	/// Local debug loader. It initiates each intro bundle and then each user bundle in sequence,
	/// waiting a frame at a time until IsDone, with no loading bar and no backup retry.
	/// </summary>
	public static IEnumerator Debugging_LoadLocalBundles()
	{
		foreach (var iBundle_ in _bundlesToLoadForIntroScene.Values)
		{
			if (RWUtils.IsNull(iBundle_, "1")) {
				continue;
			}
			iBundle_.Initiate();
			while (!iBundle_.IsDone)
			{
				yield return null;
			}
		}
		foreach (var iBundle_ in _bundlesToLoadedForLoggedInUser.Values) {
			if (RWUtils.IsNull(iBundle_, "2")) {
				continue;
			}
			iBundle_.Initiate();
			while (!iBundle_.IsDone) {
				yield return null;
			}
		}
		IsInitiated = true;
		#region Debug logs
		if (RWDebug.IsDebug) {
			RWDebug.LogWarning(RWAssetBundle.DebugDownloadsLog);
		}
		#endregion
	}

	/// <summary>
	/// Runs on MBInstance so callers can yield on it. The "MD5" entry must have been parsed first,
	/// or the URLs are empty.
	/// </summary>
	public static IEnumerator DownloadServerMD5List()
	{
		yield return MBInstance.Instance.StartCoroutine(DownlaodServerMD5ListInternal());
	}

	public static IEnumerator LoadOrDownloadAssetBundlesForLoggedInUser()
	{
		yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(_bundlesToLoadedForLoggedInUser));
	}

	public static IEnumerator LoadOrDownloadAssetBundlesForLoginOnly()
	{
		// Works on a copy so removing the manifest leaves the registry itself intact; the manifest
		// has its own coroutine.
		var allButManifest_ = new Dictionary<RWAssetBundle.Type, RWAssetBundle>(_bundlesToLoadForIntroScene);
		allButManifest_.Remove(RWAssetBundle.Type.Manifest);
		yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(allButManifest_));
	}

	public static IEnumerator LoadOrDownloadAssetBundlesManifest()
	{
		var manifestBundle_ = RWUtils.Get(_bundlesToLoadForIntroScene, RWAssetBundle.Type.Manifest, string.Empty);
		yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(manifestBundle_));
	}

	private static IEnumerator LoadOrDownloadAssetBundles(RWAssetBundle bundle_)
	{
		if (RWUtils.IsNull(bundle_, "1")) {
			yield break;
		}
		// Wraps one bundle into a dictionary so it goes through the same progress loop; the backup
		// URL retries use this.
		Dictionary<RWAssetBundle.Type, RWAssetBundle> dic_ = new Dictionary<RWAssetBundle.Type, RWAssetBundle>();
		dic_[bundle_.MyType] = bundle_;
		yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(dic_));
	}

	/// <summary>
	/// Chooses a bar only when none is set, preferring LogoIntroProgressBar over ProgressBar.
	/// </summary>
	private static void GetFirstAvailableLoadingBar()
	{
		if (_loadingBar == null) {
			if (LogoIntroProgressBar.Instance) {
				_loadingBar = LogoIntroProgressBar.Instance;
			} else if (ProgressBar.Instance) {
				_loadingBar = ProgressBar.Instance;
			}
		}
	}

	/// <summary>
	/// Each bundle counts for 1/Count of the bar. Loaded bundles add their share at once. Others
	/// are initiated, labelled with name and "n/total", then polled every frame. A failed bundle
	/// gets one retry through its backup URL. The pass ends with the bar at 1 and IsInitiated set.
	/// </summary>
	private static IEnumerator LoadOrDownloadAssetBundles(Dictionary<RWAssetBundle.Type, RWAssetBundle> bundles_)
	{
		yield return null;
		GetFirstAvailableLoadingBar();
		if (RWUtils.IsValid(_loadingBar, "1")) {
			_loadingBar.SetValue(0f);
		}
		int counter_ = 0;
		float totalProgress_ = 0f;
		float kbs_ = 0f;
		float lastDownloadedBytes_ = 0f;
		// Enumerates a copy, so the caller's dictionary can change during the yields without
		// breaking the loop.
		Dictionary<RWAssetBundle.Type, RWAssetBundle> localBundlesDic_ = new Dictionary<RWAssetBundle.Type, RWAssetBundle>(bundles_);

		#region OLD Downloads
		foreach (var iBundle_ in localBundlesDic_.Values)
		{
			if (RWUtils.IsNull(iBundle_, "2")) {
				continue;
			}
			// Counts non-null bundles for the "n/total" label, while total is Count, which
			// includes null entries.
			counter_++;

			GetFirstAvailableLoadingBar();

			RWUtils.IsNull(_loadingBar, "3");

			if (iBundle_.IsLoaded) {
				// With 4 bundles, each loaded one adds 0.25.
				totalProgress_ += (float) 1 / (float)localBundlesDic_.Count;
				if (_loadingBar != null) {
					_loadingBar.SetValue(totalProgress_);
				}
				continue;
			}

			iBundle_.Initiate();

			lastDownloadedBytes_ = iBundle_.GetDownloadedBytes();
			string downloadingText = GetDownloadingText();
			string text_ = iBundle_.GetDisplayName() + "\n" + counter_ + "/" + localBundlesDic_.Count;
			if (_loadingBar != null) {
				// Streaming-assets builds show only name and counter; others prefix a verifying
				// word chosen by language.
				if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
					_loadingBar.SetText(text_);
				} else {
					string verifyingText_ = UserProfile.CurrentLanguage != UserProfile.LanguageType.FAR
						? "Verifying"
						: "تأیید";
					_loadingBar.SetText(verifyingText_ + ": " + text_);
				}
			}
			yield return null;
			// Handles a bundle that is already done after the first frame.
			if (iBundle_.IsDone) {
				if (iBundle_.IsLoaded) {
					if (_loadingBar != null) {
						if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
							_loadingBar.SetText(text_);
						} else {
							_loadingBar.SetText(downloadingText + ": " + text_ + " " + kbs_ + "KB/s");
						}
					}
					totalProgress_ += (float)1/(float)localBundlesDic_.Count;
					if (_loadingBar != null) {
						_loadingBar.SetValue(totalProgress_);
					}
					continue;
				}
				if (!iBundle_.IsUsingBackupURL && iBundle_.BHasBackupURL) {
					iBundle_.SwitchToBackupURL();
					yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(iBundle_));
				}
			}

			// Polls until done, refreshing the speed once per second and the bar every frame.
			float timer_ = 0f;
			float value_ = 0f;
			while (!iBundle_.IsDone)
			{
				timer_ += Time.deltaTime;
				if (timer_ >= 1f) {
					timer_ = 0f;
					// The byte delta since the last sample is divided by 1000 and truncated:
					// 1,250,500 bytes gives 1250 KB/s.
					kbs_ = (int) ((iBundle_.GetDownloadedBytes() - lastDownloadedBytes_) / 1000f);
					lastDownloadedBytes_ = iBundle_.GetDownloadedBytes();
				}
				// This bundle's share so far: progress 0.5 of 4 bundles gives 0.125, so the bar
				// shows totalProgress_ + 0.125.
				value_ = iBundle_.GetProgress() / (float)localBundlesDic_.Count;
				if (value_ > 0) {
					float value2_ = totalProgress_ + value_;
					if (_loadingBar != null) {
						if (Constants.GetBUseStreamingAssetsForAssetBundles()) {
							_loadingBar.SetText(text_);
						} else {
							_loadingBar.SetText(GetDownloadingText() + ": " + text_ + " " + kbs_ + "KB/s");
						}
						_loadingBar.SetValue(value2_);
					}
				}
				yield return null;
			}
			// A bundle that failed on its main URL is retried once with the backup URL.
			// IsUsingBackupURL prevents any further retry.
			if (!iBundle_.IsLoaded && !iBundle_.IsUsingBackupURL && iBundle_.BHasBackupURL) {
				iBundle_.SwitchToBackupURL();
				yield return MBInstance.Instance.StartCoroutine(LoadOrDownloadAssetBundles(iBundle_));
			}
			// Keeps the last partial share; at full progress this equals 1/Count.
			if (value_ > 0) {
				totalProgress_ += value_;
			}

			// The progress log is sent once per bundle, then its flag is cleared.
			if (RWUtils.IsValid(iBundle_, "408") && iBundle_.BSendLogToServer) {
				ZalteNiaSparksManager.SendAssetBundlesDownloadingProgressLogToServer(iBundle_.MyType, iBundle_.IsLoaded, totalProgress_);
				iBundle_.BSendLogToServer = false;
			}
		}

		// The bar is set to 1 whether or not every bundle loaded.
		if (_loadingBar != null) {
			_loadingBar.SetValue(1f);
		}
		#endregion
		yield return null;
		IsInitiated = true;

		#region Debug logs
		if (RWDebug.IsDebug)
		{
			RWDebug.LogWarning(RWAssetBundle.DebugDownloadsLog);
		}
		#endregion
	}

	private static string GetDownloadingText()
	{
		return UserProfile.CurrentLanguage == UserProfile.LanguageType.FAR ? "دانلود" : "Downloading";
	}

	#endregion


	#region Getters
	
	/// <summary>
	/// Checks the user registry first, then the intro registry. A type in both resolves to the user
	/// entry. Returns null and logs an error when neither yields a bundle.
	/// </summary>
	public static AssetBundle GetAssetBundle(RWAssetBundle.Type type_)
	{
		AssetBundle assetBundle_ =
			RWUtils.Get(
				RWUtils.Get( _bundlesToLoadedForLoggedInUser, type_, string.Empty),
				x => {
					if (RWUtils.IsNull(x, "1")) {
						return null;
					}
					return x.GetAssetBundle();
				});
		
		if (assetBundle_ == null)
		{
			assetBundle_ =
				RWUtils.Get(
					RWUtils.Get(_bundlesToLoadForIntroScene, type_, string.Empty),
					x => {
						if (RWUtils.IsNull(x, "2")) {
							return null;
						}
						return x.GetAssetBundle();
					});
		}

		if (assetBundle_ == null) {
			RWDebug.LogError("No AssetBundle found for type " + type_);
		}

		return assetBundle_;
	}

	/// <summary>
	/// Searches the intro registry only and logs nothing when nothing is found.
	/// </summary>
	public static AssetBundle GetAssetBundleForloginSceneOnly(RWAssetBundle.Type type_)
	{
		return
			RWUtils.Get(
				RWUtils.Get(_bundlesToLoadForIntroScene, type_, type_ + string.Empty),
				x => {
					if (RWUtils.IsNull(x, "1")) {
						return null;
					}
					return x.GetAssetBundle();
				});
	}
	#endregion


	#region Debugging

	/// <summary>
	/// Paths must be filled before objects, since InitiateDebugLocalObjects walks DebugLocalPaths.
	/// </summary>
	public static void SetDebugLocal()
	{
		BDebugFromLocal = true;
		InitiateDebugLocalPaths();
		InitiateDebugLocalObjects();
	}

	public static void InitiateDebugLocalPaths()
	{
		// Mobile builds use "android/" for platform-specific bundles and other builds use "pc/";
		// "global/" paths are shared.
		string platformFolderName_ = RWUtils.IsMobile ? "android/" : "pc/";
		DebugLocalPaths[ RWAssetBundle.Type.Manifest				] = "AssetBundles";
		DebugLocalPaths[ RWAssetBundle.Type.Texture_2				] = "global/global_texture_2";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsHumansCards		] = "global/global_avatars_humans_cards";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsHumansHeroes		] = "global/global_avatars_humans_heroes";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsMercenariesCards		] = "global/global_avatars_mercenaries_cards";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsMonstersHeroes	] = "global/global_avatars_monsters_heroes";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsMonstersCards	] = "global/global_avatars_monsters_cards";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsNatureHeroes		] = "global/global_avatars_nature_heroes";
		DebugLocalPaths[ RWAssetBundle.Type.AvatarsNatureCards		] = "global/global_avatars_nature_cards";
		DebugLocalPaths[ RWAssetBundle.Type.AudioCards				] = "global/global_audio_cards";
		DebugLocalPaths[ RWAssetBundle.Type.AudioHeroesEmotes		] = "global/global_audio_emotes";
		DebugLocalPaths[ RWAssetBundle.Type.AudioGameVsAnnouncer		] = "global/global_audio_game_versus_announcer";
		DebugLocalPaths[ RWAssetBundle.Type.AudioCampaign			] = "global/global_audio_campaign";
		DebugLocalPaths[ RWAssetBundle.Type.AudioMusic				] = "global/global_audio_music";
		DebugLocalPaths[ RWAssetBundle.Type.AudioSFX				] = "global/global_audio_sfx";
		DebugLocalPaths[ RWAssetBundle.Type.vfx_1					] = platformFolderName_ + "vfx_1";
		DebugLocalPaths[ RWAssetBundle.Type.GlobalVfx				] = "global/global_vfx";
		DebugLocalPaths[ RWAssetBundle.Type.Global_ChosenDeckPanelVfx	] = "global/global_chosendeckpanelvfx";
		DebugLocalPaths[ RWAssetBundle.Type.Prefabs_1				] = platformFolderName_ + "prefabs_1";
		DebugLocalPaths[ RWAssetBundle.Type.GlobalPrefabs			] = "global/global_prefabs";
		DebugLocalPaths[ RWAssetBundle.Type.GlobalShaders			] = "global/global_shaders";
		DebugLocalPaths[ RWAssetBundle.Type.Scenes					] = platformFolderName_ + "scenes";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Scenes			] = "global/global_scenes";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Deckbuilder] = "global/global_texture_deckbuilder";
		DebugLocalPaths[ RWAssetBundle.Type.Texture_1				] = platformFolderName_ + "texture";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Friendlist	] = "global/global_texture_friendlist";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Gameboard	] = "global/global_texture_gameboard";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Endgame	] = "global/global_texture_endgame";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Shop		] = "global/global_texture_shop";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_MainMenu	] = "global/global_texture_mainmenu";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Multiplayer] = "global/global_texture_multiplayer";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Singleplayer] = "global/global_texture_singleplayer";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_OpenChest	] = "global/global_texture_openchest";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture_Glossary	] = "global/global_texture_glossary";
		DebugLocalPaths[ RWAssetBundle.Type.Meshes_Cards				] = platformFolderName_ + "meshes_cards";
		DebugLocalPaths[ RWAssetBundle.Type.Meshes_Gameboard			] = platformFolderName_ + "meshes_gameboard";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Meshes			] = "global/global_meshes";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Texture			] = "global/global_texture";
		DebugLocalPaths[ RWAssetBundle.Type.Meshes					] = platformFolderName_ + "meshes";
		DebugLocalPaths[ RWAssetBundle.Type.LoginObjects				] = platformFolderName_ + "loginobjects";
		DebugLocalPaths[ RWAssetBundle.Type.LoginScene				] = platformFolderName_ + "loginscene";
		DebugLocalPaths[ RWAssetBundle.Type.Global_LoginObjects		] = "global/global_loginobjects";
		DebugLocalPaths[ RWAssetBundle.Type.Global_InnkeeperMessages	] = "global/global_innkeeper_messages";
		DebugLocalPaths[ RWAssetBundle.Type.Global_OneTimeMessages	] = "global/global_one_time_messages";
		DebugLocalPaths[ RWAssetBundle.Type.Gameplay_Objects			] = platformFolderName_ + "gameplay_objects";
		DebugLocalPaths[ RWAssetBundle.Type.Global_Gameplay_Objects	] = "global/global_gameplay_objects";
	}

	/// <summary>
	/// Replaces the intro registry wholesale with the four debug entries. Every other path type
	/// goes to the user registry with empty URLs, and scene types follow the same one-shot key rule
	/// as in parsing.
	/// </summary>
	private static void InitiateDebugLocalObjects()
	{
		_bundlesToLoadForIntroScene = GetIntroSceneAssetBundlesForDebugging();
		foreach (var iKeyValuePair_ in DebugLocalPaths) {
			if (_bundlesToLoadForIntroScene.ContainsKey(iKeyValuePair_.Key)) {
				continue;
			}
			if (iKeyValuePair_.Key == RWAssetBundle.Type.Scenes || iKeyValuePair_.Key == RWAssetBundle.Type.Global_Scenes) {
				if (PlayerPrefs.HasKey(KEY_PLAY_WITH_SCENES_FROM_ASSET_BUNDLES)) {
					PlayerPrefs.DeleteKey(KEY_PLAY_WITH_SCENES_FROM_ASSET_BUNDLES);
				} else {
					continue;
				}
			}
			_bundlesToLoadedForLoggedInUser[iKeyValuePair_.Key] = new RWAssetBundle(iKeyValuePair_.Key, string.Empty, string.Empty);
		}
	}


	#endregion //Debugging
}
