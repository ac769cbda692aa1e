using System;
using System.Collections.Generic;
using GameSparks.Core;
using UnityEngine;

/// <summary>
/// The pop-up of a timed offer (a pack sold for a limited time): its name, the time left, and the
/// button to the shop's packs. Each offer shows by itself once; the seen offers are kept in the
/// local prefs. Closing it runs the callback given to Show.
/// </summary>
public class SpecialOfferMenuPanel : MenuPanelSingleton<SpecialOfferMenuPanel>
{
    #region static

    public static VirtualGood.Type CurrentOffer { get; private set; }

    public static void Show(VirtualGood.Type type_, Action onHide_ = null)
    {
        CurrentOffer = type_;
        MarkAsSeen(type_);
        ShowProtectedStatic(RWAssetBundle.Type.Invalid, x =>
        {
            if (x == null)
            {
                RWUtils.Run(onHide_);
                return;
            }
            x.Fill(type_);
            x.AddToNextOnHideFinish(onHide_);
        });
    }

    /// <summary>
    /// Adds the offer to the seen list, kept as {"list": [...]} like the other lists of the prefs.
    /// </summary>
    public static void MarkAsSeen(VirtualGood.Type type_)
    {
        List<string> seen_ = RWPlayerPrefs.GetStringList(RWPlayerPrefs.Type.SeenSpecialOfferMenus);
        if (seen_.Contains(type_.ToString()))
        {
            return;
        }
        seen_.Add(type_.ToString());
        RWPlayerPrefs.SetString(RWPlayerPrefs.Type.SeenSpecialOfferMenus, new GSRequestData().AddStringList("list", seen_).JSON);
    }

    #endregion

    private UILabel _title;
    private UILabel _timeLeft;

    protected override void Awake()
    {
        base.Awake();
        foreach (UILabel label_ in GetComponentsInChildren<UILabel>(true))
        {
            if (label_.gameObject.name == "Title") _title = label_;
            if (label_.gameObject.name == "TimeLeft") _timeLeft = label_;
        }
        Transform shop_ = RWUtils.Editor_GetChildThatContainsStringInName(transform, "ShopButton");
        if (shop_ != null)
        {
            UIEventListener.Get(shop_.gameObject).onClick += x => OpenShop();
        }
    }

    private void Fill(VirtualGood.Type type_)
    {
        if (_title != null)
        {
            VirtualGood virtualGood_;
            VirtualGood.All.TryGetValue(type_, out virtualGood_);
            _title.text = virtualGood_ != null && !string.IsNullOrEmpty(virtualGood_.Headline) ? virtualGood_.Headline : type_.ToString();
        }
        RefreshTimeLeft();
    }

    private void Update()
    {
        if (BIsShown)
        {
            RefreshTimeLeft();
        }
    }

    private void RefreshTimeLeft()
    {
        if (_timeLeft == null)
        {
            return;
        }
        double seconds_ = Math.Max(0, RWTimedOffer.GetTimeLeft(CurrentOffer));
        TimeSpan left_ = TimeSpan.FromSeconds(seconds_);
        _timeLeft.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left_.TotalHours, left_.Minutes, left_.Seconds);
    }

    /// <summary>
    /// The shop opens on its packs.
    /// </summary>
    private void OpenShop()
    {
        Shop.ShopBuyButtonsTweener.ForceModeOnNextSceneLoad = Shop.ShopBuyButtonsTweener.Mode.Packs;
        ShowAnimate(false, () => RWUtils.LoadSceneWithFade(Constants.GetShopSceneName()));
    }

    protected override Vector3 GetShowPosition()
    {
        return Vector3.zero;
    }
}
