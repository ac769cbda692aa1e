/*
 * Builds fixed decks of card ids for simulated matches, keyed by stage number. One method switches
 * on the stage and returns a newly allocated List<int>. Each list mixes CardNames values cast to
 * int with plain integer ids, and both kinds are ids in the same list. Only cases 1 to 4 and 11 to
 * 14 have decks; every other stage gets an empty list. Because each call allocates a new list, a
 * caller may change the result without affecting later calls.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The first entry of each list is the hero unit, because the first card in the deck is always the hero unit
/// </summary>
public static class SimulationDecksAgainstCampaignAI
{
    public static List<int> GetCardsForSimulationDecksForAct1(int stage_)
    {
        // Deck sizes differ by stage: 29 entries for stages 1 to 4, 30 for stages 11 and 12, 34
        // for stage 13 and 33 for stage 14.
        switch (stage_)
        {
            // Cases 1 to 3 share one layout, a leading 4 followed by 28 cards, and differ only in
            // the three-copy slots. Case 2 swaps LawlessSwordsman for NaRuto, and case 3 also
            // swaps Sentinel for id 214.
            case 1:
                return new List<int> {4,
                (int) CardNames.StormTroll,(int) CardNames.StormTroll, (int) CardNames.LifeCrystal, (int) CardNames.LifeCrystal, (int) CardNames.LifeCrystal, (int) CardNames.DarkSoul, (int)CardNames.DarkSoul,
                    (int)CardNames.DreamBandit, (int)CardNames.DreamBandit, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int) CardNames.Vexasaur,
                    (int)CardNames.Vexasaur,(int)CardNames.Vexasaur, (int) CardNames.ShortswordBrigand,(int) CardNames.ShortswordBrigand,(int) CardNames.ShortswordBrigand,(int) CardNames.Sentinel,(int) CardNames.Sentinel,(int) CardNames.Sentinel, (int) CardNames.Leviatroll,
                    (int)CardNames.Leviatroll, (int)CardNames.LawlessSwordsman, (int)CardNames.LawlessSwordsman, (int)CardNames.LawlessSwordsman, (int)CardNames.Freeblade, (int)CardNames.Freeblade
            };
            case 2:
                return new List<int> {4,
                    (int)CardNames.StormTroll,(int)CardNames.StormTroll, (int)CardNames.LifeCrystal, (int)CardNames.LifeCrystal, (int)CardNames.LifeCrystal, (int)CardNames.DarkSoul, (int)CardNames.DarkSoul,
                    (int)CardNames.DreamBandit, (int)CardNames.DreamBandit, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.Vexasaur,
                    (int)CardNames.Vexasaur,(int)CardNames.Vexasaur, (int)CardNames.ShortswordBrigand,(int)CardNames.ShortswordBrigand,(int)CardNames.ShortswordBrigand,(int)CardNames.Sentinel,(int)CardNames.Sentinel,(int)CardNames.Sentinel, (int)CardNames.Leviatroll,
                    (int)CardNames.Leviatroll, (int)CardNames.NaRuto, (int)CardNames.NaRuto, (int)CardNames.NaRuto, (int)CardNames.Freeblade, (int)CardNames.Freeblade

                };
            case 3:
                return new List<int> {4,
                (int)CardNames.StormTroll,(int)CardNames.StormTroll, (int)CardNames.LifeCrystal, (int)CardNames.LifeCrystal, (int)CardNames.LifeCrystal, (int)CardNames.DarkSoul, (int)CardNames.DarkSoul,
                    (int)CardNames.DreamBandit, (int)CardNames.DreamBandit, (int) CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.Vexasaur,
                    (int)CardNames.Vexasaur,(int)CardNames.Vexasaur, (int)CardNames.ShortswordBrigand,(int)CardNames.ShortswordBrigand,(int)CardNames.ShortswordBrigand,214,214,214, (int)CardNames.Leviatroll,
                    (int)CardNames.Leviatroll, (int)CardNames.NaRuto, (int)CardNames.NaRuto, (int)CardNames.NaRuto, (int)CardNames.Freeblade, (int)CardNames.Freeblade

                };
            // Case 4 keeps the leading 4 and 29 entries but changes counts: three BakedTroll, one
            // StormTroll, two LifeCrystal, two ShortswordBrigand, three Leviatroll and one
            // Freeblade.
            case 4:
                return new List<int> {4,
                (int)CardNames.BakedTroll,(int)CardNames.BakedTroll, (int)CardNames.BakedTroll, (int)CardNames.StormTroll, (int)CardNames.LifeCrystal, (int)CardNames.LifeCrystal, (int) CardNames.DarkSoul, (int) CardNames.DarkSoul,
                    (int) CardNames.DreamBandit, (int) CardNames.DreamBandit, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.BCAcolyte, (int)CardNames.Vexasaur,
                    (int)CardNames.Vexasaur,(int)CardNames.Vexasaur, (int)CardNames.ShortswordBrigand,(int)CardNames.ShortswordBrigand,214,214,214, (int)CardNames.Leviatroll,
                    (int)CardNames.Leviatroll,(int)CardNames.Leviatroll, (int)CardNames.NaRuto, (int)CardNames.NaRuto,(int)CardNames.NaRuto, (int)CardNames.Freeblade
                };
            // Case 11 starts with 215 instead of 4 and uses mostly raw ids; 164, 212 and 214
            // appear twice each.
            case 11:
                return new List<int> {215,
                (int) CardNames.BakedTroll,(int) CardNames.BakedTroll, 14, 34, 26, 24,
                    23, 87, 32, 16, 164, 164,
                    (int)CardNames.DarkSoul, (int)CardNames.DarkSoul, (int)CardNames.DreamBandit, (int)CardNames.DreamBandit, 212, 212,
                    214, 214, (int)CardNames.Leviatroll, (int)CardNames.Leviatroll, (int)CardNames.Leviatroll, 11,
                    (int)CardNames.NaRuto, (int)CardNames.NaRuto, (int)CardNames.NaRuto, 142, 134
                };
            // Case 12 is led by 37, has DarkSoul as its only named card, and holds every other id
            // once.
            case 12:
                return new List<int> {37,
                    154,40,41,
                    52,43,132,(int)CardNames.DarkSoul,
                    161,158,142,172,
                    129,236,143,114,
                    51,47,64,127,
                    68,69,42,149,
                    58,177,62,131,
                    218,237
                };
            // Case 13 is led by 38, and 62 is its only repeated id.
            case 13:
                return new List<int> {38,
                    128,140,115,
                    40,41,39,52,43,
                    (int)CardNames.DarkSoul,158,178,142,
                    66,129,53,54,
                    51,47,64,127,
                    56,68,69,44,
                    42,58,177,211,
                    164,60,62,62,
                    209
                    };
            // Case 14 is led by 35; 45 and 50 appear twice and 180 three times.
            case 14:
                return new List<int> {35,
                    128,154,140,
                    41,39,52,
                    43,132,(int)CardNames.DarkSoul,158,
                    148,142,116,233,
                    234,236,54,47,
                    45,45,127,68,
                    50,50,177,60,
                    180,180,180,131,209,
                    229
                    };
            // Any other stage, such as 0 or 5 to 10, yields an empty list rather than null, so it
            // has no entry at index 0.
            default:
                return new List<int>();
        }
    }


    
}
