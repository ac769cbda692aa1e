/// <summary>
/// The card an upgrade turns a card into, shown in the singleplayer scene (one at a time).
/// </summary>
public class UpgradedCard : Card
{
    private static UpgradedCard instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    /// <summary>
    /// Puts the texts of the current language on the shown card; nothing without one.
    /// </summary>
    public static void RefreshCardTextToFirCurrentLanguage()
    {
        if (RWUtils.IsNull(instance))
        {
            return;
        }
        instance.RefreshVisualTextsToFitCurrentLanguage();
    }
}
