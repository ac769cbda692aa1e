/*
 * Maps passive ability IDs to cached AbilityPassiveDelegate instances, and builds functions that
 * rewrite an incoming power-point amount from the affected card's manipulation types and the
 * source card's ability. GetPassiveDelegateByID creates each delegate once, on the first request
 * for its ID, keeps it in a static field and returns that same instance afterwards; IDs without a
 * case get the shared no-ability delegate. The card-based GetPassiveManipulationFunciton walks the
 * target card's PassiveInfluenceManipulationTypes and hands each one to the enum-based overload,
 * returning the first function produced. Each returned Func<int, int> examines the source card's
 * ability only when it is invoked.
 */
using UnityEngine;
using System;

namespace Game
{
    /// <summary>
    /// Holds only static state, so the cached delegates below are shared by every caller and stay
    /// the same objects across calls.
    /// </summary>
    public class AbilityPassive : Ability
    {
        /// <summary>
        /// Fallback for IDs with no case. It is created on the first call to
        /// GetPassiveDelegateByID, whatever ID is asked for.
        /// </summary>
        private static AbilityPassiveDelegate noAbilityDelegate = null;
        /// <summary>
        /// One cache field per supported ability. Each stays null until its ID is first requested,
        /// then is reused; the same pattern holds for every field in this list.
        /// </summary>
        private static AbilityPassiveDelegate drunkenPowerDelegate = null;
        private static AbilityPassiveDelegate masterTamerDelegate = null;
        private static AbilityPassiveDelegate warningIncomingMissleDelegate = null;
        private static AbilityPassiveDelegate frenzyDelegate = null;
        private static AbilityPassiveDelegate auraOfPowerDelegate = null;
        private static AbilityPassiveDelegate guardianStrengthDelegate = null;
        private static AbilityPassiveDelegate manyformDelegate = null;
        private static AbilityPassiveDelegate elementalBondDelegate = null;
        private static AbilityPassiveDelegate lastBearStandingDelegate = null;
        private static AbilityPassiveDelegate vampireMarkDelegate = null;
        private static AbilityPassiveDelegate watchfulGazeDelegate = null;
        private static AbilityPassiveDelegate rendDelegate = null;
        private static AbilityPassiveDelegate terrorwyrmDelegate = null;
        private static AbilityPassiveDelegate nightIsComingDelegate = null;
        private static AbilityPassiveDelegate rottingFleshDelegate = null;
        private static AbilityPassiveDelegate hairySwarmDelegate = null;
        private static AbilityPassiveDelegate firewallDelegate = null;
        private static AbilityPassiveDelegate blizzardDelegate = null;
        private static AbilityPassiveDelegate thunderstormDelegate = null;
        private static AbilityPassiveDelegate theWitchHuntDelegate = null;
        private static AbilityPassiveDelegate cloudOfDeathDelegate = null;
        private static AbilityPassiveDelegate demonbaneDelegate = null;
        private static AbilityPassiveDelegate drumsOfWarDelegate = null;
        private static AbilityPassiveDelegate vigilanceDelegate = null;
        private static AbilityPassiveDelegate theAstralChildrensDelegate = null;
        private static AbilityPassiveDelegate fireSquadDelegate = null;
        private static AbilityPassiveDelegate feralMasterDelegate = null;
        private static AbilityPassiveDelegate squireDelegate = null;
        private static AbilityPassiveDelegate amazonWarriorDelegate = null;
        private static AbilityPassiveDelegate badunaWarriorDelegate = null;
        private static AbilityPassiveDelegate theKingdomsMightDelegate = null;
        private static AbilityPassiveDelegate theNightcrawlerDelegate = null;
        private static AbilityPassiveDelegate princeVangharrDelegate = null;
        private static AbilityPassiveDelegate reaperMorticosDelegate = null;

        /// <summary>
        /// Kinds of override a card can carry in PassiveInfluenceManipulationTypes. Each maps to
        /// one function in the enum-based GetPassiveManipulationFunciton, where the source card's
        /// ability decides whether the amount is replaced.
        /// </summary>
        public enum PassiveInfluenceManipulationType
        {
            Peragus,
            FireElemental,
            StoneSlinger,
            LousySlinger,
        }

        public AbilityPassive() { }



        /// <summary>
        /// Returns null when onCard_ fails the RWUtils.IsNull check or carries no manipulation
        /// types. Each of the four enum values yields a function, so the first type in the card's
        /// list decides the result and later ones are not consulted.
        /// </summary>
        public static Func<int, int> GetPassiveManipulationFunciton(IGameCard byCard_, IGameCard onCard_)
        {
            Func<int, int> res = null;
            if(RWUtils.IsNull(onCard_, "17 onCard_"))
            {
                return res;
            }

            foreach(var maniType in onCard_.PassiveInfluenceManipulationTypes)
            {
                // byCard_ is passed on unchanged, so the chosen function later tests this same
                // source card.
                res = GetPassiveManipulationFunciton(byCard_, maniType);
                if(res != null)
                {
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Builds a closure over byCard_ for the given type. byCard_.MyAbility is read each time
        /// the function runs, not when it is built, so a change to the source card's ability
        /// between the two is reflected. A value outside the four cases yields null.
        /// </summary>
        public static Func<int, int> GetPassiveManipulationFunciton(IGameCard byCard_,
            PassiveInfluenceManipulationType type_)
        {
            Func<int, int> res = null; 
            switch (type_)
            {
                case PassiveInfluenceManipulationType.Peragus:
                    // With a weather ability as the source, the amount loses its sign: -4 becomes
                    // 4, and 4 stays 4. Any other source, or one without an ability, leaves the
                    // amount as it is.
                    res = new Func<int, int>((int amount_) =>
                    {
                        if(byCard_.MyAbility == null || !byCard_.MyAbility.IsWeather)
                        {
                            return amount_;
                        }
                        return Mathf.Abs(amount_);
                    });
                    break;

                case PassiveInfluenceManipulationType.FireElemental:
                    // A FireWall source replaces whatever amount arrives with a fixed 10, so -7
                    // becomes 10 and 3 becomes 10.
                    res = new Func<int, int>((int amount_) =>
                    {
                        if (byCard_.MyAbility == null || !byCard_.MyAbility.IsFireWall)
                        {
                            return amount_;
                        }
                        return 10;
                    });
                    break;

                case PassiveInfluenceManipulationType.StoneSlinger:
                    // A Blizzard source yields a fixed 4 in place of the amount, whatever its
                    // sign.
                    res = new Func<int, int>((int amount_) =>
                    {
                        if (byCard_.MyAbility == null || !byCard_.MyAbility.IsBlizzard)
                        {
                            return amount_;
                        }
                        return 4;
                    });
                    break;

                case PassiveInfluenceManipulationType.LousySlinger:
                    // Uses the same Blizzard test as StoneSlinger, but the fixed result is 2, so
                    // -6 becomes 2.
                    res = new Func<int, int>((int amount_) =>
                    {
                        if (byCard_.MyAbility == null || !byCard_.MyAbility.IsBlizzard)
                        {
                            return amount_;
                        }
                        return 2;
                    });
                    break;


            }

            return res;
        }

        /// <summary>
        /// Returns the delegate for a passive ability ID, creating it on first use. The no-ability
        /// delegate is created before the switch and is the result for every ID without a case.
        /// </summary>
        public static AbilityPassiveDelegate GetPassiveDelegateByID(int id_)
        {

            // The null check makes every later call reuse this single instance instead of
            // allocating a new delegate.
            if (noAbilityDelegate == null) { noAbilityDelegate = new AbilityPassiveDelegate(NoAbilityPassiveDelegate); }
            AbilityPassiveDelegate res = noAbilityDelegate;

            switch (id_)
            {
                // Every case follows the same two steps: wrap the matching PassiveDelegates method
                // in a new delegate if the cache field is still null, then return the cached
                // instance. Two calls with 11 therefore return the identical object.
                case 11: //DRUNKEN POWER //txt 7

                    if (drunkenPowerDelegate == null) { drunkenPowerDelegate = new AbilityPassiveDelegate(PassiveDelegates.DrunkenPower); }
                    res = drunkenPowerDelegate;

                    break;

                case 14: //MASTER TAMER //txt 10

                    if (masterTamerDelegate == null) { masterTamerDelegate = new AbilityPassiveDelegate(PassiveDelegates.MasterTamer); }
                    res = masterTamerDelegate;

                    break;

                case 19: //WARNING, JEPPERSON, INCOMING MISSLE //txt 15

                    if (warningIncomingMissleDelegate == null) { warningIncomingMissleDelegate = new AbilityPassiveDelegate(PassiveDelegates.WarningIncomingMissle); }
                    res = warningIncomingMissleDelegate;

                    break;

                case 23: //FRENZY //txt 19

                    if (frenzyDelegate == null) { frenzyDelegate = new AbilityPassiveDelegate(PassiveDelegates.Frenzy); }
                    res = frenzyDelegate;

                    break;

                case 41: //AURA OF POWER //txt 37

                    if (auraOfPowerDelegate == null) { auraOfPowerDelegate = new AbilityPassiveDelegate(PassiveDelegates.AuraOfPower); }
                    res = auraOfPowerDelegate;

                    break;

                case 42: //GUARDIAN STRENGTH //txt 38

                    if (guardianStrengthDelegate == null) { guardianStrengthDelegate = new AbilityPassiveDelegate(PassiveDelegates.GuardianStrength); }
                    res = guardianStrengthDelegate;

                    break;

                case 49: //MANYFORM //txt 45

                    if (manyformDelegate == null) { manyformDelegate = new AbilityPassiveDelegate(PassiveDelegates.Manyform); }
                    res = manyformDelegate;

                    break;

                case 50: //ELEMENTAL BOND //txt 46

                    if (elementalBondDelegate == null) { elementalBondDelegate = new AbilityPassiveDelegate(PassiveDelegates.ElementalBond); }
                    res = elementalBondDelegate;

                    break;

                case 60: //LAST BEAR STANDING //txt 56

                    if (lastBearStandingDelegate == null) { lastBearStandingDelegate = new AbilityPassiveDelegate(PassiveDelegates.LastBearStanding); }
                    res = lastBearStandingDelegate;

                    break;

                case 77: //VAMPIRE MARK

                    if (vampireMarkDelegate == null) { vampireMarkDelegate = new AbilityPassiveDelegate(PassiveDelegates.VampireMark); }
                    res = vampireMarkDelegate;

                    break;

                case 85: //WATCHFUL GAZE

                    if (watchfulGazeDelegate == null) { watchfulGazeDelegate = new AbilityPassiveDelegate(PassiveDelegates.WatchfulGaze); }
                    res = watchfulGazeDelegate;

                    break;

                case 89: //REND

                    if (rendDelegate == null) { rendDelegate = new AbilityPassiveDelegate(PassiveDelegates.Rend); }
                    res = rendDelegate;

                    break;

                case 91: //TERRORWYRM

                    if (terrorwyrmDelegate == null) { terrorwyrmDelegate = new AbilityPassiveDelegate(PassiveDelegates.Terrorwyrm); }
                    res = terrorwyrmDelegate;

                    break;

                case 95: //NIGHT IS COMING

                    if (nightIsComingDelegate == null) { nightIsComingDelegate = new AbilityPassiveDelegate(PassiveDelegates.NightIsComing); }
                    res = nightIsComingDelegate;

                    break;

                // This passive 101 is separate from ID 102, which is handled as an event in
                // AbilityOnEvent.OnPowerPointsAdded.
                case 101: //ROTTING FLESH
                    if (rottingFleshDelegate == null) { rottingFleshDelegate = new AbilityPassiveDelegate(PassiveDelegates.RottingFlesh); }
                    res = rottingFleshDelegate;
                    break;

                case 104: //HAIRY SWARM
                    if (hairySwarmDelegate == null) { hairySwarmDelegate = new AbilityPassiveDelegate(PassiveDelegates.HairySwarm); }
                    res = hairySwarmDelegate;
                    break;


                case 116: //FIREWALL   TXT: 112
                    if (firewallDelegate == null) { firewallDelegate = new AbilityPassiveDelegate(PassiveDelegates.Firewall); }
                    res = firewallDelegate;
                    break;

                case 117: //BLIZZARD   txt:113
                    if (blizzardDelegate == null) { blizzardDelegate = new AbilityPassiveDelegate(PassiveDelegates.Blizzard); }
                    res = blizzardDelegate;
                    break;

                case 118: //THUNDERSTORM  txt: 114
                    if (thunderstormDelegate == null) { thunderstormDelegate = new AbilityPassiveDelegate(PassiveDelegates.Thunderstorm); }
                    res = thunderstormDelegate;
                    break;

                case 144: //THE WITCH HUNT 
                    if (theWitchHuntDelegate == null) { theWitchHuntDelegate = new AbilityPassiveDelegate(PassiveDelegates.TheWitchHunt); }
                    res = theWitchHuntDelegate;
                    break;

                case 147: //CLOUD OF DEATH 
                    if (cloudOfDeathDelegate == null) { cloudOfDeathDelegate = new AbilityPassiveDelegate(PassiveDelegates.CloudOfDeath); }
                    res = cloudOfDeathDelegate;
                    break;

                case 148: //DEMONBANE 
                    if (demonbaneDelegate == null) { demonbaneDelegate = new AbilityPassiveDelegate(PassiveDelegates.Demonbane); }
                    res = demonbaneDelegate;
                    break;

                case 152: //DRUMS OF WAR    txt: 148
                    if (drumsOfWarDelegate == null) { drumsOfWarDelegate = new AbilityPassiveDelegate(PassiveDelegates.DrumsOfWar); }
                    res = drumsOfWarDelegate;
                    break;

                case 165: //VIGILANCE txt: 161
                    if (vigilanceDelegate == null) { vigilanceDelegate = new AbilityPassiveDelegate(PassiveDelegates.Vigilance); }
                    res = vigilanceDelegate;
                    break;

                case 180: //THE ASTRAL CHILDRENS txt: 176
                    if (theAstralChildrensDelegate == null) { theAstralChildrensDelegate = new AbilityPassiveDelegate(PassiveDelegates.TheAstralChildrens); }
                    res = theAstralChildrensDelegate;
                    break;

                // The cases are not in numeric order, and 3197, 3198 and 3203 sit before 211. Only
                // the matched value decides which field is used, not the position of the case.
                case 3197: //FIRE SQUAD txt: 3191
                    if (fireSquadDelegate == null) { fireSquadDelegate = new AbilityPassiveDelegate(PassiveDelegates.FireSquad); }
                    res = fireSquadDelegate;
                    break;

                case 3198: //FERAL MASTER txt: 3192
                    if (feralMasterDelegate == null) { feralMasterDelegate = new AbilityPassiveDelegate(PassiveDelegates.FeralMaster); }
                    res = feralMasterDelegate;
                    break;

                case 3203: //SQUIRE  txt: 3197
                    if (squireDelegate == null) { squireDelegate = new AbilityPassiveDelegate(PassiveDelegates.Squire); }
                    res = squireDelegate;
                    break;

                case 211: //AMAZON WARRIOR  txt: 206
                    if (amazonWarriorDelegate == null) { amazonWarriorDelegate = new AbilityPassiveDelegate(PassiveDelegates.AmazonWarrior); }
                    res = amazonWarriorDelegate;
                    break;

                case 217: //BADUNA WARRIOR  txt: 212
                    if (badunaWarriorDelegate == null) { badunaWarriorDelegate = new AbilityPassiveDelegate(PassiveDelegates.BadunaWarrior); }
                    res = badunaWarriorDelegate;
                    break;

                case 2025: //The Kingdom's Might  txt: 2020
                    if (theKingdomsMightDelegate == null) { theKingdomsMightDelegate = new AbilityPassiveDelegate(PassiveDelegates.TheKingdomsMight); }
                    res = theKingdomsMightDelegate;
                    break;

                // 2095 and 2077 are listed out of numeric order, and each ID still reaches only
                // its own cache field.
                case 2095: //The Nightcrawler  txt: 2077
                    if (theNightcrawlerDelegate == null) { theNightcrawlerDelegate = new AbilityPassiveDelegate(PassiveDelegates.TheNightcrawler); }
                    res = theNightcrawlerDelegate;
                    break;

                case 2077: //Prince Vanghar  txt: 2072
                    if (princeVangharrDelegate == null) { princeVangharrDelegate = new AbilityPassiveDelegate(PassiveDelegates.PrinceVangharr); }
                    res = princeVangharrDelegate;
                    break;

                case 2103: //Reaper Morticos  txt: 2203
                    if (reaperMorticosDelegate == null) { reaperMorticosDelegate = new AbilityPassiveDelegate(PassiveDelegates.ReaperMorticos); }
                    res = reaperMorticosDelegate;
                    break;

                // Any other ID, including negative ones, leaves res holding the no-ability
                // delegate. Every branch assigns a delegate, so the method never returns null.
                default:

                    break;
            }

            return res;
        }



    }
}
