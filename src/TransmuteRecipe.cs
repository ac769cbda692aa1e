/*
 * Pairs a fusion rarity with the rarities it takes. GetIsListFit turns the cards' rarities and the
 * required rarities into int lists and leaves the comparison to
 * RWUtils.GetIsListHaveEqualVariables.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransmuteRecipe
{
    public Card.Rarity fusionRarity = new Card.Rarity();
    public List<Card.Rarity> transmuteRarity = new List<Card.Rarity>();

    public bool GetIsListFit(List<DeckBuilder.IDeckBuilderCard> cards_)
    {
        List<int> list1_ = new List<int>();

        cards_.ForEach(x => list1_.Add((int)x.MyRarity));

        List<int> list2_ = new List<int>();

        transmuteRarity.ForEach(x => list2_.Add((int)x));

        return RWUtils.GetIsListHaveEqualVariables(list1_, list2_);
    }
}
