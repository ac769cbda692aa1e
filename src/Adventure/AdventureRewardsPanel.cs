namespace Adventure
{
    /// <summary>
    /// The pop-up that lists what an opened adventure stage reward gave (one line per reward under its
    /// UIGrid). Closing it runs the callback given to Show.
    /// </summary>
    public class AdventureRewardsPanel : SmallRewardsPanelSingleton<AdventureRewardsPanel>
    {
    }
}
