// Stand-in for the Unity engine: LayerMask, here the layer names: 0 Default,
// 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI (Unity's built-in ones). The project's own layer names live
// in its settings, which the repo lacks: NameToLayer gives a name it has not seen the next free user layer
// (8..31), so the names the code uses keep distinct numbers and read back through LayerToName.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        #region Fields
        private static readonly string[] s_names = CreateNames();
        #endregion

        #region Layers
        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < 32 ? s_names[layer] : string.Empty;
        }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++)
            {
                if (s_names[i].Length > 0 && s_names[i] == layerName)
                {
                    return i;
                }
            }
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            for (int i = 8; i < 32; i++)
            {
                if (s_names[i].Length == 0)
                {
                    s_names[i] = layerName;
                    return i;
                }
            }
            return -1;
        }

        private static string[] CreateNames()
        {
            string[] names = new string[32];
            for (int i = 0; i < 32; i++)
            {
                names[i] = string.Empty;
            }
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            return names;
        }
        #endregion
    }
}
