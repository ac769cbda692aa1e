// Stand-in for the Unity engine: AssetBundle, a package of assets loaded at run time. The repo holds no real
// bundles, so a bundle here is its name plus the names of the assets it holds: downloaded data (UnityWebRequest,
// WWW) that is text lists one asset name a line; other data gives a bundle with no list. LoadAsset returns the
// asset that the host put there (Register), else for a listed name (or any name, when the bundle has no list)
// a blank placeholder of the asked type (Material, Mesh, Sprite, AudioClip, Texture2D ...; the same one each
// time); GameObjects and components are not made up (null), as no prefab exists. Asking for the
// AssetBundleManifest gives the manifest described by the bundle's lines, whatever the name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        #region Fields
        private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        private string[] _assetNames = new string[0];
        private Dictionary<string, Object> _placeholders = new Dictionary<string, Object>();
        #endregion

        #region Host side
        /// <summary>Not a Unity API: puts an asset into the bundle called bundleName (for the program's start and tests).</summary>
        public static void Register(string bundleName, string assetName, Object asset)
        {
            s_registered[bundleName + "|" + assetName] = asset;
        }

        /// <summary>Not a Unity API: a loaded bundle holding the named assets (for the program's start and tests).</summary>
        public static AssetBundle Create(string bundleName, params string[] assetNames)
        {
            AssetBundle bundle = new AssetBundle();
            bundle.name = bundleName;
            bundle._assetNames = assetNames ?? new string[0];
            s_loaded.Add(bundle);
            return bundle;
        }

        /// <summary>The bundle read from data: the lines of a text as asset names.</summary>
        internal static AssetBundle FromData(string bundleName, byte[] data)
        {
            List<string> names = new List<string>();
            if (data != null && Array.IndexOf(data, (byte)0) < 0)
            {
                foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
                {
                    string trimmed = line.Trim();
                    if (trimmed.Length > 0)
                    {
                        names.Add(trimmed);
                    }
                }
            }
            return Create(bundleName, names.ToArray());
        }
        #endregion

        #region Assets
        public string[] GetAllAssetNames()
        {
            return (string[])_assetNames.Clone();
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        private Object LoadAsset(string name, Type type)
        {
            if (name == null)
            {
                return null;
            }
            Object asset;
            if (s_registered.TryGetValue(this.name + "|" + name, out asset) && !IsDead(asset) && type.IsInstanceOfType(asset))
            {
                return asset;
            }
            string listed = _assetNames.Length == 0 || type == typeof(AssetBundleManifest) ? name : FindListed(name);
            if (listed == null)
            {
                return null;
            }
            string key = listed + "|" + type.FullName;
            if (_placeholders.TryGetValue(key, out asset))
            {
                return asset;
            }
            asset = MakePlaceholder(listed, type);
            if (asset != null)
            {
                _placeholders[key] = asset;
            }
            return asset;
        }

        /// <summary>Frees the bundle; with unloadAllLoadedObjects its assets are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in _placeholders.Values)
                {
                    asset._bDestroyed = true;
                }
            }
            _placeholders = new Dictionary<string, Object>();
            _bDestroyed = true;
            s_loaded.Remove(this);
        }

        /// <summary>Frees every loaded bundle (Engine.Reset does it: a fresh engine has no bundle loaded).</summary>
        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle bundle in s_loaded.ToArray())
            {
                bundle.Unload(unloadAllObjects);
            }
        }

        /// <summary>The listed name that name stands for: the whole name or the file name without extension, in any case.</summary>
        private string FindListed(string name)
        {
            foreach (string listed in _assetNames)
            {
                if (string.Equals(listed, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(listed), name, StringComparison.OrdinalIgnoreCase))
                {
                    return listed;
                }
            }
            return null;
        }

        private Object MakePlaceholder(string listed, Type type)
        {
            if (type == typeof(AssetBundleManifest))
            {
                return new AssetBundleManifest(_assetNames);
            }
            if (type.IsAbstract || type == typeof(Object) || typeof(GameObject).IsAssignableFrom(type)
                || typeof(Component).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(listed);
            return asset;
        }
        #endregion
    }
}
