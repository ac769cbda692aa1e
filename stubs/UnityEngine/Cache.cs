// Stand-in for the Unity engine: Cache, a folder on disk where downloaded asset bundles are kept (see Caching).
using System;
using System.IO;

namespace UnityEngine
{
    public struct Cache : IEquatable<Cache>
    {
        #region Fields
        private string _path;
        #endregion

        internal Cache(string path)
        {
            _path = path;
        }

        #region Properties
        public string path
        {
            get { return _path ?? string.Empty; }
        }

        /// <summary>True for a cache that Caching knows (added, or the default one).</summary>
        public bool valid
        {
            get { return _path != null && Caching.IsKnown(_path); }
        }
        #endregion

        #region Equality
        public bool Equals(Cache other)
        {
            return path == other.path;
        }

        public override bool Equals(object obj)
        {
            return obj is Cache && Equals((Cache)obj);
        }

        public override int GetHashCode()
        {
            return path.GetHashCode();
        }

        public static bool operator ==(Cache a, Cache b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Cache a, Cache b)
        {
            return !a.Equals(b);
        }
        #endregion
    }
}
