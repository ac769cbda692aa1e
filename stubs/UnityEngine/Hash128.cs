// Stand-in for the Unity engine: Hash128, a 128-bit version hash (of an asset bundle), printed and parsed as
// 32 hex digits.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        #region Fields
        private uint _u0;
        private uint _u1;
        private uint _u2;
        private uint _u3;
        #endregion

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            _u0 = u32_0;
            _u1 = u32_1;
            _u2 = u32_2;
            _u3 = u32_3;
        }

        #region Properties
        public bool isValid
        {
            get { return _u0 != 0 || _u1 != 0 || _u2 != 0 || _u3 != 0; }
        }
        #endregion

        #region Methods
        /// <summary>The hash written as 32 hex digits; an invalid (all-zero) hash for other text.</summary>
        public static Hash128 Parse(string hashString)
        {
            if (hashString == null || hashString.Length != 32)
            {
                return new Hash128();
            }
            uint[] parts = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                if (!uint.TryParse(hashString.Substring(i * 8, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parts[i]))
                {
                    return new Hash128();
                }
            }
            return new Hash128(parts[0], parts[1], parts[2], parts[3]);
        }

        /// <summary>The MD5 of the text as a hash.</summary>
        public static Hash128 Compute(string data)
        {
            // Unity computes this with its own non-cryptographic 128-bit hash, not MD5, so the
            // same text gives a different value here than in Unity.
            byte[] digest = MD5.HashData(Encoding.UTF8.GetBytes(data ?? string.Empty));
            return new Hash128(BitConverter.ToUInt32(digest, 0), BitConverter.ToUInt32(digest, 4), BitConverter.ToUInt32(digest, 8), BitConverter.ToUInt32(digest, 12));
        }

        public override string ToString()
        {
            return _u0.ToString("x8") + _u1.ToString("x8") + _u2.ToString("x8") + _u3.ToString("x8");
        }
        #endregion

        #region Equality
        public bool Equals(Hash128 other)
        {
            return _u0 == other._u0 && _u1 == other._u1 && _u2 == other._u2 && _u3 == other._u3;
        }

        public override bool Equals(object obj)
        {
            return obj is Hash128 && Equals((Hash128)obj);
        }

        public override int GetHashCode()
        {
            return (int)(_u0 ^ _u1 ^ _u2 ^ _u3);
        }

        public static bool operator ==(Hash128 a, Hash128 b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Hash128 a, Hash128 b)
        {
            return !a.Equals(b);
        }
        #endregion
    }
}
