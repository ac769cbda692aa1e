using TMPro;
using UnityEngine;

/// <summary>
/// The "VS" banner announcing the match as it begins: the two players' names, shown for a moment.
/// </summary>
public class VSDisplay : TweenNotification
{
    private const float STAY_DURATION = 2f;
    private static readonly Vector3 POSITION = new Vector3(0f, 0f, 30f);

    [SerializeField]
    private TextMeshPro _textMesh_player;
    [SerializeField]
    private TextMeshPro _textMesh_opponent;

    private static VSDisplay instance;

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
    /// Shows the banner with the players' names (it hides itself) while the heroes announce themselves.
    /// </summary>
    public static void Announce()
    {
        if (RWUtils.IsNull(instance, "VSDisplay instance"))
        {
            return;
        }
        instance.AnnounceInternal();
    }

    private void AnnounceInternal()
    {
        if (_textMesh_player != null && RWPlayer.Me != null)
        {
            _textMesh_player.RWSetTextMultilanguage(ZalteNia.GameManager.BSpectateMode ? ZalteNia.GameManager.MyPlayer.DisplayName : RWPlayer.Me.DisplayName, "VSDisplay player");
        }
        if (_textMesh_opponent != null && ZalteNia.GameManager.Opponent != null)
        {
            _textMesh_opponent.RWSetTextMultilanguage(ZalteNia.GameManager.Opponent.DisplayName, "VSDisplay opponent");
        }
        Show(POSITION, true, STAY_DURATION, null, null, OnAnnounced);
        ZalteNia.GameManager.PlayHeroesEmotesAnnouncing();
    }

    /// <summary>
    /// Once the banner has hidden, the starting hand is chosen: the redraw carousel with the first ten cards
    /// of the deck, or straight to Ready when the carousel is skipped. The tutorial skips the carousel itself
    /// after its opening messages; a spectator has his board and carousel from the watched player's image.
    /// </summary>
    private static void OnAnnounced()
    {
        if (TutorialManager.InTutorialMode || ZalteNia.GameManager.BSpectateMode)
        {
            return;
        }
        if (ZalteNia.GamePlaySettingsManager.BSkipCarousel)
        {
            ZalteNia.RedrawCardsCarousel.SkipCarousel();
        }
        else
        {
            ZalteNia.RedrawCardsCarousel.InitiateForFirstTime();
        }
    }
}
