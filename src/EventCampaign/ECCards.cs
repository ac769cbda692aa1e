/*
 * Registers the event-campaign hero cards and supplies the AI decks for its stages. CreateCards
 * runs CreateHero for each hero ID. CreateHero builds a Card.Params with ability settings from
 * GetAbilityParamsForHero, then passes it to CompleteCardsParamsAndAddItToCollection, which fills
 * in the delegates and stores it in Card.CardsParamsCollection. Every step checks that collection
 * first, so repeated calls add nothing. GetCardsForAIDeckForStage is independent of the
 * registration and returns a fresh list of card IDs per call.
 */
using ZalteNia;
using System.Collections.Generic;


namespace EventCampaign
{
    public static class ECCards
    {
        public static void CreateCards()
        {
            CreateHeroes();
        }

        #region Heroes
        private static void CreateHeroes()
        {
            // All three heroes use race Monsters; their differences lie only in
            // GetAbilityParamsForHero and in which stage deck lists them.
            CreateHero(2228, Card.Race.Monsters);
            CreateHero(2235, Card.Race.Monsters);
            CreateHero(2234, Card.Race.Monsters);
        }
        
        #endregion Heroes

        #region Utils
        private static bool Exists(int id_)
        {
            return Card.CardsParamsCollection.ContainsKey(id_);
        }
        /// <summary>
        /// Also used as the duplicate guard, so an ID already in the collection keeps its existing
        /// entry and is not added to Constants.ExcludedIDs again.
        /// </summary>
        private static void CompleteCardsParamsAndAddItToCollection(Card.Params params_)
        {
            if (params_.IsNull("1"))
                return;

            if (Exists(params_.id))
                return;
            
            // Ability params may be missing, so a blank set is created before the id and delegates
            // are written onto it.
            if (params_.abilityParams == null)
                params_.abilityParams = new Ability.Params();

            // The ability id is forced to the card id, and both delegates are looked up by that
            // same id, so a card and its ability always share one number.
            params_.abilityParams.id = params_.id;
            params_.abilityParams.myDelegate = ZalteNia.AbilityDelegates.GetByID(params_.id);
            params_.abilityParams.myPassiveDelegate = ZalteNia.AbilityPassiveDelegates.GetByID(params_.id);
            Card.CardsParamsCollection[params_.id] = params_;
            // The ID is stored in the collection before it is added to Constants.ExcludedIDs; a
            // second call for the same ID returns at the Exists check above and adds neither.
            Constants.ExcludedIDs.Add(params_.id);
        }

        private static void CreateHero(int id_, Card.Race race_)
        {
            // Returning here skips the text lookups and the Params allocation when the hero is
            // already registered.
            if (Exists(id_))
                return;

            string name = "Hero";

            // The name comes from the copy returned by GetCopyByID when there is one; otherwise it
            // comes from ECGameTexts for the current language. Either branch replaces "Hero", so
            // that default is never kept.
            Card.Params par = Card.Params.GetCopyByID(id_);
            if (par != null)
                name = par.name;
            else
                name = ECGameTexts.GetHeroNameForCurrentLanguage(id_);

            // Affiliation and rarity are both Hero; the remaining constructor arguments are passed
            // as they stand.
            Card.Params paramsNew = new Card.Params(id_, race_, name, Card.Affiliation.Hero, Card.Rarity.Hero, 1, GetAbilityParamsForHero(id_));
            CompleteCardsParamsAndAddItToCollection(paramsNew);
        }

        /// <summary>
        /// Description and history text are read for the current language when the params are
        /// built, so a later language change does not update an already registered hero.
        /// </summary>
        private static Ability.Params GetAbilityParamsForHero(int id_)
        {
            Ability.Params abilityParams = new Ability.Params();
            abilityParams.id = id_;
            abilityParams.description = ECGameTexts.GetDescriptionForCurrentLanguage(id_);
            abilityParams.abilityHistoryTicket = ECGameTexts.GetAbilityHistoryTicketForCurrentLanguage(id_);

            // 2228 and 2235 get identical settings; 2234 adds a Dragon extra info as a fourth
            // entry. Any other ID keeps the default fields plus the texts set above.
            switch (id_)
            {
                case 2228:
                    abilityParams.activationMethod = Ability.ActivationMethod.Automatically;
                    abilityParams.applyingOrder = Ability.ApplyingOrder.Normal;
                    abilityParams.influenceMethod = Ability.InfluenceMethod.Passive;
                    abilityParams.isPermanentPassive = true;
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Passive);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Active);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Summon);
                    break;
                case 2235:
                    abilityParams.activationMethod = Ability.ActivationMethod.Automatically;
                    abilityParams.applyingOrder = Ability.ApplyingOrder.Normal;
                    abilityParams.influenceMethod = Ability.InfluenceMethod.Passive;
                    abilityParams.isPermanentPassive = true;
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Passive);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Active);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Summon);
                    break;
                case 2234:
                    abilityParams.activationMethod = Ability.ActivationMethod.Automatically;
                    abilityParams.applyingOrder = Ability.ApplyingOrder.Normal;
                    abilityParams.influenceMethod = Ability.InfluenceMethod.Passive;
                    abilityParams.isPermanentPassive = true;
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Passive);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Active);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Summon);
                    abilityParams.enlargedCardExtraInfos.Add(GameEnlargedCardExtraInfo.Type.Dragon);
                    break;
            }

            return abilityParams;
        }

        /// <summary>
        /// Stages 1 to 3 share the same 23 non-hero entries, repeats included. They differ only in
        /// the first element, the hero ID, giving 24 entries per stage.
        /// </summary>
        public static List<int> GetCardsForAIDeckForStage(int stage_)
        {
            switch (stage_)
            {
                case 1:
                    return
                        new List<int>
                        {
                            2228,
                            20, 20, 20,
                            176, 176,
                            186,
                            18, 18,
                            17,
                            22, 22,
                            3193,
                            32,
                            33, 142, 142,
                            134, 134,
                            119, 119,
                            124, 124,
                            115
                        };
                case 2:
                    return 
                        new List<int>
                        {
                            2235,
                            20, 20, 20,
                            176, 176,
                            186,
                            18, 18,
                            17,
                            22, 22,
                            3193,
                            32,
                            33, 142, 142,
                            134, 134,
                            119, 119,
                            124, 124,
                            115
                        };
                case 3:
                    return
                        new List<int>
                        {
                            2234,
                            20, 20, 20,
                            176, 176,
                            186,
                            18, 18,
                            17,
                            22, 22,
                            3193,
                            32,
                            33, 142, 142,
                            134, 134,
                            119, 119,
                            124, 124,
                            115
                        };
            }

            // Stages outside 1 to 3 get an empty list rather than null.
            return new List<int>();
        }

        #endregion Utils
    }
}
