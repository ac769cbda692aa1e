/*
 * Enumerates the emotes a hero avatar can send, from Greetings to Forfeit.
 */
namespace ZalteNia.UserControllers.UserAvatars {
	public enum HeroEmoteType {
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
        HurryUp,
        Forfeit
    }
}
