/// <summary>
/// Button beside the progress bar's OK button, shown when the account's e-mail is not validated
/// yet: a click sends the validation e-mail again. It hides with the progress bar.
/// </summary>
public class ResendEMailValidation : Button3DBase
{
    private static ResendEMailValidation instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show()
    {
        if (RWUtils.IsNull(instance, "ResendEMailValidation instance"))
        {
            return;
        }
        instance.gameObject.SetActive(true);
        ProgressBar.AddOnHideFinishOnlyForNextHide(Hide);
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }
        instance.gameObject.SetActive(false);
    }

    private void OnClick()
    {
        if (CurrentState == State.Disabled)
        {
            return;
        }
        Hide();
        UserProfile.SendValidationMail(EmailInputField.Value);
    }
}
