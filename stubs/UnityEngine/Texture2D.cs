// Stand-in for the Unity engine: Texture2D, a blank picture placeholder with a size. PackTextures lays the
// given textures out on shelves (rows) within maxAtlasSize, grows this texture to hold them and returns each
// one's place as a rect in 0..1 texture coordinates, as Unity does; no pixels are kept. LoadImage reads the
// size from PNG or JPEG data.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Texture
    {

        public Texture2D() : this(2, 2)
        {
        }

        public Texture2D(int width, int height)
        {
            _width = width;
            _height = height;
        }

        /// <summary>
        /// This stub ignores textureFormat and mipChain; Unity creates the texture in that format,
        /// with or without mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            _width = width;
            _height = height;
        }

        #region Methods
        /// <summary>Takes the picture's size from PNG or JPEG bytes; false if the data is neither.</summary>
        public bool LoadImage(byte[] data)
        {
            int w;
            int h;
            if (!ImageSize(data, out w, out h))
            {
                return false;
            }
            _width = w;
            _height = h;
            return true;
        }

        /// <summary>
        /// This stub ignores makeNoLongerReadable, which Unity uses to mark the atlas unreadable.
        /// Unity scales textures down when they exceed maximumAtlasSize, but this stub never
        /// scales: wider textures are clipped and the height is capped, so rects can pass 1.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize, bool makeNoLongerReadable)
        {
            Rect[] placesInPixels = new Rect[textures.Length];
            int atlasWidth = 1;
            foreach (Texture2D t in textures)
            {
                atlasWidth = Math.Max(atlasWidth, t.width + padding);
            }
            atlasWidth = Math.Min(Mathf.NextPowerOfTwo(atlasWidth), maximumAtlasSize);
            int x = 0;
            int y = 0;
            int rowHeight = 0;
            int usedWidth = 1;
            List<int> order = new List<int>();
            for (int i = 0; i < textures.Length; i++)
            {
                order.Add(i);
            }
            order.Sort((a, b) => textures[b].height.CompareTo(textures[a].height));
            foreach (int i in order)
            {
                int w = Math.Min(textures[i].width, atlasWidth);
                int h = textures[i].height;
                if (x > 0 && x + w > atlasWidth)
                {
                    x = 0;
                    y += rowHeight + padding;
                    rowHeight = 0;
                }
                placesInPixels[i] = new Rect(x, y, w, h);
                x += w + padding;
                rowHeight = Math.Max(rowHeight, h);
                usedWidth = Math.Max(usedWidth, x - padding);
            }
            int atlasHeight = Math.Min(Mathf.NextPowerOfTwo(Math.Max(1, y + rowHeight)), maximumAtlasSize);
            _width = Math.Min(Mathf.NextPowerOfTwo(usedWidth), maximumAtlasSize);
            _height = atlasHeight;
            Rect[] uvs = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                Rect p = placesInPixels[i];
                uvs[i] = new Rect(p.x / _width, p.y / _height, p.width / _width, p.height / _height);
            }
            return uvs;
        }

        internal static bool ImageSize(byte[] data, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (data == null)
            {
                return false;
            }
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                return true;
            }
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length)
                {
                    if (data[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    byte marker = data[i + 1];
                    int length = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        height = (data[i + 5] << 8) | data[i + 6];
                        width = (data[i + 7] << 8) | data[i + 8];
                        return true;
                    }
                    i += 2 + length;
                }
            }
            return false;
        }
        #endregion
    }
}
