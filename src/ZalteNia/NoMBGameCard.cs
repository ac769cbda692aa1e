/*
 * Defines a GameCardSM subtype that adds no members of its own.
 */
namespace ZalteNia
{
    public class NoMBGameCard : GameCardSM {}
}
