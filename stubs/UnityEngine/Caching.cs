// Stand-in for the Unity engine: Caching, the on-disk cache of downloaded asset bundles. A bundle fetched with
// UnityWebRequest.GetAssetBundle(url, hash, crc) is written to <cache path>/<bundle name>/<hash>/__data, as
// Unity lays it out; IsVersionCached and the Clear* calls look at and delete those folders. The default cache
// is persistentDataPath/UnityCache.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a list of registered cache folders, filled by defaultCache and AddCache; each read of
    /// defaultCache creates the default folder and puts it first in the list.
    /// currentCacheForWriting falls back to the default while no registered path has been set, and
    /// every bundle read, store, version check and clear works in that one folder only. The bundle
    /// name is the last segment of the URL with any query or fragment cut off, so "a/b/ui?v=2" is
    /// stored under ui/&lt;hash&gt;/__data.
    /// </summary>
    public static class Caching
    {
        #region Fields
        private static readonly List<string> s_paths = new List<string>();
        private static string s_currentPath;
        #endregion

        #region Caches
        public static Cache defaultCache
        {
            get
            {
                string path = Application.persistentDataPath + "/UnityCache";
                Directory.CreateDirectory(path);
                if (!s_paths.Contains(path))
                {
                    s_paths.Insert(0, path);
                }
                return new Cache(path);
            }
        }

        public static Cache currentCacheForWriting
        {
            get
            {
                if (s_currentPath == null || !IsKnown(s_currentPath))
                {
                    return defaultCache;
                }
                return new Cache(s_currentPath);
            }
            set
            {
                if (!value.valid)
                {
                    throw new ArgumentException("Caching.currentCacheForWriting: the cache is not valid.");
                }
                s_currentPath = value.path;
            }
        }

        /// <summary>The cache at path if Caching knows it, else an invalid one.</summary>
        public static Cache GetCacheByPath(string cachePath)
        {
            Cache unused = defaultCache;
            string path = Normalize(cachePath);
            return IsKnown(path) ? new Cache(path) : new Cache();
        }

        /// <summary>Adds a cache at an existing folder.</summary>
        public static Cache AddCache(string cachePath)
        {
            string path = Normalize(cachePath);
            if (!Directory.Exists(path))
            {
                throw new ArgumentException("Caching.AddCache: the folder " + path + " does not exist.");
            }
            if (!s_paths.Contains(path))
            {
                s_paths.Add(path);
            }
            return new Cache(path);
        }

        internal static bool IsKnown(string path)
        {
            return s_paths.Contains(Normalize(path));
        }

        private static string Normalize(string path)
        {
            return (path ?? string.Empty).Replace('\\', '/').TrimEnd('/');
        }
        #endregion

        #region Versions
        public static bool IsVersionCached(string url, Hash128 hash)
        {
            return File.Exists(DataPath(BundleName(url), hash));
        }

        /// <summary>Deletes every cached version of the bundle.</summary>
        public static bool ClearAllCachedVersions(string assetBundleName)
        {
            string folder = currentCacheForWriting.path + "/" + assetBundleName;
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return true;
        }

        /// <summary>Deletes the cached versions of the bundle other than hash.</summary>
        public static bool ClearOtherCachedVersions(string assetBundleName, Hash128 hash)
        {
            string folder = currentCacheForWriting.path + "/" + assetBundleName;
            if (!Directory.Exists(folder))
            {
                return true;
            }
            foreach (string version in Directory.GetDirectories(folder))
            {
                if (Path.GetFileName(version) != hash.ToString())
                {
                    Directory.Delete(version, true);
                }
            }
            return true;
        }

        /// <summary>Keeps a downloaded bundle as the given version.</summary>
        internal static void Store(string url, Hash128 hash, byte[] data)
        {
            string file = DataPath(BundleName(url), hash);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data ?? new byte[0]);
        }

        internal static byte[] Read(string url, Hash128 hash)
        {
            string file = DataPath(BundleName(url), hash);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        private static string DataPath(string bundleName, Hash128 hash)
        {
            return currentCacheForWriting.path + "/" + bundleName + "/" + hash + "/__data";
        }

        internal static string BundleName(string url)
        {
            string path = url ?? string.Empty;
            int query = path.IndexOfAny(new[] { '?', '#' });
            if (query >= 0)
            {
                path = path.Substring(0, query);
            }
            return Path.GetFileName(path.TrimEnd('/'));
        }
        #endregion
    }
}
