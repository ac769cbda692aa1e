using System;
using UnityEngine;

/// <summary>
/// The big onboarding message of the first singleplayer game, explaining the redraw carousel
/// before the game and again at round 2. The carousel timer starts only when the player clicks
/// continue. The static Show/Hide forward to the instance registered in Awake (the scene's
/// "OnBoardingSPGame" object); without one Show runs the callback at once so the game goes on.
/// </summary>
public class OnBoardingSPGameMessage : OnBoardingMessageBiggerBase
{
    public enum Type
    {
        None,
        Carousel,
        CarouselRound2,
    }

    private static OnBoardingSPGameMessage instance;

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

    /// <summary>
    /// onClick_ runs when the player clicks continue.
    /// </summary>
    public static void Show(Type type_, Action onClick_ = null)
    {
        if (RWUtils.IsNull(instance, "OnBoardingSPGameMessage.Show"))
        {
            RWUtils.Run(onClick_);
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
        if (RWUtils.IsNull(instance, "OnBoardingSPGameMessage.Hide"))
        {
            return;
        }

        instance.HideMessage();
    }

    public override void HideMessage()
    {
        base.HideMessage();

        ShowAnimate(false);

        // Closing the first carousel message is the onboarding step of having seen it.
        if ((Type)_lastTypeUsed == Type.Carousel)
        {
            UserProfile.UpdateUserOnBoardingStatusIfBelow(Constants.UserOnBoardingStatus.Singleplayer_SeenCarouselMessage);
        }
    }

    /// <summary>
    /// Same layout on both platforms: above the carousel, continue button below the text.
    /// </summary>
    protected override void SetParamsMobile(int intType_)
    {
        SetParamsImplementProtected(intType_, GetParams((Type)intType_));
    }

    protected override void SetParamsPC(int intType_)
    {
        SetParamsImplementProtected(intType_, GetParams((Type)intType_));
    }

    private ParamsBigger GetParams(Type type_)
    {
        ParamsBigger output_ = new ParamsBigger();

        output_.sprite = _sprite1;

        switch (type_)
        {
            case Type.Carousel:
            case Type.CarouselRound2:
                output_.position = new Vector3(0, 1, 30);
                output_.spriteWidthHeight = new Vector2(0.9f, 0.9f);
                output_.continueButtonPosition = new Vector3(0, -250, 0);
                output_.sprite = _sprite2;
                output_.descriptionPosition = new Vector3(0, 5, 0);
                output_.bMessageGlowOn = true;
                output_.continueButtonText = Get_GotIt_ButtonText();
                break;
        }

        return output_;
    }

    /// <summary>
    /// From the multilanguage texts ("Game", "OnBoardingSPGameMessage", type), English when the
    /// current language has none.
    /// </summary>
    protected override string GetDescriptionText(int intType_)
    {
        Type type_ = (Type)intType_;
        string english_ = string.Empty;

        switch (type_)
        {
            case Type.Carousel:
                english_ = "Before the battle begins you may replace cards from your hand.\n<color=yellow>Click the cards you want to replace</color>, then confirm.";
                break;
            case Type.CarouselRound2:
                english_ = "A new round begins!\nYou may replace <color=yellow>one more card</color> before it starts.";
                break;
            default:
                return string.Empty;
        }

        string text_ = RWUIMultilanguageManager.GetString("Game", "OnBoardingSPGameMessage", type_.ToString());
        return RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, english_, "OnBoardingSPGameMessage " + type_);
    }
}
