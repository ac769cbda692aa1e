/*
 * Runs salvage-all as a two-phase button. The first click plays a sound, disables the button,
 * subscribes to the user-data refresh and sends the network salvage. Success plays the per-rarity
 * effects and requests user data; when that data arrives, salvage amounts are recalculated,
 * _bFinished is set, and after a delay the label becomes Close and the button re-enables. The next
 * click returns to the current available-cards page, closes the salvage screen and resets the
 * label and flag. Failure unsubscribes, re-enables the button and shows "Error".
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DeckBuilder;
using GameSparks.Core;

public class SalvageAllButton : Button3DBase, IRWAutoTester
{
    /// <summary>
    /// List of rarities that would show VFX on card on press
    /// </summary>
    public static List<Card.Rarity> RaritiesToShowVFXOn
    {
        get
        {
            return instance.Get("1", x => x._raritiesToShowVFXOn);
        }
    }

    /// <summary>
    /// Filled by other code through RaritiesToShowVFXOn and read on each successful salvage.
    /// </summary>
    private List<Card.Rarity> _raritiesToShowVFXOn = new List<Card.Rarity>();
    [SerializeField] private TextMeshPro _textMesh_label;
    [SerializeField] private GameObject _glow;
    [SerializeField] private AudioClip _salvageSound;
    /// <summary>
    /// False means the next click starts a salvage; true means the next click closes the results.
    /// </summary>
    private bool _bFinished;

    #region Unity's methods
    protected override void Awake()
    {
        base.Awake();
        instance = this;
        SetDefaultLabelText();
    }
    #endregion

    #region manager functions

    private static SalvageAllButton instance;

    public static IRWAutoTester Tester { get { return instance; } }

    public static void ShowGlow(bool bShow_)
    {
        instance.Get("1", x => x._glow).SetActiveWithLog(bShow_, "2");
    }
    #endregion

    #region Button3DBase's methods

    private void OnClick()
    {
        // Disabled covers both the loading time and the delay before the Close label appears.
        if (CurrentState == State.Disabled) { return; }
        if (_bFinished)
        {
            DeckBuilder.AvailableCardsSection.GotoPage(DeckBuilder.AvailableCardsSection.Instance.CurrentPageIndex);
            SalvageAllScreen.SetText("");
            DeckBuilder.DoneCraftingModeButton.SetMode(DeckBuilder.DoneCraftingModeButton.Mode.Done);
            SalvageAllScreen.Show(false);
            DeckBuilder.AvailableCardsSection.RefreshMBCards();
            SetDefaultLabelText();

            _bFinished = false;
        }
        else
        {
            SoundsManager.Play(_salvageSound, 1f, string.Empty, false);
            SetState(State.Disabled);
            // Subscribed before the request so the refresh triggered by success is caught. The
            // failure handler and the data handler both remove it, so it runs once per salvage.
            ZalteNiaSparksManager.instance.RefreshedUserDataAction += OnGetDataFinished;
            DeckBuilder.DeckBuilderManager.NetworkActions.SalvageAll(OnSalvageAllSucceeded, OnSalvageAllFailed);
            SalvageAllScreen.EnableClickBlocker(true);
            SetLoadingLabelText();
            ShowGlow(false);
        }
    }
    #endregion

    #region public methods
    public static void RefreshTextsToFitCurrentLanguage()
    {
        if (instance.IsNull()) { return; }
        instance.RefreshTextsToFitCurrentLanguageInternal();
    }
    #endregion

    #region private methods
    void RefreshTextsToFitCurrentLanguageInternal()
    {
        // Disabled means a salvage is in progress, so the loading text is localized instead of the
        // button label.
        switch (CurrentState)
        {
            case State.Normal:
            case State.Hover:
            case State.Pressed:
                SetDefaultLabelText();
                break;
            case State.Disabled:
                SetLoadingLabelText();
                break;
            default:
                break;
        }
    }

    void SetDefaultLabelText()
    {
        string salvageAllButtonText_ = RWUIMultilanguageManager.GetString("Scenes", "DeckBuilder", "Crafting", "SalvageAllButton");
        // Falls back to the given text when the localized string is null or empty.
        salvageAllButtonText_ = salvageAllButtonText_.GetOtherStringIfNullOrEmptyForMultilanguage("Salvage All", "52");
        SetLabelText(salvageAllButtonText_);
    }

    void SetLoadingLabelText()
    {
        string loadingText_ = RWUIMultilanguageManager.GetString("Global", "ProgressBar", "Loading");
        loadingText_ = loadingText_.GetOtherStringIfNullOrEmptyForMultilanguage("Loading", "43");
        // The loading text goes to the salvage screen with "..." appended, not to this button's
        // label.
        SalvageAllScreen.SetText(loadingText_ + "...");
    }

    //callback for the call to salvage all
    void OnSalvageAllSucceeded()
    {
        OnActivateEffects();
        // The effects start first; the requested user data then arrives in OnGetDataFinished.
        UserProfile.GetUserData();
    }

    void OnSalvageAllFailed()
    {
        ZalteNiaSparksManager.instance.RefreshedUserDataAction -= OnGetDataFinished;
        SalvageAllScreen.EnableClickBlocker(false);
        SetState(State.Normal);
        SalvageAllScreen.SetText("Error");
    }

    void OnActivateEffects()
    {
        foreach (var rarity in _raritiesToShowVFXOn)
        {
            int index = 0;
            // Mythical plays effect 4, Unique 3, Rare 2 and Basic 1. None or any other rarity
            // leaves 0, which logs an error and is skipped.
            switch (rarity)
            {
                case Card.Rarity.None:
                    break;
                case Card.Rarity.Mythical:
                    index = 4;
                    break;
                case Card.Rarity.Unique:
                    index = 3;
                    break;
                case Card.Rarity.Rare:
                    index = 2;
                    break;
                case Card.Rarity.Basic:
                    index = 1;
                    break;
                default:
                    break;
            }

            if (index == 0)
            {
                RWDebug.LogError("No effect found!");
                continue;
            }

            SalvageAllVFXScript.ActivateCardVFX(index);
        }
    }
    void OnGetDataFinished(GSData data_)
    {
        DeckBuilder.DeckBuilderManager.CalculateSalvageAllAmount();
        UserRunesAmountDisplay.RefreshWithAnimation();
        ZalteNiaSparksManager.instance.RefreshedUserDataAction -= OnGetDataFinished;
        // Delay in seconds before the Close label appears.
        float waitTime_ = 4f;
        SalvageAllScreen.SetAmountsTextsForAfterSalvage();
        SalvageAllScreen.SetText(string.Empty);
        // The flag is set at once, but the button stays Disabled until the timer fires, so the
        // closing click cannot come earlier.
        _bFinished = true;
        this.SetTimer(() =>
        {
            string closeText = RWUIMultilanguageManager.GetString("Scenes", "Game", "Close");
            closeText = closeText.GetOtherStringIfNullOrEmptyForMultilanguage("Close", "89");
            SetLabelText(closeText);
            SetState(State.Normal);
            SalvageAllScreen.EnableClickBlocker(false);
        }, waitTime_);
    }

    private void SetLabelText(string text_)
    {
        _textMesh_label.RWSetTextMultilanguage(text_, "87");
    }

    #endregion

}
