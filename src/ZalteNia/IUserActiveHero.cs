/*
 * A drop zone holding a hero card, with a flag for its ability use.
 */
namespace ZalteNia {
    public interface IUserActiveHero : IDropZone {
        IGameCard HeroCard { get; set; }

        void SetUsed();

        bool BUsedAbility { get; set; }

        void Initiate(IGameCard card_);
    }
}
