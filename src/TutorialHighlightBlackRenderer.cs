using UnityEngine;

/// <summary>
/// Darkens the tutorial game board around the part a tutorial message explains. Static access goes
/// to the last instance that ran Awake; Show and Hide only log and return when there is none.
/// </summary>
public class TutorialHighlightBlackRenderer : OnBoardingHighlightBlackRendererBase
{
    public enum State
    {
        None,
        PowerPoints,
        CardsAffiliations,
        CardAndLaneAffiliation,
        RoundWins,
    }

    [SerializeField]
    private GameObject _powerPoints = null;
    [SerializeField]
    private GameObject _cardsAffiliations = null;
    [SerializeField]
    private GameObject _cardAndLaneAffiliation = null;
    [SerializeField]
    private GameObject _roundWins = null;

    static TutorialHighlightBlackRenderer instance;

    void Awake()
    {
        instance = this;

        // Each state is registered only when its object is assigned.
        Register(State.PowerPoints, _powerPoints);
        Register(State.CardsAffiliations, _cardsAffiliations);
        Register(State.CardAndLaneAffiliation, _cardAndLaneAffiliation);
        Register(State.RoundWins, _roundWins);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    private void Register(State state_, GameObject gameObject_)
    {
        if (gameObject_ != null)
        {
            _dictionary[(int)state_] = gameObject_;
        }
    }

    public static void Show(State type_)
    {
        if (RWUtils.IsNull(instance, "TutorialHighlightBlackRenderer.Show"))
        {
            return;
        }

        instance.ShowProtected((int)type_);
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "TutorialHighlightBlackRenderer.Hide"))
        {
            return;
        }

        instance.HideProtected();
    }
}
