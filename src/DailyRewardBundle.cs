/// <summary>
/// The reward of one day of the daily reward calendar.
/// </summary>
public class DailyRewardBundle : RewardBundle
{
}
