/// <summary>
/// The hand that shows the player what to do in the tutorial game: which card to drag or press,
/// the pass button, the Spiderlings to target. The scene's hand registers in Awake; if there is
/// none, the first Show creates one. Hide never creates it.
/// </summary>
public class TutorialHand : OnBoardingHandBase
{
    public enum Target
    {
        None,
        CardToDrag,
        CardToDrag2,
        CardToDrag3,
        CardToDrag4,
        CardToPress,
        CardToPress2,
        CardToPress3,
        PassButton,
        TargetSpiderlings,
    }

    static TutorialHand instance = null;

    public static bool IsVisible { get { return instance && instance._isVisible; } }

    /// <summary>
    /// The target of the last Show; None while hidden.
    /// </summary>
    public static Target LastTargetType { get { return instance ? (Target)instance._lastTargetType : Target.None; } }

    protected override void Awake()
    {
        base.Awake();

        if (instance == null)
        {
            instance = this;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    protected override void InitiateAnimations()
    {
        _animations[(int)Target.CardToDrag] = "Tutorial_CardToDrag_DragHand";
        _animations[(int)Target.CardToDrag2] = "Tutorial_CardToDrag2_DragHand";
        _animations[(int)Target.CardToDrag3] = "Tutorial_CardToDrag3_DragHand";
        _animations[(int)Target.CardToDrag4] = "Tutorial_CardToDrag4_DragHand";
        _animations[(int)Target.CardToPress] = "Tutorial_CardToPress_PressHand";
        _animations[(int)Target.CardToPress2] = "Tutorial_CardToPress2_PressHand";
        _animations[(int)Target.CardToPress3] = "Tutorial_CardToPress3_PressHand";
        _animations[(int)Target.PassButton] = "Tutorial_PassButton_PressHand";
        _animations[(int)Target.TargetSpiderlings] = "Tutorial_TargetSpiderlings_PressHand";
    }

    public static void Show(Target target_)
    {
        if (instance == null)
            instance = StorageManager.CreateGenericMultiPlatform<TutorialHand>(false, false);

        if (instance.IsNull("TutorialHand.Show"))
            return;

        instance.ShowProtected((int)target_);
    }

    public static void Hide()
    {
        if (instance.IsNull("TutorialHand.Hide"))
            return;

        instance.HideProtected();
    }
}
