/// <summary>
/// The items of a parsed reward bundle (RewardBundle.Parsed): gold, runes, XP, a chest (virtual
/// good), a card or a card back, each with its amount.
/// </summary>
public static class RWReward
{
    public enum Type
    {
        Gold,
        Runes,
        XP,
        Chest,
        Card,
        CardBack,
    }

    public class Params
    {
        public Type type;
        public int amount;
        public VirtualGood.Type virtualGoodType = VirtualGood.Type.None;

        /// <summary>
        /// The text shown under the reward's icon, e.g. "100 Gold" or "1 chest2".
        /// </summary>
        public virtual string GetDescription()
        {
            switch (type)
            {
                case Type.Chest:
                    return amount + " " + virtualGoodType;
                default:
                    return amount + " " + type;
            }
        }
    }

    public class CardParams : Params
    {
        public int id;

        public override string GetDescription()
        {
            Card.Params params_ = Card.Params.GetReferenceByID(id);
            return params_ != null && !string.IsNullOrEmpty(params_.name) ? params_.name : "Card " + id;
        }
    }

    public class CardBackParams : Params
    {
        public CardBack.Type backType = CardBack.Type.None;

        public override string GetDescription()
        {
            return backType.ToString();
        }
    }
}
