using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>
/// Asset bundles: at boot the client takes the bundle lists from the server, downloads the MD5 list, the
/// manifest and the bundles of the login screens, checks each bundle's MD5 and loads it; after log-in it does the
/// same for the logged-in bundles.
/// </summary>
public class AssetBundlesTests : IDisposable
{
    /// <summary>The addresses of the bundle lists (loginConfig.json, introAssetBundles.json): main and backup.</summary>
    private const string MAIN = "http://localhost/AssetBundles/pc/";
    private const string BACKUP = "http://127.0.0.1/AssetBundles/pc/";

    private readonly List<string> _requested = new List<string>();
    private Func<string, string, string> _server;

    public void Dispose()
    {
        if (_server != null)
        {
            UnityWebRequest.Handler = _server;
        }
    }

    /// <summary>Puts a recorder in front of the server stand-in's hook that changes the body of each address
    /// for which corrupt gives true (as a broken download would).</summary>
    private void Intercept(Func<string, bool> corrupt)
    {
        // The stand-in hooks itself in when GS and GameSparksSettings are first used: that is done first here.
        RuntimeHelpers.RunClassConstructor(typeof(GS).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(GameSparksSettings).TypeHandle);
        _server = UnityWebRequest.Handler;
        Func<string, string, string> server = _server;
        UnityWebRequest.Handler = (url, post) =>
        {
            _requested.Add(url);
            string body = server(url, post);
            return body != null && corrupt(url) ? body + "broken" : body;
        };
    }

    /// <summary>The manager's entry for a bundle of the intro list (its errors are not shown otherwise).</summary>
    private static RWAssetBundle IntroBundle(RWAssetBundle.Type type)
    {
        FieldInfo field = typeof(RWAssetBundlesManager).GetField("_bundlesToLoadForIntroScene", BindingFlags.NonPublic | BindingFlags.Static);
        return ((Dictionary<RWAssetBundle.Type, RWAssetBundle>)field.GetValue(null))[type];
    }

    [Fact]
    public void LogInDownloadsChecksAndLoadsTheBundlesTheServerLists()
    {
        Intercept(url => false);
        TestHost.LogIn("bundles", (int)Constants.UserOnBoardingStatus.DeckBuilder_DoneCreatingDeck);

        Assert.Contains(MAIN + "MD5", _requested);
        Assert.True(RWAssetBundlesManager.BUseMD5, "the MD5 list was not taken");
        Assert.Contains(MAIN + "AssetBundles", _requested);
        foreach (RWAssetBundle.Type type in new[] { RWAssetBundle.Type.Global_LoginObjects, RWAssetBundle.Type.LoginObjects,
            RWAssetBundle.Type.Global_Gameplay_Objects, RWAssetBundle.Type.Meshes_Cards, RWAssetBundle.Type.GlobalVfx })
        {
            Assert.Contains(MAIN + type, _requested);
            Assert.True(RWAssetBundlesManager.ServerMD5s.ContainsKey(type.ToString()), "no MD5 for " + type);
            Assert.True(RWAssetBundlesManager.GetAssetBundle(type) != null, type + " is not loaded");
        }
        // A bundle failing its MD5 check is fetched again from its backup address: every check passed.
        Assert.DoesNotContain(_requested, url => url.StartsWith(BACKUP));
        Assert.Equal("MainMenu", TestHost.ActiveScene());
    }

    /// <summary>A body that is not the one the MD5 list names is refused and fetched from the backup address;
    /// when that one fails too, the bundle is kept as it is and the failure is logged.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ABundleFailingTheMD5CheckIsFetchedFromTheBackup(bool bBackupBroken)
    {
        Intercept(url => url == MAIN + "LoginObjects" || bBackupBroken && url == BACKUP + "LoginObjects");
        TestHost.Boot();
        TestHost.RunUntil(() => TestHost.ActiveScene() == "Login", 60f, "the Login scene");

        Assert.Contains(BACKUP + "LoginObjects", _requested);
        Assert.DoesNotContain(BACKUP + "Global_LoginObjects", _requested);
        Assert.True(RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects) != null, "LoginObjects is not loaded");
        Assert.Equal(bBackupBroken, IntroBundle(RWAssetBundle.Type.LoginObjects).Errors.Exists(x => x.Contains("MD5 check faild twice")));
    }
}
