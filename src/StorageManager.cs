 /*
  * Loads the game's meshes, materials, sprites, fonts and prefabs from asset bundles or Resources,
  * keeps them in static caches so later requests skip the load, and instantiates UI and storage
  * prefabs. Most getters follow the same path: check the cache, build an asset name from enum
  * values plus a _Mobile or _PC suffix, get the bundle from RWAssetBundlesManager, load through
  * RWUtils, and cache the result after the null checks pass. The instantiation helpers choose a
  * bundle and a parent. The bundle is Gameplay_Objects, or Global_Gameplay_Objects for
  * platform-suffixed names; the parent is an explicit transform, none, or the RWUIRoot transform.
  * The MeshesAndEffectsStorage objects are created on demand by the race and global accessors.
  * DestroyAllStoragesInstances and then FreeMemory remove those objects and empty the caches so
  * their assets can be unloaded.
  */
 using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Adventure;
using DeckBuilder;
using TMPro;
using UnityEngine;

/// <summary>
/// A MonoBehaviour whose only per-instance work is registering itself in Instance. Everything else
/// is static, so the caches belong to the type rather than to any one component.
/// </summary>
public class StorageManager : MonoBehaviour
{
    #region Members...
    // Cached Prefabs...
    static GameObject meshesAndEffectsStorageGlobalPrefab;
    static GameObject meshesAndEffectsStorageHumansPrefab;
    static GameObject meshesAndEffectsStorageMonstersPrefab;
    static GameObject meshesAndEffectsStorageNaturePrefab;
    static GameObject meshesAndEffectsStorageMercenariesPrefab;

    /// <summary>
    /// Prefab cache keyed by component type, filled by GetPrefab&lt;T&gt;, which uses the type's
    /// simple name as the asset name.
    /// </summary>
    static Dictionary<Type, GameObject> prefabsByType = new Dictionary<Type, GameObject>();
    /// <summary>
    /// Prefab cache keyed by asset name only. The bundle type is not part of the key, so every
    /// later caller gets the prefab from the first bundle that name was loaded from.
    /// </summary>
    static Dictionary<string, GameObject> prefabsByName = new Dictionary<string, GameObject>();

    // Cached Instances...
    static MeshesAndEffectsStorageGlobal meshesAndEffectsStorageGlobal_Instance;
    static MeshesAndEffectsStorageHumans meshesAndEffectsStorageHumans_Instance;
    static MeshesAndEffectsStorageMercenaries meshesAndEffectsStorageMercenaries_Instance;
    static MeshesAndEffectsStorageMonsters meshesAndEffectsStorageMonsters_Instance;
    static MeshesAndEffectsStorageNature meshesAndEffectsStorageNature_Instance;

    // Cache...
    static List<CardMeshParams> cardMeshes = new List<CardMeshParams>();
    /// <summary>
    /// Lookup key plus result for GetCardMesh. The asset name ignores some fields for some cards,
    /// as it does for heroes, so two entries can hold the same mesh.
    /// </summary>
    public class CardMeshParams
    {
        public Card.Race race;
        public Card.Rarity ratiy;
        public Card.Affiliation affiliation;
        public bool bNormalMode;
        public Mesh mesh;
    }

    /// <summary>
    /// Card back mesh per back type. None and Default load the same asset but are cached under
    /// separate keys.
    /// </summary>
    static Dictionary<CardBack.Type, Mesh> backCardMeshes = new Dictionary<CardBack.Type, Mesh>();
    /// <summary>
    /// Card back material per back type, then per deck builder card mode. The inner dictionary is
    /// created when the first material for a type is stored.
    /// </summary>
    static Dictionary<CardBack.Type, Dictionary<DeckBuilderCard.CardMode ,Material>> backCardMaterials = new Dictionary<CardBack.Type, Dictionary<DeckBuilderCard.CardMode,Material>>();
    /// <summary>
    /// Card face atlas material per card mode. None and Normal load the same asset under separate
    /// keys.
    /// </summary>
    static Dictionary<DeckBuilderCard.CardMode, Material> cardMaterials = new Dictionary<DeckBuilderCard.CardMode, Material>();

    /// <summary>
    /// Card pack mesh cache keyed by back type and exact card amount, searched with List.Find. Many
    /// amounts share one mesh, but each amount gets its own entry.
    /// </summary>
    static List<CardsPackMeshgParams> cardsPackMeshes = new List<CardsPackMeshgParams>();
    /// <summary>
    /// Pairs the lookup key used by GetCardsPackMesh with the mesh loaded for it.
    /// </summary>
    public class CardsPackMeshgParams
    {
        public CardBack.Type type;
        public int amount;
        public Mesh mesh;
    }

    /// <summary>
    /// Prefabs for the three scene storage singletons and two card variants. Each is loaded lazily
    /// from the global gameplay bundle by platform-suffixed name and reset by FreeMemory.
    /// </summary>
    static  GameObject storageDeckBuilderPrefab;
    static  GameObject storageGamePrefab;
    static  GameObject storageGameMenuPrefab;
    static GameObject gameCardFlippedPrefab;
    static GameObject gameCardBattleFieldModePrefab;
    public static bool BUnloadAllResourcesNextCallOfFreeResourcesFunction = false;
    /// <summary>
    /// Hero selection frame sprite per race, filled by GetChooseHeroFrames.
    /// </summary>
    static Dictionary<Card.Race, Sprite> chooseHeroFrames = new Dictionary<Card.Race, Sprite>();
    /// <summary>
    /// Supplies loading bar wallpapers in rotating order. The first call starts at a random index,
    /// and each later call steps to the next index, wrapping after MAX.
    /// </summary>
    public static class ProgressBarWallpapaerHandler
    {
        /// <summary>
        /// Sprites already loaded, keyed by wallpaper index.
        /// </summary>
        static Dictionary<int, Sprite> _wallpapers = new Dictionary<int, Sprite>();

        /// <summary>
        /// Index returned by the previous call. The value -1 means there has been no call yet and
        /// triggers the random start.
        /// </summary>
        static int _previousNumber = -1;
        /// <summary>
        /// Highest valid index, inclusive: 3 gives four wallpapers and 6 gives seven, matching the
        /// case counts of the two switches below. It is evaluated once, when the class is first
        /// used.
        /// </summary>
        static int MAX = RWUtils.IsBazaar ? 3 : 6;
        public static Sprite GetWallpapaer()
        {
            var current = 0;
            // Unity's integer Random.Range excludes its upper bound, so passing MAX + 1 makes MAX
            // itself reachable. Later calls advance and wrap with modulo; with MAX 3 the sequence
            // after 2 is 3, 0, 1.
            if (_previousNumber == -1)
            {
                
                current = UnityEngine.Random.Range(0, MAX + 1);
                _previousNumber = current;
            }
            else
            {
                _previousNumber++;
                _previousNumber = _previousNumber % (MAX + 1);
                current = _previousNumber;
            }
            // A cached sprite for this index is returned without touching the bundle. The index
            // has already advanced at this point, so a failed load below still moves the rotation
            // on for the next call.
            if (_wallpapers.ContainsKey(current))
            {
                return _wallpapers[current];
            }
            string path = string.Empty;
            // The two wallpaper sets differ in size and order, so the same index names a different
            // texture depending on RWUtils.IsBazaar. For example, index 1 is Mortician in the
            // first set and Stormcaller in the second.
            if (RWUtils.IsBazaar)
            {
                switch (current)
                {
                    case 0:
                        path = "LoadingBar_Texture_Wizard";
                        break;
                    case 1:
                        path = "LoadingBar_Texture_Mortician";
                        break;
                    case 2:
                        path = "LoadingBar_Texture_Galrin";
                        break;
                    case 3:
                        path = "LoadingBar_Texture_Quickhands";
                        break;
                }
            }
            else
            {
                switch (current)
                {
                    case 0:
                        path = "LoadingBar_Texture_Wizard";
                        break;
                    case 1:
                        path = "LoadingBar_Texture_Stormcaller";
                        break;
                    case 2:
                        path = "LoadingBar_Texture_Mortician";
                        break;
                    case 3:
                        path = "LoadingBar_Texture_Galrin";
                        break;
                    case 4:
                        path = "LoadingBar_Texture_Felcaster";
                        break;
                    case 5:
                        path = "LoadingBar_Texture_LadyElana";
                        break;
                    case 6:
                        path = "LoadingBar_Texture_Quickhands";
                        break;
                }
            }

            // Wallpapers come from the login objects bundle, fetched through the login-scene-only
            // accessor. If that bundle is unavailable, the caller gets null and nothing is cached.
            var loginObjectsAB = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.Global_LoginObjects);
            if (RWUtils.IsNull(loginObjectsAB, "1"))
            {
                return null;
            }

            var wallpaper = RWUtils.RWLoadAsset<Sprite>(loginObjectsAB, path);
            if (RWUtils.IsNull(wallpaper, current + " " + path))
            {
                return null;
            }

            // Only a successfully loaded sprite is cached, so a failed index is tried again when
            // the rotation next reaches it.
            _wallpapers[current] = wallpaper;
            return wallpaper;
        }
    }

    /// <summary>
    /// Per-language font data: the TMP font asset and the font materials already loaded for that
    /// language. Either the font getter or the material getter can create an entry, and the other
    /// one then fills it in.
    /// </summary>
    static Dictionary<UserProfile.LanguageType, FontAssets> cachedFonsts = new Dictionary<UserProfile.LanguageType, FontAssets>();
    /// <summary>
    /// Holds what GetTMProFont and GetTMProFontMaterial have loaded for one language. Either field
    /// may still be empty.
    /// </summary>
    public class FontAssets
    {
        public TMP_FontAsset fontAsset;
        public Dictionary<RWFontType, Material> materials = new Dictionary<RWFontType, Material>();
    }
    #endregion

    /// <summary>
    /// Font material styles. For every style except Default, the name is appended to the language's
    /// base material path, so the enum names must match the asset name suffixes exactly.
    /// </summary>
    public enum RWFontType
    {
        Default,
        BlackOutLine,
        BlackOutLine_InvisableMask,
        InvisableMask,
        NoOutline,
        NoOutLine_With_Black_Shadow,
        NoOutline_With_White_Shadow,
        Bevel
    }

    /// <summary>
    /// Builds the Resources path of the TMP font asset for a language. POR, GER and FR share the
    /// full Kompakt font and EN uses the default Kompakt font. The other listed languages use an
    /// Arial font inside a folder named after the enum value; for example, RU gives
    /// Fonts/RU/ARIAL_Russian_SDF.
    /// </summary>
    private static string GetTMProFontAssetPath(UserProfile.LanguageType type_)
    {
        string path = "Fonts/";
        switch (type_)
        {
            case UserProfile.LanguageType.POR:
            case UserProfile.LanguageType.GER:
            case UserProfile.LanguageType.FR:
                path += "DefaultFull/Kompakt_FULL_SDF";
                break;
            case UserProfile.LanguageType.EN:
                path += "Default/Kompakt_SDF";
                break;
            case UserProfile.LanguageType.RU:
                path += type_ + "/ARIAL_Russian_SDF";
                break;
            case UserProfile.LanguageType.HE:
                path += type_ + "/ARIAL_Hebrew_SDF";
                break;
            case UserProfile.LanguageType.KOR:
                path += type_ + "/ARIAL_Korean_SDF";
                break;
            case UserProfile.LanguageType.FAR:
                path += type_ + "/ARIAL_Farsi_SDF";
                break;
            default:
                break;
        }   
        return path;
    }

    /// <summary>
    /// Builds the Resources path of a font material from the same language folders as the font path
    /// plus a Materials subfolder. It then adds the style suffix unless the style is Default.
    /// Example: GER with BlackOutLine gives
    /// Fonts/DefaultFull/Materials/Kompakt_FULL_SDF_BlackOutLine.
    /// </summary>
    private static string GetTMProMaterialPath(UserProfile.LanguageType type_, RWFontType fontType_)
    {
        string path = "Fonts/";
        switch (type_)
        {
            case UserProfile.LanguageType.POR:
            case UserProfile.LanguageType.GER:
            case UserProfile.LanguageType.FR:
                path += "DefaultFull/Materials/Kompakt_FULL_SDF";
                break;
            case UserProfile.LanguageType.EN:
                path += "Default/Materials/Kompakt_SDF";
                break;
            case UserProfile.LanguageType.RU:
                path += type_ + "/Materials/ARIAL_Russian_SDF";
                break;
            case UserProfile.LanguageType.HE:
                path += type_ + "/Materials/ARIAL_Hebrew_SDF";
                break;
            case UserProfile.LanguageType.KOR:
                path += type_ + "/Materials/ARIAL_Korean_SDF";
                break;
            case UserProfile.LanguageType.FAR:
                path += type_ + "/Materials/ARIAL_Farsi_SDF";
                break;
            default:
                break;
        }

        if (fontType_ != RWFontType.Default)
        {
            path += "_" + fontType_;
        }

        return path;
    }

    /// <summary>
    /// Recovers the style of an existing material from case-sensitive substrings of its name.
    /// Checks run from most to least specific because longer names contain shorter ones.
    /// NoOutline_With_Black_Shadow also contains NoOutline, and BlackOutLine_InvisableMask contains
    /// both InvisableMask and BlackOutLine. A name with none of these markers is Default.
    /// </summary>
    static RWFontType GetRWFontTypeFromMaterialName(string name_)
    {
        if (name_.Contains("NoOutline_With_Black_Shadow"))
        {
            return RWFontType.NoOutLine_With_Black_Shadow;
        }
        if (name_.Contains("NoOutline_With_White_Shadow"))
        {
            return RWFontType.NoOutline_With_White_Shadow;
        }
        // Must come after the two shadow checks, since both of those names contain this substring.
        if (name_.Contains("NoOutline"))
        {
            return RWFontType.NoOutline;
        }
        if (name_.Contains("BlackOutLine_InvisableMask"))
        {
            return RWFontType.BlackOutLine_InvisableMask;
        }
        // Must come after the combined BlackOutLine_InvisableMask check, so that the combined
        // style is not reported as InvisableMask.
        if (name_.Contains("InvisableMask"))
        {
            return RWFontType.InvisableMask;
        }
        if (name_.Contains("BlackOutLine"))
        {
            return RWFontType.BlackOutLine;
        }
        if (name_.Contains("Bevel"))
        {
            return RWFontType.Bevel;
        }
        return RWFontType.Default;
    }

    #region Methods...
    /// <summary>
    /// Registers this component as the shared Instance. If there are several StorageManager
    /// components, the last one to wake replaces the earlier ones.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Loads the card description font from Resources on every call, without caching. Unlike the
    /// general font, the Latin-script languages use Arial here: Fonts/DefaultFull/ARIAL_FULL_SDF
    /// for POR, GER and FR, and Fonts/Default/ARIAL_SDF for EN.
    /// </summary>
    public static TMP_FontAsset GetTMProFontForCardDescription(UserProfile.LanguageType type_)
    {
        string path = "Fonts/";
        switch (type_)
        {
            case UserProfile.LanguageType.POR:
            case UserProfile.LanguageType.GER:
            case UserProfile.LanguageType.FR:
                path += "DefaultFull/ARIAL_FULL_SDF";
                break;
            case UserProfile.LanguageType.EN:
                path += "Default/ARIAL_SDF";
                break;
            case UserProfile.LanguageType.RU:
                path += type_ + "/ARIAL_Russian_SDF";
                break;
            case UserProfile.LanguageType.HE:
                path += type_ + "/ARIAL_Hebrew_SDF";
                break;
            case UserProfile.LanguageType.KOR:
                path += type_ + "/ARIAL_Korean_SDF";
                break;
            case UserProfile.LanguageType.FAR:
                path += type_ + "/ARIAL_Farsi_SDF";
                break;
            default:
                break;
        }
       
        // The as-cast yields null when nothing at the path is a TMP_FontAsset.
        return Resources.Load(path, typeof(TMP_FontAsset)) as TMP_FontAsset;
    }

    /// <summary>
    /// Returns the TMP font for a language. It loads the font from Resources on first use and
    /// stores it in that language's cache entry.
    /// </summary>
    public static TMP_FontAsset GetTMProFont(UserProfile.LanguageType type_)
    {
        TMP_FontAsset FontAsset = null;

        if (cachedFonsts.ContainsKey(type_))
        {
            var fontAssets = cachedFonsts[type_];
            if (fontAssets != null)
            {
                FontAsset =  fontAssets.fontAsset;
            }
        }

        // Also reached when the entry exists but holds only materials, since the material getter
        // may have created it.
        if (FontAsset == null)
        {
            string path = GetTMProFontAssetPath(type_);
            FontAsset = Resources.Load(path, typeof(TMP_FontAsset)) as TMP_FontAsset;
            if (RWUtils.IsValid(FontAsset, "203 path_ " + path))
            {
                // An existing entry is updated in place rather than replaced, which keeps any
                // materials already cached for this language.
                if (cachedFonsts.ContainsKey(type_))
                {
                    var fontAssets = cachedFonsts[type_];
                    if (fontAssets != null)
                    {
                        fontAssets.fontAsset = FontAsset;
                    }
                    else
                    {
                        fontAssets = new FontAssets();
                        fontAssets.fontAsset = FontAsset;
                        cachedFonsts[type_] = fontAssets;
                    }
                }
                else
                {
                    var fontAssets = new FontAssets();
                    fontAssets.fontAsset = FontAsset;
                    cachedFonsts[type_] = fontAssets;
                }
            }
        }

        return FontAsset;
    }

    /// <summary>
    /// Only RU, HE, KOR and FAR have a card description material path, each under that language's
    /// Materials folder with a _CardDescription suffix. The material is loaded on every call.
    /// </summary>
    public static Material GetTMProFontMaterialForCardDescription(UserProfile.LanguageType type_)
    {
        string path = "Fonts/";
        switch (type_)
        {
            case UserProfile.LanguageType.RU:
                path += type_ + "/Materials/ARIAL_Russian_SDF_CardDescription";
                break;
            case UserProfile.LanguageType.HE:
                path += type_ + "/Materials/ARIAL_Hebrew_SDF_CardDescription";
                break;
            case UserProfile.LanguageType.KOR:
                path += type_ + "/Materials/ARIAL_Korean_SDF_CardDescription";
                break;
            case UserProfile.LanguageType.FAR:
                path += type_ + "/Materials/ARIAL_Farsi_SDF_CardDescription";
                break;
            default:
                break;
        }

        return Resources.Load(path, typeof(Material)) as Material;
    }

    /// <summary>
    /// Returns the localized counterpart of an existing font material. The style is read from the
    /// name of materialToReplace_, and the result is looked up per language and style, loading from
    /// Resources on a miss. Example: with RU and a material whose name contains BlackOutLine, it
    /// loads Fonts/RU/Materials/ARIAL_Russian_SDF_BlackOutLine. A null input returns null.
    /// </summary>
    public static Material GetTMProFontMaterial(UserProfile.LanguageType type_, Material materialToReplace_)
    {
        if (RWUtils.IsNull(materialToReplace_, "153 materialToReplace_"))
        {
            return null;
        }
        Material Material = null;

        var fontType_ = GetRWFontTypeFromMaterialName(materialToReplace_.name);
        if (cachedFonsts.ContainsKey(type_))
        {
            var fontAssets = cachedFonsts[type_];
            if (fontAssets != null && fontAssets.materials.ContainsKey(fontType_))
            {
                Material = fontAssets.materials[fontType_];
            }
        }

        if (Material == null)
        {
            string path = GetTMProMaterialPath(type_, fontType_);
            Material = Resources.Load(path, typeof(Material)) as Material;
            if (RWUtils.IsValid(Material, "257 path " + path))
            {
                // Same create-or-update handling as GetTMProFont, so a font asset already cached
                // for this language is kept when a material is added.
                if (cachedFonsts.ContainsKey(type_))
                {
                    var fontAssets = cachedFonsts[type_];
                    if (fontAssets != null)
                    {
                        fontAssets.materials[fontType_] = Material;
                    }
                    else
                    {
                        fontAssets = new FontAssets();
                        fontAssets.materials[fontType_] = Material;
                        cachedFonsts[type_] = fontAssets;
                    }
                }
                else
                {
                    var fontAssets = new FontAssets();
                    fontAssets.materials[fontType_] = Material;
                    cachedFonsts[type_] = fontAssets;
                }
            }
        }


        
        return Material;
    }

    /// <summary>
    /// Returns the gameboard mesh for a card back. The name is Backcard, then the back's number,
    /// then a platform suffix; for example, Halloween on mobile loads Backcard7_Mobile from the
    /// Meshes_Gameboard bundle. The mesh is cached per type after a successful load.
    /// </summary>
    public static Mesh GetCardBackMesh(CardBack.Type type_)
    {
        if (backCardMeshes.ContainsKey(type_))
        {
            return backCardMeshes[type_];
        }

        string path = string.Empty;
        switch (type_)
        {
            case CardBack.Type.None:
            case CardBack.Type.Default:
                path = "Backcard1";
                break;
            case CardBack.Type.Simple:
                path = "Backcard2";
                break;
            case CardBack.Type.Humans:
                path = "Backcard3";
                break;
            case CardBack.Type.Monsters:
                path = "Backcard4";
                break;
            case CardBack.Type.Nature:
                path = "Backcard5";
                break;
            case CardBack.Type.Runemaster:
                path = "Backcard6";
                break;
            case CardBack.Type.Halloween:
                path = "Backcard7";
                break;
            case CardBack.Type.Archon:
                path = "Backcard8";
                break;
            case CardBack.Type.Valentine:
                path = "Backcard9";
                break;
            case CardBack.Type.Winter:
                path = "Backcard10";
                break;
        }
        // Appended after the switch, so each back mesh exists as separate mobile and PC assets in
        // the bundle.
        path += RWUtils.IsMobile ? "_Mobile" : "_PC";        

        var ab = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Meshes_Gameboard);
        if (RWUtils.IsNull(ab, type_ + string.Empty))
        {
            return null;
        }

        var mesh = RWUtils.RWLoadAsset<Mesh>(ab, path);
        if (RWUtils.IsNull(mesh, type_ + " " + path))
        {
            return null;
        }

        backCardMeshes[type_] = mesh;

        return mesh;
    }

    /// <summary>
    /// Shortcut for the Normal card mode.
    /// </summary>
    public static Material GetCardBackMaterial(CardBack.Type Type_)
    {
        return GetCardBackMaterial(Type_, DeckBuilderCard.CardMode.Normal);
    }

    /// <summary>
    /// Returns the card back material for a back type and card mode. The back types share three
    /// texture sets, BackCards, BackCards_2 and BackCards_3. Each set has Normal, Craftable and
    /// Uncraftable variants, loaded from the Texture_2 bundle and cached per type and mode.
    /// </summary>
    public static Material GetCardBackMaterial(CardBack.Type Type_, DeckBuilderCard.CardMode mode_)
    {
        // A cache hit needs both levels: the inner dictionary for the back type, and the mode
        // inside it.
        if (backCardMaterials.Get((x) =>
             {
                 return x.ContainsKey(Type_);
             }
             ) && backCardMaterials[Type_].Get((x) =>
             {
                 return x.ContainsKey(mode_);
             }))
        {
            return backCardMaterials[Type_].Get(mode_, string.Empty);
        }

        string cardBackAssetPath = string.Empty;
        switch (Type_)
        {
            case CardBack.Type.None:
            case CardBack.Type.Default:
            case CardBack.Type.Simple:
            case CardBack.Type.Archon:
            case CardBack.Type.Winter:
                switch (mode_)
                {
                    case DeckBuilderCard.CardMode.Normal:
                        cardBackAssetPath = "BackCards_Texture_Normal";
                        break;
                    case DeckBuilderCard.CardMode.Craftable:
                        cardBackAssetPath = "BackCards_Texture_Craftable";
                        break;
                    case DeckBuilderCard.CardMode.Uncraftable:
                        cardBackAssetPath = "BackCards_Texture_Uncraftable";
                        break;
                }
                break;
            case CardBack.Type.Humans:
            case CardBack.Type.Monsters:
            case CardBack.Type.Nature:
            case CardBack.Type.Valentine:
                switch (mode_)
                {
                    case DeckBuilderCard.CardMode.Normal:
                        cardBackAssetPath = "BackCards_2_Texture_Normal";
                        break;
                    case DeckBuilderCard.CardMode.Craftable:
                        cardBackAssetPath = "BackCards_2_Texture_Craftable";
                        break;
                    case DeckBuilderCard.CardMode.Uncraftable:
                        cardBackAssetPath = "BackCards_2_Texture_Uncraftable";
                        break;
                }
                break;
            case CardBack.Type.Runemaster:
            case CardBack.Type.Halloween:
                switch (mode_)
                {
                    case DeckBuilderCard.CardMode.Normal:
                        cardBackAssetPath = "BackCards_3_Texture_Normal";
                        break;
                    case DeckBuilderCard.CardMode.Craftable:
                        cardBackAssetPath = "BackCards_3_Texture_Craftable";
                        break;
                    case DeckBuilderCard.CardMode.Uncraftable:
                        cardBackAssetPath = "BackCards_3_Texture_Uncraftable";
                        break;
                }
                break;

        }

        // Context text shared by both null checks, naming the type, mode and asset path involved.
        string info = Type_ + " " + mode_ + " " + cardBackAssetPath;

        var ab = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Texture_2);
        if (RWUtils.IsNull(ab, info))
        {
            return null;
        }

        var material = RWUtils.RWLoadAsset<Material>(ab, cardBackAssetPath);
        if (RWUtils.IsNull(material, info))
        {
            return null;
        }

        // Creates the inner dictionary for the first material of this type. Several types can end
        // up holding the same material in separate entries.
        if (!backCardMaterials.ContainsKey((Type_)))
        {
            backCardMaterials[Type_] = new Dictionary<DeckBuilderCard.CardMode, Material>();
        }

        backCardMaterials[Type_][mode_] = material;

        return material;
    }

    /// <summary>
    /// Shortcut for the Normal card mode.
    /// </summary>
    public static Material GetCardMaterial()
    {
        return GetCardMaterial(DeckBuilderCard.CardMode.Normal);
    }

    /// <summary>
    /// Returns the card face atlas material for a mode from the Texture_2 bundle, cached per mode
    /// after a successful load.
    /// </summary>
    public static Material GetCardMaterial(DeckBuilderCard.CardMode mode_)
    {
        if (cardMaterials.ContainsKey(mode_))
        {
            return cardMaterials[mode_];
        }

        var path = string.Empty;
        switch (mode_)
        {
            case DeckBuilderCard.CardMode.None:
            case DeckBuilderCard.CardMode.Normal:
                path = "CardsAtlas_Texture_Normal";
                break;
            case DeckBuilderCard.CardMode.Craftable:
                path = "CardsAtlas_Texture_Craftable";
                break;
            case DeckBuilderCard.CardMode.Uncraftable:
                path = "CardsAtlas_Texture_Uncraftable";
                break;
        }

        var ab = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Texture_2);
        if (RWUtils.IsNull(ab, path))
        {
            return null;
        }

        var material = RWUtils.RWLoadAsset<Material>(ab, path);
        if (RWUtils.IsNull(material, path))
        {
            return null;
        }

        cardMaterials[mode_] = material;

        return material;
    }

    /// <summary>
    /// Returns the deck builder hero selection frame for Humans, Nature or Monsters from the
    /// Global_Texture_Deckbuilder bundle, caching it per race.
    /// </summary>
    public static Sprite GetChooseHeroFrames(Card.Race race_)
    {
        if (chooseHeroFrames.ContainsKey(race_))
        {
            return chooseHeroFrames[race_];
        }

        var path = string.Empty;
        switch (race_)
        {
            case Card.Race.Humans:
                path = "Deckbuilder_SelectHero_Frame_Humans";
                break;
            case Card.Race.Nature:
                path = "Deckbuilder_SelectHero_Frame_Nature";
                break;
            case Card.Race.Monsters:
                path = "Deckbuilder_SelectHero_Frame_Monsters";
                break;
        }

        var ab = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Global_Texture_Deckbuilder);
        if (RWUtils.IsNull(ab, "1"))
        {
            return null;
        }

        var sprite = RWUtils.RWLoadAsset<Sprite>(ab, path);

        chooseHeroFrames[race_] = sprite;

        return sprite;
    }


    /// <summary>
    /// Returns the mesh of a stacked card pack for a back type, choosing one of three pack sizes
    /// from the card count. 13 or more gives Pack1, 7 to 12 gives Pack2, and 1 to 6 gives Pack3.
    /// Example: Default with 9 cards loads BackCard1_Pack2 from the Global_Meshes bundle. Unlike
    /// the single back meshes, these names carry no platform suffix.
    /// </summary>
    public static Mesh GetCardsPackMesh(CardBack.Type type_, int amount_)
    {
        // The cache matches on the exact amount, so 9 and 10 cards are separate entries even
        // though both load BackCard1_Pack2.
        var cpMP = cardsPackMeshes.Find((item_) => {
            return item_.type == type_ && item_.amount == amount_;
        });
        if (cpMP != null)
        {
            return cpMP.mesh;
        }

        string path = string.Empty;
        switch (type_)
        {
            case CardBack.Type.None:
            case CardBack.Type.Default:
                // Bands are checked from the largest down. An amount below 1 matches no band and
                // leaves the path empty.
                if (amount_ >= 13)
                    path = "BackCard1_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard1_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard1_Pack3";
                break;
            case CardBack.Type.Simple:
                if (amount_ >= 13)
                    path = "BackCard2_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard2_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard2_Pack3";
                break;
            case CardBack.Type.Humans:
                if (amount_ >= 13)
                    path = "BackCard3_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard3_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard3_Pack3";
                break;
            case CardBack.Type.Monsters:
                if (amount_ >= 13)
                    path = "BackCard4_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard4_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard4_Pack3";
                break;
            case CardBack.Type.Nature:
                if (amount_ >= 13)
                    path = "BackCard5_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard5_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard5_Pack3";
                break;
            case CardBack.Type.Runemaster:
                if (amount_ >= 13)
                    path = "BackCard6_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard6_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard6_Pack3";
                break;
            case CardBack.Type.Halloween:
                if (amount_ >= 13)
                    path = "BackCard7_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard7_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard7_Pack3";
                break;
            case CardBack.Type.Archon:
                if (amount_ >= 13)
                    path = "BackCard8_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard8_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard8_Pack3";
                break;
            case CardBack.Type.Valentine:
                if (amount_ >= 13)
                    path = "BackCard9_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard9_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard9_Pack3";
                break;
            case CardBack.Type.Winter:
                if (amount_ >= 13)
                    path = "BackCard10_Pack1";
                else if (amount_ >= 7)
                    path = "BackCard10_Pack2";
                else if (amount_ >= 1)
                    path = "BackCard10_Pack3";
                break;
        }

        var ap = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Global_Meshes);
        if (RWUtils.IsNull(ap, "1"))
        {
            return null;
        }

        var mesh = RWUtils.RWLoadAsset<Mesh>(ap, path);
        if (RWUtils.IsNull(mesh, type_ + " " + path))
        {
            return null;
        }

        // Only a successful load reaches this point and is cached.
        cpMP = new CardsPackMeshgParams();
        cpMP.type = type_;
        cpMP.amount = amount_;
        cpMP.mesh = mesh;

        cardsPackMeshes.Add(cpMP);

        return mesh;
    }

    /// <summary>
    /// Returns the card frame mesh, building its asset name from the card's attributes. Heroes get
    /// Card_&lt;race&gt;_Hero. Spells add _Spell, and units add _Unit plus the affiliation in
    /// normal mode. Non-heroes then add the rarity in normal mode or BattleField otherwise, and
    /// every name ends in _Mobile or _PC. Example: a normal-mode Humans unit with Strength and Rare
    /// on PC loads Card_Humans_Unit_Strength_Rare_PC.
    /// </summary>
    public static Mesh GetCardMesh(Card.Race race_, Card.Rarity rarity_, Card.Affiliation affiliation_, bool bNormalMode_)// where bNormalMode_ determene whether to get normal card mesh or card mesh of not normal mode.
    {
        var cachedCardObj = cardMeshes.Find((item_) => 
        {
            return item_.race == race_ && item_.ratiy == rarity_ && item_.affiliation == affiliation_ && item_.bNormalMode == bNormalMode_;
        });
        if (cachedCardObj != null)
        {
            return cachedCardObj.mesh;
        }

        var cardObj = new CardMeshParams();
        cardObj.race = race_;
        cardObj.ratiy = rarity_;
        cardObj.affiliation = affiliation_;
        cardObj.bNormalMode = bNormalMode_;

        var sb = new StringBuilder();
        sb.Append("Card_" + race_);
        // Heroes get only the race and the platform suffix, so rarity and mode do not change which
        // hero mesh is loaded.
        if (affiliation_ == Card.Affiliation.Hero)
        {
            sb.Append("_Hero");
        }
        else
        { 
            if (affiliation_ == Card.Affiliation.Spell)
            {
                sb.Append("_Spell");
            }
            else
            {
                sb.Append("_Unit");
            }
        }

        // In battlefield mode a unit's affiliation is dropped as well, giving for example
        // Card_Humans_Unit_BattleField_Mobile.
        if (affiliation_ != Card.Affiliation.Hero)
        {
            if (affiliation_ != Card.Affiliation.Spell)
            {
                if (bNormalMode_)
                {
                    sb.Append("_");
                    sb.Append(affiliation_);
                }
            }

            sb.Append("_");

            if (bNormalMode_)
            {
                sb.Append(rarity_);
            }
            else
            {
                sb.Append("BattleField");
            }
        }

        if (RWUtils.IsMobile)
        {
            sb.Append("_Mobile");
        }
        else
        {
            sb.Append("_PC");
        }



        string path = sb.ToString();
        // Card meshes come from the Meshes_Cards bundle. If the bundle is missing, the method
        // returns before a cache entry is added.
        var AssetBundle_ = RWAssetBundlesManager.GetAssetBundle(RWAssetBundle.Type.Meshes_Cards);
        if (RWUtils.IsNull(AssetBundle_, "1"))
        {
            return null;
        }

        cardObj.mesh = RWUtils.RWLoadAsset<Mesh>(AssetBundle_, path);
        cardMeshes.Add(cardObj);
        
        return cardObj.mesh;
    }
    
    /// <summary>
    /// Destroys the five race and global storage objects and the three storage singletons, then
    /// calls FreeMemory. Unity carries out Destroy at the end of the frame, while FreeMemory runs
    /// at once within this call.
    /// </summary>
    public static void DestroyAllStoragesInstances()
    {
        // A Unity object converts to false when it is null or already destroyed, so calling this
        // again does not destroy anything twice.
        if (meshesAndEffectsStorageGlobal_Instance)
            Destroy(meshesAndEffectsStorageGlobal_Instance.gameObject);
        if (meshesAndEffectsStorageHumans_Instance)
            Destroy(meshesAndEffectsStorageHumans_Instance.gameObject);
        if (meshesAndEffectsStorageMercenaries_Instance)
            Destroy(meshesAndEffectsStorageMercenaries_Instance.gameObject);
        if (meshesAndEffectsStorageMonsters_Instance)
            Destroy(meshesAndEffectsStorageMonsters_Instance.gameObject);
        if (meshesAndEffectsStorageNature_Instance)
            Destroy(meshesAndEffectsStorageNature_Instance.gameObject);

        if (StorageDeckBuilder.Instance)
            Destroy(StorageDeckBuilder.Instance.gameObject);

        if (StorageGame.Instance)
            Destroy(StorageGame.Instance.gameObject);

        if (StorageGameMenu.Instance)
            Destroy(StorageGameMenu.Instance.gameObject);

        FreeMemory();
    }

    /// <summary>
    /// Instantiates the prefab named after T from the given bundle, or from the default gameplay
    /// bundle when the type is Invalid, and returns its T component.
    /// </summary>
    public static T CreateGeneric<T>(RWAssetBundle.Type assetBundleType_, bool bWithoutParent_ = false, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        if (assetBundleType_ != RWAssetBundle.Type.Invalid)
        {
            var ab = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
            return InstantiateFromAssetBundle<T>(typeof(T).Name, false, ab, bWithoutParent_, null, bOutOfView_);
        }
        else
        {
            return CreateGeneric<T>(false, bOutOfView_);
        }
    }

    /// <summary>
    /// Instantiates the prefab named exactly as T's class name from the Gameplay_Objects bundle,
    /// under the UI root unless bWithoutParent_ is set.
    /// </summary>
    public static T CreateGeneric<T>(bool bWithoutParent_ = false, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        return InstantiateFromAssetBundle<T>(typeof(T).Name, false, null, bWithoutParent_, null, bOutOfView_);
    }

    /// <summary>
    /// Instantiates a prefab by the given name from the Gameplay_Objects bundle under the UI root
    /// and returns its T component.
    /// </summary>
    public static T CreateGeneric<T>(string overridePrefabName_, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        return InstantiateFromAssetBundle<T>(overridePrefabName_, false, null, false, null, bOutOfView_);
    }

    /// <summary>
    /// A coroutine, so the caller must run it with StartCoroutine or yield it from another
    /// coroutine. After the asset has loaded, returnT_ receives the instance, or null if the bundle
    /// or prefab was missing.
    /// </summary>
    public static IEnumerator CreateGenericAsync<T>(Action<T> returnT_ ) where T : MonoBehaviour
    {
        T instance_ = null;
        yield return InstantiateFromAssetBundleAsync<T>(typeof(T).Name, (x) =>
        {
            instance_ = x;
        });
        returnT_(instance_);
    }

    /// <summary>
    /// Instantiates the platform-specific prefab for T, named after T's class with _Mobile or _PC
    /// added, from the Global_Gameplay_Objects bundle.
    /// </summary>
    public static T CreateGenericMultiPlatform<T>(bool bWithoutParent_ = false, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        return InstantiateFromAssetBundleMultiPlatform<T>(typeof(T).Name, null, bWithoutParent_, null, false);
    }

    /// <summary>
    /// Platform-specific instantiation under the UI root with a custom base name. The suffix is
    /// still added, so pass the name without it.
    /// </summary>
    public static T CreateGenericMultiPlatform<T>(string overridePrefabName_) where T : MonoBehaviour
    {
        return InstantiateFromAssetBundleMultiPlatform<T>(overridePrefabName_, null);
    }

    /// <summary>
    /// Platform-specific instantiation from the given bundle, or from Global_Gameplay_Objects when
    /// the type is Invalid.
    /// </summary>
    public static T CreateGenericMultiPlatform<T>(RWAssetBundle.Type assetBundleType_, bool bWithoutParent_ = false, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        if (assetBundleType_ != RWAssetBundle.Type.Invalid)
        {
            var ab = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
            return InstantiateFromAssetBundleMultiPlatform<T>(typeof(T).Name, ab, bWithoutParent_, null, bOutOfView_);
        }
        else
        {
            return StorageManager.CreateGenericMultiPlatform<T>(false, bOutOfView_);
        }
    }

    /// <summary>
    /// Platform-specific instantiation of T's prefab under the given parent, which takes precedence
    /// over the UI root.
    /// </summary>
    public static T CreateGenericMultiPlatform<T>(Transform overrideParent_) where T : MonoBehaviour
    {
        return InstantiateFromAssetBundleMultiPlatform<T>(typeof(T).Name, null, false, overrideParent_);
    }

    /// <summary>
    /// Coroutine version of CreateGenericMultiPlatform. As with CreateGenericAsync, the callback
    /// gets null on failure.
    /// </summary>
    public static IEnumerator CreateGenericMultiPlatformAsync<T>(Action<T> returnT_) where T : MonoBehaviour
    {
        T instance_ = null;
        yield return InstantiateFromAssetBundleMultiPlatformAsync<T>(typeof(T).Name, (x) =>
        {
            instance_ = x;
        });
        returnT_(instance_);
    }

    /// <summary>
    /// Instantiates a platform-specific prefab by base name under the UI root, without returning
    /// it.
    /// </summary>
    public static void CreateGenericMultiPlatform(string name_)
    {
        InstantiateFromAssetBundleMultiPlatform(name_);
    }

    /// <summary>
    /// Instantiates a named prefab from the given bundle, with no platform suffix, and discards the
    /// result.
    /// </summary>
    public static void CreateGeneric(string name_, RWAssetBundle.Type assetBundleType_, bool bWithoutParent_ = false)
    {
        var ab = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
        InstantiateFromAssetBundle(name_, false, ab, bWithoutParent_);
    }

    /// <summary>
    /// Instantiates a named prefab from the given bundle and returns its T component. An Invalid
    /// bundle type falls back to the Gameplay_Objects lookup by the same name.
    /// </summary>
    public static T CreateGeneric<T>(string name_, RWAssetBundle.Type assetBundleType_, bool bWithoutParent_ = false, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        if (assetBundleType_ != RWAssetBundle.Type.Invalid)
        {
            var ab = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
            return InstantiateFromAssetBundle(name_, false, ab, bWithoutParent_, bOutOfView_).GetComponentSafe<T>(name_ + " " + assetBundleType_);
        }
        return CreateGeneric<T>(name_, bOutOfView_);
    }


    /// <summary>
    /// Adds the platform suffix to name_ and instantiates that prefab from the given bundle. T only
    /// has to be a UnityEngine.Object here; the component lookup is done on the new object.
    /// </summary>
    public static T CreateGenericMultiplatform<T>(string name_, RWAssetBundle.Type assetBundleType_, bool bWithoutParent_ = false) where T : UnityEngine.Object
    {
        name_ = GetMultiPlatformName(name_);
        var ab = RWAssetBundlesManager.GetAssetBundle(assetBundleType_);
        return InstantiateFromAssetBundle(name_, false, ab, bWithoutParent_).GetComponentSafe<T>(name_ + " " + assetBundleType_);
    }

    /// <summary>
    /// Instantiates a named prefab from the Gameplay_Objects bundle, under the UI root unless
    /// bWithoutParent_ is set.
    /// </summary>
    public static void CreateGeneric(string name_, bool bWithoutParent_ = false)
    {
        InstantiateFromAssetBundle(name_, false, null, bWithoutParent_);
    }

    /// <summary>
    /// Instantiates the adventure map whose prefab name is AdventureMap followed by the enum
    /// value's name, under the given parent.
    /// </summary>
    public static void CreateAdventureMap(AdventureMap.Type type_, Transform parent_)
    {
        InstantiateFromAssetBundle<AdventureMap>("AdventureMap" + type_, false, null, false, parent_);
    }

    /// <summary>
    /// The login screens from here on load from the LoginObjects bundle through the
    /// login-scene-only accessor and use platform-suffixed names, such as ChooseLanguageMenu_PC on
    /// desktop.
    /// </summary>
    public static ChooseLanguageMenu CreateChooseLanguageMenu()
    {
        var ab = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects);
        return InstantiateFromAssetBundleMultiPlatform<ChooseLanguageMenu>("ChooseLanguageMenu", ab);
    }

    public static ResetPasswordScreen CreateResetPasswordScreen()
    {
        var ab = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects);
        return InstantiateFromAssetBundleMultiPlatform<ResetPasswordScreen>("ResetPasswordScreen", ab);
    }

    public static EscMenu CreateEscMenuLogin()
    {
        var ab = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects);
        return InstantiateFromAssetBundleMultiPlatform<EscMenu>("EscMenu_Login", ab);
    }

    public static CreateAccountMenu GetCreateAccountMenu()
    {
        var ab = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects);
        return InstantiateFromAssetBundleMultiPlatform<CreateAccountMenu>("CreateAccountMenu", ab);
    }

    public static GameVersionIsNotUpToDateMessage CreateGameVersionIsNotUpToDateMessage()
    {
        var ab = RWAssetBundlesManager.GetAssetBundleForloginSceneOnly(RWAssetBundle.Type.LoginObjects);
        return InstantiateFromAssetBundleMultiPlatform<GameVersionIsNotUpToDateMessage>("GameVersionIsNotUpToDateMessage", ab);
    }

    /// <summary>
    /// No bundle is given and the multi-platform flag is set, so the reward card comes from
    /// Global_Gameplay_Objects as SmallRewardCard_Mobile or SmallRewardCard_PC, parented to
    /// parent_.
    /// </summary>
    public static SmallRewardCard CreateSmallRewardCard(Transform parent_)
    {
        return InstantiateFromAssetBundleMultiPlatform<SmallRewardCard>("SmallRewardCard", null, false, parent_);
    }

    #region Get Shared Resources...

    /// <summary>
    /// Untyped platform-specific instantiation: adds the suffix and loads from
    /// Global_Gameplay_Objects unless a bundle is given.
    /// </summary>
    static GameObject InstantiateFromAssetBundleMultiPlatform(string baseName_, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false)
    {
        string name_ = GetMultiPlatformName(baseName_);
        return InstantiateFromAssetBundle(name_, true, assetBundle_, bWithoutParent_);
    }

    static IEnumerator InstantiateFromAssetBundleMultiPlatformAsync(string baseName_, Action<GameObject> returnGameObjecT_, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false)
    {
        var name_ = StorageManager.GetMultiPlatformName(baseName_);
        GameObject gameObject_ = null;
        yield return GetPrefabFromAssetBundleAsync(name_, (x) => {
            gameObject_ = x;
        }, true, assetBundle_);
        returnGameObjecT_(gameObject_);
    }

    /// <summary>
    /// Loads the prefab and instantiates it as a plain GameObject. With bWithoutParent_ it goes to
    /// the scene root; otherwise it goes under the RWUIRoot transform. bOutOfView_ spawns it at
    /// Constants.OUT_OF_VIEW with identity rotation.
    /// </summary>
    static GameObject InstantiateFromAssetBundle(string path_, bool bMultiplatform_ = false, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false, bool bOutOfView_ = false)
    {
        var prefab_ = GetPrefabFromAssetBundle(path_, bMultiplatform_, assetBundle_);
        if (RWUtils.IsNull(prefab_, "1 prefab path: " + path_ + " bMultiplatform: " + bMultiplatform_))
        {
            return null;
        }

        if (bWithoutParent_)
        {
            if (bOutOfView_)
                return Instantiate(prefab_, Constants.OUT_OF_VIEW, UnityEngine.Quaternion.identity) as GameObject;
            else
                return Instantiate(prefab_) as GameObject;
        }
        else
        {
            if (bOutOfView_)
                return Instantiate(prefab_, Constants.OUT_OF_VIEW, UnityEngine.Quaternion.identity, RWUIRoot.GetTransform()) as GameObject;
            else
                return Instantiate(prefab_, RWUIRoot.GetTransform()) as GameObject;
        }
    }

    /// <summary>
    /// Loads a platform-specific prefab from Global_Gameplay_Objects without instantiating it; the
    /// lazy prefab getters below use it.
    /// </summary>
    static GameObject GetPrefabFromAssetBundleMultiplatform(string baseName_, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false)
    {
        string name_ = GetMultiPlatformName(baseName_);
        return GetPrefabFromAssetBundle(name_, true);
    }

    #region Instantiate...
    /// <summary>
    /// Loads a prefab from the given bundle or, when none is given, from the bundle chosen by the
    /// multi-platform flag. Returns null if either the bundle or the asset is missing.
    /// </summary>
    static GameObject GetPrefabFromAssetBundle(string name_, bool bMultiplatform_, AssetBundle assetBundle_ = null)
    {
        if (assetBundle_ == null)
        {
            var ABType = GetAssetBundleType(bMultiplatform_);
            assetBundle_ = RWAssetBundlesManager.GetAssetBundle(ABType);
        }
        if (RWUtils.IsNull(assetBundle_, "1 path_"))
        {
            return null;
        }

        GameObject prefab_ = RWUtils.RWLoadAsset<GameObject>(assetBundle_, name_);
        // The failure message lists every asset name in the bundle, so a misnamed or missing
        // prefab can be spotted by comparing names.
        if (RWUtils.IsNull(prefab_, "prefab_ for name_: " + name_ +"\nassetBundle names: " + assetBundle_.GetAllAssetNames().ToPrint() + "\n"))
        {
            return null;
        }

        return prefab_;
    }

    /// <summary>
    /// Coroutine form of GetPrefabFromAssetBundle. Every exit path calls returnGameObject_ exactly
    /// once, with null on failure, so a caller waiting on the callback always gets an answer.
    /// </summary>
    static IEnumerator GetPrefabFromAssetBundleAsync(string name_, Action<GameObject> returnGameObject_, bool bMultiplatform_, AssetBundle assetBundle_ = null)
    {
        if (assetBundle_ == null)
        {
            var ABType = GetAssetBundleType(bMultiplatform_);
            assetBundle_ = RWAssetBundlesManager.GetAssetBundle(ABType);
        }
        if (RWUtils.IsNull(assetBundle_, "1 path_"))
        {
            returnGameObject_(null);
            yield break;
        }

        GameObject prefab_ = null;
        yield return RWUtils.RWLoadAssetAsync<GameObject>(assetBundle_, name_, (x) => {
            prefab_ = x;
        });

        if (RWUtils.IsNull(prefab_, "prefab_ for name_: " + name_ + "\nassetBundle names: " + assetBundle_.GetAllAssetNames().ToPrint() + "\n"))
        {
            returnGameObject_(null);
            yield break;
        }

        returnGameObject_(prefab_);
    }

    /// <summary>
    /// Platform-suffixed assets live in Global_Gameplay_Objects, all others in Gameplay_Objects.
    /// </summary>
    static RWAssetBundle.Type GetAssetBundleType(bool bMultiplatform_)
    {
        return !bMultiplatform_ ? RWAssetBundle.Type.Gameplay_Objects : RWAssetBundle.Type.Global_Gameplay_Objects;
    }

    /// <summary>
    /// Typed platform-specific instantiation. overrideParent_ takes precedence over
    /// bWithoutParent_, which takes precedence over the UI root default.
    /// </summary>
    static T InstantiateFromAssetBundleMultiPlatform<T>(string baseName_, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false, Transform overrideParent_ = null, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        string name_ = GetMultiPlatformName(baseName_);
        return InstantiateFromAssetBundle<T>(name_, true, assetBundle_, bWithoutParent_, overrideParent_, bOutOfView_);
    }

    /// <summary>
    /// Coroutine form of the method above; returnT receives the instance or null.
    /// </summary>
    static IEnumerator InstantiateFromAssetBundleMultiPlatformAsync<T>(string baseName_, Action<T> returnT, AssetBundle assetBundle_ = null, bool bWithNoParent_ = false, Transform overrideParent_ = null) where T : MonoBehaviour
    {
        string name_ = GetMultiPlatformName(baseName_);
        T instance_ = null;
        yield return InstantiateFromAssetBundleAsync<T>(name_, (x) => {
            instance_ = x;
        }, true, assetBundle_, bWithNoParent_, overrideParent_);
        returnT(instance_);
    }

    /// <summary>
    /// Appends _Mobile or _PC depending on RWUtils.IsMobile; for example, StorageGame becomes
    /// StorageGame_PC on desktop. For a name to load on both platforms, the bundle must hold it
    /// under both suffixes.
    /// </summary>
    public static string GetMultiPlatformName(string baseName_)
    {
        string name_ = baseName_;
        if (RWUtils.IsMobile)
        {
            name_ += "_Mobile";
        }
        else
        {
            name_ += "_PC";
        }
        return name_;
    }

    /// <summary>
    /// Core typed instantiation: resolves the bundle, loads the prefab by name and hands it to
    /// RWInstantiate. Returns null if the bundle or the prefab is missing.
    /// </summary>
    static T InstantiateFromAssetBundle<T>(string path_, bool bMultiplatform_ = false, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false, Transform overrideParent_ = null, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        if (assetBundle_ == null)
        {
            var ABType = GetAssetBundleType(bMultiplatform_);
            assetBundle_ = RWAssetBundlesManager.GetAssetBundle(ABType);
        }
        if (RWUtils.IsNull(assetBundle_, "1"))
        {
            return null;
        }

        GameObject prefab_ = RWUtils.RWLoadAsset<GameObject>(assetBundle_, path_);
        if (RWUtils.IsNull(prefab_, "2 prefab path: " + path_))
        {
            return null;
        }

        T instance_ = RWInstantiate<T>(prefab_, overrideParent_, bWithoutParent_, bOutOfView_);

        return instance_;
    }

    /// <summary>
    /// Same as InstantiateFromAssetBundle&lt;T&gt; but loads the prefab asynchronously. returnT_ is
    /// called exactly once, with null on any failure.
    /// </summary>
    static IEnumerator InstantiateFromAssetBundleAsync<T>(string path_, Action<T> returnT_, bool bMultiplatform_ = false, AssetBundle assetBundle_ = null, bool bWithoutParent_ = false, Transform overrideParent_ = null, bool bOutOfView_ = false) where T : MonoBehaviour
    {
        if (assetBundle_ == null)
        {
            var ABType = GetAssetBundleType(bMultiplatform_);
            assetBundle_ = RWAssetBundlesManager.GetAssetBundle(ABType);
        }
        if (RWUtils.IsNull(assetBundle_, "1"))
        {
            returnT_(null);
            yield break;
        }

        GameObject prefab_ = null;
        yield return RWUtils.RWLoadAssetAsync<GameObject>(assetBundle_, path_, (x) => {
            prefab_ = x;
        });
        if (RWUtils.IsNull(prefab_, "2 prefab path: " + path_))
        {
            returnT_(null);
            yield break;
        }

        T instance_ = RWInstantiate<T>(prefab_, overrideParent_, bWithoutParent_, bOutOfView_);
        returnT_(instance_);
    }

    /// <summary>
    /// Instantiates the prefab and fetches its T component. The parent is overrideParent_ if given,
    /// else none when bWithoutParent_ is set, else the RWUIRoot transform. bOutOfView_ places the
    /// object at Constants.OUT_OF_VIEW in each case, and the distinct tags in the messages show
    /// which branch ran.
    /// </summary>
    static T RWInstantiate<T>(GameObject prefab_, Transform overrideParent_, bool bWithoutParent_, bool bOutOfView_) where T : MonoBehaviour
    {
        T instance_ = null;
        if (overrideParent_ != null)
        {
            if (bOutOfView_)
                instance_ = (Instantiate(prefab_, Constants.OUT_OF_VIEW, UnityEngine.Quaternion.identity, overrideParent_) as GameObject).GetComponentSafe<T>("531A Component not found on gameObject " + prefab_.name);
            else
                instance_ = (Instantiate(prefab_, overrideParent_) as GameObject).GetComponentSafe<T>("531B Component not found on gameObject " + prefab_.name);
        }
        else if (bWithoutParent_)
        {
            if (bOutOfView_)
                instance_ = (Instantiate(prefab_, Constants.OUT_OF_VIEW, UnityEngine.Quaternion.identity) as GameObject).GetComponentSafe<T>("535A Component not found on gameObject " + prefab_.name);
            else
                instance_ = (Instantiate(prefab_) as GameObject).GetComponentSafe<T>("535B Component not found on gameObject " + prefab_.name);
        }
        else
        {
            if (bOutOfView_)
                instance_ = (Instantiate(prefab_, Constants.OUT_OF_VIEW, UnityEngine.Quaternion.identity, RWUIRoot.GetTransform()) as GameObject).GetComponentSafe<T>("539A Component not found on gameObject " + prefab_.name);
            else
                instance_ = (Instantiate(prefab_, RWUIRoot.GetTransform()) as GameObject).GetComponentSafe<T>("539B Component not found on gameObject " + prefab_.name);
        }

        return instance_;
    }
    #endregion

    /// <summary>
    /// Lazily loads and keeps the platform-specific GameCardFlipped prefab; the caller is
    /// responsible for instantiating it.
    /// </summary>
    public static GameObject GetGameCardFlippedPrefab()
    {
        if (gameCardFlippedPrefab == null)
        {
            gameCardFlippedPrefab = GetPrefabFromAssetBundleMultiplatform("GameCardFlipped");
        }
        return gameCardFlippedPrefab;
    }

    /// <summary>
    /// Returns the non-platform prefab named after T, cached by type.
    /// </summary>
    public static GameObject GetPrefab<T>()
    {
        if (prefabsByType.ContainsKey(typeof(T)))
        {
            return prefabsByType[typeof(T)];
        }

        prefabsByType[typeof(T)] = GetPrefabFromAssetBundle(typeof(T).Name, false);

        return prefabsByType[typeof(T)];
    }

    /// <summary>
    /// Returns a prefab by name from the given bundle through RWUtils.GetFromAssetBundle, caching
    /// it by name after a successful load.
    /// </summary>
    public static GameObject GetPrefab(string name_, RWAssetBundle.Type assetBundleType_, bool bMultiplatform_ = false)
    {
        if (prefabsByName.ContainsKey(name_))
        {
            return prefabsByName[name_];
        }

        var go = RWUtils.GetFromAssetBundle<GameObject>(name_, assetBundleType_, bMultiplatform_);
        if (RWUtils.IsNull(go, name_ + " " + assetBundleType_))
        {
            return null;
        }

        prefabsByName[name_] = go;

        return prefabsByName[name_];
    }
    
    /// <summary>
    /// Lazily loads and keeps the platform-specific GameCardBattleFieldMode prefab.
    /// </summary>
    public static GameObject GetGameCardBattleFieldModePrefab()
    {
        if (gameCardBattleFieldModePrefab == null)
        {
            gameCardBattleFieldModePrefab = GetPrefabFromAssetBundleMultiplatform("GameCardBattleFieldMode");
        }
        return gameCardBattleFieldModePrefab;
    }

    /// <summary>
    /// Sets up the deck builder by instantiating, in order, the deck builder storage, the global
    /// storage, every race storage and the game menu storage. Each call creates new copies; only
    /// the prefabs are reused.
    /// </summary>
    public static void InstantiateDeckBuilderResources()
    {
        if (storageDeckBuilderPrefab == null)
        {
            storageDeckBuilderPrefab = GetPrefabFromAssetBundleMultiplatform("StorageDeckBuilder");
        }
        if (RWUtils.IsValid(storageDeckBuilderPrefab, "1"))
            Instantiate(storageDeckBuilderPrefab);

        InstantiateMeshesAndEffectsStorageGlobal();
        InstantiateAllCardsResources();
        InstantiateGameMenuResources();
    }

    /// <summary>
    /// Creates the storage object for each of the four races. InstantiateAllCardsResourcesForRace
    /// passes straight through to InstantiateNormalCardsResourcesForRace.
    /// </summary>
    public static void InstantiateAllCardsResources()
    {
        InstantiateAllCardsResourcesForRace(Card.Race.Humans);
        InstantiateAllCardsResourcesForRace(Card.Race.Nature);
        InstantiateAllCardsResourcesForRace(Card.Race.Monsters);
        InstantiateAllCardsResourcesForRace(Card.Race.Mercenaries);
    }

    /// <summary>
    /// Creates the same race storages as InstantiateAllCardsResources, with the global storage
    /// created first.
    /// </summary>
    public static void InstantiateShopResources()
    {
        InstantiateMeshesAndEffectsStorageGlobal();
        InstantiateNormalCardsResourcesForRace(Card.Race.Humans);
        InstantiateNormalCardsResourcesForRace(Card.Race.Nature);
        InstantiateNormalCardsResourcesForRace(Card.Race.Monsters);
        InstantiateNormalCardsResourcesForRace(Card.Race.Mercenaries);
    }

    /// <summary>
    /// Drops the cached prefab and storage instance references, unloads each cached card mesh, and
    /// clears the prefab, card mesh and card material caches. It then asks Unity to unload unused
    /// assets and runs a garbage collection. The references are dropped first so the assets they
    /// held are no longer referenced from here. The storage objects are not destroyed here;
    /// DestroyAllStoragesInstances does that before calling this method.
    /// </summary>
    public static void FreeMemory()
    {
        meshesAndEffectsStorageHumansPrefab = null;
        meshesAndEffectsStorageNaturePrefab = null;
        meshesAndEffectsStorageMonstersPrefab = null;
        meshesAndEffectsStorageMercenariesPrefab = null;

        meshesAndEffectsStorageGlobalPrefab = null;
        storageGamePrefab = null;
        storageGameMenuPrefab = null;
        storageDeckBuilderPrefab = null;

        gameCardFlippedPrefab = null;
        gameCardBattleFieldModePrefab = null;
        
        meshesAndEffectsStorageGlobal_Instance = null;
        meshesAndEffectsStorageHumans_Instance = null;
        meshesAndEffectsStorageMercenaries_Instance = null;
        meshesAndEffectsStorageMonsters_Instance = null;
        meshesAndEffectsStorageNature_Instance = null;
        
        // Each cached card mesh is unloaded explicitly. The list is cleared only after the loop,
        // so the iteration is not disturbed.
        foreach (var cardObj_ in cardMeshes)
        {
            if (RWUtils.IsNull(cardObj_, "1"))
            {
                continue;
            }
            Resources.UnloadAsset(cardObj_.mesh);
        }
        
        prefabsByType.Clear();
        prefabsByName.Clear();

        cardMeshes.Clear();
        backCardMaterials.Clear();
        cardMaterials.Clear();
        // Unity unloads assets that nothing references any longer; this call starts that unload
        // and returns.
        Resources.UnloadUnusedAssets();

        System.GC.Collect();
    }
    
    /// <summary>
    /// Creates the storage object for one race, loading its prefab on first use, and keeps its
    /// component in the matching instance field. A race other than the four listed does nothing.
    /// Calling again creates another copy and points the field at it.
    /// </summary>
    public static void InstantiateNormalCardsResourcesForRace(Card.Race race_)
    {
        switch (race_)
        {
            case Card.Race.Humans:
                if (meshesAndEffectsStorageHumansPrefab == null)
                {                    
                    meshesAndEffectsStorageHumansPrefab = GetPrefabFromAssetBundleMultiplatform("MeshesAndEffectsStorageHumans");
                }

                if (RWUtils.IsValid(meshesAndEffectsStorageHumansPrefab, "1"))
                    meshesAndEffectsStorageHumans_Instance = (Instantiate(meshesAndEffectsStorageHumansPrefab) as GameObject).GetComponentSafe<MeshesAndEffectsStorageHumans>();
                break;
            case Card.Race.Nature:
                if (meshesAndEffectsStorageNaturePrefab == null)
                {                    
                    meshesAndEffectsStorageNaturePrefab = GetPrefabFromAssetBundleMultiplatform("MeshesAndEffectsStorageNature");
                }

                if (RWUtils.IsValid(meshesAndEffectsStorageNaturePrefab, "2"))
                    meshesAndEffectsStorageNature_Instance = (Instantiate(meshesAndEffectsStorageNaturePrefab) as GameObject).GetComponentSafe<MeshesAndEffectsStorageNature>();
                break;
            case Card.Race.Monsters:
                if (meshesAndEffectsStorageMonstersPrefab == null)
                {
                    meshesAndEffectsStorageMonstersPrefab = GetPrefabFromAssetBundleMultiplatform("MeshesAndEffectsStorageMonsters");
                }

                if (RWUtils.IsValid(meshesAndEffectsStorageMonstersPrefab, "3"))
                    meshesAndEffectsStorageMonsters_Instance = (Instantiate(meshesAndEffectsStorageMonstersPrefab) as GameObject).GetComponent<MeshesAndEffectsStorageMonsters>();
                break;
            case Card.Race.Mercenaries:
                if (meshesAndEffectsStorageMercenariesPrefab == null)
                {
                    meshesAndEffectsStorageMercenariesPrefab = GetPrefabFromAssetBundleMultiplatform("MeshesAndEffectsStorageMercenaries");
                }

                if (RWUtils.IsValid(meshesAndEffectsStorageMercenariesPrefab, "4"))
                    meshesAndEffectsStorageMercenaries_Instance = (Instantiate(meshesAndEffectsStorageMercenariesPrefab) as GameObject).GetComponent<MeshesAndEffectsStorageMercenaries>();
                break;
        }
    }

    /// <summary>
    /// Creates the global storage object, loading its prefab on first use. Getters such as
    /// GetRibbonShadow rely on this to fill meshesAndEffectsStorageGlobal_Instance.
    /// </summary>
    public static void InstantiateMeshesAndEffectsStorageGlobal()
    {
        if (meshesAndEffectsStorageGlobalPrefab == null)
        {
            meshesAndEffectsStorageGlobalPrefab = GetPrefabFromAssetBundleMultiplatform("MeshesAndEffectsStorageGlobal");
        }

        if (RWUtils.IsValid(meshesAndEffectsStorageGlobalPrefab, "1"))
            meshesAndEffectsStorageGlobal_Instance = (Instantiate(meshesAndEffectsStorageGlobalPrefab) as GameObject).GetComponent<MeshesAndEffectsStorageGlobal>();
    }

    /// <summary>
    /// Passes straight through to InstantiateNormalCardsResourcesForRace.
    /// </summary>
    public static void InstantiateAllCardsResourcesForRace(Card.Race race_)
    {
        InstantiateNormalCardsResourcesForRace(race_);
    }

    /// <summary>
    /// Instantiates the StorageGame object, loading its prefab on first use. Returns without
    /// instantiating if the prefab fails the null check.
    /// </summary>
    public static void InstantiateGameAssetBundles()
    {
        if (storageGamePrefab == null)
        {
            storageGamePrefab = GetPrefabFromAssetBundleMultiplatform("StorageGame");
        }
        if (RWUtils.IsNull(storageGamePrefab, "1"))
        {
            return;
        }

        Instantiate(storageGamePrefab);
    }

    /// <summary>
    /// Instantiates the StorageGameMenu object, loading its prefab on first use. Returns without
    /// instantiating if the prefab fails the null check.
    /// </summary>
    public static void InstantiateGameMenuResources()
    {
        if (storageGameMenuPrefab == null)
        {
            storageGameMenuPrefab = GetPrefabFromAssetBundleMultiplatform("StorageGameMenu");
        }
        if (RWUtils.IsNull(storageGameMenuPrefab, "1"))
        {
            return;
        }

        Instantiate(storageGameMenuPrefab);
    }

	// MeshesAndEffectsStorageGlobal...
    public static Sprite GetRibbonShadow(Card.Rarity rarity_)
    {
        // Creates the global storage on demand, so these getters also work when no setup method
        // has run yet, or after DestroyAllStoragesInstances has cleared the instance.
        if (meshesAndEffectsStorageGlobal_Instance == null)
            InstantiateMeshesAndEffectsStorageGlobal();

        return meshesAndEffectsStorageGlobal_Instance.GetRibbonShadow(rarity_);
    }

    public static Sprite GetSpellRibbonShadow()
    {
        if (meshesAndEffectsStorageGlobal_Instance == null)
            InstantiateMeshesAndEffectsStorageGlobal();

        return meshesAndEffectsStorageGlobal_Instance.SpellRibbonShadow;
    }

    /// <summary>
    /// Maps a rarity to its effect from GlobalVFXStorageManager. A rarity without a case gives
    /// null.
    /// </summary>
    public static GameObject GetRarityEffect(Card.Rarity rarity_)
    {
        switch (rarity_)
        {
            case Card.Rarity.Mythical:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardRarityMythical);
            case Card.Rarity.Unique:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardRarityUnique);
            case Card.Rarity.Rare:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardRarityRare);
            case Card.Rarity.Basic:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardRarityBasic);
        }
        return null;
    }

	/// <summary>
	/// Only the Intelligence, Agility and Strength affiliations have an effect; any other
	/// affiliation gives null.
	/// </summary>
	public static GameObject GetAffiliationEffect(Card.Affiliation affiliation_)
    {
        switch (affiliation_)
        {
            case Card.Affiliation.Intelligence:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardAffiliationIntelligence);
            case Card.Affiliation.Agility:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardAffiliationAgility);
            case Card.Affiliation.Strength:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardAffiliationStrength);
        }
		return null;
    }

    /// <summary>
    /// Returns the cards atlas material held by the global storage, creating that storage first if
    /// needed.
    /// </summary>
    public static Material GetCardsAtlas()
    {
        if (meshesAndEffectsStorageGlobal_Instance == null)
            InstantiateMeshesAndEffectsStorageGlobal();

        return meshesAndEffectsStorageGlobal_Instance.CardsAtlas;
    }
    
    /// <summary>
    /// Per-race power value effect from GlobalVFXStorageManager; any other race gives null.
    /// </summary>
    public static GameObject GetPowerPointEffect(Card.Race race_)
    {
        switch (race_)
        {
            case Card.Race.Humans:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardPowerValueHuman);
            case Card.Race.Nature:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardPowerValueNature);
            case Card.Race.Monsters:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardPowerValueMonster);
            case Card.Race.Mercenaries:
                return GlobalVFXStorageManager.GetVFX(GlobalVFXStorageManager.EffectType.CardPowerValueMerceneries);
        }
        return null;
    }

    /// <summary>
    /// Returns the selected card frame mesh for a race from that race's storage, creating the
    /// storage when it is first needed. A race without a case gives null.
    /// </summary>
    public static Mesh GetChosenCardFrame(Card.Race race_)
    {
        switch (race_)
        {
            case Card.Race.Humans:
                if (meshesAndEffectsStorageHumans_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Humans);

                return meshesAndEffectsStorageHumans_Instance.ChosenCard_Frame_Humans;
            case Card.Race.Nature:
                if (meshesAndEffectsStorageNature_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Nature);

                return meshesAndEffectsStorageNature_Instance.ChosenCard_Frame_Nature;
            case Card.Race.Monsters:
                if (meshesAndEffectsStorageMonsters_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Monsters);

                return meshesAndEffectsStorageMonsters_Instance.ChosenCard_Frame_Monsters;
            case Card.Race.Mercenaries:
                if (meshesAndEffectsStorageMercenaries_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Mercenaries);

                return meshesAndEffectsStorageMercenaries_Instance.ChosenCard_Frame_Mercenaries;
        }
        return null;
    }

    /// <summary>
    /// Hover variant of GetChosenCardFrame, with the same on-demand creation of the race storage.
    /// </summary>
    public static Mesh GetChosenCardFrameHover(Card.Race race_)
    {
        switch (race_)
        {
            case Card.Race.Humans:
                if (meshesAndEffectsStorageHumans_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Humans);

                return meshesAndEffectsStorageHumans_Instance.ChosenCard_Frame_Humans_Hover;
            case Card.Race.Nature:
                if (meshesAndEffectsStorageNature_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Nature);

                return meshesAndEffectsStorageNature_Instance.ChosenCard_Frame_Nature_Hover;
            case Card.Race.Monsters:
                if (meshesAndEffectsStorageMonsters_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Monsters);

                return meshesAndEffectsStorageMonsters_Instance.ChosenCard_Frame_Monsters_Hover;
            case Card.Race.Mercenaries:
                if (meshesAndEffectsStorageMercenaries_Instance == null)
                    InstantiateNormalCardsResourcesForRace(Card.Race.Mercenaries);

                return meshesAndEffectsStorageMercenaries_Instance.ChosenCard_Frame_Mercenaries_Hover;
        }
        return null;
    }
    #endregion

    /// <summary>
    /// Set in Awake.
    /// </summary>
    public static StorageManager Instance;
    #endregion
}
