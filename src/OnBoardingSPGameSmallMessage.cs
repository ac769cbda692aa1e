using System;
using UnityEngine;

/// <summary>
/// The small onboarding hint of the first singleplayer game (for example, at the end of the game,
/// that matches earn experience). The static Show/Hide forward to the instance registered in Awake
/// and do nothing without it.
/// </summary>
public class OnBoardingSPGameSmallMessage : OnBoardingMessageBase
{
    public enum Type
    {
        None,
        XP,
    }

    private static OnBoardingSPGameSmallMessage instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show(Type type_, Action onClick_ = null)
    {
        if (RWUtils.IsNull(instance, "OnBoardingSPGameSmallMessage.Show"))
        {
            return;
        }

        instance.ShowMessage((int)type_, onClick_);
    }

    protected override void ShowMessage(int type_, Action onClick_)
    {
        base.ShowMessage(type_, onClick_);

        ShowAnimate(true);
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "OnBoardingSPGameSmallMessage.Hide"))
        {
            return;
        }

        instance.HideMessage();
    }

    public override void HideMessage()
    {
        base.HideMessage();

        ShowAnimate(false);
    }

    /// <summary>
    /// Same layout on both platforms: near the top of the screen, over the results.
    /// </summary>
    protected override void SetParamsMobile(int intType_)
    {
        SetParamsImplementProtected(intType_, GetParams((Type)intType_));
    }

    protected override void SetParamsPC(int intType_)
    {
        SetParamsImplementProtected(intType_, GetParams((Type)intType_));
    }

    private Params GetParams(Type type_)
    {
        Params output_ = new Params();

        output_.sprite = _sprite1;

        switch (type_)
        {
            case Type.XP:
                output_.position = new Vector3(0, 2.5f, 30f);
                output_.sprite = _sprite2;
                output_.descriptionPosition = new Vector3(10, 10, 0);
                output_.bMessageGlowOn = true;
                break;
        }

        return output_;
    }

    /// <summary>
    /// From the multilanguage texts ("Game", "OnBoardingSPGameSmallMessage", type), English when
    /// the current language has none.
    /// </summary>
    protected override string GetDescriptionText(int intType_)
    {
        Type type_ = (Type)intType_;
        string english_ = string.Empty;

        switch (type_)
        {
            case Type.XP:
                english_ = "Every match earns you experience.\nLevel up to get rewards!";
                break;
            default:
                return string.Empty;
        }

        string text_ = RWUIMultilanguageManager.GetString("Game", "OnBoardingSPGameSmallMessage", type_.ToString());
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, english_, "OnBoardingSPGameSmallMessage " + type_);
    }
}
