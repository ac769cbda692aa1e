namespace MainMenu
{
    /// <summary>
    /// The pop-up that lists what a claimed daily reward gave (one line per reward under its
    /// UIGrid). Closing it runs the callback given to Show.
    /// </summary>
    public class DailyRewardsPanel : SmallRewardsPanelSingleton<DailyRewardsPanel>
    {
    }
}
