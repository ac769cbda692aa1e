// Stand-in for the Cafe Bazaar billing plugin: BazaarIABEventListener (global namespace), which hears the
// store's billing events. The store does not run here: no product details arrive (SkuInfo stays empty) and
// nothing is ever bought.
using System.Collections.Generic;
using BazaarPlugin;
using UnityEngine;

public class BazaarIABEventListener : MonoBehaviour
{
    private static List<BazaarSkuInfo> s_skuInfo = new List<BazaarSkuInfo>();

    /// <summary>The products the store described; empty here.</summary>
    public static List<BazaarSkuInfo> SkuInfo
    {
        get { return s_skuInfo; }
    }
}
