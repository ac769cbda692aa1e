/*
 * Lists the emotes a hero can send, from greetings through forfeit.
 */
namespace Game
{
	public enum HeroEmoteType : int
	{
		Greetings,
		NiceMove,
		Oops,
		LOL,
		GoodBye,
		Thanks,
		YoureGood,
		GoodGame,
		ImSorry,
		Announcing,
		Forfeit,
	}
}
