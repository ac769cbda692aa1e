/// <summary>
/// The reward of one journey quest.
/// </summary>
public class JourneyRewardBundle : RewardBundle
{
}
