using ZalteNia;

/// <summary>
/// The tutorial game's button to skip the tutorial: the tutorial match ends at once, won by the
/// player, and the usual end of the tutorial follows (results, then the next scene). The results
/// screen destroys the button.
/// </summary>
public class SkipTutorialButton : Button3DBaseSingleton<SkipTutorialButton>
{
    private bool _bClicked;

    public static void DestroyMe()
    {
        if (_instance == null)
        {
            return;
        }

        Destroy(_instance.gameObject);
    }

    private void OnClick()
    {
        if (_bClicked)
        {
            return;
        }

        if (!TutorialManager.InTutorialMode || !GameManager.IsValid)
        {
            return;
        }

        if (!RWUtils.GManagerMB.BGameHasBegan || RWUtils.GManagerMB.BGameHasEnded)
        {
            return;
        }

        _bClicked = true;

        GameManager.ForcedWinner = RWUtils.Me;
        RWUtils.GManager.EndGame();
    }
}
