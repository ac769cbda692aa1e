/*
 * Holds the build's server selection and per-platform version lists, and hands out the API key and
 * secret for the server type that Current names. Current and IsPreview are static and writable, so
 * GetApiKey, GetApiSecret and IsLiveLive reflect their values at the moment of each call.
 * GetVersion reads the first entry of the array that GetVersions picks for the running platform.
 */
using System.Collections.Generic;
using UnityEngine;

public class RWServerDetails {

	/////
	public enum Type {
		Dev,
		Live,
	}
	/////
	public static Type Current = Type.Live;
	public static bool IsPreview = false;
	public static bool BDebugBuild = false;

	/////
	public const bool IS_STEAM = false;
	public const bool IS_BAZAAR = false;
	public const bool IS_FACEBOOK_GAMEROOM = false;

	static string[] VERSIONS_PC = { "0.7.04" };
	static string[] VERSIONS_ANDROID = { "0.7.04" };
	static string[] VERSIONS_IOS = { "0.7.04" };
	static string[] VERSIONS_MAC = { "0.7.04" };
	
	static string[] VERSIONS_FBGAMEROOM = { "0.7.04"};
	static string[] VERSIONS_WEBGL = { "0.7.04" };

	//UPDATE THE DATE FOR EVERY VERSION - 05/07/18 11:22
	public const string DEV_TRACKING_STRING = "05/07/18 11:22";

	//
	public Type type;
	
	public string key;
	public string secret;
		
	/// <summary>
	/// Each Type value has one entry here, whose type field matches its key; the key and secret
	/// getters look up the entry for Current.
	/// </summary>
	static readonly Dictionary<Type, RWServerDetails> All = new Dictionary<Type, RWServerDetails>
	{
		{
			Type.Dev, new RWServerDetails {
				type = Type.Dev,
				
				key = "YOUR_DEV_API_KEY",
				secret = "YOUR_DEV_API_SECRET",
			}
		},
		{
			Type.Live, new RWServerDetails {
				type = Type.Live,
				
				key = "YOUR_LIVE_API_KEY",
				secret = "YOUR_LIVE_API_SECRET",
			}
		},
	};

	//
	public static string[] GetVersions() {
		// Checks run in this order and the first match wins, so WebGL and Facebook are tested
		// before PC; a platform matching none falls back to the PC list.
		if (RWUtils.IsWebGL) return VERSIONS_WEBGL;
		if (RWUtils.IsFaceBook) return VERSIONS_FBGAMEROOM;
		if (RWUtils.IsPC) return VERSIONS_PC;
		if (RWUtils.IsAndroid) return VERSIONS_ANDROID;
		if (RWUtils.IsIOS) return VERSIONS_IOS;
		if (RWUtils.IsMac) return VERSIONS_MAC;
		return VERSIONS_PC;
	}
	public static string GetVersion() {
		string[] versions_ = GetVersions() ;
		// Returns an empty string when the chosen array has no first element.
		if (RWUtils.IsIndexValid(versions_, 0) == false) return string.Empty;
		return versions_[0] ;
	}
	
	//
	public static bool IsLiveLive {
		get {
			// True only for the Live server outside preview mode.
			return Current == Type.Live && !IsPreview;
		}
	}
	public static string GetApiKey() {
		return  RWUtils.Get(All, Current).Get("2", x => x.key);
	}
	public static string GetApiSecret() {
		return  RWUtils.Get(All, Current).Get("2", x => x.secret);
	}
}
