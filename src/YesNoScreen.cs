/*
 * A single confirmation panel. Setup writes the message and binds the caller's yes and no actions,
 * Show opens the panel, and either button runs its action and then hides the panel. Setup reads
 * the static instance without a check, so Awake must have run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class YesNoScreen : MenuPanel
{
    [SerializeField]
    private TMPro.TextMeshPro _message;

    [SerializeField]
    private Button3DBase yes;
    [SerializeField]
    private Button3DBase no;

    public static YesNoScreen instance;

    protected override void Awake()
    {
        base.Awake();

        instance = this;
    }

    /// <summary>
    /// Left empty so that a click on the back collider does not close the panel; only yes or no
    /// does.
    /// </summary>
    protected override void OnBackClickColliderClick()
    {
    }

    public static void Setup(string message, System.Action onYes, System.Action onNo)
    {
        // Message.
        instance._message.text = message;

        // Yes.
        instance.yes.OnClicked = onYes;
        // The plain assignment above drops whatever was bound before, including an earlier
        // caller's action. OnYes is added after it, so the caller's action runs first and then the
        // panel hides.
        instance.yes.OnClicked += instance.OnYes;

        // No.
        instance.no.OnClicked = onNo;
        instance.no.OnClicked += instance.OnNo;
    }

    void OnYes()
    {
        // Removes both hide handlers. The caller's actions stay bound until the next Setup
        // replaces them.
        instance.yes.OnClicked -= instance.OnYes;
        instance.no.OnClicked -= instance.OnNo;

        Hide();
    }

    void OnNo()
    {
        instance.yes.OnClicked -= instance.OnYes;
        instance.no.OnClicked -= instance.OnNo;

        Hide();
    }

    public static void Show()
    {
        if (instance == null)
        {
            RWDebug.LogWarning("YesNoScreen.Show: instance is null!");

            return; // !
        }

        // Any other visible animation panels are closed first, and this one opens in their close
        // callback.
        if (AnimationPanel.GetAreAnyVisibles() == true)
        {
            AnimationPanel.CloseAllVisibles(() =>
            {
                instance.ShowImplement(true);
            });
        }
        else
        {
            instance.ShowImplement(true);   
        }
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "1"))
        {
            return;
        }

        instance.ShowImplement(false);
    }

    protected override Vector3 GetShowPosition()
    {
        Constants.SceneName iCurrentSceneName;
        {
            string sCurrentSceneName;
            {
                Scene iCurrentScene;
                {
                    iCurrentScene = SceneManager.GetActiveScene();
                }
                sCurrentSceneName = iCurrentScene.name;
            }
            // A scene name that is not a SceneName value falls back to LogoIntro, which has no
            // case below.
            iCurrentSceneName = RWUtils.GetAsEnum(sCurrentSceneName, "47", Constants.SceneName.LogoIntro);
        }

        if (RWUtils.IsDesktop == true)
        {
            switch (iCurrentSceneName)
            {
                case Constants.SceneName.DeckBuilder:
                    return Constants.CHALLENGE_MENU_DECKBUILDER_POSITION;

                default:
                    break;
            }
        }
        else // Mobile
        {
            switch (iCurrentSceneName)
            {
                case Constants.SceneName.DeckBuilderMobile:
                    return Constants.CHALLENGE_MENU_DECKBUILDER_MOBILE_POSITION;

                default:
                    break;
            }
        }

        // Every other scene and platform combination shows the panel at the origin.
        return Vector3.zero;
    }
}
