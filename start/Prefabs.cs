// The program's start: the prefabs that the code instantiates from asset bundles (the login screens that
// StorageManager creates, and the storages that hold the card and deck prefabs of the menus and of a match),
// made as prefab assets (Engine.NewPrefab) with their components and children, no art, and put into the bundle
// that the code loads them from (AssetBundle.Register). A bundle is named after its RWAssetBundle.Type (the file name
// of its address in the server's bundle lists); each prefab is given under its PC and Mobile names.
using System;
using UnityEngine;
using static SceneParts;

public static class Prefabs
{
    /// <summary>Makes and registers the prefabs.</summary>
    public static void Register()
    {
        Put("LoginObjects", "CreateAccountMenu", CreateAccountMenu);
        Put("LoginObjects", "ChooseLanguageMenu", ChooseLanguageMenu);
        Put("LoginObjects", "ResetPasswordScreen", ResetPasswordScreen);
        GameObject gameCard = Asset("GameCard", x => Card(x, "ZalteNia.GameCard", "ZalteNia.GameCardDragDrop"));
        Put("Global_Gameplay_Objects", "StorageGame", x => Link(Add(x, "StorageGame"), "prefab_gameCard", gameCard));
        GameObject gameDeck = Asset("GameDeck", x => Deck(x, "GameDeck"));
        Put("Global_Gameplay_Objects", "StorageGameMenu", x => Link(Add(x, "StorageGameMenu"), "prefab_multiPlayer_deck", gameDeck));
        GameObject deckBuilderCard = Asset("DeckBuilderCard", x => Card(x, "DeckBuilder.DeckBuilderCard"));
        GameObject cardInDeck = Asset("CardInDeck", x => Card(x, "DeckBuilder.CardInDeck"));
        GameObject cardToTransmute = Asset("CardToTransmute", x => Card(x, "DeckBuilder.CardToTransmute"));
        GameObject deckBuilderDeck = Asset("DeckBuilderDeck", x => Deck(x, "DeckBuilder.DeckBuilderDeck"));
        GameObject earnedCard = Asset("EarnedCard", x => Card(x, "EarnedCard"));
        Put("Global_Gameplay_Objects", "StorageDeckBuilder", x =>
        {
            Component storage = Add(x, "StorageDeckBuilder");
            Link(storage, "prefab_deckBuilderCard", deckBuilderCard);
            Link(storage, "prefab_deckBuilder_cardInDeck", cardInDeck);
            Link(storage, "prefab_deckBuilder_cardToTransmute", cardToTransmute);
            Link(storage, "prefab_deckBuilder_deck", deckBuilderDeck);
            Link(storage, "prefab_earnedCard", earnedCard);
        });
    }

    /// <summary>Builds a prefab and registers it in the bundle.</summary>
    private static void Put(string bundle, string name, Action<GameObject> build)
    {
        GameObject prefab = Asset(name, build);
        AssetBundle.Register(bundle, name + "_PC", prefab);
        AssetBundle.Register(bundle, name + "_Mobile", prefab);
    }

    /// <summary>Builds a prefab: every object made by build is part of the asset.</summary>
    private static GameObject Asset(string name, Action<GameObject> build)
    {
        bool bWas = Engine.BuildingPrefabs;
        Engine.BuildingPrefabs = true;
        try
        {
            GameObject prefab = Engine.NewPrefab(name);
            build(prefab);
            return prefab;
        }
        finally
        {
            Engine.BuildingPrefabs = bWas;
        }
    }

    #region Cards and decks
    /// <summary>A card (game, deck builder or reward card): the named card scripts, and the parts that Card
    /// links: its content with the name, description and power texts, the avatar, the card mesh and shadows,
    /// the back, the glow and the effects container.</summary>
    private static void Card(GameObject root, params string[] typeNames)
    {
        foreach (string name in new[] { "UIPanel", "AudioSource", "SoundElement", "BoxCollider" })
        {
            Add(root, name);
        }
        Component card = Add(root, typeNames[0]);
        for (int i = 1; i < typeNames.Length; i++)
        {
            Add(root, typeNames[i]);
        }
        GameObject content = New("Content", root);
        Link(card, "_content", content);
        Link(card, "_normalMode", content);
        Link(card, "textMesh_name", Text("TextMesh Name", content));
        Link(card, "textMesh_description", Text("TextMesh Description", content));
        Link(card, "textMesh_power_points", Text("TextMesh PowerPoints", content));
        Link(card, "_spriteRenderer_avatar", New("Avatar", content, "SpriteRenderer"));
        Link(card, "_cardMesh", New("CardMesh", content, "MeshFilter", "MeshRenderer"));
        Link(card, "_ribbonShadow", New("RibbonShadow", content, "SpriteRenderer"));
        Link(card, "_power_points_shadow", New("PowerPointsShadow", content, "SpriteRenderer"));
        Link(card, "_affiliation_slot_shadow", New("AffiliationSlotShadow", content, "SpriteRenderer"));
        Link(card, "_gameObject_back", Hidden(New("Back", root, "MeshRenderer")));
        Link(card, "_glow", Hidden(New("Glow", root, "MeshRenderer")));
        Link(card, "_effectsContainer", New("EffectsContainer", root).transform);
    }

    /// <summary>A deck tile (deck builder or pre-match menu): its name, race and avatar, and the containers of
    /// its hover and selection effects.</summary>
    private static void Deck(GameObject root, string typeName)
    {
        Add(root, "BoxCollider");
        Component deck = Add(root, typeName);
        Link(deck, "textMesh_name", Text("Name", root));
        Link(deck, "textMesh_race", Text("Race", root));
        Link(deck, "spriteRenderer_avatar", New("Avatar", root, "SpriteRenderer"));
        Link(deck, "hoverEffectContainer", New("HoverEffectContainer", root));
        Link(deck, "selectedEffectContainer", New("SelectedEffectContainer", root));
    }
    #endregion

    #region Login screens
    /// <summary>The create-account form: its fields, the terms box and the "CreateButton".</summary>
    private static void CreateAccountMenu(GameObject root)
    {
        Add(root, "CreateAccountMenu");
        foreach (string type in new[] { "UserName", "Email", "Password", "RepeatPassword" })
        {
            GameObject field = Field(type, root, "CreateAccountInputField");
            Link(Get(field, "CreateAccountInputField"), "_type", type);
            New("Message", field, "UILabel");
        }
        GameObject terms = Button("TermsOfUseCheckBox", root, "TermsOfUseCheckBox");
        New("Label", terms, "UILabel").GetComponent<UILabel>().text = "I agree to the terms of use";
        New("Check", terms).SetActive(false);
        New("Label", Button("CreateButton", root, "Button3DVisualOnly"), "UILabel").GetComponent<UILabel>().text = "Create account";
    }

    /// <summary>The language chooser: a button per language, named after it.</summary>
    private static void ChooseLanguageMenu(GameObject root)
    {
        Add(root, "ChooseLanguageMenu");
        Type language = FindType("UserProfile+LanguageType");
        foreach (string name in language == null ? new string[0] : Enum.GetNames(language))
        {
            New("Label", New(name, root, "BoxCollider"), "UILabel").GetComponent<UILabel>().text = name;
        }
    }

    /// <summary>The reset-password screen: the e-mail field and its submit button.</summary>
    private static void ResetPasswordScreen(GameObject root)
    {
        Add(root, "ResetPasswordScreen");
        Field("ResetPasswordInputField", root, "ResetPasswordInputField");
        Button("ResetPasswordSubmitButton", root, "ResetPasswordSubmitButton");
    }
    #endregion
}
