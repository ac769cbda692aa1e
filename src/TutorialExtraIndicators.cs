using UnityEngine;

/// <summary>
/// Extra pointers of the tutorial game (arrows and labels over parts of the board, such as the
/// affiliation icons) shown next to a tutorial message. One type is shown at a time. Static access
/// goes to the last instance that ran Awake; Show and Hide only log and return when there is none.
/// </summary>
public class TutorialExtraIndicators : MonoBehaviour
{
    public enum Type
    {
        None,
        Affiliations,
    }

    [SerializeField]
    private GameObject _affiliations = null;

    private static TutorialExtraIndicators instance;

    private GameObject _shown;

    void Awake()
    {
        instance = this;

        // Hidden until shown.
        RWUtils.SetActiveSafe(_affiliations, false);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show(Type type_)
    {
        if (RWUtils.IsNull(instance, "TutorialExtraIndicators.Show"))
        {
            return;
        }

        instance.ShowInternal(type_);
    }

    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "TutorialExtraIndicators.Hide"))
        {
            return;
        }

        instance.ShowInternal(Type.None);
    }

    private void ShowInternal(Type type_)
    {
        RWUtils.SetActiveSafe(_shown, false);
        _shown = null;

        switch (type_)
        {
            case Type.Affiliations:
                _shown = _affiliations;
                break;
        }

        RWUtils.SetActiveSafe(_shown, true);
    }
}
