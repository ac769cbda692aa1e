/*
 * Owned drop zone that holds the hero card, with a flag for whether its ability was used.
 */
namespace Game
{
	public interface IUserActiveHero : IDropZone
	{
		IGameCard HeroCard { get; set;}
		bool BUsedAbility { get; set;}

		void SetUsed ();
		void Initiate (IGameCard card_);
	}
}
