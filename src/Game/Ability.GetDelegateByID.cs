/*
 * Turns an integer ability ID into a callable AbilityDelegate by picking the matching static
 * handler from Ability.Delegates through one switch. Each call builds a new delegate object, and
 * no state is kept between calls, so calls can come in any order and from any number of callers.
 * IDs that have no handler, and every ID not listed, resolve to NoAbilityDelegate. Because of
 * this, the result is never null and callers can invoke it without checking. Several handlers
 * serve more than one ID, and some near-identical names are kept apart by a numeric suffix.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Talents;

namespace Game
{
    public partial class Ability
    {
        /// <summary>
        /// Returns the handler for id_ as a new AbilityDelegate, so two calls with the same ID give
        /// two separate delegate objects that both point at the same static method. Comparing them
        /// with Equals or == still reports them equal, because delegate equality compares target
        /// and method, not reference. The method has no side effects and reads no fields. It can be
        /// called at any time, including before any Ability instance exists. Negative, zero and
        /// very large values all come out as valid delegates and never throw.
        /// </summary>
        public static Ability.AbilityDelegate GetDelegateByID(int id_)
        {
            // C# forbids duplicate case labels, so each ID maps to exactly one handler. The order
            // of the labels below has no effect on which branch is chosen. That is why the larger
            // IDs further down can appear out of numeric order without changing any result. Adding
            // a new ID only needs a new case; reusing an existing number will not compile.
            switch (id_)
            {
                // ID 0 resolves to the no-op handler, the same one the default branch returns. So
                // 0 behaves exactly like an unknown ID, and code that leaves an ability ID at 0
                // gets a harmless delegate rather than null.
                case 0: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 1: return new Ability.AbilityDelegate(Ability.Delegates.ArcaneKnowledge);
                case 2: return new Ability.AbilityDelegate(Ability.Delegates.TheLordMarshal);
                case 3: return new Ability.AbilityDelegate(Ability.Delegates.Prognostication);
                // Some IDs inside the numbered run point explicitly at NoAbilityDelegate instead
                // of a named handler. They include 4, 21, 25, 28, 30, 32, 46, 55–57, 59, 65, 67,
                // 86, 93, 97, 98, 137, 139 and 176. Invoking their delegate gives the same result
                // as invoking the delegate for an unlisted ID. Giving one of them a real handler
                // only needs this line changed to that method.
                case 4: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 5: return new Ability.AbilityDelegate(Ability.Delegates.Ascension);
                case 6: return new Ability.AbilityDelegate(Ability.Delegates.BlackKnight);
                case 7: return new Ability.AbilityDelegate(Ability.Delegates.ManaceOfTheSea);
                case 8: return new Ability.AbilityDelegate(Ability.Delegates.Brewing);
                case 9: return new Ability.AbilityDelegate(Ability.Delegates.FogOfWar);
                case 10: return new Ability.AbilityDelegate(Ability.Delegates.Bribe);
                case 11: return new Ability.AbilityDelegate(Ability.Delegates.DrunkenPower);
                case 12: return new Ability.AbilityDelegate(Ability.Delegates.Assassinate);
                case 13: return new Ability.AbilityDelegate(Ability.Delegates.BloodReaver);
                case 14: return new Ability.AbilityDelegate(Ability.Delegates.MasterTamer);
                case 15: return new Ability.AbilityDelegate(Ability.Delegates.ArcanePower);
                case 16: return new Ability.AbilityDelegate(Ability.Delegates.Knowledge);
                // Resurrection is also returned for ID 132 further down. Both IDs therefore invoke
                // the same static method, and any change to Resurrection affects both of them.
                case 17: return new Ability.AbilityDelegate(Ability.Delegates.Resurrection);
                case 18: return new Ability.AbilityDelegate(Ability.Delegates.Negotiation);
                case 19: return new Ability.AbilityDelegate(Ability.Delegates.WarningIncomingMissle);
                case 20: return new Ability.AbilityDelegate(Ability.Delegates.Forge);
                case 21: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 22: return new Ability.AbilityDelegate(Ability.Delegates.Flair);
                case 23: return new Ability.AbilityDelegate(Ability.Delegates.Frenzy);
                case 24: return new Ability.AbilityDelegate(Ability.Delegates.ArmedForBattle);
                case 25: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 26: return new Ability.AbilityDelegate(Ability.Delegates.QuickHands);
                case 27: return new Ability.AbilityDelegate(Ability.Delegates.Spyglass);
                case 28: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 29: return new Ability.AbilityDelegate(Ability.Delegates.PiercingArrow);
                case 30: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 31: return new Ability.AbilityDelegate(Ability.Delegates.DeathFromAbove);
                case 32: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 33: return new Ability.AbilityDelegate(Ability.Delegates.Empower);
                case 34: return new Ability.AbilityDelegate(Ability.Delegates.BurnBabyBurn);
                case 35: return new Ability.AbilityDelegate(Ability.Delegates.BackToTheRoots);
                case 36: return new Ability.AbilityDelegate(Ability.Delegates.ElementalForce);
                case 37: return new Ability.AbilityDelegate(Ability.Delegates.Charm);
                case 38: return new Ability.AbilityDelegate(Ability.Delegates.TheTriumvirate);
                case 39: return new Ability.AbilityDelegate(Ability.Delegates.NaturalOrder);
                case 40: return new Ability.AbilityDelegate(Ability.Delegates.Form);
                case 41: return new Ability.AbilityDelegate(Ability.Delegates.AuraOfPower);
                case 42: return new Ability.AbilityDelegate(Ability.Delegates.GuardianStrength);
                case 43: return new Ability.AbilityDelegate(Ability.Delegates.RoarOfNature);
                case 44: return new Ability.AbilityDelegate(Ability.Delegates.ReleaseTheKraken);
                case 45: return new Ability.AbilityDelegate(Ability.Delegates.Conflagration);
                case 46: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 47: return new Ability.AbilityDelegate(Ability.Delegates.BloodElf);
                case 48: return new Ability.AbilityDelegate(Ability.Delegates.Burrow);
                case 49: return new Ability.AbilityDelegate(Ability.Delegates.Manyform);
                case 50: return new Ability.AbilityDelegate(Ability.Delegates.ElementalBond);
                case 51: return new Ability.AbilityDelegate(Ability.Delegates.StormPower);
                case 52: return new Ability.AbilityDelegate(Ability.Delegates.AnimatedVines);
                case 53: return new Ability.AbilityDelegate(Ability.Delegates.BlessingOfTheHunt);
                case 54: return new Ability.AbilityDelegate(Ability.Delegates.BaeronTheEarthbreaker);
                case 55: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 56: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 57: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 58: return new Ability.AbilityDelegate(Ability.Delegates.Bloodbath);
                case 59: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 60: return new Ability.AbilityDelegate(Ability.Delegates.LastBearStanding);
                // No case is written for 61, so it reaches the default branch and gets
                // NoAbilityDelegate. The same holds for any other number not listed, such as 187
                // through 209.
                case 62: return new Ability.AbilityDelegate(Ability.Delegates.DarkTrick);
                // These labels share a single body through C# case fall-through on empty labels.
                // IDs 63, 113, 167, 169, 170, 173, 174 and 181 all return NoAbilityDelegate, so
                // they behave like 0 and like the default branch. Moving one of them to its own
                // case with a real handler leaves the others in the group unchanged.
                case 63:
                case 167:
                case 169:
                case 170:
                case 173:
                case 174:
                case 181:
                case 113: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 64: return new Ability.AbilityDelegate(Ability.Delegates.TokenOfTheHunt);
                case 65: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 66: return new Ability.AbilityDelegate(Ability.Delegates.ShimmeringScales);
                case 67: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 68: return new Ability.AbilityDelegate(Ability.Delegates.ElvenMagic);
                case 69: return new Ability.AbilityDelegate(Ability.Delegates.VoodooMagic);
                case 70: return new Ability.AbilityDelegate(Ability.Delegates.LordOfTheDead);
                case 71: return new Ability.AbilityDelegate(Ability.Delegates.Consume);
                case 72: return new Ability.AbilityDelegate(Ability.Delegates.UnholyOrder);
                case 73: return new Ability.AbilityDelegate(Ability.Delegates.DemonMark);
                case 74: return new Ability.AbilityDelegate(Ability.Delegates.Witchcraft);
                case 75: return new Ability.AbilityDelegate(Ability.Delegates.Sacrifice);
                case 76: return new Ability.AbilityDelegate(Ability.Delegates.TerrorizingHowl);
                case 77: return new Ability.AbilityDelegate(Ability.Delegates.VampireMark);
                case 78: return new Ability.AbilityDelegate(Ability.Delegates.Duplicate);
                case 79: return new Ability.AbilityDelegate(Ability.Delegates.Devour);
                case 80: return new Ability.AbilityDelegate(Ability.Delegates.Damnation);
                case 81: return new Ability.AbilityDelegate(Ability.Delegates.Wyrmscale);
                // Paralysis82 and the Paralysis142 handler used for ID 142 are distinct methods,
                // told apart only by the numeric suffix. IDs 82 and 142 therefore run separate
                // code despite the shared base name, and a change to one does not reach the other.
                case 82: return new Ability.AbilityDelegate(Ability.Delegates.Paralysis82);
                case 83: return new Ability.AbilityDelegate(Ability.Delegates.Deathweaver);
                case 84: return new Ability.AbilityDelegate(Ability.Delegates.MasterOfCoin);
                case 85: return new Ability.AbilityDelegate(Ability.Delegates.WatchfulGaze);
                case 86: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 87: return new Ability.AbilityDelegate(Ability.Delegates.SafePassage);
                case 88: return new Ability.AbilityDelegate(Ability.Delegates.Feast);
                case 89: return new Ability.AbilityDelegate(Ability.Delegates.Rend);
                case 90: return new Ability.AbilityDelegate(Ability.Delegates.Frostbite);
                case 91: return new Ability.AbilityDelegate(Ability.Delegates.Terrorwyrm);
                case 92: return new Ability.AbilityDelegate(Ability.Delegates.EnergySteal);
                case 93: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 94: return new Ability.AbilityDelegate(Ability.Delegates.TheWinterSoldiers);
                case 95: return new Ability.AbilityDelegate(Ability.Delegates.NightIsComing);
                case 96: return new Ability.AbilityDelegate(Ability.Delegates.FlockOfTalons);
                case 97: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 98: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 99: return new Ability.AbilityDelegate(Ability.Delegates.CallTheDead);
                case 100: return new Ability.AbilityDelegate(Ability.Delegates.AcidBreath);
                case 101: return new Ability.AbilityDelegate(Ability.Delegates.RottingFlesh);
                case 102: return new Ability.AbilityDelegate(Ability.Delegates.UndeadArmy);
                case 103: return new Ability.AbilityDelegate(Ability.Delegates.GhostTouch);
                case 104: return new Ability.AbilityDelegate(Ability.Delegates.HairySwarm);
                case 105: return new Ability.AbilityDelegate(Ability.Delegates.TheGoldenHost);
                case 106: return new Ability.AbilityDelegate(Ability.Delegates.ManaShield);
                case 107: return new Ability.AbilityDelegate(Ability.Delegates.Enervation);
                case 108: return new Ability.AbilityDelegate(Ability.Delegates.Coercion);
                case 109: return new Ability.AbilityDelegate(Ability.Delegates.Banishment);
                case 110: return new Ability.AbilityDelegate(Ability.Delegates.CoveringFire);
                case 111: return new Ability.AbilityDelegate(Ability.Delegates.NegationRitual);
                case 112: return new Ability.AbilityDelegate(Ability.Delegates.Dispel);
                case 114: return new Ability.AbilityDelegate(Ability.Delegates.EvilEye);
                case 115: return new Ability.AbilityDelegate(Ability.Delegates.MirrorImage);
                case 116: return new Ability.AbilityDelegate(Ability.Delegates.Firewall);
                case 117: return new Ability.AbilityDelegate(Ability.Delegates.Blizzard);
                case 118: return new Ability.AbilityDelegate(Ability.Delegates.Thunderstorm);
                case 119: return new Ability.AbilityDelegate(Ability.Delegates.Oblivion);
                case 120: return new Ability.AbilityDelegate(Ability.Delegates.Teleport);
                case 121: return new Ability.AbilityDelegate(Ability.Delegates.TouchOfImortality);
                case 122: return new Ability.AbilityDelegate(Ability.Delegates.Tremor);
                case 123: return new Ability.AbilityDelegate(Ability.Delegates.Typhus);
                case 124: return new Ability.AbilityDelegate(Ability.Delegates.WaveOfMight);
                case 125: return new Ability.AbilityDelegate(Ability.Delegates.PowerLust);
                case 126: return new Ability.AbilityDelegate(Ability.Delegates.Symbiosis);
                case 127: return new Ability.AbilityDelegate(Ability.Delegates.NaturesCalling);
                case 128: return new Ability.AbilityDelegate(Ability.Delegates.Reincarnation);
                case 129: return new Ability.AbilityDelegate(Ability.Delegates.Weakness);
                case 130: return new Ability.AbilityDelegate(Ability.Delegates.Metamorphosis);
                case 131: return new Ability.AbilityDelegate(Ability.Delegates.BattleMarch);
                // ID 132 shares the Resurrection handler with ID 17. For example, both
                // GetDelegateByID(17) and GetDelegateByID(132) produce delegates that compare
                // equal, because they point at the same method.
                case 132: return new Ability.AbilityDelegate(Ability.Delegates.Resurrection);
                case 133: return new Ability.AbilityDelegate(Ability.Delegates.OverwhelmingForce);
                case 134: return new Ability.AbilityDelegate(Ability.Delegates.Transcendence);
                case 135: return new Ability.AbilityDelegate(Ability.Delegates.ManaLeech);
                case 136: return new Ability.AbilityDelegate(Ability.Delegates.Simulati);
                case 137: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 138: return new Ability.AbilityDelegate(Ability.Delegates.CycleOfDeath);
                case 139: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 140: return new Ability.AbilityDelegate(Ability.Delegates.FarSight);
                case 141: return new Ability.AbilityDelegate(Ability.Delegates.Immunity);
                case 142: return new Ability.AbilityDelegate(Ability.Delegates.Paralysis142);
                case 143: return new Ability.AbilityDelegate(Ability.Delegates.DwarvenWit);
                case 144: return new Ability.AbilityDelegate(Ability.Delegates.TheWitchHunt);
                case 145: return new Ability.AbilityDelegate(Ability.Delegates.DarkBargain);
                case 146: return new Ability.AbilityDelegate(Ability.Delegates.WarCry);
                case 147: return new Ability.AbilityDelegate(Ability.Delegates.CloudOfDeath);
                case 148: return new Ability.AbilityDelegate(Ability.Delegates.Demonbane);
                // Bloodbath149 is a separate method from the Bloodbath handler used for ID 58. As
                // with the two Paralysis handlers, the suffix is the only thing in the name that
                // keeps the two handlers apart.
                case 149: return new Ability.AbilityDelegate(Ability.Delegates.Bloodbath149);
                case 150: return new Ability.AbilityDelegate(Ability.Delegates.FelPower);
                case 151: return new Ability.AbilityDelegate(Ability.Delegates.UnhallowedGround);
                case 152: return new Ability.AbilityDelegate(Ability.Delegates.DrumsOfWar);
                case 153: return new Ability.AbilityDelegate(Ability.Delegates.HeadOrTail);
                case 154: return new Ability.AbilityDelegate(Ability.Delegates.WeHaveArrived);
                case 155: return new Ability.AbilityDelegate(Ability.Delegates.OutOfTime);
                case 156: return new Ability.AbilityDelegate(Ability.Delegates.Hex);
                case 157: return new Ability.AbilityDelegate(Ability.Delegates.Sandstorm);
                case 158: return new Ability.AbilityDelegate(Ability.Delegates.RaiseTheDead);
                case 159: return new Ability.AbilityDelegate(Ability.Delegates.TheCalling);
                case 160: return new Ability.AbilityDelegate(Ability.Delegates.DirtyTrick);
                case 161: return new Ability.AbilityDelegate(Ability.Delegates.SpellTrap);
                case 162: return new Ability.AbilityDelegate(Ability.Delegates.Iceshard);
                case 163: return new Ability.AbilityDelegate(Ability.Delegates.Disease);
                case 164: return new Ability.AbilityDelegate(Ability.Delegates.AshToAshes);
                case 165: return new Ability.AbilityDelegate(Ability.Delegates.Vigilance);
                case 166: return new Ability.AbilityDelegate(Ability.Delegates.BaneOfMagic);
                // The contiguous numbered block ends here at 186. After this point the cases jump
                // to 210, so everything from 187 to 209 falls to the default branch.
                case 168: return new Ability.AbilityDelegate(Ability.Delegates.IceTrap);
                case 171: return new Ability.AbilityDelegate(Ability.Delegates.HeraldOfWinter);
                case 172: return new Ability.AbilityDelegate(Ability.Delegates.ShockingImpact);
                case 175: return new Ability.AbilityDelegate(Ability.Delegates.Bookworm);
                case 176: return new Ability.AbilityDelegate(NoAbilityDelegate);
                case 177: return new Ability.AbilityDelegate(Ability.Delegates.Brawler);
                case 178: return new Ability.AbilityDelegate(Ability.Delegates.Domination);
                case 179: return new Ability.AbilityDelegate(Ability.Delegates.DragonMight);
                case 180: return new Ability.AbilityDelegate(Ability.Delegates.TheAstralChildrens);
                case 182: return new Ability.AbilityDelegate(Ability.Delegates.Absorption);
                case 183: return new Ability.AbilityDelegate(Ability.Delegates.CircleOfBinding);
                case 184: return new Ability.AbilityDelegate(Ability.Delegates.GiftOfSight);
                case 185: return new Ability.AbilityDelegate(Ability.Delegates.Withering);
                case 186: return new Ability.AbilityDelegate(Ability.Delegates.WiseMonk);
                // From 210 up, the IDs stop forming a dense run. A value such as 215 or 218 has no
                // case, so it falls to the default branch and gets the no-op handler even though
                // its neighbours have real ones.
                case 210: return new Ability.AbilityDelegate(Ability.Delegates.Pegasus);
                case 211: return new Ability.AbilityDelegate(Ability.Delegates.AmazonWarrior);
                case 212: return new Ability.AbilityDelegate(Ability.Delegates.Spellslinger);
                case 213: return new Ability.AbilityDelegate(Ability.Delegates.Guardian);
                case 214: return new Ability.AbilityDelegate(Ability.Delegates.Timberlord);
                case 216: return new Ability.AbilityDelegate(Ability.Delegates.LightningBolt);
                case 217: return new Ability.AbilityDelegate(Ability.Delegates.BadunaWarrior);
                case 219: return new Ability.AbilityDelegate(Ability.Delegates.WaterNaga);
                case 220: return new Ability.AbilityDelegate(Ability.Delegates.ShadowReaper);
                case 221: return new Ability.AbilityDelegate(Ability.Delegates.Bolar);
                case 222: return new Ability.AbilityDelegate(Ability.Delegates.AncientManticore);
                case 223: return new Ability.AbilityDelegate(Ability.Delegates.Succubus);
                // The four-digit IDs from here on are listed in no numeric order; for example,
                // 2010 comes before 2008, and 3126 comes before 1011. C# picks a switch branch by
                // exact label match, so this ordering changes nothing. Any new four-digit ID must
                // not repeat an existing label, or the code will not compile.
                case 2010: return new Ability.AbilityDelegate(Ability.Delegates.Bribery);
                case 2008: return new Ability.AbilityDelegate(Ability.Delegates.Experiments);
                case 3126: return new Ability.AbilityDelegate(Ability.Delegates.Replicate);
                // ID 1011 is the only label between 1000 and 1999, and it maps to
                // InnkeeperHeroTutorial. Every other value in that range, such as 1010 or 1012,
                // falls to the default branch and gets the no-op handler.
                case 1011: return new Ability.AbilityDelegate(Ability.Delegates.InnkeeperHeroTutorial);
                case 2025: return new Ability.AbilityDelegate(Ability.Delegates.TheKingdomsMight);
                case 2029: return new Ability.AbilityDelegate(Ability.Delegates.PoisenousArrow);
                case 2077: return new Ability.AbilityDelegate(Ability.Delegates.PrinceVangharr);
                case 2079: return new Ability.AbilityDelegate(Ability.Delegates.TheButcherHero);
                case 2145: return new Ability.AbilityDelegate(Ability.Delegates.TheRoyalBall);
                // IDs 3187 through 3207 are mostly consecutive, but 3189, 3199 and 3204 have no
                // case. A call such as GetDelegateByID(3199) therefore returns NoAbilityDelegate,
                // while 3198 and 3200 on either side return FeralMaster and WaveOfPower.
                case 3187: return new Ability.AbilityDelegate(Ability.Delegates.AmatuarBurglar);
                case 3188: return new Ability.AbilityDelegate(Ability.Delegates.StreetCharlatan);
                case 3190: return new Ability.AbilityDelegate(Ability.Delegates.Thief);
                case 3191: return new Ability.AbilityDelegate(Ability.Delegates.LieutenantLloyd);
                case 3192: return new Ability.AbilityDelegate(Ability.Delegates.Fireshot);
                case 3193: return new Ability.AbilityDelegate(Ability.Delegates.Illusion);
                case 3194: return new Ability.AbilityDelegate(Ability.Delegates.Warmarch);
                case 3195: return new Ability.AbilityDelegate(Ability.Delegates.WarMachine);
                case 3196: return new Ability.AbilityDelegate(Ability.Delegates.LousySlinger);
                case 3197: return new Ability.AbilityDelegate(Ability.Delegates.Firesquad);
                case 3198: return new Ability.AbilityDelegate(Ability.Delegates.FeralMaster);
                case 3200: return new Ability.AbilityDelegate(Ability.Delegates.WaveOfPower);
                case 3201: return new Ability.AbilityDelegate(Ability.Delegates.Armorsmith);
                case 3202: return new Ability.AbilityDelegate(Ability.Delegates.LogisticOfficer);
                case 3203: return new Ability.AbilityDelegate(Ability.Delegates.Squire);
                // The IDs 2091, 2095 and 2103, followed by 3079, are placed after the 3200s block
                // rather than in numeric sequence. Lookup is by exact match, so their position in
                // the list does not affect the result.
                case 2091: return new Ability.AbilityDelegate(Ability.Delegates.Yaggrasil);
                case 2095: return new Ability.AbilityDelegate(Ability.Delegates.TheNightcrawler);
                case 2103: return new Ability.AbilityDelegate(Ability.Delegates.ReaperMorticos);
                case 3079: return new Ability.AbilityDelegate(Ability.Delegates.TheSuperButcher);
                case 3205: return new Ability.AbilityDelegate(Ability.Delegates.Undertaker);
                case 3206: return new Ability.AbilityDelegate(Ability.Delegates.Doomcaller);
                case 3207: return new Ability.AbilityDelegate(Ability.Delegates.BlackGuard);
                // Every value not matched above ends up here, including negative numbers and IDs
                // above 3207. The method returns a no-op delegate instead of throwing or returning
                // null, so an ID that is out of range or read wrongly silently produces an ability
                // that does nothing. A caller that must tell unknown IDs apart from real ones
                // cannot rely on this method alone. The delegates it returns for 0 and for 99999
                // compare equal.
                default: return new Ability.AbilityDelegate(NoAbilityDelegate);
            }
        }
    }
}
