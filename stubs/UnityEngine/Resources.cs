// Stand-in for the Unity engine: Resources, the assets of the project's Resources folders. The repo holds no
// asset files, so: an asset that the host registered (Register) at a path is returned for it; otherwise Load
// gives, for a plain asset type (Material, font, texture, clip ...), a blank placeholder of that type named after
// the path's last part (the same one on every load of that path), and null, as Unity does for a missing path,
// for GameObjects, components and untyped loads, since no prefab can be made up. Unloading keeps the object
// valid, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        #region Fields
        private static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
        #endregion

        #region Host side
        /// <summary>Puts an asset at a Resources path (not a Unity API: for the program's start and tests).</summary>
        public static void Register(string path, Object asset)
        {
            s_assets[Key(path, null)] = asset;
        }
        #endregion

        #region Loading
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            Object asset;
            if (s_assets.TryGetValue(Key(path, null), out asset) && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }
            string placeholderKey = Key(path, systemTypeInstance);
            if (s_assets.TryGetValue(placeholderKey, out asset))
            {
                return asset;
            }
            asset = MakePlaceholder(path, systemTypeInstance);
            if (asset != null)
            {
                s_assets[placeholderKey] = asset;
            }
            return asset;
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T)))
            {
                result.Add((T)o);
            }
            return result.ToArray();
        }

        /// <summary>The registered assets at path or under it (the placeholders are not listed).</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string prefix = Key(path, null).TrimEnd('/');
            List<Object> result = new List<Object>();
            foreach (KeyValuePair<string, Object> entry in s_assets)
            {
                if (entry.Key.Contains("|"))
                {
                    continue;
                }
                bool bUnder = prefix.Length == 0 || entry.Key == prefix || entry.Key.StartsWith(prefix + "/");
                if (bUnder && systemTypeInstance.IsInstanceOfType(entry.Value))
                {
                    result.Add(entry.Value);
                }
            }
            return result.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }
        #endregion

        #region Helpers
        private static string Key(string path, Type type)
        {
            string key = path.Replace('\\', '/').Trim('/');
            return type == null ? key : key + "|" + type.FullName;
        }

        private static Object MakePlaceholder(string path, Type type)
        {
            if (type.IsAbstract || type == typeof(Object) || typeof(GameObject).IsAssignableFrom(type)
                || typeof(Component).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            string key = Key(path, null);
            asset.name = key.Substring(key.LastIndexOf('/') + 1);
            return asset;
        }
        #endregion
    }
}
