/*
 * Maps numeric passive-ability IDs to coroutine delegates and implements those passives, which
 * change card or player power points and play visual effects. GetByID creates one delegate per ID
 * on first request, keeps it in a static field, and falls back to a logging no-op for unknown IDs.
 * Each returned coroutine receives the acting card and a bFirst_ flag. Most passives gather target
 * cards, then route changes through the shared helpers AddPowerPointsToCard, AddPowerPointsWhen or
 * AddPowerPointsToList, which add points and record them through AssignPassiveAbility. Effects and
 * most timed waits run only while BNorm is true, and ActivateOnNewCards keeps a per-ability
 * tracking list so on-card effects fire only for newly influenced cards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// All members are static; apart from the cached delegate fields below, the class keeps no
    /// state of its own and reads and changes game state through GameCardFunctions, OwnerTools,
    /// GameActions and AppliedAbility.
    /// </summary>
    public static class AbilityPassiveDelegates
    {
        /// <summary>
        /// Read on every access rather than cached, so each check sees the current Ability.BNorm.
        /// When it is false, visual effects and most timed waits in this class are skipped, while
        /// power-point changes still run.
        /// </summary>
        private static bool BNorm { get { return Ability.BNorm; } }
        /// <summary>
        /// Forwards Ability.MB; Firewall and Blizzard use it to start their follow-up coroutines
        /// with StartCoroutine when BNorm is true.
        /// </summary>
        private static MonoBehaviour MB { get { return Ability.MB; } }

        /// <summary>
        /// Fallback that GetByID returns for any ID without a case. It changes no game state: when
        /// RWDebug.IsDebug is set it logs the acting card's current parameters from
        /// GameCardFunctions.GetCurrentParams, then ends the coroutine at once.
        /// </summary>
        public static IEnumerator NoAbilityPassiveDelegate(IGameCard this_, bool bFirst_)
        {
            if (RWDebug.IsDebug)
            {
                RWDebug.LogDevelopmentOnly(string.Format("No ability Passive found:\nBy Card: \n{0}", GameCardFunctions.GetCurrentParams(this_).GetPrint(false)));
            }
            yield break;
        }

        /// <summary>
        /// Cache for the fallback delegate. This field and each field below hold one delegate
        /// created on first request, so repeated GetByID calls for the same ID return the same
        /// instance instead of allocating a new delegate each time.
        /// </summary>
        private static AbilityPassive.AbilityPassiveDelegate noAbilityDelegate;

        private static AbilityPassive.AbilityPassiveDelegate rhangerTheArchonDelegate;                   //Rhanger

        private static AbilityPassive.AbilityPassiveDelegate innkeeperDelegate;                   //Innkeeper
        private static AbilityPassive.AbilityPassiveDelegate facelessKnightDelegate;                   //FacelessKnight
        private static AbilityPassive.AbilityPassiveDelegate masterTamerDelegate;                   //MasterTamer
        private static AbilityPassive.AbilityPassiveDelegate mortarTeamDelegate;                   //MortarTeam
        private static AbilityPassive.AbilityPassiveDelegate frenzyDelegate;                   //Frenzy
        private static AbilityPassive.AbilityPassiveDelegate marksmanDelegate;                   //Marksman

        private static AbilityPassive.AbilityPassiveDelegate kingChopaDelegate;                   //KingChopa
        private static AbilityPassive.AbilityPassiveDelegate darkRangerDelegate;                   //DarkRanger
        private static AbilityPassive.AbilityPassiveDelegate theMazekeeperDelegate;                   //TheMazekeeper
        //Frozen Monarch
        private static AbilityPassive.AbilityPassiveDelegate wispDelegate;                   //Wisp
        private static AbilityPassive.AbilityPassiveDelegate waterElementalDelegate;                   //WaterElemental
        private static AbilityPassive.AbilityPassiveDelegate silvermaneDelegate;                   //Silvermane
        private static AbilityPassive.AbilityPassiveDelegate loneBearDelegate;                   //Lone Bear
        //Ambassador of Trade
        private static AbilityPassive.AbilityPassiveDelegate gryphonRiderDelegate;                   //GryphonRider
        //Undead
        private static AbilityPassive.AbilityPassiveDelegate vampireMarkDelegate;                   //Minion Mark
        private static AbilityPassive.AbilityPassiveDelegate overseerDelegate;                   //Overseer
        private static AbilityPassive.AbilityPassiveDelegate barghestDelegate;                   //Barghest
        //Dragon
        private static AbilityPassive.AbilityPassiveDelegate kalzaerimDelegate;                   //Kalzaerim
        private static AbilityPassive.AbilityPassiveDelegate nightwalkerDelegate;                   //Nightwalker
        //Dessert
        private static AbilityPassive.AbilityPassiveDelegate blacktailsDelegate;                   //Blacktails
        private static AbilityPassive.AbilityPassiveDelegate tombMummyDelegate;                   //Tomb Mummy
        private static AbilityPassive.AbilityPassiveDelegate spiderlingsDelegate;                   //Spiderling
        //Deep Sea
        private static AbilityPassive.AbilityPassiveDelegate firewallDelegate;                   //Firewall
        private static AbilityPassive.AbilityPassiveDelegate blizzardDelegate;                   //Blizzard
        private static AbilityPassive.AbilityPassiveDelegate thunderstormDelegate;                   //Thunderstorm
        //Fire Raiders
        private static AbilityPassive.AbilityPassiveDelegate kelazarDelegate;                   //Kelazar
        private static AbilityPassive.AbilityPassiveDelegate paleskinDelegate;                   //Paleskin
        private static AbilityPassive.AbilityPassiveDelegate theDarkWandererDelegate;                   //The Dark Wanderer
        //The Harpy Reclimation
        private static AbilityPassive.AbilityPassiveDelegate bishbashCopperfistDelegate;                   //BishBash
        //Veteran Deck
        private static AbilityPassive.AbilityPassiveDelegate vigilanceDelegate;                   //Vigilance
        private static AbilityPassive.AbilityPassiveDelegate wanderingSwordmasterDelegate;                   //WanderingSwordmaster
        private static AbilityPassive.AbilityPassiveDelegate elementalSpiritsDelegate;                   //ElementalSpirits

        private static AbilityPassive.AbilityPassiveDelegate fireSquadDelegate;                   //FireSquad
        private static AbilityPassive.AbilityPassiveDelegate feralMasterDelegate;                   //FeralMaster

        private static AbilityPassive.AbilityPassiveDelegate squireDelegate;                   //Squire
        private static AbilityPassive.AbilityPassiveDelegate amazonWarriorDelegate;                   //AmazonWarrior
        private static AbilityPassive.AbilityPassiveDelegate badunaWarriorDelegate;                   //BadunaWarrior
        private static AbilityPassive.AbilityPassiveDelegate ancientManticoreDelegate;                   //AncientManticore
        private static AbilityPassive.AbilityPassiveDelegate direBoarDelegate;                   //DireBoar
        
        private static AbilityPassive.AbilityPassiveDelegate airElementalDelegate;                   //AirElemental
        private static AbilityPassive.AbilityPassiveDelegate stormcallerDelegate;                   //Stormcaller

        private static AbilityPassive.AbilityPassiveDelegate ladyElanaDelegate;                   //LadyElana
        private static AbilityPassive.AbilityPassiveDelegate ladyStormbornDelegate;                   //LadyStormborn
        private static AbilityPassive.AbilityPassiveDelegate felcasterDelegate;                   //Felcaster

        private static AbilityPassive.AbilityPassiveDelegate sinetraTheWyrmageDelegate;                   //Sinetra
        private static AbilityPassive.AbilityPassiveDelegate gorgaFighterDelegate;                   //GorgaFighter

        /// <summary>
        /// Wraps DebuggingCard, whose coroutine ends at once; GetByID reaches it only through ID
        /// 123123123.
        /// </summary>
        private static AbilityPassive.AbilityPassiveDelegate debuggingCardDelegate;                   //Debugging card
        private static AbilityPassive.AbilityPassiveDelegate sorceressGivenAbilityDelegate;                   //Sorceress_GivenAbility
        private static AbilityPassive.AbilityPassiveDelegate witchsCurseGivenAbilityDelegate;                   //WitchsCurse_GivenAbility
        //Campaigns
        private static AbilityPassive.AbilityPassiveDelegate theKingdomsMightCampaignDelegate;                   //Campaign_TheKingdomsMight "Campaign_Captain Barnes"
        private static AbilityPassive.AbilityPassiveDelegate theNightcrawlerCampaignDelegate;                   //Campaign_TheNightcrawler "Campaign_Knight Heroine"
        private static AbilityPassive.AbilityPassiveDelegate princeVangharrCampaignDelegate;                   //Campaign_PrinceVangharr "Campaign_Prince Vangharr"
        private static AbilityPassive.AbilityPassiveDelegate reaperMorticosCampaignDelegate;                   //Campaign_ReaperMorticos "Campaign_Reaper Morticos"
        private static AbilityPassive.AbilityPassiveDelegate theLadyOfTheLakeHeroCampaignDelegate;                   //Campaign_TheLadyOfTheLakeHero "Campaign_The Lady of the Lake"
        private static AbilityPassive.AbilityPassiveDelegate theLadyOfTheLakeUnitCampaignDelegate;                   //Campaign_TheLadyOfTheLakeUnit "Campaign_Lady Unit"

        /// <summary>
        /// Resolves an ID to its cached passive delegate. Each matching case builds its delegate on
        /// first use, stores it in its field and returns that same object afterwards. Example:
        /// GetByID(5) returns the delegate wrapping RhangerTheArchon, and a second GetByID(5)
        /// returns the identical object. GetByID(6) has no case and returns the no-ability
        /// fallback.
        /// </summary>
        public static AbilityPassive.AbilityPassiveDelegate GetByID(int id_)
        {
            // The fallback is created before the switch so result holds a non-null delegate even
            // when no case matches.
            if(noAbilityDelegate == null)
            {
                noAbilityDelegate = new AbilityPassive.AbilityPassiveDelegate(NoAbilityPassiveDelegate);
            }
            AbilityPassive.AbilityPassiveDelegate result = noAbilityDelegate;

            // Region labels only group the cases and do not affect dispatch. The IDs are not in
            // numeric order (23 comes before 22, and 3203 before 211), so search for an ID rather
            // than scanning for its place.
            switch (id_)
            {
                case 5: //Rhanger the archon
                    if(rhangerTheArchonDelegate == null)
                    {
                        rhangerTheArchonDelegate = new AbilityPassive.AbilityPassiveDelegate(RhangerTheArchon);
                    }
                    result = rhangerTheArchonDelegate;
                    break;
                #region Veteran Deck
                case 11: //Innkeeper
                    if(innkeeperDelegate == null)
                    {
                        innkeeperDelegate = new AbilityPassive.AbilityPassiveDelegate(Innkeeper);
                    }
                    result = innkeeperDelegate;
                    break;
                case 13: //FacelessKnight
                    if (facelessKnightDelegate == null)
                    {
                        facelessKnightDelegate = new AbilityPassive.AbilityPassiveDelegate(FacelessKnight);
                    }
                    result = facelessKnightDelegate;
                    break;
                case 14: //MasterTamer
                    if(masterTamerDelegate == null)
                    {
                        masterTamerDelegate = new AbilityPassive.AbilityPassiveDelegate(MasterTamer);
                    }
                    result = masterTamerDelegate;
                    break;
                case 19: //Mortar Team
                    if (mortarTeamDelegate == null)
                    {
                        mortarTeamDelegate = new AbilityPassive.AbilityPassiveDelegate(MortarTeam);
                    }
                    result = mortarTeamDelegate;
                    break;
                case 23: //Frenzy
                    if (frenzyDelegate == null)
                    {
                        frenzyDelegate = new AbilityPassive.AbilityPassiveDelegate(Frenzy);
                    }
                    result = frenzyDelegate;
                    break;
                case 22: //Marksman
                    if (marksmanDelegate == null)
                    {
                        marksmanDelegate = new AbilityPassive.AbilityPassiveDelegate(Marksman);
                    }
                    result = marksmanDelegate;
                    break;
                case 40: //KingChopa
                    if (kingChopaDelegate == null)
                    {
                        kingChopaDelegate = new AbilityPassive.AbilityPassiveDelegate(KingChopa);
                    }
                    result = kingChopaDelegate;
                    break;
                case 41: //The Dark Ranger
                    if(darkRangerDelegate == null)
                    {
                        darkRangerDelegate = new AbilityPassive.AbilityPassiveDelegate(DarkRanger);
                    }
                    result = darkRangerDelegate;
                    break;
                case 42: //The Mazekeeper
                    if(theMazekeeperDelegate == null)
                    {
                        theMazekeeperDelegate = new AbilityPassive.AbilityPassiveDelegate(TheMazekeeper);
                    }
                    result = theMazekeeperDelegate;
                    break;
                #endregion
                #region FROZEN MONARCH
                case 49: //Wisp
                    if(wispDelegate == null)
                    {
                        wispDelegate = new AbilityPassive.AbilityPassiveDelegate(Wisp);
                    }
                    result = wispDelegate;
                    break;
                case 50: //Water Elemental
                    if (waterElementalDelegate == null)
                    {
                        waterElementalDelegate = new AbilityPassive.AbilityPassiveDelegate(WaterElemental);
                    }
                    result = waterElementalDelegate;
                    break;
                case 56: //Silvermane
                    if (silvermaneDelegate == null)
                    {
                        silvermaneDelegate = new AbilityPassive.AbilityPassiveDelegate(Silvermane);
                    }
                    result = silvermaneDelegate;
                    break;
                case 60: //LoneBear
                    if(loneBearDelegate == null)
                    {
                        loneBearDelegate = new AbilityPassive.AbilityPassiveDelegate(LoneBear);
                    }
                    result = loneBearDelegate;
                    break;
                #endregion
                #region AMBASSADOR OF TRADE
                case 65: //Gryphon Rider
                    if(gryphonRiderDelegate == null)
                    {
                        gryphonRiderDelegate = new AbilityPassive.AbilityPassiveDelegate(GryphonRider);
                    }
                    result = gryphonRiderDelegate;
                    break;
                #endregion
                #region UNDEAD
                case 77: //Minion Mark
                    if (vampireMarkDelegate == null)
                    {
                        vampireMarkDelegate = new AbilityPassive.AbilityPassiveDelegate(VampireMark);
                    }
                    result = vampireMarkDelegate;
                    break;
                case 85: //Overseer
                    if (overseerDelegate == null)
                    {
                        overseerDelegate = new AbilityPassive.AbilityPassiveDelegate(Overseer);
                    }
                    result = overseerDelegate;
                    break;
                case 89: //Barghest
                    if (barghestDelegate == null)
                    {
                        barghestDelegate = new AbilityPassive.AbilityPassiveDelegate(Barghest);
                    }
                    result = barghestDelegate;
                    break;
                #endregion
                #region DRAGONS
                case 91: //Kalzaerim the Malignanat
                    if(kalzaerimDelegate == null)
                    {
                        kalzaerimDelegate = new AbilityPassive.AbilityPassiveDelegate(KalzaerimTheMalignant);
                    }
                    result = kalzaerimDelegate;
                    break;
                case 95: //Nightwalker
                    if(nightwalkerDelegate == null)
                    {
                        nightwalkerDelegate = new AbilityPassive.AbilityPassiveDelegate(Nightwalker);
                    }
                    result = nightwalkerDelegate;
                    break;
                #endregion
                #region DESERTS
                case 100: //Blacktails
                    if (blacktailsDelegate == null)
                    {
                        blacktailsDelegate = new AbilityPassive.AbilityPassiveDelegate(Blacktails);
                    }
                    result = blacktailsDelegate;
                    break;
                case 101: //Tomb Mummy
                    if (tombMummyDelegate == null)
                    {
                        tombMummyDelegate = new AbilityPassive.AbilityPassiveDelegate(TombMummy);
                    }
                    result = tombMummyDelegate;
                    break;
                case 104: //Spiderling
                    if (spiderlingsDelegate == null)
                    {
                        spiderlingsDelegate = new AbilityPassive.AbilityPassiveDelegate(Spiderlings);
                    }
                    result = spiderlingsDelegate;
                    break;
                #endregion
                #region DEEP SEAS
                case 116: //Firewall
                    if (firewallDelegate == null)
                    {
                        firewallDelegate = new AbilityPassive.AbilityPassiveDelegate(Firewall);
                    }
                    result = firewallDelegate;
                    break;
                case 117: //Blizzard
                    if (blizzardDelegate == null)
                    {
                        blizzardDelegate = new AbilityPassive.AbilityPassiveDelegate(Blizzard);
                    }
                    result = blizzardDelegate;
                    break;
                case 118: //Thunderstorm
                    if (thunderstormDelegate == null)
                    {
                        thunderstormDelegate = new AbilityPassive.AbilityPassiveDelegate(Thunderstorm);
                    }
                    result = thunderstormDelegate;
                    break;
                #endregion
                #region FIRE RAIDERS
                case 144: //Kelazar
                    if (kelazarDelegate == null)
                    {
                        kelazarDelegate = new AbilityPassive.AbilityPassiveDelegate(KelazarTheWitchHunter);
                    }
                    result = kelazarDelegate;
                    break;
                case 147: //Paleskin
                    if (paleskinDelegate == null)
                    {
                        paleskinDelegate = new AbilityPassive.AbilityPassiveDelegate(Paleskin);
                    }
                    result = paleskinDelegate;
                    break;
                case 148: //The Dark Wanderer
                    if (theDarkWandererDelegate == null)
                    {
                        theDarkWandererDelegate = new AbilityPassive.AbilityPassiveDelegate(TheDarkWanderer);
                    }
                    result = theDarkWandererDelegate;
                    break;
                #endregion
                #region THE HARPY RECLAMATION
                case 152: //BishBash
                    if (bishbashCopperfistDelegate == null)
                    {
                        bishbashCopperfistDelegate = new AbilityPassive.AbilityPassiveDelegate(BishbashCopperfist);
                    }
                    result = bishbashCopperfistDelegate;
                    break;
                #endregion
                #region VETERAN DECK
                case 165: //Vigilance
                    if (vigilanceDelegate == null)
                    {
                        vigilanceDelegate = new AbilityPassive.AbilityPassiveDelegate(Vigilance);
                    }
                    result = vigilanceDelegate;
                    break;
                case 170: //WanderingSwordmaster
                    if (wanderingSwordmasterDelegate == null)
                    {
                        wanderingSwordmasterDelegate = new AbilityPassive.AbilityPassiveDelegate(WanderingSwordmaster);
                    }
                    result = wanderingSwordmasterDelegate;
                    break;
                case 180: //ElementalSpirits
                    if (elementalSpiritsDelegate == null)
                    {
                        elementalSpiritsDelegate = new AbilityPassive.AbilityPassiveDelegate(ElementalSpirits);
                    }
                    result = elementalSpiritsDelegate;
                    break;

                case 3197: //FireSquad
                    if (fireSquadDelegate == null)
                    {
                        fireSquadDelegate = new AbilityPassive.AbilityPassiveDelegate(FireSquad);
                    }
                    result = fireSquadDelegate;
                    break;
                case 3198: //FeralMaster
                    if (feralMasterDelegate == null)
                    {
                        feralMasterDelegate = new AbilityPassive.AbilityPassiveDelegate(FeralMaster);
                    }
                    result = feralMasterDelegate;
                    break;


                case 3203: //Squire
                    if (squireDelegate == null)
                    {
                        squireDelegate = new AbilityPassive.AbilityPassiveDelegate(Squire);
                    }
                    result = squireDelegate;
                    break;
                case 211: //AmazonWarrior
                    if (amazonWarriorDelegate == null)
                    {
                        amazonWarriorDelegate = new AbilityPassive.AbilityPassiveDelegate(AmazonWarrior);
                    }
                    result = amazonWarriorDelegate;
                    break;
                case 217: //BadunaWarrior
                    if (badunaWarriorDelegate == null)
                    {
                        badunaWarriorDelegate = new AbilityPassive.AbilityPassiveDelegate(BadunaWarrior);
                    }
                    result = badunaWarriorDelegate;
                    break;
                case 222: //AncientManticore
                    if (ancientManticoreDelegate == null)
                    {
                        ancientManticoreDelegate = new AbilityPassive.AbilityPassiveDelegate(AncientManticore);
                    }
                    result = ancientManticoreDelegate;
                    break;
                case 209: //DireBoar
                    if (direBoarDelegate == null)
                    {
                        direBoarDelegate = new AbilityPassive.AbilityPassiveDelegate(DireBoar);
                    }
                    result = direBoarDelegate;
                    break;


                case 229: //AirElemental
                    if (airElementalDelegate == null)
                    {
                        airElementalDelegate = new AbilityPassive.AbilityPassiveDelegate(AirElemental);
                    }
                    result = airElementalDelegate;
                    break;

                case 232: //Stormcaller
                    if (stormcallerDelegate == null)
                    {
                        stormcallerDelegate = new AbilityPassive.AbilityPassiveDelegate(Stormcaller);
                    }
                    result = stormcallerDelegate;
                    break;

                case 233: //LadyElana
                    if (ladyElanaDelegate == null)
                    {
                        ladyElanaDelegate = new AbilityPassive.AbilityPassiveDelegate(LadyElana);
                    }
                    result = ladyElanaDelegate;
                    break;
                case 234: //LadyStormborn
                    if (ladyStormbornDelegate == null)
                    {
                        ladyStormbornDelegate = new AbilityPassive.AbilityPassiveDelegate(LadyStormborn);
                    }
                    result = ladyStormbornDelegate;
                    break;
                case 235: //Felcaster
                    if (felcasterDelegate == null)
                    {
                        felcasterDelegate = new AbilityPassive.AbilityPassiveDelegate(Felcaster);
                    }
                    result = felcasterDelegate;
                    break;

                case 244: //Sinetra
                    if(sinetraTheWyrmageDelegate == null)
                    {
                        sinetraTheWyrmageDelegate = new AbilityPassive.AbilityPassiveDelegate(SinetraTheWyrmage);
                    }
                    result = sinetraTheWyrmageDelegate;
                    break;
                case 262: //GorgaFighter
                    if (gorgaFighterDelegate == null)
                    {
                        gorgaFighterDelegate = new AbilityPassive.AbilityPassiveDelegate(GorgaFighter);
                    }
                    result = gorgaFighterDelegate;
                    break;
                case 123123123: //Debugging card
                    if (debuggingCardDelegate == null)
                    {
                        debuggingCardDelegate = new AbilityPassive.AbilityPassiveDelegate(DebuggingCard);
                    }
                    result = debuggingCardDelegate;
                    break;
                case 111240: //Sorceress_GivenAbility
                    if (sorceressGivenAbilityDelegate == null)
                    {
                        sorceressGivenAbilityDelegate = new AbilityPassive.AbilityPassiveDelegate(Sorceress_GivenAbility);
                    }
                    result = sorceressGivenAbilityDelegate;
                    break;
                case 111254: //WitchsCurse_GivenAbility
                    if (witchsCurseGivenAbilityDelegate == null)
                    {
                        witchsCurseGivenAbilityDelegate = new AbilityPassive.AbilityPassiveDelegate(WitchsCurse_GivenAbility);
                    }
                    result = witchsCurseGivenAbilityDelegate;
                    break;
                #endregion
                #region CAMPAIGNS
                case 2025: //Campaign_CaptainBarnes "Campaign_Captain Barnes"
                    if (theKingdomsMightCampaignDelegate == null)
                    {
                        theKingdomsMightCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(TheKingdomsMightCampaign);
                    }
                    result = theKingdomsMightCampaignDelegate;
                    break;

                case 2095: //Campaign_KnightHeroine "Campaign_Knight Heroine"
                    if (theNightcrawlerCampaignDelegate == null)
                    {
                        theNightcrawlerCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(TheNightcrawlerCampaign);
                    }
                    result = theNightcrawlerCampaignDelegate;
                    break;
                case 2077: //Campaign_PrinceVangharr "Campaign_Prince Vangharr"
                    if (princeVangharrCampaignDelegate == null)
                    {
                        princeVangharrCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(PrinceVangharrCampaign);
                    }
                    result = princeVangharrCampaignDelegate;
                    break;
                case 2103: //Campaign_ReaperMorticos "Campaign_Reaper Morticos"
                    if (reaperMorticosCampaignDelegate == null)
                    {
                        reaperMorticosCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(ReaperMorticosCampaign);
                    }
                    result = reaperMorticosCampaignDelegate;
                    break;
                case 2037: //Campaign_The Lady of the Lake "Campaign_The Lady of the Lake"
                    if (theLadyOfTheLakeHeroCampaignDelegate == null)
                    {
                        theLadyOfTheLakeHeroCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(TheLadyOfTheLakeHeroCampaign);
                    }
                    result = theLadyOfTheLakeHeroCampaignDelegate;
                    break;
                case 3037: //Campaign_Lady Unit "Campaign_Lady Unit"
                    if (theLadyOfTheLakeUnitCampaignDelegate == null)
                    {
                        theLadyOfTheLakeUnitCampaignDelegate = new AbilityPassive.AbilityPassiveDelegate(TheLadyOfTheLakeUnitCampaign);
                    }
                    result = theLadyOfTheLakeUnitCampaignDelegate;
                    break;
                    #endregion
            }
            return result;
        }
        #region VETERAN DECK
        /// <summary>
        /// Gives this card 5 points per influenceable card: with 3 cards from
        /// Ability.GetAbilityInfluenceableCards it adds 15 to itself, and with none it still
        /// records an addition of 0. When bFirst_ is true, the helper records history and ends the
        /// turn instead of adding points. The effect and its 0.6 s wait play only when
        /// GetBThereIsMorePassiveGainThanPreviousTurnByMe reports true.
        /// </summary>
        public static IEnumerator RhangerTheArchon(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToCard(this_, this_, bFirst_, cards_.Count * 5);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.RhangertheArchonEffectOnCard, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }
        //Innkeeper influence
        public static IEnumerator Innkeeper(IGameCard this_, bool bFirst_)
        {
            // Adds one point to this card per influenceable card, so 4 cards give +4.
            // AddPowerPointsToCard has no condition, so an empty list still records a passive
            // change of 0, unlike the passives further down that use AddPowerPointsWhen.
            AddPowerPointsToCard(this_, this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.InnkeeperEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }
        //MasterTamer influence
        public static IEnumerator MasterTamer(IGameCard this_, bool bFirst_)
        {
            // Same count-based self gain as Innkeeper. The Beastlord effect additionally requires
            // UserObjectFunctions.IsMB to accept this card, and it waits 1 s.
            AddPowerPointsToCard(this_, this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_) && UserObjectFunctions.IsMB(this_, "1"))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BeastlordEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            yield break;
        }
        //BadunaWarrior influence
        public static IEnumerator BadunaWarrior(IGameCard this_, bool bFirst_)
        {
            // Gives +1 to each influenceable card that GameCardFunctions.GetCanBeAffectedBy
            // accepts. The 0.3 s wait happens only when ActivateVFXOnNewCards played the effect on
            // at least one card not already in this ability's tracking list, so re-running the
            // passive on an unchanged set of cards shows nothing.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 1);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.Baduna))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
            }
            yield break;
        }

        //KingChopa influence
        public static IEnumerator KingChopa(IGameCard this_, bool bFirst_)
        {
            // Same +1-per-card spread and new-card gating as BadunaWarrior, with the crusader
            // effect.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 1);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.CrusaderEffect))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
            }
            yield break;
        }

        //FeralMaster
        public static IEnumerator FeralMaster(IGameCard this_, bool bFirst_)
        {
            // Self gain of one point per influenceable card, like Innkeeper, with the Beastlord
            // effect and a 1 s wait but without the IsMB check that MasterTamer makes.
            AddPowerPointsToCard(this_, this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BeastlordEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            yield break;
        }

        //MortarTeam influence
        public static IEnumerator MortarTeam(IGameCard this_, bool bFirst_)
        {
            // Deals -2 to one card picked by AbilityLogic with both boolean flags set. The helper
            // acts only on the owner's turn and returns null otherwise, or when no card is picked;
            // null skips all effects. bFirst_ is not consulted here. The launch effect plays on
            // this card, then after 0.1 s the impact effect plays on the target, followed by a 0.6
            // s wait.
            IGameCard iCard_ = AddPowerPointsToRandomCard(this_, -2, true, true);
            if (BNorm && iCard_ != null)
            {
                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTrigger, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.1f);

                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTarget, iCard_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }

        /// <summary>
        /// Same sequence as MortarTeam with -1 and the same MortarTeam effects, but without the
        /// closing wait; the coroutine simply ends when the body finishes.
        /// </summary>
        public static IEnumerator FireSquad(IGameCard this_, bool bFirst_)
        {
            IGameCard card_ = AddPowerPointsToRandomCard(this_, -1, true, true);
            if (BNorm && card_ != null)
            {
                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTrigger, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.1f);

                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.MortarTeamTarget, card_);
            }
        }

        //Barghest influence
        public static IEnumerator Barghest(IGameCard this_, bool bFirst_)
        {
            // Runs only when this card's ExtraParams holds the Barghest key with value 1; a
            // missing key or any other value ends the coroutine before anything changes. The
            // ContainsKey check comes first so the indexer is read only for a key that is present.
            GameCard.ExtraParamsType key_ = GameCard.ExtraParamsType.Barghest_BShouldAddPassivePowerToSection;
            if (!this_.ExtraParams.ContainsKey(key_)) yield break;
            if (this_.ExtraParams[key_] != 1) yield break;

            // Gives +2 to each affectable influenceable card. The crusader effect is fired without
            // waiting and without using its result.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 2);

            if (BNorm) ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.CrusaderEffect);
            yield break;
        }

        /// <summary>
        /// Ends at once with no state change, so ID 123123123 resolves to a delegate that does
        /// nothing and, unlike the fallback, logs nothing.
        /// </summary>
        public static IEnumerator DebuggingCard(IGameCard this_, bool bFirst_)
        {
            yield break;
        }
        /// <summary>
        /// Gives +1 to each affectable influenceable card with the wizard effect, following the
        /// same pattern as BadunaWarrior.
        /// </summary>
        public static IEnumerator GorgaFighter(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 1);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.WizardEffect))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.3f);
            }
            yield break;
        }
        //SinetraTheWyrmage influence
        public static IEnumerator SinetraTheWyrmage(IGameCard this_, bool bFirst_)
        {
            // Gated like Barghest, on its own ExtraParams key equal to 1. Here the visuals come
            // before the rules change: a from-to effect toward each newly influenced card, a self
            // effect if any of those fired, and a 0.7 s wait whenever BNorm is true. Only then
            // does each affectable card get +2.
            GameCard.ExtraParamsType key_ = GameCard.ExtraParamsType.SinetraTheWyrmage_BShouldAddPassivePowerToDragons;
            if (!this_.ExtraParams.ContainsKey(key_)) yield break;
            if (this_.ExtraParams[key_] != 1) yield break;

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm)
            {
                bool bActivated = ActivateOnNewCards(this_, cards_, (IGameCard iCard_) =>
                {
                    if (BNorm) GameActions.ActivateEffectFromTo(this_, iCard_, VisualEffectsManager.VisualEffectType.SinetraWyrmageTarget, UserObject.Owner.None);
                });

                if (bActivated)
                {
                    if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SinetraWyrmage, this_);
                }
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.7f);

            AddPowerPointsToList(this_, bFirst_, cards_, 2);
            yield break;
        }
        
        public static IEnumerator VampireMark(IGameCard this_, bool bFirst_)
        {
            // Lowers the opponent owner's total by this card's current power points, so a card at
            // 5 removes 5. It works on player totals through OwnerTools, so no AppliedAbility
            // record is written and bFirst_ is ignored.
            OwnerTools.AddPowerPoints(OwnerTools.GetOpponent(this_.Player), -GameCardFunctions.GetPowerPoints(this_), true);
            yield break;
        }
        //Overseer influence
        public static IEnumerator Overseer(IGameCard this_, bool bFirst_)
        {
            // Gives +3 to each affectable influenceable card. If any card was newly tracked, a
            // second effect also plays on this card itself.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 3);

            if (BNorm)
            {
                bool bActivated = ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.OverseerOnCardEffect);
                if (bActivated) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.OverseerOnSelfEffect, this_, this_, this_.Player, Card.Affiliation.None);
            }
            yield break;
        }

        //Silvermane influence
        public static IEnumerator Silvermane(IGameCard this_, bool bFirst_)
        {
            // Two-part passive. The influenceable cards are split into strength, agility and
            // intelligence groups by affiliation, and contains_(n) is true when every group has at
            // least n cards. Example: 2 strength, 3 agility and 2 intelligence cards satisfy
            // contains_(2), giving this card +6, but fail contains_(3), so the section bonus below
            // is not added.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            Func<IGameCard, bool> firstCondition = (IGameCard x) => { return RWUtils.IsValid(x, "1") && x.MyAffiliation == Card.Affiliation.Strength; };
            List<IGameCard> strengthUnits_ = cards_.FindAll(new Predicate<IGameCard>(firstCondition));

            Func<IGameCard, bool> secondCondition = (IGameCard x) => { return RWUtils.IsValid(x, "2") && x.MyAffiliation == Card.Affiliation.Agility; };
            List<IGameCard> agilityUnits_ = cards_.FindAll(new Predicate<IGameCard>(secondCondition));

            Func<IGameCard, bool> thirdCondition = (IGameCard x) => { return RWUtils.IsValid(x, "3") && x.MyAffiliation == Card.Affiliation.Intelligence; };
            List<IGameCard> intelligenceUnits_ = cards_.FindAll(new Predicate<IGameCard>(thirdCondition));


            Func<int, bool> contains_ = (int amount_) =>
            {
                return strengthUnits_.Count >= amount_ &&
                    agilityUnits_.Count >= amount_ &&
                    intelligenceUnits_.Count >= amount_;
            };

            // The predicate ignores its card argument. AddPowerPointsWhen evaluates it once with
            // this card, so the +6 depends only on the group counts.
            Predicate<IGameCard> firstConditionPredicate = (IGameCard x) => { return contains_(2); };
            AddPowerPointsWhen(this_, bFirst_, firstConditionPredicate, 6);

            // The second part targets this player's battlefield section of the card's own
            // affiliation, not the influenceable list.
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            if (RWUtils.IsValid(section_, "1 " + this_.MyAffiliation))
            {
                // Evaluated once, before the wait, so the effect and the point grant rely on the
                // same answer.
                bool bCondition_ = contains_(3);
                //Wait for the first part to be finished.
                if (bCondition_ && BNorm)
                {
                    bool bActivated = ActivateVFXOnNewCards(this_, section_.Cards, VisualEffectsManager.VisualEffectType.SilvermaneSecondPassive);
                    if (bActivated)
                    {
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                    }
                }
                // Captures bCondition_, so every card in the section passes or fails together;
                // when it is false the loop adds and records nothing for any card.
                Predicate<IGameCard> secondConditionPredicate = (IGameCard x) => { return bCondition_; };
                AddPowerPointsToList(this_, bFirst_, section_.Cards, 3, secondConditionPredicate);
            }
            //ActivateVFX
            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SilvermaneEffect, this_);
            }
            yield break;
        }

        //DireBoar influence
        public static IEnumerator DireBoar(IGameCard this_, bool bFirst_)
        {
            // Adds one point to itself per influenceable card, only when there is at least one;
            // with zero cards AddPowerPointsWhen records nothing. The effect sits between a 0.25 s
            // and a 0.5 s wait.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard x) => { return cards_.Count > 0; }, cards_.Count);
            
            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DireBoarEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            yield break;
        }

        public static IEnumerator AirElemental(IGameCard this_, bool bFirst_)
        {
            // The whole passive is skipped when the card's last chosen battle formation option,
            // read from PermanentExtraParams through RWUtils.Get, equals 1. Otherwise this card
            // gains 3 per influenceable card, so 2 cards give +6.
            if (RWUtils.Get(this_.PermanentExtraParams, GameCard.PermanentExtraParamsType.LastChosenBattleFormationOption, string.Empty) != 1)
            {
                AddPowerPointsToCard(this_, this_, bFirst_, Ability.GetAbilityInfluenceableCards(this_).Count * 3);

                if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AirElemental, this_);
                }
            }
            yield break;
        }
        public static IEnumerator AncientManticore(IGameCard this_, bool bFirst_)
        {
            // The condition recomputes the influenceable cards from its argument, which
            // AddPowerPointsWhen passes as this card. It is true when any of those cards passes
            // RWUtils.IsValid and has at least 13 power points. One such card is enough for +6,
            // and several still give only +6.
            Predicate<IGameCard> condition = (IGameCard lThis_) =>
            {
                List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(lThis_);
                bool bCond = cards_.Exists(new Predicate<IGameCard>((IGameCard x) => { return RWUtils.IsValid(x, "1") && x.PowerPoints >= 13; }));
                return bCond;
            };
            AddPowerPointsWhen(this_, bFirst_, condition, 6);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AncientManticoreEffect, this_);
            }
            yield break;
        }
        public static IEnumerator KalzaerimTheMalignant(IGameCard this_, bool bFirst_)
        {
            // True when some card on the battlefields, other than this one, has an ID listed in
            // Constants.DRAGONS_IDS.
            Predicate<IGameCard> condition_ = (IGameCard dCard_) => 
            {
                IGameCard card_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance()).Find(
                    new Predicate<IGameCard>((IGameCard dCard__)=> 
                    {
                        return RWUtils.Contains(Constants.DRAGONS_IDS, dCard__.ID) && !(dCard__ == this_);
                    }));

                return card_ != null;
            };
            // Turns the base 3 into 3 per influenceable card, evaluated when AddPowerPointsWhen
            // runs. With 4 influenceable cards and another dragon present this gives +12; with no
            // other dragon nothing is added, whatever the count.
            Func<int, int> manipulateAmount_ = (int dAmount_) =>
            {
                List<IGameCard> cards_influenced_ = Ability.GetAbilityInfluenceableCards(this_);
                return cards_influenced_.Count * dAmount_;
            };
            AddPowerPointsWhen(this_, bFirst_, condition_, 3, manipulateAmount_);

            if (BNorm && UserObjectFunctions.IsMB(this_, "1") && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KalzaerimEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            yield break;
        }
        //Nightwalker influence
        public static IEnumerator Nightwalker(IGameCard this_, bool bFirst_)
        {
            // Takes one point from each influenceable card directly through
            // GameCardFunctions.AddPowerPoints and records -1 per card. It does not go through
            // AddPowerPointsToList, so bFirst_ is not consulted and no GetCanBeAffectedBy filter
            // applies.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (IGameCard card_ in cards_)
            {
                GameCardFunctions.AddPowerPoints(card_, -1);
                AssignPassiveAbility(this_, card_, -1);
            }

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            yield break;
        }
        //Mummy influence
        public static IEnumerator TombMummy(IGameCard this_, bool bFirst_)
        {
            // Gives -3 to each influenceable card through AddPowerPointsToCard. When bFirst_ is
            // true, each iteration takes the history-and-EndTurn branch instead, once per card,
            // and there is no affectability filter.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (IGameCard card_ in cards_)
            {
                AddPowerPointsToCard(this_, card_, bFirst_, -3);
            }

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.TombMummyEffect))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }

            // This 0.4 s wait runs whenever BNorm is true, after the optional 0.5 s one, so the
            // pause totals 0.9 s when a new card was marked.
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
            yield break;
        }
        //Spiderlings influence
        public static IEnumerator Spiderlings(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Gives itself +2 per influenceable card when there is at least one, so 3 cards give
            // +6.
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count * 2);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SpiderlingEffect, this_);
            }
            yield break;
        }
        //ElementalSpirits influence
        public static IEnumerator ElementalSpirits(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Gives itself +3 per influenceable card when there is at least one, so 2 cards give
            // +6.
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count * 3);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.ElementalSpirits, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            yield break;
        }
        //DarkRanger influence
        public static IEnumerator DarkRanger(IGameCard this_, bool bFirst_)
        {
            // Gives +1 to every affectable card in this player's section that matches the card's
            // affiliation. The list comes from the section, not from GetAbilityInfluenceableCards,
            // and this card is not filtered out here. No visual effect is played.
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            if (RWUtils.IsValid(section_, "1 " + this_.MyAffiliation))
            {
                AddPowerPointsToList(this_, bFirst_, section_.Cards, 1);
            }
            yield break;
        }

        //LadyElana influence
        public static IEnumerator LadyElana(IGameCard this_, bool bFirst_)
        {
            // Ends early when no section is found for the card's affiliation.
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            if (RWUtils.IsNull(section_, "1 " + this_.MyAffiliation))
            {
                yield break;
            }
            List<IGameCard> cards_ = section_.Cards;
            // When BNorm is true, the effect plays on newly tracked section cards with a 0.8 s
            // wait before each affectable section card gets +3, so the animation comes before the
            // number change.
            if (RWUtils.IsValid(section_, "1"))
            {
                //Wait for the first part to be finished.
                if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.LadyElanaPassive))
                {
                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
                }
                AddPowerPointsToList(this_, bFirst_, section_.Cards, 3);
            }
            yield break;
        }

        //Stormcaller influence
        public static IEnumerator Stormcaller(IGameCard this_, bool bFirst_)
        {
            // Looks for an applied ability whose ability ID is 118; without one, nothing happens.
            // The chained RWUtils.Get calls read that ability's
            // PassivePowerPointsAdditionsOnCards, keep the nonzero values and double their count.
            // Example: additions of -4, -4 and 0 on three cards give 2 nonzero values and +4 to
            // this card. If every value is 0, the condition fails and nothing is recorded.
            AppliedAbility appliedAbility_ = AppliedAbility.AllAppliedAbilities.Find((AppliedAbility x) => { return x.MyAbility.ID == 118; });
            if (appliedAbility_ != null)
            {
                int powerPoints_ = RWUtils.Get(RWUtils.Get(RWUtils.Get(appliedAbility_, (AppliedAbility x) => { return x.PassivePowerPointsAdditionsOnCards; }),

                    (Dictionary<IGameCard, int> x) => { return RWUtils.FindAllValues(x, (int y) => { return y != 0; }); }),
                    (List<int> x) => { return x.Count * 2; });

                AddPowerPointsWhen(this_, bFirst_, (IGameCard x) => { return powerPoints_ > 0; }, powerPoints_);
                if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Stormcaller, this_);
                }
            }
            yield break;
        }

        //LadyStormborn influence
        public static IEnumerator LadyStormborn(IGameCard this_, bool bFirst_)
        {
            // Gives +1 to each affectable influenceable card, with a 0.5 s wait when a newly
            // tracked card received the effect.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 1);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.LadyStormborn))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            yield break;
        }

        //Felcaster influence
        public static IEnumerator Felcaster(IGameCard this_, bool bFirst_)
        {
            // Gives -2 to each affectable influenceable card, then plays a from-to effect toward
            // newly tracked cards. The 1 s wait runs whenever BNorm is true, whether or not any
            // effect played.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, -2);
            if (BNorm)
            {
                ActivateOnNewCards(this_, cards_, (IGameCard lCard_) => 
                {
                    GameActions.ActivateEffectFromTo(this_, lCard_, VisualEffectsManager.VisualEffectType.FelcasterOpponent, UserObject.Owner.None);
                });
            }
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            yield break;
        }

        //Marksman influence
        public static IEnumerator Marksman(IGameCard this_, bool bFirst_)
        {
            // Gives +1 to each affectable card in its own affiliation section. The effect call
            // passes true for bIncludeSelf_, so this card also gets the effect when it is in that
            // section and not yet tracked.
            IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(this_.Player), this_.MyAffiliation);
            if (RWUtils.IsNull(section_, "1 " + this_.MyAffiliation))
            {
                yield break;
            }
            List<IGameCard> cards_ = section_.Cards;
            AddPowerPointsToList(this_, bFirst_, cards_, 1);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.MarksmanPassive, true))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
            }
            yield break;
        }

        //FacelessKnight influence
        public static IEnumerator FacelessKnight(IGameCard this_, bool bFirst_)
        {
            // Visuals come first here: the effect plays on new cards and waits 1 s before each
            // affectable influenceable card gets +1.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.FacelessKnightIntelligence))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }
            AddPowerPointsToList(this_, bFirst_, cards_, 1);
            yield break;
        }

        //TheMazekeeper influence
        public static IEnumerator TheMazekeeper(IGameCard this_, bool bFirst_)
        {
            // A threshold rather than a per-card amount: 3 or more influenceable cards give this
            // card a flat +9, while 2 or fewer give and record nothing. The effects run as a 1.5 s
            // wait, a visual refresh, then a 0.5 s wait.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count >= 3)
            {
                AddPowerPointsToCard(this_, this_, bFirst_, 9);

                if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
                {
                    if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Mazekeeper, this_);

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                    if (BNorm) GameActions.RefreshVisualEffects(this_);

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
                }
            }
            yield break;
        }

        //Wisp influence
        public static IEnumerator Wisp(IGameCard this_, bool bFirst_)
        {
            // Gives itself +2 per influenceable card when there is at least one, with no visual
            // effect or wait.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count * 2);
            yield break;
        }

        //WaterElemental influence
        public static IEnumerator WaterElemental(IGameCard this_, bool bFirst_)
        {
            // With at least one influenceable card, adds to itself an amount equal to its power
            // from active gains only, as reported by GetPowerPointsWithActiveGainOnly. A card
            // whose active gains are 5 gets +5 as a passive addition.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0)
            {
                int powerPoints_ = GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_);
                AddPowerPointsToCard(this_, this_, bFirst_, powerPoints_);

                if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
                {
                    if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WaterElemental, this_);

                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
                }
            }
            yield break;
        }

        //LoneBear influence
        public static IEnumerator LoneBear(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            // Gives +7 only when the influenceable list holds exactly one card and that card is
            // this one. The list [this] gives 7; [this, other] or [other] give nothing.
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count == 1 && cards_[0] == dThis_; }, 7);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LoneBearEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.8f);
            }
            yield break;
        }

        //Frenzy influence
        public static IEnumerator Frenzy(IGameCard this_, bool bFirst_)
        {
            // Gives itself one point per influenceable card when there is at least one.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CrusaderEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }

        //WanderingSwordmaster influence
        public static IEnumerator WanderingSwordmaster(IGameCard this_, bool bFirst_)
        {
            // Gives itself one point per influenceable card when there is at least one, the same
            // rule as Frenzy with its own effect.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.WanderingSwordmasterEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }

        //AmazonWarrior influence
        public static IEnumerator AmazonWarrior(IGameCard this_, bool bFirst_)
        {
            // Gives itself +2 per influenceable card when there is at least one.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count * 2);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.AmazonWarriorPassive, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }

        //Squire influence
        public static IEnumerator Squire(IGameCard this_, bool bFirst_)
        {
            // Gives itself one point per influenceable card when there is at least one; the
            // crusader effect also requires UserObjectFunctions.IsMB to accept this card.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, cards_.Count);

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_) && UserObjectFunctions.IsMB(this_, "1"))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CrusaderEffect, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }
        #endregion

        #region CAMPAIGNS
        //Campaign The night crawler
        public static IEnumerator TheNightcrawlerCampaign(IGameCard this_, bool bFirst_)
        {
            // Writes +4 directly to each influenceable card, as Nightwalker does, with no bFirst_
            // or affectability checks. The hero effect plays only if a card was newly tracked, but
            // the 1.2 s wait runs whenever BNorm is true.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (IGameCard card_ in cards_)
            {
                GameCardFunctions.AddPowerPoints(card_, 4);
                AssignPassiveAbility(this_, card_, 4);
            }

            if (BNorm)
            {
                bool bActivated_ = ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.CampaignNightcrawlerCard);
                if (bActivated_) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignNightcrawlerHero, this_, null, this_.Player, Card.Affiliation.None);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
            }
            yield break;
        }
        //"Campaign Prince Vangharr"
        public static IEnumerator PrinceVangharrCampaign(IGameCard this_, bool bFirst_)
        {
            // Compares the influenceable count with the number of cards on the opponent's
            // battlefield, and only a strictly larger count triggers. Example: 4 against 3
            // triggers, and the opponent's total drops by this player's whole total; 4 against 4
            // does nothing.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player))).Count)
            {
                OwnerTools.AddPowerPoints(OwnerTools.GetOpponent(this_.Player), -OwnerTools.GetPowerPoints(this_.Player), true);
            }  
            yield break;
        }
        //"Campaign Reaper Morticos"
        public static IEnumerator ReaperMorticosCampaign(IGameCard this_, bool bFirst_)
        {
            // Picks an opponent section holding at least four cards through RWUtils.FindValue;
            // when there is no such section, nothing happens.
            IBattleFieldSection section_ = RWUtils.FindValue(UserBattleFieldFunctions.GetSections(OwnerTools.GetBattleField
                    (OwnerTools.GetOpponent(this_.Player))), (IBattleFieldSection value_) => { return value_.Cards.Count >= 4; });

            if (section_ != null)
            {
                // The target is chosen by AbilityLogic.GetRandomCard from that section's cards.
                IGameCard card_ = AbilityLogic.GetRandomCard(this_, section_.Cards);
                if (RWUtils.IsValid(card_, "1009"))
                {
                    // The dialogue and animation sequence needs BNorm plus IsMB checks on both the
                    // target and the active hero's card. It adds three 1.5 s waits and hides the
                    // target before it is removed.
                    if (BNorm && UserObjectFunctions.IsMB(card_, "1011") &&

                        UserObjectFunctions.IsMB(OwnerTools.GetActiveHero(this_.Player).HeroCard, "1093"))
                    {
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperHeroEffect,
                            OwnerTools.GetActiveHero(this_.Player).HeroCard, null, this_.Player, Card.Affiliation.None);

                        if (RWUtils.IsValid(CampaignInGameDialogueManager.DialogueBubbleOpponent,
                            !GameManager.BDebuggingMode ? "1096" : string.Empty))
                        {
                            CampaignInGameDialogueManager.DialogueBubbleOpponent.SetDialogue(CampaignDialogueBubble.MessageType.ReaperAbilityMessage);
                        }

                        CampaignInGameDialogueManager.ShowAbilitySpecialDialogue();
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.CampaignReaperEffect, card_);
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);

                        GameActions.HideCard(card_);
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.5f);
                    }
                    
                    // The draw happens before the kill. The card at index 0 of this player's deck
                    // moves to this player's hand through SetDropZone; an empty deck skips the
                    // draw but not the kill.
                    if (OwnerTools.GetDeck(this_.Player).Cards.Count > 0)
                    {
                        IGameCard cardToDraw_ = OwnerTools.GetDeck(this_.Player).Cards[0];
                        if (RWUtils.IsValid(cardToDraw_, "1024 cardToDraw_"))
                        {
                            // The card passes through RWUtils.GetOrCreateMB before the move only
                            // when BNorm is true.
                            if (BNorm) cardToDraw_ = RWUtils.GetOrCreateMB(cardToDraw_);

                            GameActions.SetDropZone(this_, cardToDraw_, OwnerTools.GetHand(this_.Player).ID,
                                true, true, false, true, true, true);
                        }
                    }

                    // Sends the chosen target to the graveyard as killed, whether or not the
                    // presentation ran.
                    GameActions.SendToGraveyard(this_, card_, true, DeathReason.Killed);
                }
            }
            yield break;
        }

        //“Campaign Captain Barnes”
        public static IEnumerator TheKingdomsMightCampaign(IGameCard this_, bool bFirst_)
        {
            // Writes +1 directly to each influenceable card, as Nightwalker does. The 4 s wait
            // follows only when a newly tracked card received the effect.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (IGameCard card_ in cards_)
            {
                GameCardFunctions.AddPowerPoints(card_, 1);
                AssignPassiveAbility(this_, card_, 1);
            }

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.CampaignCaptainBarnesEffect))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(4f);
            }
            yield break;
        }

        #endregion

        #region HELPER METHODS
        /// <summary>
        /// Thin wrapper over GameActions.AddPowerPointsToCard with its last argument false. Unlike
        /// the passive helpers, it does not call AssignPassiveAbility, so these changes are not
        /// written to PassiveChanges or PassivePowerPointsAdditionsOnCards by this class.
        /// </summary>
        private static void AddActivePowerPointsToExisitingAppliedAbility(IGameCard byCard_, IGameCard toCard_, int amount_)
        {
            GameActions.AddPowerPointsToCard(byCard_, toCard_, amount_, false);
        }

        /// <summary>
        /// Specialises ActivateOnNewCards with an action that plays the given effect on each new
        /// card, at most once per recorded effect type. It returns whether any card was newly
        /// tracked.
        /// </summary>
        private static bool ActivateVFXOnNewCards(IGameCard this_, List<IGameCard> cards_, VisualEffectsManager.VisualEffectType type_,
            bool bIncludeSelf_ = false)
        {
            return ActivateOnNewCards(this_, cards_, (IGameCard x) =>
            {
                ActivateEffectNoMoreThanOnce(x, type_);
            }, bIncludeSelf_);
        }

        /// <summary>
        /// Runs action_ once for each card in cards_ that is not yet in this ability's tracking
        /// list, adds those cards to the list, then prunes the list against cards_. Returns false
        /// without doing anything when action_ is rejected or no AppliedAbility exists for this
        /// card.
        /// </summary>
        private static bool ActivateOnNewCards(IGameCard this_, List<IGameCard> cards_, Action<IGameCard> action_, bool bIncludeSelf_ = false)
        {
            if (RWUtils.IsNull(action_, "0")) { return false; }

            // The tracking list lives on the AppliedAbility found for this card, so it persists
            // between runs of the same passive and is what makes later runs treat already-marked
            // cards as old.
            AppliedAbility appliedAbility_ = AppliedAbility.GetAbilityAppliedBy(this_);
            bool bWasAnyChanged_ = false;

            if (RWUtils.IsNull(appliedAbility_, "1"))
            {
                return false;
            }
            List<IGameCard> passiveInfluenceCards_ = appliedAbility_.PassiveInfluencesTracking;
            // Snapshot taken before the loop. The second Contains check inside the loop is still
            // needed because the list grows during it, so a card listed twice in cards_ is handled
            // once. Example: tracking {A, B} with cards {B, C, C} runs the action once, for C.
            List<IGameCard> cardsToBeActivatedNewly = cards_.FindAll((IGameCard lCard_) => {
                return !passiveInfluenceCards_.Contains(lCard_);
                });

            foreach (IGameCard item in cards_)
            {
                if (RWUtils.IsNull(item, "2")) continue;

                if (cardsToBeActivatedNewly.Contains(item) && !passiveInfluenceCards_.Contains(item))
                {
                    // The self-skip comes after the newness checks, so when bIncludeSelf_ is false
                    // this card is never added to tracking and is reconsidered, and skipped, on
                    // every run.
                    if (!bIncludeSelf_ && item == this_) continue;

                    bWasAnyChanged_ = true;
                    action_(item);
                    passiveInfluenceCards_.Add(item);
                }
            }
            //if any cards targeted by an AbilityPassive application not found in a card list given then remove it
            RWUtils.RemoveItemsThatAreNotInOtherList(passiveInfluenceCards_, cards_);
            // True means at least one action ran; callers use it to decide whether to play a
            // follow-up effect or wait.
            return bWasAnyChanged_;
        }

        /// <summary>
        /// Keeps a per-card list of effect types, stored as ints under VFXActivatedOnCard in
        /// TurnExtraParamsList, and plays type_ only if it is not already listed. A missing key or
        /// a null list counts as empty and is created on the first play. Returns early when
        /// UserObjectFunctions.IsMB rejects the card.
        /// </summary>
        private static void ActivateEffectNoMoreThanOnce(IGameCard card_, VisualEffectsManager.VisualEffectType type_)
        {
            if (!UserObjectFunctions.IsMB(card_, "1")) return;

            Dictionary<GameCard.TurnExtraParamsListType, List<int>> params_ = card_.TurnExtraParamsList;
            GameCard.TurnExtraParamsListType paramsType_ = GameCard.TurnExtraParamsListType.VFXActivatedOnCard;
            Action activate_ = () =>
            {
                // The explicit cast to GameCard requires the runtime object to be a GameCard; any
                // other IGameCard implementation throws InvalidCastException here.
                GameActions.ActivateVisualEffect(type_, (GameCard)card_);
                if (!params_.ContainsKey(paramsType_) || params_[paramsType_] == null)
                {
                    params_[paramsType_] = new List<int>();
                }
                // The type is recorded after playing, so the same type on the same card is
                // suppressed on later calls for as long as this list entry is kept.
                params_[paramsType_].Add((int)type_);
            };

            if (params_.ContainsKey(paramsType_))
            {
                if (params_[paramsType_] != null)
                {
                    if (!params_[paramsType_].Contains((int)type_))
                    {
                        activate_();
                    }
                }
                else
                {
                    activate_();
                }
            }
            else
            {
                activate_();
            }
        }

        /// <summary>
        /// Returns true at the first card in the section whose ability ID equals abilityId_,
        /// reading the ID through RWUtils.Get on MyAbility. The weather passives use it to look for
        /// specific abilities in a section.
        /// </summary>
        private static bool GetIsUnitWithAbilityOnSection(IBattleFieldSection section_, int abilityId_)
        {
            if (RWUtils.IsNull(section_, "1")) return false;

            foreach (IGameCard item in section_.Cards)
            {
                if (RWUtils.IsNull(item, "2")) continue;

                if (RWUtils.Get(item.MyAbility, (Ability x) => { return x.ID; })
                    == abilityId_)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Bookkeeping for a passive change; callers invoke it after they have already changed the
        /// points. It appends a PassiveChange with both unique IDs, the current round and turn, and
        /// the value to PassiveChanges, so that list grows on every call. It also sets
        /// PassivePowerPointsAdditionsOnCards for toCard_, which overwrites the previous value for
        /// that card, and registers the applied ability on the target.
        /// </summary>
        private static void AssignPassiveAbility(IGameCard byCard_, IGameCard toCard_, int powerPointsAddition_)
        {
            if (RWUtils.IsNull(byCard_, "1 byCard_")) return;
            if (RWUtils.IsNull(toCard_, "2 toCard_")) return;

            AppliedAbility appliedAbility = AppliedAbility.GetAbilityAppliedBy(byCard_);

            // Without an AppliedAbility for byCard_, nothing is recorded, although the caller has
            // already added the points.
            if (RWUtils.IsNull(appliedAbility, "1"))
            {
                return;
            }

            AppliedAbility.PassiveChange passiveChange =
                new AppliedAbility.PassiveChange()
                {
                    byCardUniqueID = GameCardFunctions.GetUniqueID(byCard_),
                    onCardUniqueID = GameCardFunctions.GetUniqueID(toCard_),
                    round = GameManager.GetInterfaceInstance().CurrentRound,
                    turn = GameManager.GetInterfaceInstance().CurrentTurn,
                    value = powerPointsAddition_
                };
            appliedAbility.PassiveChanges.Add(passiveChange);
            appliedAbility.PassivePowerPointsAdditionsOnCards[toCard_] = powerPointsAddition_;
            GameCardFunctions.AddPassiveAbilitiesCurrentlyInfluencingMe(toCard_, appliedAbility);
        }

        /// <summary>
        /// bFirst_ selects between two outcomes. True records an ability activation in history and
        /// ends the turn without changing points; false adds powerPointsToAdd_ to card_ and records
        /// it against this_. There is no condition, so an amount of 0 is recorded too.
        /// </summary>
        private static void AddPowerPointsToCard(IGameCard this_, IGameCard card_, bool bFirst_, int powerPointsToAdd_)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                GameCardFunctions.AddPowerPoints(card_, powerPointsToAdd_);
                AssignPassiveAbility(this_, card_, powerPointsToAdd_);
            }
        }

        /// <summary>
        /// Self-only variant: points always go to this_. A null condition passes and a null
        /// manipulation keeps the amount. Example: Kalzaerim's amount 3 with its multiplier and 4
        /// cards becomes 12, which is added only if the condition holds for this_.
        /// </summary>
        private static void AddPowerPointsWhen(IGameCard this_, bool bfirst_, Predicate<IGameCard> condition_, int amount_, Func<int, int> manipulateAmount_ = null)
        {
            if (bfirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                if (manipulateAmount_ == null) manipulateAmount_ = new Func<int, int>((int dAmount_) => { return dAmount_; });
                if (condition_ == null) condition_ = new Predicate<IGameCard>((IGameCard dCard_) => { return true; });

                // Computed before the condition is tested, so manipulateAmount_ runs even when
                // nothing ends up being added.
                int realAmount_ = manipulateAmount_(amount_);

                if (condition_(this_))
                {
                    GameCardFunctions.AddPowerPoints(this_, realAmount_);
                    AssignPassiveAbility(this_, this_, realAmount_);
                }
            }
        }

        /// <summary>
        /// Acts only on the owner's turn and returns null otherwise. The target comes from
        /// AbilityLogic.GetGameCardFor_AddPowerPointsToRandomCard with the amount and both flags,
        /// and the change goes through the wrapper above rather than AssignPassiveAbility. It
        /// returns the affected card so callers can aim their effects, or null when nothing
        /// happened.
        /// </summary>
        private static IGameCard AddPowerPointsToRandomCard(IGameCard this_, int amount_, bool bAffectSelf_, bool bAffectOpponent_)
        {
            if (!GameCardFunctions.IsOwnerTurn(this_)) return null;

            IGameCard randomCard = AbilityLogic.GetGameCardFor_AddPowerPointsToRandomCard(this_, amount_, bAffectSelf_, bAffectOpponent_);
            if (randomCard == null) return null;

            AddActivePowerPointsToExisitingAppliedAbility(this_, randomCard, amount_);
            return randomCard;
        }

        /// <summary>
        /// Applies an amount to the section of the given affiliation on the battlefield of owner 0
        /// and of owner 1. Every optional callback defaults to identity or true. Per section,
        /// extraConditionByCard_ decides eligibility and manipulateAmount_ sets the section amount.
        /// Per card, the card must not already carry this ability unless bAllowMultiple_ is set and
        /// must pass extraConditionOnCard_, and manipulateAmountPerCard_ shapes its final amount.
        /// </summary>
        private static void AddPowerPointsToCardsOnBattleFieldSections(IGameCard this_, bool bFirst_, Card.Affiliation affiliation_, int amount_,
            Func<IBattleFieldSection, int, int> manipulateAmount_ = null,
            Func<IGameCard, int, int> manipulateAmountPerCard_ = null,
            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = null,
            Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = null,
            bool bAllowMultiple_ = false)
        {
            if (manipulateAmountPerCard_ == null) manipulateAmountPerCard_ = new Func<IGameCard, int, int>((IGameCard dCard_, int dAmount_) => { return dAmount_; });
            if (manipulateAmount_ == null) manipulateAmount_ = new Func<IBattleFieldSection, int, int>((IBattleFieldSection dSection_, int dAmount_) => { return dAmount_; });
            if (extraConditionOnCard_ == null) extraConditionOnCard_ = new Func<IGameCard, IBattleFieldSection, bool>((IGameCard dCard_, IBattleFieldSection dSection_) => { return true; });
            if (extraConditionByCard_ == null) extraConditionByCard_ = new Func<IGameCard, IBattleFieldSection, bool>((IGameCard dCard_, IBattleFieldSection dSection_) => { return true; });

            bool bFirstGroupCardTargeted = false;
            // Casts 0 and 1 to UserObject.Owner and looks up the battlefield section for each.
            for (int i = 0; i < 2; i++)
            {
                UserObject.Owner player = (UserObject.Owner)i;

                IBattleFieldSection section_ = UserBattleFieldFunctions.GetSection(OwnerTools.GetBattleField(player), affiliation_);

                // A missing section for one owner skips only that owner.
                if (RWUtils.IsNull(section_, "1516 " + affiliation_)) continue;

                if (extraConditionByCard_(this_, section_))
                {
                    int realAmount_ = manipulateAmount_(section_, amount_);

                    // When bFirst_ is true, only the first eligible section reaches
                    // AddPowerPointsToList, whose bFirst_ branch records history and ends the
                    // turn; the flag stops that from happening a second time for the other
                    // section. When bFirst_ is false, both eligible sections are processed.
                    if ((bFirst_ && !bFirstGroupCardTargeted) || !bFirst_)
                    {
                        bFirstGroupCardTargeted = true;
                        AddPowerPointsToList(this_, bFirst_, section_.Cards, realAmount_, (IGameCard dCard_) =>
                        {
                            // Captures this iteration's section_, so extraConditionOnCard_ sees
                            // the section the card was taken from.
                            return (!GameCardFunctions.GetIsAlreadyHaveAbilityLikeThisAppliedOnMe(dCard_, this_.MyAbility.ID)
                            || bAllowMultiple_) && extraConditionOnCard_(dCard_, section_);
                        }, manipulateAmountPerCard_);
                    }
                }
            }
        }

        /// <summary>
        /// List variant of AddPowerPointsToCard. With bFirst_ it only records history and ends the
        /// turn, once for the whole list. Otherwise each card that GetCanBeAffectedBy accepts and
        /// that passes condition_ gets manipulateAmount_(card, amount_) added and recorded; skipped
        /// cards get no record.
        /// </summary>
        private static void AddPowerPointsToList(IGameCard this_, bool bFirst_, List<IGameCard> cards_, int amount_,
            Predicate<IGameCard> condition_ = null, 
            Func<IGameCard, int, int> manipulateAmount_ = null)
        {
            if (bFirst_)
            {
                GameActions.AddToHistoryForAbilityActivation(this_);
                GameActions.EndTurn();
            }
            else
            {
                if (condition_ == null) condition_ = new Predicate<IGameCard>((IGameCard dCard_) => { return true; });
                if (manipulateAmount_ == null) manipulateAmount_ = new Func<IGameCard, int, int>((IGameCard dCard_, int dAmount_) => { return dAmount_; });

                foreach (var card_ in cards_)
                {
                    if (GameCardFunctions.GetCanBeAffectedBy(card_, this_) && condition_(card_))
                    {
                        int realAmount_ = manipulateAmount_(card_, amount_);
                        GameCardFunctions.AddPowerPoints(card_, realAmount_);
                        AssignPassiveAbility(this_, card_, realAmount_);
                    }
                }
            }
        }
        #endregion

        #region WEATHER
        /// <summary>
        /// Weather on the Strength sections with a base of -4. Only sections with
        /// BHaveWeatherAbilityOnMe are touched. Each card's amount can then be reshaped by
        /// AbilityPassive.GetWeatherManipulationFunciton, and cards that already carry this ability
        /// are skipped.
        /// </summary>
        public static IEnumerator Firewall(IGameCard this_, bool bFirst_)
        {
            Func<IBattleFieldSection, int, int> manipulateAmount_ = (IBattleFieldSection dSection_, int dAmount_) =>
            {
                // Checked first, so a unit with ability 214 zeroes the section's amount even if
                // ability 3036 is also present; otherwise 3036 turns -4 into 4.
                if (GetIsUnitWithAbilityOnSection(dSection_, 214)) return 0;

                dAmount_ = GetManipulatedPowerPointsAmountForAllWeatherSpells(dSection_, dAmount_);

                return dAmount_;
            };
            Func<IGameCard, int, int> manipulateAmountPerCard_ = (IGameCard dCard_, int dAmount_) =>
            {
                // A null manipulation leaves the section amount unchanged for that card.
                Func<int, int> manipulation_ = AbilityPassive.GetWeatherManipulationFunciton(this_, dCard_);
                if (manipulation_ != null)
                {
                    dAmount_ = manipulation_(dAmount_);
                }
                return dAmount_;
            };
            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = (IGameCard dCard_, IBattleFieldSection dSection_) =>
            {
                return dSection_.BHaveWeatherAbilityOnMe;
            };
            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Strength, -4,
                manipulateAmount_,
                manipulateAmountPerCard_,
                extraConditionByCard_);

            //after click always show animations relative to previous changes
            if (BNorm)
            {
                // With BNorm, the follow-up runs as a Unity coroutine and this one waits for it to
                // finish; otherwise RWUtils.RunSimCoroutine drives it. It runs after the sections
                // were changed, so its gain comparisons include this Firewall's changes.
                yield return MB.StartCoroutine(OnPostFireWall(this_));
            }
            else RWUtils.RunSimCoroutine(OnPostFireWall(this_));
            yield break;
        }

        /// <summary>
        /// Presentation only. It finds all battlefield cards whose
        /// PassiveInfluenceManipulationTypes include FireElemental. For each one where
        /// GetBThereIsMorePassiveGainThanPreviousTurnOnMeByOther reports gain from this card, it
        /// plays the FireElemental effect and waits 1 s, so several such cards play one after
        /// another.
        /// </summary>
        private static IEnumerator OnPostFireWall(IGameCard this_)
        {
            if (BNorm)
            {
                List<IGameCard> cardsThatHaveFireElementalAbilityManipulation_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(RWUtils.GManagerMB).
                    FindAll((IGameCard lCard_) => { return lCard_.PassiveInfluenceManipulationTypes.Contains(AbilityPassive.PassiveInfluenceManipulationType.FireElemental); });

                if (cardsThatHaveFireElementalAbilityManipulation_.Count > 0)
                {
                    foreach (IGameCard iCard_ in cardsThatHaveFireElementalAbilityManipulation_)
                    {
                        if (GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnOnMeByOther(iCard_, this_))
                        {
                            if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.FireElemental, iCard_);
                            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
                        }
                    }
                }
            }
            yield break;
        }

        /// <summary>
        /// Same structure as Firewall on the Agility sections, except that a unit with ability 171
        /// sets its section's amount to +4 and remembers the section. That check comes before the
        /// 3036 check. Example: a section with 171 gives 4, a section with only 3036 gives abs(-4)
        /// = 4, and a plain section gives -4.
        /// </summary>
        public static IEnumerator Blizzard(IGameCard this_, bool bFirst_)
        {
            // Filled by manipulateAmount_ during the section pass and read at the end for the
            // Benarath effect, so it holds only sections that reached that callback.
            List<IBattleFieldSection> benarathForSections_ = new List<IBattleFieldSection>();
            Func<IBattleFieldSection, int, int> manipulateAmount_ = (IBattleFieldSection dSection_, int dAmount_) =>
            {
                if (GetIsUnitWithAbilityOnSection(dSection_, 171))
                {
                    benarathForSections_.Add(dSection_);
                    return 4;
                }

                dAmount_ = GetManipulatedPowerPointsAmountForAllWeatherSpells(dSection_, dAmount_);

                return dAmount_;
            };
            Func<IGameCard, int, int> manipulateAmountPerCard_ = (IGameCard dCard_, int dAmount_) =>
            {
                Func<int, int> manipulation_ = AbilityPassive.GetWeatherManipulationFunciton(this_, dCard_);
                if (manipulation_ != null)
                {
                    dAmount_ = manipulation_(dAmount_);
                }
                return dAmount_;
            };
            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = (IGameCard dCard_, IBattleFieldSection dSection_) =>
            {
                return dSection_.BHaveWeatherAbilityOnMe;
            };

            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Agility, -4,
                manipulateAmount_,
                manipulateAmountPerCard_,
                extraConditionByCard_);

            //after click always show animations relative to previous changes
            if (BNorm)
            {
                yield return MB.StartCoroutine(OnPostBlizzard(this_));
            }
            else RWUtils.RunSimCoroutine(OnPostBlizzard(this_));

            //Benarath's passive GFX
            if (BNorm)
            {
                // Runs after OnPostBlizzard. Each card in a remembered section gets the effect
                // when it shows more passive gain from this Blizzard than in the previous turn.
                foreach (var section_ in benarathForSections_)
                {
                    foreach (var card_ in section_.Cards)
                    {
                        if (GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnOnMeByOther(card_, this_))
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.BenarathPassive, card_);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like OnPostFireWall, but for SandRaider cards and with no wait between effects, so they
        /// play together.
        /// </summary>
        private static IEnumerator OnPostBlizzard(IGameCard this_)
        {
            if (BNorm)
            {
                List<IGameCard> cardsThatHaveSandRaiderAbilityManipulation_ = GameManagerFunctions.GetAllCardsOnTheBattleFields(RWUtils.GManagerMB).
                    FindAll((IGameCard lCard_) => { return lCard_.PassiveInfluenceManipulationTypes.Contains(AbilityPassive.PassiveInfluenceManipulationType.SandRaider); });

                if (cardsThatHaveSandRaiderAbilityManipulation_.Count > 0)
                {
                    foreach (IGameCard iCard_ in cardsThatHaveSandRaiderAbilityManipulation_)
                    {
                        if (GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnOnMeByOther(iCard_, this_))
                        {
                            GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.SandRaider, iCard_);
                        }
                    }
                }
            }
            yield break;
        }

        //Thunderstorm influence
        public static IEnumerator Thunderstorm(IGameCard this_, bool bFirst_)
        {
            // Weather on the Intelligence sections with a base of -4 and only the 3036 sign flip
            // at section level; no ability zeroes the amount here as 214 does for Firewall. No
            // follow-up effects run after the change.
            Func<IBattleFieldSection, int, int> manipulateAmount_ = (IBattleFieldSection dSection_, int dAmount_) =>
            {
                dAmount_ = GetManipulatedPowerPointsAmountForAllWeatherSpells(dSection_, dAmount_);

                return dAmount_;
            };
            Func<IGameCard, IBattleFieldSection, bool> extraConditionByCard_ = (IGameCard dCard_, IBattleFieldSection dSection_) =>
            {
                return dSection_.BHaveWeatherAbilityOnMe;
            };
            Func<IGameCard, IBattleFieldSection, bool> extraConditionOnCard_ = (IGameCard dCard_, IBattleFieldSection dSection_) =>
            {
                // Cards whose ability ID is 51 or 232 are excluded; a card without an ability
                // passes this filter.
                if (dCard_.MyAbility != null)
                {
                    switch (dCard_.MyAbility.ID)
                    {
                        case 51:
                            return false;
                        case 232:
                            return false;
                    }
                }
                return true;
            };
            Func<IGameCard, int, int> manipulateAmountPerCard_ = (IGameCard dCard_, int dAmount_) =>
            {
                Func<int, int> manipulation_ = AbilityPassive.GetWeatherManipulationFunciton(this_, dCard_);
                if (manipulation_ != null)
                {
                    dAmount_ = manipulation_(dAmount_);
                }
                return dAmount_;
            };

            AddPowerPointsToCardsOnBattleFieldSections(this_, bFirst_, Card.Affiliation.Intelligence, -4,
                manipulateAmount_,
                manipulateAmountPerCard_,
                extraConditionByCard_,
                extraConditionOnCard_);
            yield break;
        }

        /// <summary>
        /// Shared by all three weather passives. When any unit in the section has ability 3036, the
        /// amount becomes its absolute value, so -4 turns into +4 and a positive amount stays
        /// positive; otherwise the amount is returned unchanged.
        /// </summary>
        public static int GetManipulatedPowerPointsAmountForAllWeatherSpells(IBattleFieldSection dSection_, int dAmount_)
        {
            bool bUnitWithAbilityOnSection_ = GetIsUnitWithAbilityOnSection(dSection_, 3036);
            if (bUnitWithAbilityOnSection_)
            {
                return Mathf.Abs(dAmount_);
            }
            return dAmount_;
        }
        #endregion

        #region FIRE RAIDERS
        //Kelazar the witch hunter influence
        public static IEnumerator KelazarTheWitchHunter(IGameCard this_, bool bFirst_)
        {
            // With at least one influenceable card, adds to itself an amount equal to its
            // active-only power, as WaterElemental does, but through AddPowerPointsWhen, so that
            // helper handles bFirst_ and the empty case. The amount is read before the call.
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsWhen(this_, bFirst_, (IGameCard dThis_) => { return cards_.Count > 0; }, GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_));

            if (BNorm && GameCardFunctions.GetBThereIsMorePassiveGainThanPreviousTurnByMe(this_))
            {
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.KelazarTheWitchHunterActivate, this_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);
            }
            yield break;
        }
        #endregion

        #region CAMPAIGNS
        /// <summary>
        /// Acts only when this card's owner matches RWUtils.GManager.CurrentPlayerTurn. Every
        /// influenceable card with exactly 0 power points is sent to the graveyard as killed, one
        /// card at a time.
        /// </summary>
        public static IEnumerator TheLadyOfTheLakeHeroCampaign(IGameCard this_, bool bFirst_)
        {
            if (this_.Player != RWUtils.GManager.CurrentPlayerTurn) yield break;

            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                // The test is exactly zero, so cards with negative power stay on the field.
                if(iCard_.PowerPoints == 0)
                {
                    if (BNorm)
                    {
                        // With BNorm, each removal is preceded by 2.2 s of waits around two
                        // effects, then the card is hidden, then there is a further 1.6 s wait.
                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LadyOfTheLakeHeroEffect, this_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.7f);
                        GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.LadyOfTheLakeOnCardEffect, iCard_);

                        if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                        GameActions.HideCard(iCard_);
                    }
                    if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1.6f);

                    // Outside the inner BNorm block, so the kill happens in every mode.
                    GameActions.SendToGraveyard(this_, iCard_, true, DeathReason.Killed);
                }
            }

        }

        /// <summary>
        /// Deals -1 to one random card on the owner's turn, with the first flag false, unlike
        /// MortarTeam. It shares the Paleskin effect: the target is refreshed, the effect plays,
        /// then a 0.6 s wait.
        /// </summary>
        public static IEnumerator TheLadyOfTheLakeUnitCampaign(IGameCard this_, bool bFirst_)
        {
            IGameCard cardThatLostPower_ = AddPowerPointsToRandomCard(this_,-1, false, true);

            if (BNorm && cardThatLostPower_ != null)
            {
                GameActions.RefreshVisualEffects(cardThatLostPower_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, cardThatLostPower_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// Deals -2 to one random card with the first flag false. The effects run as a from-to
        /// effect, 0.4 s, the on-card effect, 0.6 s, then a visual refresh of the target.
        /// </summary>
        public static IEnumerator Paleskin(IGameCard this_, bool bFirst_)
        {
            IGameCard cardThatLostPower_ = AddPowerPointsToRandomCard(this_, -2, false, true);

            if (BNorm && cardThatLostPower_ != null)
            {
                GameActions.ActivateEffectFromTo(this_, cardThatLostPower_, VisualEffectsManager.VisualEffectType.PaleskinTarget, UserObject.Owner.None);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, cardThatLostPower_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);

                GameActions.RefreshVisualEffects(cardThatLostPower_);
            }
        }

        /// <summary>
        /// Same as TheLadyOfTheLakeUnitCampaign: -1 to a random card, a refresh and then the
        /// effect, followed by 0.6 s.
        /// </summary>
        public static IEnumerator Blacktails(IGameCard this_, bool bFirst_)
        {
            IGameCard cardThatLostPower_ = AddPowerPointsToRandomCard(this_, -1, false, true);

            if (BNorm && cardThatLostPower_ != null)
            {
                GameActions.RefreshVisualEffects(cardThatLostPower_);
                GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PaleskinEffect, cardThatLostPower_);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }

        /// <summary>
        /// Gives +2 to each affectable influenceable card with no effect or wait.
        /// </summary>
        public static IEnumerator Vigilance(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            AddPowerPointsToList(this_, bFirst_, cards_, 2);
            yield break;
        }

        /// <summary>
        /// On the owner's turn only, gives itself +2 through the wrapper rather than the passive
        /// bookkeeping, so AssignPassiveAbility records nothing. bFirst_ is not used.
        /// </summary>
        public static IEnumerator TheDarkWanderer(IGameCard this_, bool bFirst_)
        {
            if (GameCardFunctions.IsOwnerTurn(this_))
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.DarkWandererEffect, this_);
                }
                AddActivePowerPointsToExisitingAppliedAbility(this_, this_, 2);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }
        /// <summary>
        /// Same as TheDarkWanderer, with +1 and the Sorceress effect.
        /// </summary>
        public static IEnumerator Sorceress_GivenAbility(IGameCard this_, bool bFirst_)
        {
            if (GameCardFunctions.IsOwnerTurn(this_))
            {
                if (BNorm)
                {
                    GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.Sorceress, this_);
                }
                AddActivePowerPointsToExisitingAppliedAbility(this_, this_, 1);

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
            yield break;
        }

        /// <summary>
        /// Requires the owner's turn and positive active-only power. It moves one point: this card
        /// loses 1 first, then a random card on the opponent's battlefield that this card can
        /// affect gains 1. If no such card is found, the loss still stands.
        /// </summary>
        public static IEnumerator WitchsCurse_GivenAbility(IGameCard this_, bool bFirst_)
        {
            if (GameCardFunctions.IsOwnerTurn(this_)
                && GameCardFunctions.GetPowerPointsWithActiveGainOnly(this_)> 0)
            {
                GameActions.AddPowerPointsToCard(this_, this_, -1, true);

                IGameCard cardToAffect_ = AbilityLogic.GetRandomCardThatCanBeAffectedBy(this_,
                    UserBattleFieldFunctions.GetCards(OwnerTools.GetBattleField(OwnerTools.GetOpponent(this_.Player))));

                if(cardToAffect_ != null)
                {
                    if (BNorm)
                    {
                        GameActions.ActivateEffectFromTo(this_, cardToAffect_, VisualEffectsManager.VisualEffectType.WitchsCurseTarget, UserObject.Owner.None);
                    }

                    // The target's gain comes 1.2 s after the curse effect starts.
                    yield return CoroutinesYieldsCollection.GetForDuration(1.2f);
                    GameActions.AddPowerPointsToCard(this_, cardToAffect_, 1, true);
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
            }
        }
        #endregion

        #region AMBASSADOR OF TRADE
        //GryphonRider influence
        public static IEnumerator GryphonRider(IGameCard this_, bool bFirst_)
        {
            // Always passes false for bFirst_, whatever the caller supplied, then waits 0.6 s when
            // BNorm is true, even if nothing was added.
            Handle_GryphonRider(this_, false);
            if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.6f);
        }

        /// <summary>
        /// With at least one influenceable card and on the owner's turn, plays the effect and adds
        /// 1 to this card through the wrapper; AssignPassiveAbility records nothing. The bFirst_
        /// parameter is not read.
        /// </summary>
        public static void Handle_GryphonRider(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            if (cards_.Count > 0 && GameCardFunctions.IsOwnerTurn(this_))
            {
                if (BNorm) GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.GryphonRider, this_);
                AddActivePowerPointsToExisitingAppliedAbility(this_, this_, 1);
            }
        }
        #endregion

        #region THE HARPY RECLAMATION
        /// <summary>
        /// Gives +2 to each influenceable card through AddPowerPointsToCard, so no
        /// GetCanBeAffectedBy filter applies, and with bFirst_ each card takes the
        /// history-and-EndTurn branch instead. When new cards get the effect, there is a 0.5 s
        /// wait, a visual refresh of every influenceable card, then a 1 s wait.
        /// </summary>
        public static IEnumerator BishbashCopperfist(IGameCard this_, bool bFirst_)
        {
            List<IGameCard> cards_ = Ability.GetAbilityInfluenceableCards(this_);
            foreach (var iCard_ in cards_)
            {
                AddPowerPointsToCard(this_, iCard_, bFirst_, 2);
            }

            if (BNorm && ActivateVFXOnNewCards(this_, cards_, VisualEffectsManager.VisualEffectType.BishbashCopperfist))
            {
                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(0.5f);

                foreach (var iCard_ in cards_)
                {
                    GameActions.RefreshVisualEffects(iCard_);
                }

                if (BNorm) yield return CoroutinesYieldsCollection.GetForDuration(1f);
            }

            yield break;
        }
        #endregion
    }
}
