/*
 * Maps numeric ability ids to the handlers that run when a card or a battlefield section is
 * clicked, and holds several of those handlers as coroutines. GetByID serves card clicks and takes
 * a step argument for abilities that have a battle-formation stage. GetByIDForSection serves
 * section clicks. Both fill one private static field per handler on first request, hand back that
 * same delegate afterwards, and fall back to a shared no-ability handler for unknown ids. The
 * coroutines change game state through GameActions, wait between visual steps when BNorm is true,
 * and then either end the turn or leave it open for a follow-up click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalteNia;

namespace ZalteNia
{
    /// These methods are used to bind the ability when the card is clicked. Coroutines must be caled by state machine only.
    public partial class AbilityOnClickDelegates
    {
        #region Cached Handlers

        // The handlers GetByID and GetByIDForSection hand out, each built on first use.
        private static OnClickAbilityDelegate noAbilityOnClickDelegate;
        /// <summary>
        /// Card-click handler fields start null. Each is filled only when GetByID first meets its
        /// id, and no code in GetByID ever resets one.
        /// </summary>
        private static OnClickAbilityDelegate marksman;
        private static OnClickAbilityDelegate armedForBattle;
        private static OnClickAbilityDelegate burglar;
        private static OnClickAbilityDelegate deadlyArcher;
        private static OnClickAbilityDelegate deathFromAbove;
        private static OnClickAbilityDelegate soothsayer;
        private static OnClickAbilityDelegate backToTheRoots;
        private static OnClickAbilityDelegate charm;
        private static OnClickAbilityDelegate theTriumvirate;
        private static OnClickAbilityDelegate kingChopa;
        private static OnClickAbilityDelegate darkRanger;
        private static OnClickAbilityDelegate lordOfTheDead;
        private static OnClickAbilityDelegate necromancer;
        private static OnClickAbilityDelegate sacrifice;
        private static OnClickAbilityDelegate terrorizingHowl;
        private static OnClickAbilityDelegate doppelganger;
        private static OnClickAbilityDelegate dreaddon;
        private static OnClickAbilityDelegate medusa;
        private static OnClickAbilityDelegate armyOfTheDead;
        private static OnClickAbilityDelegate sorceress;
        private static OnClickAbilityDelegate howlingCall;
        private static OnClickAbilityDelegate ghorashIronHead;
        private static OnClickAbilityDelegate sinetraTheWyrmage;
        private static OnClickAbilityDelegate dreamCatcher;
        private static OnClickAbilityDelegate fistOfBarum;
        private static OnClickAbilityDelegate enervation;
        private static OnClickAbilityDelegate coveringFire;
        private static OnClickAbilityDelegate dispel;
        private static OnClickAbilityDelegate evilEye;
        private static OnClickAbilityDelegate mirrorImage;
        private static OnClickAbilityDelegate oblivion;
        /// <summary>
        /// battlemarch_f and battlemarch hold the two steps of id 131. Step 0 returns the
        /// battle-formation handler and step 1 returns the action.
        /// </summary>
        private static OnClickAbilityDelegate battlemarch_f;
        private static OnClickAbilityDelegate battlemarch;
        /// <summary>
        /// changeAffiliation and changeAffiliation_f are shared by ids 120 and 66. Here step 0 is
        /// the action and step 1 is the battle-formation handler, the reverse of the pair above.
        /// </summary>
        private static OnClickAbilityDelegate changeAffiliation;
        private static OnClickAbilityDelegate changeAffiliation_f;
        private static OnClickAbilityDelegate skinChanger;
        private static OnClickAbilityDelegate touchOfImortality;
        private static OnClickAbilityDelegate typhus;
        private static OnClickAbilityDelegate powerLust;
        private static OnClickAbilityDelegate symbiosis;
        private static OnClickAbilityDelegate reincarnation;
        /// <summary>
        /// metamorphosis_f and metamorphosis back id 130 in the same step order as 131: formation
        /// first, then action.
        /// </summary>
        private static OnClickAbilityDelegate metamorphosis_f;
        private static OnClickAbilityDelegate metamorphosis;
        private static OnClickAbilityDelegate resurrection;
        private static OnClickAbilityDelegate transcendence;
        private static OnClickAbilityDelegate manaLeech;
        private static OnClickAbilityDelegate simulacrum;
        private static OnClickAbilityDelegate cycleOfDeath;
        private static OnClickAbilityDelegate farSight;
        private static OnClickAbilityDelegate immunity;
        private static OnClickAbilityDelegate paralysis;
        /// <summary>
        /// Holds the card-click handler for id 151. unhollowedGround_BS further down holds the
        /// section-click handler for the same id, and the two are never the same instance.
        /// </summary>
        private static OnClickAbilityDelegate unhollowedGround_C;
        /// <summary>
        /// rogue and rogue_f back id 153, with the action at step 0 and the battle-formation
        /// handler at step 1.
        /// </summary>
        private static OnClickAbilityDelegate rogue;
        private static OnClickAbilityDelegate rogue_f;
        private static OnClickAbilityDelegate sandshaper;
        private static OnClickAbilityDelegate theMortician;
        private static OnClickAbilityDelegate frostmage;
        private static OnClickAbilityDelegate exiledGuard;
        private static OnClickAbilityDelegate pathfinder;
        private static OnClickAbilityDelegate shockingImpact;
        private static OnClickAbilityDelegate werewolf;
        private static OnClickAbilityDelegate pegasus;
        /// <summary>
        /// The lightningBolt pair backs id 216, with the battle-formation handler at step 0 and the
        /// action at step 1.
        /// </summary>
        private static OnClickAbilityDelegate lightningBolt_battleFormation;
        private static OnClickAbilityDelegate lightningBolt;
        private static OnClickAbilityDelegate waterNaga;
        private static OnClickAbilityDelegate shadowReaper;
        private static OnClickAbilityDelegate ancientManticore;
        private static OnClickAbilityDelegate airElemental;
        /// <summary>
        /// Card-click handler for id 226. The section table keeps its own heartOfTheForest field
        /// for the same id.
        /// </summary>
        private static OnClickAbilityDelegate heartOfTheForest_Card;
        private static OnClickAbilityDelegate ladyElana;
        private static OnClickAbilityDelegate witchsCurse;
        private static OnClickAbilityDelegate darkHatred;
        private static OnClickAbilityDelegate sneakAttack;
        /// <summary>
        /// The vyramar pair backs id 263 in GetByID. Step 0 holds the battle-formation coroutine
        /// and step 1 holds the power-adding coroutine, both defined below.
        /// </summary>
        private static OnClickAbilityDelegate vyramarTheKingInShadows_battleFormation;
        private static OnClickAbilityDelegate vyramarTheKingInShadows;
        private static OnClickAbilityDelegate poisenousArrow;
        private static OnClickAbilityDelegate replicate;
        private static OnClickAbilityDelegate amatuarBurglar;
        private static OnClickAbilityDelegate thief;
        /// <summary>
        /// Backs step 1 of id 3190, the owner's click in battle formation. thief above backs step
        /// 0.
        /// </summary>
        private static OnClickAbilityDelegate thief_battleFormation_OnwerClickAbility;
        private static OnClickAbilityDelegate fireshot;
        private static OnClickAbilityDelegate illusion;
        private static OnClickAbilityDelegate warMachine;
        private static OnClickAbilityDelegate logisticOfficer;
        private static OnClickAbilityDelegate undertaker;
        private static OnClickAbilityDelegate doomcaller;
        private static OnClickAbilityDelegate assassinate;
        private static OnClickAbilityDelegate facelessKnight;
        private static OnClickAbilityDelegate cleric;
        private static OnClickAbilityDelegate theAmbassador;
        private static OnClickAbilityDelegate safePassage;
        private static OnClickAbilityDelegate barghest;
        private static OnClickAbilityDelegate wendigo;
        private static OnClickAbilityDelegate energySteal;
        private static OnClickAbilityDelegate callTheDead;
        private static OnClickAbilityDelegate ghostTouch;
        private static OnClickAbilityDelegate domination;
        private static OnClickAbilityDelegate withering;

        /// <summary>
        /// Section-click handler fields, filled lazily by GetByIDForSection in the same way. They
        /// have the BattleFieldSection delegate type, so a card field cannot stand in for one even
        /// when the method name matches.
        /// </summary>
        private static BattleFieldSection.OnClickAbilityDelegate noAbilityOnClickDelegateForSection;
        private static BattleFieldSection.OnClickAbilityDelegate spiritOfTheForest;
        private static BattleFieldSection.OnClickAbilityDelegate huracan;
        private static BattleFieldSection.OnClickAbilityDelegate manaShield;
        private static BattleFieldSection.OnClickAbilityDelegate banishment;
        private static BattleFieldSection.OnClickAbilityDelegate negationRitual;
        private static BattleFieldSection.OnClickAbilityDelegate overwhelmingForce;
        private static BattleFieldSection.OnClickAbilityDelegate unhollowedGround_BS;
        private static BattleFieldSection.OnClickAbilityDelegate heartOfTheForest;
        private static BattleFieldSection.OnClickAbilityDelegate vyramarTheKingInShadows_BS;

        #endregion

        /// <summary>
        /// Returns the click handler for ability id_. Each handler is built once and kept in its
        /// own static field, so later calls hand back the same delegate instance. An id with no
        /// case here gets the no-ability handler.
        /// </summary>
        public static OnClickAbilityDelegate GetByID(int id_, int step = 0)
        {
            // The fallback is cached the same way, so an unknown id also returns one shared
            // instance.
            if (noAbilityOnClickDelegate == null)
            {
                // Assigning the method group creates a delegate. Storing it means every later
                // unknown id gets this one instance instead of a new delegate per call.
                noAbilityOnClickDelegate = NoAbilityOnClickDelegate;
            }
            // delegate_ starts as the fallback and only a matching case overwrites it, so the
            // method never returns null. Id 0, a negative id and any unlisted id all return
            // noAbilityOnClickDelegate.
            OnClickAbilityDelegate delegate_ = noAbilityOnClickDelegate;
            // step matters only for ids 131, 120/66, 130, 153, 216, 263 and 3190; every other id
            // ignores it. Within those ids, any step other than 0 or 1 leaves the no-ability
            // handler.
            switch (id_)
            {
                // Every single-step case has this shape: fill the field if it is null, then return
                // it. For id 22, the first call finds marksman null, stores Marksman and returns
                // it. A second call skips the assignment and returns the same delegate, so
                // comparing handlers by reference gives the same result on every call.
                case 22:
                    if (marksman == null)
                    {
                        marksman = Marksman;
                    }
                    delegate_ = marksman;
                    break;
                case 24:
                    if (armedForBattle == null)
                    {
                        armedForBattle = ArmedForBattle;
                    }
                    delegate_ = armedForBattle;
                    break;
                case 26:
                    if (burglar == null)
                    {
                        burglar = Burglar;
                    }
                    delegate_ = burglar;
                    break;
                case 29:
                    if (deadlyArcher == null)
                    {
                        deadlyArcher = DeadlyArcher;
                    }
                    delegate_ = deadlyArcher;
                    break;
                case 31:
                    if (deathFromAbove == null)
                    { 
                        deathFromAbove = DeathFromAbove;
                    }
                    delegate_ = deathFromAbove;
                    break;
                case 33:
                    if (soothsayer == null)
                    {
                        soothsayer = Soothsayer;
                    }
                    delegate_ = soothsayer;
                    break;
                case 35:
                    if (backToTheRoots == null)
                    {
                        backToTheRoots = BackToTheRoots;
                    }
                    delegate_ = backToTheRoots;
                    break;
                case 37:
                    if (charm == null)
                    {
                        charm = Charm;
                    }
                    delegate_ = charm;
                    break;
                // Id 38 returns TheTriumvirate, defined below. It builds a new card from the ID of
                // the option card that was clicked.
                case 38:
                    if (theTriumvirate == null)
                    {
                        theTriumvirate = TheTriumvirate;
                    }
                    delegate_ = theTriumvirate;
                    break;
                // Id 40 returns KingChopa, defined below. Only a clicked card whose
                // BattleFormationOptionNumber is 1 or 2 gets an option branch there.
                case 40:
                    if (kingChopa == null)
                    {
                        kingChopa = KingChopa;
                    }
                    delegate_ = kingChopa;
                    break;
                case 41:
                    if (darkRanger == null)
                    {
                        darkRanger = DarkRanger;
                    }
                    delegate_ = darkRanger;
                    break;

                // Case labels are not in numeric order. A C# switch matches by value, so order
                // does not affect which handler is chosen, but each id may appear only once in the
                // switch or it does not compile.
                case 70:
                    if (lordOfTheDead == null)
                    {
                        lordOfTheDead = LordOfTheDead;
                    }
                    delegate_ = lordOfTheDead;
                    break;
                case 71:
                    if (necromancer == null)
                    {
                        necromancer = Necromancer;
                    }
                    delegate_ = necromancer;
                    break;
                case 75:
                    if (sacrifice == null)
                    {
                        sacrifice = Sacrifice;
                    }
                    delegate_ = sacrifice;
                    break;
                case 76:
                    if (terrorizingHowl == null)
                    {
                        terrorizingHowl = TerrorizingHowl;
                    }
                    delegate_ = terrorizingHowl;
                    break;
                case 78:
                    if (doppelganger == null)
                    {
                        doppelganger = Doppelganger;
                    }
                    delegate_ = doppelganger;
                    break;
                case 80:
                    if (dreaddon == null)
                    {
                        dreaddon = Dreaddon;
                    }
                    delegate_ = dreaddon;
                    break;
                case 82:
                    if (medusa == null)
                    {
                        medusa = Medusa;
                    }
                    delegate_ = medusa;
                    break;

                case 237:
                    if (armyOfTheDead == null)
                    {
                        armyOfTheDead = ArmyOftheDead;
                    }
                    delegate_ = armyOfTheDead;
                    break;
                case 240:
                    if (sorceress == null)
                    {
                        sorceress = Sorceress;
                    }
                    delegate_ = sorceress;
                    break;
                case 241:
                    if (howlingCall == null)
                    {
                        howlingCall = HowlingCall;
                    }
                    delegate_ = howlingCall;
                    break;
                case 242:
                    if (ghorashIronHead == null)
                    {
                        ghorashIronHead = GhorashIronhead;
                    }
                    delegate_ = ghorashIronHead;
                    break;
                case 244:
                    if (sinetraTheWyrmage == null)
                    {
                        sinetraTheWyrmage = SinetraTheWyrmage;
                    }
                    delegate_ = sinetraTheWyrmage;
                    break;
                case 246:
                    if (dreamCatcher == null)
                    {
                        dreamCatcher = DreamCatcher;
                    }
                    delegate_ = dreamCatcher;
                    break;
                case 249:
                    if (fistOfBarum == null)
                    {
                        fistOfBarum = FistOfBurarum;
                    }
                    delegate_ = fistOfBarum;
                    break;

                case 107:
                    if (enervation == null)
                    {
                        enervation = Enervation;
                    }
                    delegate_ = enervation;
                    break;
                case 110:
                    if (coveringFire == null)
                    {
                        coveringFire = CoveringFire;
                    }
                    delegate_ = coveringFire;
                    break;
                case 112:
                    if (dispel == null)
                    {
                        dispel = Dispel;
                    }
                    delegate_ = dispel;
                    break;
                case 114:
                    if (evilEye == null)
                    {
                        evilEye = EvilEye;
                    }
                    delegate_ = evilEye;
                    break;
                case 115:
                    if (mirrorImage == null)
                    {
                        mirrorImage = MirrorImage;
                    }
                    delegate_ = mirrorImage;
                    break;
                case 119:
                    if (oblivion == null)
                    {
                        oblivion = Oblivion;
                    }
                    delegate_ = oblivion;
                    break;

                case 131:
                    {
                        // For this id, step 0 is the battle-formation handler and step 1 is the
                        // action itself. Ids 130, 216 and 263 follow this order; 120/66, 153 and
                        // 3190 use the reverse.
                        switch (step)
                        {
                            // step defaults to 0, so a caller that passes only the id 131 gets
                            // battlemarch_f.
                            case 0:
                                if (battlemarch_f == null)
                                {
                                    battlemarch_f = Battlemarch_BattleFormaition;
                                }
                                delegate_ = battlemarch_f;
                                break;
                            case 1:
                                if (battlemarch == null)
                                {
                                    battlemarch = Battlemarch;
                                }
                                delegate_ = battlemarch;
                                break;
                        }
                        // This break leaves the outer switch. C# needs it because a case section
                        // may not fall through, and the breaks inside the inner switch only leave
                        // the inner switch.
                        break;
                    }

                // Both ids share the same two cached handlers, so a change here affects both
                // cards.
                case 120:
                case 66:
                    {
                        // Reverse order from 131: step 0 is the action and step 1 is the
                        // battle-formation handler.
                        switch (step)
                        {
                            // A caller that passes only id 120 or 66 gets ChangeAffiliation, the
                            // action. With id 131 the default step gives the battle-formation
                            // handler instead.
                            case 0:
                                if (changeAffiliation == null)
                                {
                                    changeAffiliation = ChangeAffiliation;
                                }
                                delegate_ = changeAffiliation;
                                break;
                            case 1:
                                if (changeAffiliation_f == null)
                                {
                                    changeAffiliation_f = ChangeAffiliation_BattleFormation;
                                }
                                delegate_ = changeAffiliation_f;
                                break;
                        }
                        break;
                    }

                case 46:
                    if (skinChanger == null)
                    {
                        skinChanger = SkinChanger;
                    }
                    delegate_ = skinChanger;
                    break;

                case 121:
                    if (touchOfImortality == null)
                    {
                        touchOfImortality = TouchOfImortality;
                    }
                    delegate_ = touchOfImortality;
                    break;
                case 123:
                    if (typhus == null)
                    {
                        typhus = Typhus;
                    }
                    delegate_ = typhus;
                    break;
                case 125:
                    if (powerLust == null)
                    {
                        powerLust = PowerLust;
                    }
                    delegate_ = powerLust;
                    break;

                case 126:
                    if (symbiosis == null)
                    {
                        symbiosis = Symbiosis;
                    }
                    delegate_ = symbiosis;
                    break;
                case 128:
                    if (reincarnation == null)
                    {
                        reincarnation = Reincarnation;
                    }
                    delegate_ = reincarnation;
                    break;

                case 130:
                    {
                        // Same order as 131. Step 0, the default, gives
                        // Metamorphosis_BattleFormation, and step 1 gives Metamorphosis.
                        switch (step)
                        {
                            case 0:
                                if (metamorphosis_f == null)
                                {
                                    metamorphosis_f = Metamorphosis_BattleFormation;
                                }
                                delegate_ = metamorphosis_f;
                                break;
                            case 1:
                                if (metamorphosis == null)
                                {
                                    metamorphosis = Metamorphosis;
                                }
                                delegate_ = metamorphosis;
                                break;
                        }
                        break;
                    }

                case 132:
                    if (resurrection == null)
                    {
                        resurrection = Resurrection;
                    }
                    delegate_ = resurrection;
                    break;
                case 134:
                    if (transcendence == null)
                    {
                        transcendence = Transcendence;
                    }
                    delegate_ = transcendence;
                    break;
                case 135:
                    if (manaLeech == null)
                    {
                        manaLeech = ManaLeech;
                    }
                    delegate_ = manaLeech;
                    break;
                case 136:
                    if (simulacrum == null)
                    {
                        simulacrum = Simulati;
                    }
                    delegate_ = simulacrum;
                    break;
                case 138:
                    if (cycleOfDeath == null)
                    {
                        cycleOfDeath = CycleOfDeath;
                    }
                    delegate_ = cycleOfDeath;
                    break;
                case 140:
                    if (farSight == null)
                    {
                        farSight = FarSight;
                    }
                    delegate_ = farSight;
                    break;
                case 141:
                    if (immunity == null)
                    {
                        immunity = Immunity;
                    }
                    delegate_ = immunity;
                    break;
                case 142:
                    if (paralysis == null)
                    {
                        paralysis = Paralysis;
                    }
                    delegate_ = paralysis;
                    break;

                // Id 151 also has an entry in GetByIDForSection. This one handles clicks on a
                // card; that one handles clicks on a section.
                case 151:
                    if (unhollowedGround_C == null)
                    {
                        // Only the card-click delegate is cached here. A section click for id 151
                        // is served by GetByIDForSection, which fills unhollowedGround_BS on its
                        // own.
                        unhollowedGround_C = UnhallowedGround_Card;
                    }
                    delegate_ = unhollowedGround_C;
                    break;

                case 153:
                    {
                        // Step 0 is the action and step 1 is the battle-formation handler, as for
                        // 120/66.
                        switch (step)
                        {
                            // Step 0, the default, is Rogue itself. A caller needs step 1 to reach
                            // Rogue_BattleFormation.
                            case 0:
                                if (rogue == null)
                                {
                                    rogue = Rogue;
                                }
                                delegate_ = rogue;
                                break;
                            case 1:
                                if (rogue_f == null)
                                {
                                    rogue_f = Rogue_BattleFormation;
                                }
                                delegate_ = rogue_f;
                                break;
                        }
                        break;
                    }

                case 157:
                    if (sandshaper == null)
                    {
                        sandshaper = Sandshaper;
                    }
                    delegate_ = sandshaper;
                    break;
                case 158:
                    if (theMortician == null)
                    {
                        theMortician = TheMortician;
                    }
                    delegate_ = theMortician;
                    break;
                case 162:
                    if (frostmage == null)
                    {
                        frostmage = Frostmage;
                    }
                    delegate_ = frostmage;
                    break;

                case 167:
                    if (exiledGuard == null)
                    {
                        exiledGuard = ExiledGuard;
                    }
                    delegate_ = exiledGuard;
                    break;
                case 169:
                    if (pathfinder == null)
                    {
                        pathfinder = Pathfinder;
                    }
                    delegate_ = pathfinder;
                    break;

                case 172:
                    if (shockingImpact == null)
                    {
                        shockingImpact = ShockingImpact;
                    }
                    delegate_ = shockingImpact;
                    break;

                case 208:
                    if (werewolf == null)
                    {
                        werewolf = WereWolf;
                    }
                    delegate_ = werewolf;
                    break;
                case 210:
                    if (pegasus == null)
                    {
                        pegasus = Pegasus;
                    }
                    delegate_ = pegasus;
                    break;

                case 216:
                    {
                        switch (step)
                        {
                            // Like 131 and 130, the default step 0 gives the battle-formation
                            // handler for this id.
                            case 0:
                                if (lightningBolt_battleFormation == null)
                                {
                                    lightningBolt_battleFormation = LightningBolt_BattleFormaition;
                                }
                                delegate_ = lightningBolt_battleFormation;
                                break;
                            case 1:
                                if (lightningBolt == null)
                                {
                                    lightningBolt = LightningBolt;
                                }
                                delegate_ = lightningBolt;
                                break;
                        }
                        break;
                    }

                case 219:
                    if (waterNaga == null)
                    {
                        waterNaga = WaterNaga;
                    }
                    delegate_ = waterNaga;
                    break;
                case 220:
                    if (shadowReaper == null)
                    {
                        shadowReaper = ShadowReaper;
                    }
                    delegate_ = shadowReaper;
                    break;
                case 222:
                    if (ancientManticore == null)
                    {
                        ancientManticore = AncientManticore;
                    }
                    delegate_ = ancientManticore;
                    break;

                case 226:
                    if (heartOfTheForest_Card == null)
                    {
                        // HeartOfTheForest is converted here to OnClickAbilityDelegate and cached
                        // in heartOfTheForest_Card. GetByIDForSection converts the same name to
                        // the section type and caches it in heartOfTheForest, so changing one
                        // mapping leaves the other as it is.
                        heartOfTheForest_Card = HeartOfTheForest;
                    }
                    delegate_ = heartOfTheForest_Card;
                    break;

                case 229:
                    if (airElemental == null)
                    {
                        airElemental = AirElemental;
                    }
                    delegate_ = airElemental;
                    break;

                case 233:
                    if (ladyElana == null)
                    {
                        ladyElana = LadyElana;
                    }
                    delegate_ = ladyElana;
                    break;

                case 254:
                    if (witchsCurse == null)
                    {
                        witchsCurse = WitchsCurse;
                    }
                    delegate_ = witchsCurse;
                    break;

                case 258:
                    if (darkHatred == null)
                    {
                        darkHatred = DarkHatred;
                    }
                    delegate_ = darkHatred;
                    break;
                case 260:
                    if (sneakAttack == null)
                    {
                        sneakAttack = SneakAttack;
                    }
                    delegate_ = sneakAttack;
                    break;

                case 263:
                    {
                        switch (step)
                        {
                            // Step 0 returns VyramarTheKingInShadows_BattleFormation, which
                            // resolves the option chosen on the clicked card. Step 1 returns
                            // VyramarTheKingInShadows, which adds power to the clicked card.
                            case 0:
                                if (vyramarTheKingInShadows_battleFormation == null)
                                {
                                    vyramarTheKingInShadows_battleFormation = VyramarTheKingInShadows_BattleFormation;
                                }
                                delegate_ = vyramarTheKingInShadows_battleFormation;
                                break;
                            case 1:
                                if (vyramarTheKingInShadows == null)
                                {
                                    // GetByIDForSection caches this same method under its own
                                    // field for id 263, so this field and
                                    // vyramarTheKingInShadows_BS are filled independently.
                                    vyramarTheKingInShadows = VyramarTheKingInShadows;
                                }
                                delegate_ = vyramarTheKingInShadows;
                                break;
                        }
                        break;
                    }

                // Ids above 2000 are looked up in exactly the same way. Any int can be a case, as
                // the switch has no range check.
                case 2029:
                    if (poisenousArrow == null)
                    {
                        poisenousArrow = PoisenousArrow;
                    }
                    delegate_ = poisenousArrow;
                    break;

                case 3126:
                    if (replicate == null)
                    {
                        replicate = Replicate;
                    }
                    delegate_ = replicate;
                    break;

                case 3187:
                    if (amatuarBurglar == null)
                    {
                        amatuarBurglar = AmatuarBurglar;
                    }
                    delegate_ = amatuarBurglar;
                    break;
                case 3190:
                    {
                        // Step 0 is the action, and step 1 is the handler for the owner's click in
                        // battle formation.
                        switch (step)
                        {
                            // Step 0, the default, gives Thief. The owner's battle-formation click
                            // needs step 1.
                            case 0:
                                if (thief == null)
                                {
                                    thief = Thief;
                                }
                                delegate_ = thief;
                                break;
                            case 1:
                                if (thief_battleFormation_OnwerClickAbility == null)
                                {
                                    thief_battleFormation_OnwerClickAbility = Thief_BattleFormation_OwnerClickAbility;
                                }
                                delegate_ = thief_battleFormation_OnwerClickAbility;
                                break;
                        }
                        break;
                    }
                case 3192:
                    if (fireshot == null)
                    {
                        fireshot = FireShot;
                    }
                    delegate_ = fireshot;
                    break;
                case 3193:
                    if (illusion == null)
                    {
                        illusion = Illusion;
                    }
                    delegate_ = illusion;
                    break;
                case 3195:
                    if (warMachine == null)
                    {
                        warMachine = WarMachine;
                    }
                    delegate_ = warMachine;
                    break;
                case 3202:
                    if (logisticOfficer == null)
                    {
                        logisticOfficer = LogisticOfficer;
                    }
                    delegate_ = logisticOfficer;
                    break;
                case 3205:
                    if (undertaker == null)
                    {
                        undertaker = Undertaker;
                    }
                    delegate_ = undertaker;
                    break;
                case 3206:
                    if (doomcaller == null)
                    {
                        doomcaller = Doomcaller;
                    }
                    delegate_ = doomcaller;
                    break;

                case 12:
                    if (assassinate == null)
                    {
                        assassinate = Assassinate;
                    }
                    delegate_ = assassinate;
                    break;
                case 13:
                    if (facelessKnight == null)
                    {
                        facelessKnight = FacelessKnight;
                    }
                    delegate_ = facelessKnight;
                    break;
                case 17:
                    if (cleric == null)
                    {
                        cleric = Cleric;
                    }
                    delegate_ = cleric;
                    break;
                case 18:
                    if (theAmbassador == null)
                    {
                        theAmbassador = TheAmbassador;
                    }
                    delegate_ = theAmbassador;
                    break;

                case 87:
                    if (safePassage == null)
                    {
                        safePassage = SafePassage;
                    }
                    delegate_ = safePassage;
                    break;
                case 89:
                    if (barghest == null)
                    {
                        barghest = Barghest;
                    }
                    delegate_ = barghest;
                    break;
                case 90:
                    if (wendigo == null)
                    {
                        wendigo = Wendigo;
                    }
                    delegate_ = wendigo;
                    break;

                case 92:
                    if (energySteal == null)
                    {
                        energySteal = EnergySteal;
                    }
                    delegate_ = energySteal;
                    break;

                case 99:
                    if (callTheDead == null)
                    {
                        callTheDead = CallTheDead;
                    }
                    delegate_ = callTheDead;
                    break;
                case 103:
                    if (ghostTouch == null)
                    {
                        ghostTouch = GhostTouch;
                    }
                    delegate_ = ghostTouch;
                    break;

                case 178:
                    if (domination == null)
                    {
                        domination = Domination;
                    }
                    delegate_ = domination;
                    break;
                case 185:
                    if (withering == null)
                    {
                        withering = Withering;
                    }
                    delegate_ = withering;

                    break;

                // Unlisted ids land here and keep the no-ability handler. This includes ids served
                // only by GetByIDForSection, such as 36 or 106.
                default:
                    {
                        break;
                    }
            }
            return delegate_;
        }

        /// <summary>
        /// Same lookup as GetByID, but for clicks on a battlefield section. There is no step here,
        /// and an unknown id gets the no-ability section handler.
        /// </summary>
        public static BattleFieldSection.OnClickAbilityDelegate GetByIDForSection(int id_)
        {
            // The section fallback is built and cached on first use, the same way as the card
            // fallback in GetByID.
            if (noAbilityOnClickDelegateForSection == null)
            {
                noAbilityOnClickDelegateForSection = NoAbilityOnClickBattleFieldDelegate;
            }
            // Unlisted ids return this fallback. For example, id 22 has a card handler but returns
            // the no-ability section handler here.
            BattleFieldSection.OnClickAbilityDelegate delegate_ = noAbilityOnClickDelegateForSection;
            switch (id_)
            {
                // Id 36 exists only in this table, so GetByID(36) returns the card fallback.
                case 36:
                    if (spiritOfTheForest == null)
                    {
                        spiritOfTheForest = SpiritOfTheForest;
                    }
                    delegate_ = spiritOfTheForest;
                    break;
                case 39:
                    if (huracan == null)
                    {
                        huracan = Huracan;
                    }
                    delegate_ = huracan;
                    break;

                case 106:
                    if (manaShield == null)
                    {
                        manaShield = ManaShield;
                    }
                    delegate_ = manaShield;
                    break;
                case 109:
                    if (banishment == null)
                    {
                        banishment = Banishment;
                    }
                    delegate_ = banishment;
                    break;
                case 111:
                    if (negationRitual == null)
                    {
                        negationRitual = NegationRitual;
                    }
                    delegate_ = negationRitual;
                    break;

                case 133:
                    if (overwhelmingForce == null)
                    {
                        overwhelmingForce = OverwhelmingForce;
                    }
                    delegate_ = overwhelmingForce;
                    break;

                // Id 151 is one of three ids listed in both tables, along with 226 and 263. Each
                // table keeps its own field for it, so the card and section handlers never share
                // an instance.
                case 151:
                    if (unhollowedGround_BS == null)
                    {
                        unhollowedGround_BS = UnhallowedGround_BattlefieldSection;
                    }
                    delegate_ = unhollowedGround_BS;
                    break;

                case 226:
                    if (heartOfTheForest == null)
                    {
                        heartOfTheForest = HeartOfTheForest;
                    }
                    delegate_ = heartOfTheForest;
                    break;

                // This caches VyramarTheKingInShadows in a field apart from the one GetByID uses,
                // because this table returns the section delegate type.
                case 263:
                    if (vyramarTheKingInShadows_BS == null)
                    {
                        vyramarTheKingInShadows_BS = VyramarTheKingInShadows;
                    }
                    delegate_ = vyramarTheKingInShadows_BS;
                    break;

                default:
                    {
                        break;
                    }
            }
            // Never null, because delegate_ starts at the cached fallback and every case assigns a
            // field it has just filled.
            return delegate_;
        }

        #region Agility.
        /// <summary>
        /// Applies the battle-formation option picked on clicked_card_. Option 1 makes the card
        /// active and gives it 4 power. Option 2 makes it passive and only records the activation
        /// in history.
        /// </summary>
        public static IEnumerator KingChopa(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
        {
            // The option number is read at the start, while clicked_card_ is still the option card
            // the player chose. The option cards are removed only further down.
            int option_ = clicked_card_.BattleFormationOptionNumber;
            // Only options 1 and 2 have branches. Any other value, including 0, goes to default.
            switch (option_)
            {
                // card_ is both source and target here, so the card switches itself to Active
                // influence and adds 4 power points to itself.
                case 1:
                    {
                        GameActions.SetInfluenceMethod(card_, card_, false, Ability.InfluenceMethod.Active);
                        GameActions.AddPowerPointsToCard(card_, card_, 4, true);
                        break;
                    }
                case 2:
                    {
                        // This branch adds no power. Unlike option 1, it writes a history entry
                        // for the activation.
                        GameActions.SetInfluenceMethod(card_, card_, false, Ability.InfluenceMethod.Passive);
                        GameActions.AddToHistoryForAbilityActivation(card_);
                        break;
                    }
                // An unknown option is logged, but the code below still runs, so the option cards
                // are removed and the turn still ends.
                default:
                    {
                        RWDebug.LogError("255 No case found for " + option_);
                        break;
                    }
            }
            // The description is set from option_ even when option_ matched no case.
            if (BNorm)
            {
                GameActions.SetDescriptionAsBattlefieldOption(card_, option_);
            }
            // Option cards are cleared before the wait and the end of the turn, so they never stay
            // on screen into the next turn.
            GameManagerFunctions.RemoveOptionCards(GameManager.Me);
            if (BNorm)
            {
                // This 0.3 second pause sits between clearing the options and ending the turn.
                // With BNorm false the coroutine never yields and runs to EndTurn on its first
                // step.
                yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
            }
            // Every path reaches this call, an unknown option included, so KingChopa always ends
            // the turn.
            GameActions.EndTurn();
        }
        #endregion

        #region Death.
        /// <summary>
        /// Gives the clicked card as many power points as it has from active gain only. For
        /// example, a card with 5 such points gains 5. The visual effect and its wait come first,
        /// so the boost lands after the animation.
        /// </summary>
        public static IEnumerator VyramarTheKingInShadows(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
        {
            if (BNorm)
            {
                // The effect is shown on clicked_card_, the card that gets the power, not on
                // card_.
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VyramarDouble, clicked_card_);
                if (BNorm)
                {
                    // The one-second wait lets the VyramarDouble effect play before the power
                    // changes. With BNorm false neither the effect nor the wait happens, and the
                    // power is added at once.
                    yield return CoroutinesYieldsCollection.GetForDuration(1);
                }
            }
            // The amount is read before it is added, so a card with 5 such points gains exactly 5,
            // not a value that grows during the call.
            GameActions.AddPowerPointsToCard(card_, clicked_card_, clicked_card_.GetPowerPointsWithActiveGainOnly(), true);
            // A clicked card with no active-gain points gets 0 added, and the turn still ends here
            // on every path.
            GameActions.EndTurn();
        }

        /// <summary>
        /// Handles the option picked from Vyramar's battle formation. Option 1 swaps hand cards at
        /// once and ends the turn. Options 2 and 3 narrow the click permissions and leave the turn
        /// open for the next click.
        /// </summary>
        public static IEnumerator VyramarTheKingInShadows_BattleFormation(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
        {
            // The option number is read from the clicked card before the option cards are removed
            // below.
            int option_ = clicked_card_.BattleFormationOptionNumber;
            // The option cards are removed before the switch, so no branch leaves them on screen,
            // the unknown-option branch included.
            GameManagerFunctions.RemoveOptionCards(GameManager.Me);
            if (BNorm)
            {
                // The description is set before the switch, so it records option_ even when no
                // case matches it.
                GameActions.SetDescriptionAsBattlefieldOption(card_, option_);
            }
            // Options 1 to 3 have branches. For example, option 0 goes to default, which logs and
            // ends the turn.
            switch (option_)
            {
                case 1:
                    {
                        // Both hands are copied, so the removals and owner changes below do not
                        // change the lists being looped over.
                        List<IGameCard> myCards_ = OwnerTools.GetHand(card_.Player).Cards.GetCopy();
                        List<IGameCard> opponentCards_ = OwnerTools.GetHand(OwnerTools.GetOpponent(card_.Player)).Cards.GetCopy();
                        // Trim to same amount.
                        if (myCards_.Count > opponentCards_.Count)
                        {
                            // Both lists end the same length, so each player gives and gets the
                            // same number of cards. For example, 5 vs 3 keeps 3 of mine, and 3
                            // swap each way. If either hand is empty, both lists are empty and
                            // nothing moves, but the turn still ends.
                            myCards_.TrimToAmount(opponentCards_.Count);
                        }
                        else
                        {
                            // Equal counts skip both trims. For example, 4 cards against 4 swaps
                            // all four each way.
                            if (myCards_.Count < opponentCards_.Count)
                            {
                                opponentCards_.TrimToAmount(myCards_.Count);
                            }
                        }
                        // Every chosen card leaves its drop zone before any owner changes, so no
                        // card is moved into a hand while the other side's cards are still there.
                        foreach (IGameCard card in myCards_)
                        {
                            GameCardFunctions.RemoveFromCurrentDropZone(card, false);
                        }
                        foreach (IGameCard card in opponentCards_)
                        {
                            GameCardFunctions.RemoveFromCurrentDropZone(card, false);
                        }
                        if (BNorm)
                        {
                            // With BNorm false the reassignment follows the removals with no
                            // pause.
                            yield return CoroutinesYieldsCollection.GetForDuration(0.3f);    // Necessary!
                        }
                        // For each card, this sets the owner to the opponent of its current
                        // player, then moves it into the hand of card.Player. The hand is looked
                        // up after SetOwner, so it follows card.Player as it stands after the
                        // owner change. Null lists and null cards are skipped.
                        Action<List<IGameCard>> switchOwner_ = delegate (List<IGameCard> lCards_)
                        {
                            // A null list ends the call without moving anything, and a null card
                            // inside a list is skipped without stopping the loop.
                            if (lCards_.IsNull("1"))
                            {
                                return;
                            }
                            // Each card is handled fully, with effect, owner, hand and reset,
                            // before the next one starts.
                            foreach (IGameCard card in lCards_)
                            {
                                if (card.IsNull("2"))
                                {
                                    continue;
                                }
                                if (BNorm)
                                {
                                    // The switch effect starts on each card while it still belongs
                                    // to its old player.
                                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.VyramarSwitchCards, card);
                                }
                                // card_ is passed as the source of both changes. The new owner is
                                // worked out from card.Player before SetOwner runs, because
                                // arguments are evaluated first.
                                GameActions.SetOwner(card_, card, OwnerTools.GetOpponent(card.Player), false);
                                GameActions.SetDropZone(card_, card, OwnerTools.GetHand(card.Player).ID, true, true, false, true, true, true);
                                // Each swapped card is reset only after it reaches its new hand.
                                GameCardFunctions.ResetCard(card);
                            }
                        };
                        // The two lists were captured before any owner change. The second call
                        // therefore does not reach the cards the first call just moved, so nothing
                        // gets swapped back.
                        switchOwner_(myCards_);
                        switchOwner_(opponentCards_);
                        if (BNorm)
                        {
                            yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                        }
                        // Option 1 is the only handled branch that ends the turn. Options 2 and 3
                        // leave the turn open for the click they set up.
                        GameActions.EndTurn();
                        break;
                    }
                case 2:
                    {
                        // Get copy of an ability so the original one not be affected.
                        card_.MyAbility = card_.MyAbility.GetCopy();
                        // Prepare the ability.
                        new Ability.ClickPermissions().Do(delegate (Ability.ClickPermissions x)
                            {
                                // Only the Strength, Agility and Intelligence sections become
                                // clickable for this copied ability.
                                card_.MyAbility.MyClickPermissions = x;
                                x.allowed_battleField_sections[true].Add(Card.Affiliation.Strength);
                                x.allowed_battleField_sections[true].Add(Card.Affiliation.Agility);
                                x.allowed_battleField_sections[true].Add(Card.Affiliation.Intelligence);
                            });
                        // The turn is not ended here; it stays open for the section click that
                        // follows.
                        AbilityDelegates.TryClickSection(card_);
                        break;
                    }
                case 3:
                    {
                        // Get copy of an ability so the original one not be affected.
                        card_.MyAbility = card_.MyAbility.GetCopy();
                        // Prepare the ability.
                        new Ability.ClickPermissions().Do(delegate(Ability.ClickPermissions x)
                            {
                                card_.MyAbility.MyClickPermissions = x;
                                // Same as option 2, but it opens cards of those three affiliations
                                // for clicking instead of sections.
                                x.allowed_battleField_cards[true].Add(Card.Affiliation.Strength);
                                x.allowed_battleField_cards[true].Add(Card.Affiliation.Agility);
                                x.allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence);
                            });
                        // The turn is not ended here; it stays open for the card click that
                        // follows.
                        AbilityDelegates.TryClickCard(card_);
                        break;
                    }
                // An unknown option ends the turn, so the game is never left waiting for a click
                // that was never set up.
                default:
                    {
                        RWDebug.LogError("255 No case found for " + option_);
                        GameActions.EndTurn();
                        break;
                    }
            }
        }
        #endregion

        #region Intelligence.
        /// <summary>
        /// Creates a new card from the ID of the option card that was clicked, under card_'s owner.
        /// It plays the new card if it landed in the battlefield and otherwise ends the turn.
        /// </summary>
        public static IEnumerator TheTriumvirate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
        {
            // The activation is recorded in history before any wait, so it is logged even though
            // the coroutine yields later.
            GameActions.AddToHistoryForAbilityActivation(card_);
            Action<IGameCard> onPreInitialization_ = null;
            if (BNorm)
            {
                if (BNorm)
                {
                    // This 0.3 second pause comes after the history entry and before the option
                    // cards disappear.
                    yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
                }
                // This callback is passed to CreateCard and turns off the dust and disappear
                // effects on the new card. It is set only when BNorm holds; otherwise it stays
                // null.
                onPreInitialization_ = delegate (IGameCard dCard_)
                {
                    GameActions.EnableDustEffect(dCard_, false);
                    GameActions.EnableCardDissapearEffect(dCard_, false);
                };
            }
            // The option cards are removed before the new card is created from clicked_card_.ID.
            // The ID is used as a plain value, not the clicked card itself.
            GameManagerFunctions.RemoveOptionCards(GameManager.Me);
            // newCard_ is the only reference to the created card. The entrance effect, the
            // InBattleField check and PlayCard below all use it.
            IGameCard newCard_ = AbilityDelegates.CreateCard(card_, clicked_card_.ID, -1, false, true, false, onPreInitialization_: onPreInitialization_);
            if (BNorm)
            {
                // A 0.2 second pause after creation, before the drop-zone wait.
                yield return CoroutinesYieldsCollection.GetForDuration(0.2f);
            }
            // With BNorm false this whole block is skipped: there is no drop-zone wait and no
            // entrance effect, and the disappear effect is not switched back on. The dust effect
            // that the callback turns off is not switched back on anywhere in this method.
            if (BNorm)
            {
                if (BNorm)
                {
                    // The code waits for the new card's drop-zone placement to finish before
                    // InBattleField is checked below.
                    yield return Ability.WaitForBSettingCardsDropZonesAfterCreationInProgress("259");
                }
                // Whether the entering effect plays depends on a flag read from card_, the card
                // using the ability, not from newCard_.
                if(card_.Cast<GameCard>("261").Get(x => x.BShowEnteringVisualEffect))
                {
                    // The card stays hidden for the length of the entering effect and is shown
                    // again afterwards, so it does not appear before the animation ends.
                    GameActions.HideCard(newCard_);
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSisters, newCard_);
                    // The hero effect on the active hero of card_'s player is removed when the new
                    // card's entering effect starts.
                    GameActions.DestroyVisualEffect(VisualEffectsManager.VisualEffectType.TheElderSistersHeroEffect, OwnerTools.GetActiveHero(card_.Player).HeroCard, null, card_.Player);
                    if (BNorm)
                    {
                        yield return CoroutinesYieldsCollection.GetForDuration(2);
                    }
                    // ShowCard runs only after the 2 second wait, so the card is hidden for the
                    // whole entrance.
                    GameActions.ShowCard(newCard_);
                }
                // The disappear effect that the pre-initialization callback turned off is turned
                // back on here once the entrance is over.
                GameActions.EnableCardDissapearEffect(newCard_, true);
            }
            // Only a card that ended up in the battlefield is played. Any other placement ends the
            // turn at once, so each path closes the turn in one way or the other.
            if (newCard_.InBattleField())
            {
                // This branch does not call EndTurn. Only the else branch ends the turn in this
                // method.
                GameActions.PlayCard(newCard_, PlayCardFromAbilityType.Create);
            }
            else
            {
                GameActions.EndTurn();
            }
        }
        #endregion
    }
}
