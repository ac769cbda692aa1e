/// <summary>
/// The continue button of an onboarding message: a click hides the message and runs its
/// callback.
/// </summary>
public class OnBoardingMessageContinueButton : Button3DBase, IRWAutoTester
{
    private static OnBoardingMessageContinueButton instance;

    public static IRWAutoTester Tester { get { return instance; } }

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        OnBoardingMessageBase message_ = GetComponentInParent<OnBoardingMessageBase>();
        if (message_ == null)
        {
            message_ = OnBoardingMessageBase.Current;
        }
        if (RWUtils.IsNull(message_, "OnBoardingMessageContinueButton message"))
        {
            return;
        }
        message_.OnContinueButtonClick();
    }
}
