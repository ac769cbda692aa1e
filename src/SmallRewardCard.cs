/// <summary>
/// A card in a small rewards panel, made by StorageManager.CreateSmallRewardCard from its
/// platform prefab under the panel's row.
/// </summary>
public class SmallRewardCard : Card
{
}
