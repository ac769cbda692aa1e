/*
 * Shows the salvage-all summary through one static instance: the card count and runes for each
 * rarity, plus a total. Showing moves the panel to _showPosition, deactivates the deck builder
 * cards and fills the labels from the manager's SalvageAllRarities. Hiding moves it out of view
 * and reactivates the cards. After a salvage, SetAmountsTextsForAfterSalvage sums the four rune
 * labels into the total, zeroes the per-rarity labels and animates the total.
 */
using TMPro;
using UnityEngine;

public class SalvageAllScreen : MonoBehaviour
{
    [SerializeField]
    TextMeshPro totalRunes;
    [SerializeField]
    TextMeshPro mythicalCardsAmount;
    [SerializeField]
    TextMeshPro uniqueCardsAmount;
    [SerializeField]
    TextMeshPro rareCardsAmount;
    [SerializeField]
    TextMeshPro basicCardsAmount;
    [SerializeField]
    TextMeshPro mythicalRunes;
    [SerializeField]
    TextMeshPro uniqueRunes;
    [SerializeField]
    TextMeshPro rareRunes;
    [SerializeField]
    TextMeshPro basicRunes;

    [SerializeField]
    private Vector3 _showPosition;
    [SerializeField]
    private GameObject _content;

    [SerializeField]
    private GameObject _clickBlocker;

    public TextMeshPro loadingMesh;

    private bool _bIsVisible;
    private static SalvageAllScreen instance;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The content starts hidden until Show(true) is called.
        RWUtils.SetActiveWithLog(_content, false, "35");
    }

    /// <summary>
    /// Unlike the other static entry points, this one logs a missing instance as an error.
    /// </summary>
    public static void EnableClickBlocker(bool bEnable_)
    {
        if (instance == null)
        {
            RWDebug.LogError("SalvageAllScreen.EnableClickBlocker: instance is null!");
            return;
        }
        RWUtils.SetActiveWithLog(instance._clickBlocker, bEnable_, "41");
    }

    public static bool GetIsVisible()
    {
        if (RWUtils.IsNull(instance, "46 instance"))
            return false;
        return instance._bIsVisible;
    }

    public static void SetText(string text_)
    {
        if (RWUtils.IsNull(instance, "52 instance"))
            return;

        RWUtils.RWSetTextMultilanguage(instance.loadingMesh, text_, "53"); ;
    }

    /// <summary>
    /// Flips visibility based on _bIsVisible. With no instance, GetIsVisible returns false, so this
    /// calls Show(true), which then does nothing.
    /// </summary>
    public static void ToggleShow()
    {
        Show(!GetIsVisible());
    }

    public static void Show(bool bShow_)
    {
        if (RWUtils.IsNull(instance, "63 instance"))
            return;

        instance.ShowInternal(bShow_);
    }

    /// <summary>
    /// Showing sets localPosition and hiding sets world position. Initiate runs before the content
    /// is activated, and _bIsVisible is updated last.
    /// </summary>
    public void ShowInternal(bool bShow_)
    {
        if (bShow_)
            transform.localPosition = _showPosition;
        else
            transform.position = Constants.OUT_OF_VIEW;

        SetMBCardsActive(!bShow_);

        if (bShow_)
            Initiate();

        RWUtils.SetActiveWithLog(_content, bShow_, "85");
        _bIsVisible = bShow_;

    }

    private static void SetMBCardsActive(bool bActive_)
    {
        DeckBuilder.DeckBuilderManager.MBCards.ForEach((dCard_) => dCard_.SetCardActive(bActive_));
    }

    public static void SetAmountsTextsForAfterSalvage()
    {
        if (RWUtils.IsNull(instance, "96 instance"))
            return;

        instance.SetAmountsTextsForAfterSalvageInternal();
    }

    /// <summary>
    /// The rune labels must be read before they are zeroed below, because the total is computed
    /// from their text. Example: 300, 100, 40 and 10 give a total of 450.
    /// </summary>
    private void SetAmountsTextsForAfterSalvageInternal()
    {
        int iTotalRunes = RWJsonUtil.ToInt(RWUtils.GetText(mythicalRunes, "102"), -1)
           + RWJsonUtil.ToInt(RWUtils.GetText(uniqueRunes, "103"), -1)
           + RWJsonUtil.ToInt(RWUtils.GetText(rareRunes, "104"), -1)
           + RWJsonUtil.ToInt(RWUtils.GetText(basicRunes, "105"), -1);

        RWUtils.RWSetText(mythicalCardsAmount, "0", "107");
        RWUtils.RWSetText(mythicalRunes, "0", "108");

        RWUtils.RWSetText(uniqueCardsAmount, "0", "109");
        RWUtils.RWSetText(uniqueRunes, "0", "110");

        RWUtils.RWSetText(rareCardsAmount, "0", "111");
        RWUtils.RWSetText(rareRunes, "0", "112");

        RWUtils.RWSetText(basicCardsAmount, "0", "113");
        RWUtils.RWSetText(basicRunes, "0", "114");

        RWUtils.AnimateCountTo(totalRunes, iTotalRunes);
    }

    /// <summary>
    /// Clears the loading text and turns on the salvage-all button glow, then writes each rarity's
    /// card count and runes to its two labels. The total is set to 0 here and is filled only after
    /// the salvage.
    /// </summary>
    public void Initiate()
    {
        SetText(string.Empty);
        SalvageAllButton.ShowGlow(true);
        RWUtils.Do(DeckBuilder.DeckBuilderManager.SalvageAllRarities, "1", (dic_) =>
            {
                dic_.Get(Card.Rarity.Mythical, "124").Do((lRarity_) =>
                {
                    RWUtils.RWSetText(mythicalCardsAmount, lRarity_.CardNumber, "126");
                    RWUtils.RWSetText(mythicalRunes, lRarity_.RunesSalvaged, "127");
                });

                dic_.Get(Card.Rarity.Unique, "130").Do((lRarity_) =>
                {
                    RWUtils.RWSetText(uniqueCardsAmount, lRarity_.CardNumber, "132");
                    RWUtils.RWSetText(uniqueRunes, lRarity_.RunesSalvaged, "133");
                });

                dic_.Get(Card.Rarity.Rare, "136").Do((lRarity_) =>
                {
                    RWUtils.RWSetText(rareCardsAmount, lRarity_.CardNumber, "138");
                    RWUtils.RWSetText(rareRunes, lRarity_.RunesSalvaged, "139");
                });

                dic_.Get(Card.Rarity.Basic, "142").Do((lRarity_) =>
                {
                    RWUtils.RWSetText(basicCardsAmount, lRarity_.CardNumber, "144");
                    RWUtils.RWSetText(basicRunes, lRarity_.RunesSalvaged, "145");
                });
            });

        RWUtils.RWSetText(totalRunes, "0", "153");
    }
}
