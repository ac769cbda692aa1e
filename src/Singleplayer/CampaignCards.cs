/*
 * Registers the single-player campaign's hero, unit and spell card definitions in the shared
 * Card.CardsParamsCollection, and gives a fixed list of card ids for each AI opponent stage.
 * CreateCards runs three builders. Each builder makes a new Card.Params per card, fills its
 * ability settings and the texts looked up for the current language, then passes it to
 * CompleteCardsParamsAndAddItToCollection. That method attaches ability delegates by id, stores
 * the entry and records the id in Constants.ExcludedIDs. An id that is already in the collection
 * is skipped, so the first stored definition stays and a second CreateCards call stores nothing
 * new. GetCardsForAIDeckForStage reads no state: for stages 1 to 15 it builds a new list that
 * starts with one of the heroes created here, and any other stage gets an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Singleplayer
{
	/// <summary>
	/// The class has no fields of its own. Every effect it has lands in Card.CardsParamsCollection
	/// and Constants.ExcludedIDs, so whether a card exists depends on whether CreateCards ran
	/// before the lookup.
	/// </summary>
	public static class CampaignCards
	{
		/// <summary>
		/// Entry point for registering every campaign card. The texts are captured the first time a
		/// card is built. Calling this again after a language change does not refresh names or
		/// descriptions, because each id already exists and every builder returns early for it.
		/// </summary>
		public static void CreateCards()
		{
			// The id sets of heroes (2008–2145), units and spells do not overlap. Swapping these
			// three calls would not change which definitions get stored.
			CreateHeroes();
			CreateUnits();
			CreateSpells();
		}

		/// <summary>
		/// Five heroes per race, grouped by the race value passed in. The race is the only per-hero
		/// setting that comes from here. Activation, influence and extra infos come from the
		/// matching case in GetAbilityParamsForHero. A new hero therefore needs a call here and
		/// usually a case there; without a case it keeps only id, description and
		/// abilityHistoryTicket.
		/// </summary>
		private static void CreateHeroes()
		{
			{ //CREATE ALLIANCE HEROES
				CreateHero(2010, Card.Race.Humans);
				CreateHero(2029, Card.Race.Humans);
				CreateHero(2025, Card.Race.Humans);
				CreateHero(2008, Card.Race.Humans);
				CreateHero(2145, Card.Race.Humans);
			}
			{ //CREATE MONSTERS HEROES
				CreateHero(2077, Card.Race.Monsters);
				CreateHero(2079, Card.Race.Monsters);
				CreateHero(2095, Card.Race.Monsters);
				CreateHero(2103, Card.Race.Monsters);
				CreateHero(2091, Card.Race.Monsters);
			}
			{ //CREATE NATURE HEROES
				CreateHero(2092, Card.Race.Nature);
				CreateHero(2035, Card.Race.Nature);
				CreateHero(2037, Card.Race.Nature);
				CreateHero(2040, Card.Race.Nature);
				CreateHero(2036, Card.Race.Nature);
			}
		}

		/// <summary>
		/// Returns true when the id already has an entry in Card.CardsParamsCollection. CreateHero
		/// and CompleteCardsParamsAndAddItToCollection both return early on it, which is what makes
		/// the first stored definition of an id final for the session.
		/// </summary>
		private static bool Exists(int id_)
		{
			return Card.CardsParamsCollection.ContainsKey(id_);
		}

		private static void CreateUnits()
		{
			// One variable is reused across all blocks, and each block assigns a new Card.Params
			// to it before filling it. Card.Params is a reference type and the collection keeps
			// the reference it was given. Filling the previous object instead of making a new one
			// would silently change the card already stored under the earlier id.
			var params_ = (Card.Params)null;
			
			{ //STRENGTH UNITS / HUMANS
				params_ = new Card.Params();
				// The id must be set before anything else. The name and description lookups below
				// read params_.id, and so do the delegate lookups later in
				// CompleteCardsParamsAndAddItToCollection.
				params_.id = 3187;
				// Units take their name from GetHeroNameForCurrentLanguage just as heroes do. The
				// string is copied into the definition now and is never looked up again for this
				// id.
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 1;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Strength;
				// Each unit with an ability gets its own Ability.Params. The blocks then call Add
				// on clickPermissions and enlargedCardExtraInfos straight away, so they rely on
				// new Ability.Params() already holding non-null instances of both.
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				// For 3187, a ByChoosing activation is paired with click permissions on the false
				// key only. Compare 3205 further down, which is also ByChoosing but adds no click
				// permission entries at all.
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					// The false-keyed set gets Strength, Agility and Intelligence. Spell and Hero
					// affiliations are never added in this class, so they stay absent unless the
					// ClickPermissions constructor puts them there.
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
				}

				// The extra-info list is filled separately from influenceMethod. For example, 3197
				// has Passive influence but lists both Passive and Active, and 3207 has Active
				// influence but lists only Immunity. Each list must be edited on its own when a
				// card's behaviour changes.
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				// If 3187 is already registered, everything this block built is dropped without an
				// error and the existing entry stays unchanged.
				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //INTELLIGENCE UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3188;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Intelligence;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				// 3188 activates Automatically, so unlike the ByChoosing cards around it, it fills
				// no click permissions.
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3189;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				// 3189 gets an Ability.Params but sets no description, activation, order or
				// influence. Those keep whatever values new Ability.Params() gives them, and only
				// the Active extra info is added.
				params_.abilityParams = new ZalteNia.Ability.Params();

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3190;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 3;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //BATTLE FORMATION DESCRIPTIONS
				// 3190 is the only unit that loads battle formation descriptions, and it is also
				// the only unit that lists the BattleFormation extra info further down.
				params_.abilityParams.battleFormationDescriptions = CampaignGameTexts.GetBattleFormationDescriptionsForCurrentLanguage(params_.id);				
				}
				{ //CLICK PERMISSIONS
					// 3190 fills both the true- and false-keyed sets with the same three
					// affiliations. 3187 and 3195 fill only false, while 3202 and 3206 fill only
					// true. Changing which key a card uses changes which set its Add calls land
					// in.
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence);

					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
				}

				// 3190 lists BattleFormation before Active. This sequence and 3197's
				// Passive-then-Active are the two multi-entry lists among the units.
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.BattleFormation);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_); 
				}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3191;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Rare;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				// 3191 is the only unit in this batch marked Rare with an Automatically activation
				// and Active influence. 3201, 3205 and 3207 are the other Rare units.
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3195;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
				}
				
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3196;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				// 3196, 3197 and 3198 are Passive-influence Agility units with Automatically
				// activation. They differ only in powerPoints (2, 1, 0) and in 3197 also listing
				// Active.
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3197;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 1;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3198;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				// powerPoints in this method range from 0 (3198, 3201, 3203, 3205) to 30 (3091). 0
				// is set explicitly here rather than left to the Card.Params default.
				params_.powerPoints = 0;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
				
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3199;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				// 3199 never assigns abilityParams. CompleteCardsParamsAndAddItToCollection
				// creates an empty one, so the ability id and delegate lookups still run for this
				// card.
				params_.powerPoints = 4;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //STRENGTH UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3201;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 0;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Rare;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //STRENGTH UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3202;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					// 3202 puts its three affiliations only under the true key, the opposite of
					// 3187's setup, even though both are ByChoosing Strength units.
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence);
				}

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //HUMANS
				params_ = new Card.Params();
				params_.id = 3203;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				// 3203 has 0 powerPoints and a Passive-only ability, and its affiliation is
				// Strength.
				params_.powerPoints = 0;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //INTELLIGENCE UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3204;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 3;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				// Like 3199, 3204 sets no abilityParams and gets its default one from
				// CompleteCardsParamsAndAddItToCollection.
				params_.affiliation = Card.Affiliation.Intelligence;

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3205;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 0;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Rare;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				// 3205 is ByChoosing but adds nothing to clickPermissions. Its Summon extra info
				// follows Active, as it also does for spells 3193 and 3126.
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3206;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 2;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					// 3206 copies 3202's true-only click permissions, but with Agility
					// affiliation, 2 powerPoints and Basic rarity.
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[true].Add(Card.Affiliation.Intelligence);
				}
				

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //STRENGTH UNITS / HUMANS
				params_ = new Card.Params();
				params_.id = 3207;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 6;
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Rare;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

                // Immunity appears on no other card in this class.
                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Immunity);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //STRENGTH / MONSTERS
				// The two Monsters-race units are built in the same method as the Humans units.
				// They are Mythical, with powerPoints 20 (3079) and 30 (3091), and 3091 is Passive
				// where 3079 is Active.
				params_ = new Card.Params();
				params_.id = 3079;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 20;
				params_.race = Card.Race.Monsters;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //STRENGTH / MONSTERS
				params_ = new Card.Params();
				params_.id = 3091;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.powerPoints = 30;
				params_.race = Card.Race.Monsters;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
		}

		/// <summary>
		/// Despite the method name, only the first five entries (3192, 3193, 3194, 3200, 3126) use
		/// Affiliation.Spell, and those set no powerPoints, so they keep the Card.Params default.
		/// The rest are Nature-race Mythical cards with Strength, Agility or Intelligence
		/// affiliation and explicit powerPoints of 1 or 0.
		/// </summary>
		private static void CreateSpells()
		{
			// The variable is reset to a new object per block for the same reference reason as in
			// CreateUnits.
			var params_ = (Card.Params)null;
			
			{ //STRENGTH SPELLS
				params_ = new Card.Params();
				params_.id = 3192;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				// Every Spell-affiliated entry here is stored with race Humans, including those
				// whose block labels say no race.
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Spell;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
                // 3192 adds the BattleFormation extra info before loading its battle formation
                // descriptions. It is ByChoosing but fills no click permissions.
                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.BattleFormation);

				params_.abilityParams.battleFormationDescriptions = CampaignGameTexts.GetBattleFormationDescriptionsForCurrentLanguage(params_.id);

                CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //AGILITY SPELLS
				params_ = new Card.Params();
				params_.id = 3193;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Spell;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
			
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
					// 3193 is the only card that sets extraCardCondition. The condition comes from
					// AbilityOnClick by this card's id, on top of the three affiliations in the
					// false-keyed set.
					params_.abilityParams.clickPermissions.extraCardCondition = ZalteNia.AbilityOnClick.GetExtraClickPermissionCondition(params_.id);
                }

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //INTELLIGENCE SPELLS
				params_ = new Card.Params();
				params_.id = 3194;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Spell;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				// 3194 lists BattleFormation and Active but does not assign
				// battleFormationDescriptions, so that field keeps its Ability.Params default.
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.BattleFormation);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //NO RACE , PURPLE 
				params_ = new Card.Params();
				params_.id = 3200;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Spell;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);

				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
				// 3200 uses Automatically with Active influence and a single Active extra info. It
				// appears twice in the stage 2 and stage 3 AI decks.
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //NO RACE , RED 
				params_ = new Card.Params();
				params_.id = 3126;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Humans;
				params_.rarity = Card.Rarity.Basic;
				params_.affiliation = Card.Affiliation.Spell;
				params_.abilityParams = new ZalteNia.Ability.Params();

				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);	
			
				// 3126 copies 3193's permissions and extra infos without the extra condition. It
				// is the only campaign spell used in stage 9's deck, where it appears three times.
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

				{ //CLICK PERMISSIONS
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
					params_.abilityParams.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
				}

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //INTELLIGENCE / NATURE
				params_ = new Card.Params();
				params_.id = 3182;
				// Here powerPoints is set before the name. This order is harmless, because only
				// the id has to come before the text lookups.
				params_.powerPoints = 1;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Intelligence;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

                // 3182, 3183 and 3184 differ only in affiliation (Intelligence, Agility,
                // Strength). Each is Automatically with Passive influence and powerPoints 1.
                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //Agility / NATURE
				params_ = new Card.Params();
				params_.id = 3183;
				params_.powerPoints = 1;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Agility;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

                params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //Strength / NATURE
				params_ = new Card.Params();
				params_.id = 3184;
				params_.powerPoints = 1;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //ANY RACE
				params_ = new Card.Params();
				params_.id = 3035;
				params_.powerPoints = 0;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Strength;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				// 3035 pairs ByChoosing activation with Passive influence and sets no click
				// permissions. It is one of only three cards that list ShieldWall.
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.ShieldWall);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //ANY RACE
				params_ = new Card.Params();
				params_.id = 3037;
				params_.powerPoints = 0;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Intelligence;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
				
				// 3037 lists ShieldWall, Passive, Active, and 3036 lists ShieldWall, Passive.
				// Apart from that and their ids, the two blocks set the same values.
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.ShieldWall);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
			{ //ANY RACE
				params_ = new Card.Params();
				params_.id = 3036;
				params_.powerPoints = 0;
				params_.name = CampaignGameTexts.GetHeroNameForCurrentLanguage(params_.id);
				params_.race = Card.Race.Nature;
				params_.rarity = Card.Rarity.Mythical;
				params_.affiliation = Card.Affiliation.Intelligence;
				params_.abilityParams = new ZalteNia.Ability.Params();
					
				params_.abilityParams.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(params_.id);
				
				params_.abilityParams.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
				params_.abilityParams.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
				params_.abilityParams.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;

				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.ShieldWall);
				params_.abilityParams.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

				CompleteCardsParamsAndAddItToCollection(params_);
			}
		}

		/// <summary>
		/// Final step shared by every builder. It rejects null and already-registered ids, makes
		/// sure an ability exists, ties the ability to the card id and its delegates, stores the
		/// card, then records the id. Nothing is stored or recorded when either guard returns, so a
		/// rejected definition leaves no trace.
		/// </summary>
		private static void CompleteCardsParamsAndAddItToCollection(Card.Params params_)
		{
			// The null check comes before any field access. Every caller here passes a fresh
			// object, so it matters only for other callers.
			if(RWUtils.IsNull(params_,"1")){return;}
            // Checked before any mutation. A duplicate id therefore neither overwrites the stored
            // card nor gets its own abilityParams wired up.
            if(Exists(params_.id)){return;}

            // Reached by 3199 and 3204, which never assign abilityParams. Without it, the id and
            // delegate assignments below would dereference null.
            if(params_.abilityParams == null)
			{
				params_.abilityParams = new ZalteNia.Ability.Params();
			}
            
			// Heroes already carry this id from GetAbilityParamsForHero, so for them this rewrites
			// the same value. For units and spells it is the only place the ability id is set.
			params_.abilityParams.id = params_.id;
			// Both delegates are looked up from the card id alone, so a card's behaviour is bound
			// by id and not by any field set in the builders.
			params_.abilityParams.myDelegate = ZalteNia.AbilityDelegates.GetByID(params_.id);
			params_.abilityParams.myPassiveDelegate = ZalteNia.AbilityPassiveDelegates.GetByID(params_.id);

            // Stores by indexer rather than Add. The Exists check above already guarantees the key
            // is new here.
            Card.CardsParamsCollection[params_.id] = params_;
            // Only ids newly stored by this call reach here. With the Exists guard, one
            // CreateCards run records each campaign id once, and later runs record none.
            Constants.ExcludedIDs.Add(params_.id);
		}

		/// <summary>
		/// Builds one hero with Affiliation.Hero and Rarity.Hero. It returns before any lookup when
		/// the id is already registered.
		/// </summary>
		private static void CreateHero(int id_, Card.Race race_)
		{
            // An early exit here means GetCopyByID and the text lookups are skipped entirely for
            // an existing hero.
            if(Exists(id_)){return;}
			
			{ //GET NAME
				string name = "Hero";
				// A name from an existing copy of the card takes priority. The campaign text for
				// the current language is used only when GetCopyByID returns null.
				var params__ = Card.Params.GetCopyByID(id_, false);

				if(params__!=null)
				{
					name = params__.name;
				}
				else
				{
					name = CampaignGameTexts.GetHeroNameForCurrentLanguage(id_);
				}

				// GetAbilityParamsForHero runs as an argument, before
				// CompleteCardsParamsAndAddItToCollection. Its per-hero settings are therefore
				// already in place when the delegates are attached.
				var params_ = new Card.Params(id_, race_, name, Card.Affiliation.Hero, Card.Rarity.Hero, 1, GetAbilityParamsForHero(id_), 0, 0, 0, 0, string.Empty);
                CompleteCardsParamsAndAddItToCollection(params_);
			}
		}

        /// <summary>
        /// Builds a hero's ability from the text lookups plus a per-id case. The description and
        /// abilityHistoryTicket are fetched for every id before the switch, including ids with no
        /// case.
        /// </summary>
        private static ZalteNia.Ability.Params GetAbilityParamsForHero(int id_)
		{
			var params_ = new ZalteNia.Ability.Params();
			params_.id = id_;
			params_.description = CampaignGameTexts.GetDescriptionForCurrentLanguage(id_);
			params_.abilityHistoryTicket = CampaignGameTexts.GetAbilityHistoryTicketForCurrentLanguage(id_);

			// Every case returns from inside its block, so no case runs into another. All 15 ids
			// passed from CreateHeroes have a case here.
			switch(id_)
			{
			    case 2095:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        // isPermanentPassive is set only for 2095, 2040, 2077, 2025, 2145 and 2103,
			        // and each of them is Automatically with Passive influence. 2037 and 2036 are
			        // also Passive but keep the default.
			        params_.isPermanentPassive = true;
			        
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
			        return params_;
			    }
			    case 2091:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
			        // 2091's extra infos list Active then Passive. 2092 and 2035 add Summon
			        // between them with the same Active influence.
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2092:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2035:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2037:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        // 2037 and 2103 are the only heroes using PowerPointsDepended; all others use
			        // Normal.
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.PowerPointsDepended;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
					
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

					return params_;
			    }
			    case 2040:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        params_.isPermanentPassive = true;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2036:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
					
			        // 2036 has Passive influence yet lists Active and Summon and no Passive entry.
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);

			        return params_;
			    }
			    case 2010:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

			        return params_;
			    }
			    case 2008:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder  =ZalteNia.Ability.ApplyingOrder.Normal;
			        // 2008 adds no extra infos, so its enlargedCardExtraInfos stays as the
			        // constructor left it.
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;

			        return params_;
			    }
			    case 2079:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
				        
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);

			        return params_;
			    }
			    case 2077:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        params_.isPermanentPassive = true;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2029:
			    {
			        // 2029 is the only ByChoosing hero.
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.ByChoosing;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Active;
					{ //CLICK PERMISSIONS
						// A fresh ClickPermissions is assigned before the three false-keyed
						// entries are added, so this path does not depend on what the
						// Ability.Params constructor put there.
						params_.clickPermissions = new ZalteNia.Ability.ClickPermissions();
						params_.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Strength);
						params_.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Agility);
						params_.clickPermissions.allowed_battleField_cards[false].Add(Card.Affiliation.Intelligence);
					}	
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Active);

			        return params_;
			    }
			    case 2025:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        params_.isPermanentPassive = true;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			    case 2145:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.Normal;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        params_.isPermanentPassive = true;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Summon);
					
			        return params_;
			    }
			    case 2103:
			    {
			        params_.activationMethod = ZalteNia.Ability.ActivationMethod.Automatically;
			        params_.applyingOrder = ZalteNia.Ability.ApplyingOrder.PowerPointsDepended;
			        params_.influenceMethod = ZalteNia.Ability.InfluenceMethod.Passive;
			        params_.isPermanentPassive = true;
			        params_.enlargedCardExtraInfos.Add(ZalteNia.GameEnlargedCardExtraInfo.Type.Passive);

			        return params_;
			    }
			} 
				// Fallback for ids with no case. The result carries only id, description and
				// abilityHistoryTicket, and its activation, order and influence stay at their
				// defaults.
				return params_;
		}

		/// <summary>
		/// Each call builds and returns a new list, so callers may change it freely. Repeated ids
		/// are separate entries; for example, stage 2 holds 3199 three times among its 21 entries.
		/// </summary>
		public static List<int> GetCardsForAIDeckForStage(int stage_)
		{
			// Stages 1–5 start with the five Humans heroes, 6–10 with the Monsters heroes and
			// 11–15 with the Nature heroes. The hero is always the first entry.
			switch(stage_)
			{
				case 1:
				{
					var list = new List<int>();
					list.Add(2010);
					list.Add(3187);
					list.Add(3188);
					list.Add(3190);
					// Ids such as 173 and 21 are not created by this class. The lists mix them
					// freely with campaign ids like 3187.
					list.Add(173);
					list.Add(173);
					list.Add(3191);
					list.Add(3191);
					list.Add(3192);
					list.Add(3189);
					list.Add(3189);
					list.Add(3193);
					list.Add(3194);
					list.Add(21);
					list.Add(21);
					list.Add(30);
					list.Add(125);
					list.Add(141);
					list.Add(92);
					return list;
				}
				case 2:
				{
					var list = new List<int>();
					list.Add(2029);
					list.Add(3195);
					list.Add(3195);
					list.Add(3199);
					list.Add(3199);
					list.Add(3199);
					list.Add(21);
					list.Add(28);
					list.Add(28);
					list.Add(3197);
					list.Add(3193);
					list.Add(3197);
					list.Add(3198);
					list.Add(3198);
					list.Add(3200);
					list.Add(3200);
					list.Add(141);
					list.Add(141);
					list.Add(3196);
					list.Add(3196);
					list.Add(3196);
					return list;
				}
				case 3:
				{
					var list = new List<int>();
					list.Add(2025);
					list.Add(3207);
					list.Add(3195);
					list.Add(3201);
					list.Add(3201);
					list.Add(3202);
					list.Add(186);
					list.Add(3203);
					list.Add(3203);
					list.Add(167);
					list.Add(176);
					list.Add(176);
					list.Add(30);
					list.Add(28);
					list.Add(28);
					list.Add(3205);
					list.Add(3206);
					list.Add(3200);
					list.Add(3200);
					list.Add(121);
					list.Add(122);
					list.Add(120);
					list.Add(141);
					return list;
				}
				case 4:
				{
					var list = new List<int>();
					list.Add(2008);
					list.Add(19);
					list.Add(27);
					list.Add(212);
					list.Add(16);
					list.Add(15);
					list.Add(175);
					list.Add(18);
					list.Add(175);
					list.Add(87);
					list.Add(213);
					list.Add(32);
					list.Add(33);
					list.Add(29);
					list.Add(22);
					list.Add(22);
					list.Add(34);
					list.Add(34);
					// Stage 4 uses a single campaign card, 3207, among otherwise low-numbered ids.
					list.Add(3207);
					list.Add(155);
					list.Add(120);
					list.Add(141);
					list.Add(124);
					list.Add(142);
					return list;
				}
				case 5:
				{
					var list = new List<int>();
					list.Add(2145);
					list.Add(20);
					list.Add(20);
					list.Add(20);
					list.Add(176);
					list.Add(176);
					list.Add(186);
					list.Add(18);
					list.Add(18);
					list.Add(17);
					list.Add(22);
					list.Add(22);
					// 3193 appears in stages 1, 2 and 5, the most of any campaign-created spell.
					list.Add(3193);
					list.Add(32);
					list.Add(33);
					list.Add(142);
					list.Add(142);
					list.Add(134);
					list.Add(134);
					list.Add(119);
					list.Add(119);
					list.Add(124);
					list.Add(124);
					list.Add(115);
					return list;
				}
				case 6:
				{
					var list = new List<int>();
					// Stage 6 is the first Monsters stage and has no ids from the 3000 range after
					// its hero.
					list.Add(2095); 
					list.Add(88);
					list.Add(88);
					list.Add(101);
					list.Add(101);
					list.Add(101);
					list.Add(165);
					list.Add(165);
					list.Add(165);
					list.Add(152);
					list.Add(152);
					list.Add(174);
					list.Add(174);
					list.Add(174);
					list.Add(93);
					list.Add(93);
					list.Add(93);
					list.Add(102);
					list.Add(102);
					list.Add(107);
					list.Add(107);
					list.Add(126);
					list.Add(121);
					list.Add(121);
					list.Add(122);
					list.Add(122);
					return list;
				}
				case 7:
				{
					var list = new List<int>();
					list.Add(2079); 
					list.Add(90);
					list.Add(90);
					list.Add(90);
					list.Add(83);
					list.Add(96);
					list.Add(84);
					list.Add(76);
					list.Add(76);
					list.Add(158);
					list.Add(158);
					list.Add(99);
					list.Add(99);
					list.Add(99);
					list.Add(94);
					list.Add(94);
					list.Add(121);
					list.Add(121);
					list.Add(132);
					list.Add(142);
					list.Add(142);
					list.Add(97);
					list.Add(97);
					list.Add(97);
					list.Add(185);
					list.Add(185);
					list.Add(185);
					return list;
				}
				case 8:
				{
					var list = new List<int>();
					// Stage 8 has 30 entries, including 83, 84 and 93 three times each.
					list.Add(2091);
					list.Add(83);
					list.Add(83);
					list.Add(83);
					list.Add(84);
					list.Add(84);
					list.Add(84);
					list.Add(96);
					list.Add(96);
					list.Add(94);
					list.Add(94);
					list.Add(179);
					list.Add(86);
					list.Add(171);
					list.Add(93);
					list.Add(93);
					list.Add(93);
					list.Add(158);
					list.Add(158);
					list.Add(100);
					list.Add(90);
					list.Add(90);
					list.Add(108);
					list.Add(108);
					list.Add(108);
					list.Add(107);
					list.Add(107);
					list.Add(123);
					list.Add(132);
					list.Add(123);
					return list;
				}
				case 9:
				{
					var list = new List<int>();
					list.Add(2103);
					list.Add(88);
					list.Add(88);
					list.Add(163);
					list.Add(219);
					list.Add(219);
					list.Add(104);
					list.Add(104);
					list.Add(104);
					list.Add(94);
					list.Add(94);
					list.Add(89);
					list.Add(89);
					list.Add(185);
					list.Add(185);
					list.Add(156);
					list.Add(156);
					list.Add(126);
					list.Add(108);
					list.Add(108);
					list.Add(108);
					list.Add(142);
					list.Add(123);
					list.Add(120);
					list.Add(120);
					list.Add(120);
					// 3126 is the only campaign-created id used after stage 5.
					list.Add(3126);
					list.Add(3126);
					list.Add(3126);
					return list;
				}
				case 10:
				{
					var list = new List<int>();
					list.Add(2077); 
					list.Add(78);
					list.Add(81);
					list.Add(102);
					list.Add(102);
					list.Add(74);
					list.Add(94);
					list.Add(222);
					list.Add(222);
					list.Add(185);
					list.Add(156);
					list.Add(156);
					list.Add(158);
					list.Add(223);
					list.Add(223);
					list.Add(126);
					list.Add(107);
					list.Add(141); 
					list.Add(142);
					list.Add(123);
					list.Add(178);
					list.Add(122);
					list.Add(132);
					return list;
				}
				case 11:
				{
					var list = new List<int>();
					// Stage 11 opens the Nature stages. Stage 14 repeats its entries after the
					// hero, except that 48 and 43 come before a single 47 where stage 11 has two.
					list.Add(2092);
					list.Add(47);
					list.Add(47);
					list.Add(59);
					list.Add(210);
					list.Add(209);
					list.Add(49);
					list.Add(49);
					list.Add(49);
					list.Add(42);
					list.Add(52);
					list.Add(69);
					list.Add(68);
					list.Add(62);
					list.Add(58);
					list.Add(65);
					list.Add(65);
					list.Add(65);
					list.Add(66);
					list.Add(56);
					list.Add(56);
					list.Add(57);
					list.Add(57);
					list.Add(138);
					list.Add(141);
					list.Add(142);
					list.Add(129);
					list.Add(128);
					list.Add(127);
					return list;
				}
				case 12:
				{
					var list = new List<int>();
					list.Add(2035);
					list.Add(47);
					list.Add(47);
					list.Add(59);
					list.Add(210);
					list.Add(209);
					list.Add(42);
					list.Add(50);
					list.Add(50);
					list.Add(45);
					list.Add(45);
					list.Add(180);
					list.Add(180);
					list.Add(180);
					list.Add(69);
					list.Add(68);
					list.Add(62);
					list.Add(58);
					list.Add(66);
					list.Add(56);
					list.Add(56);
					list.Add(57);
					list.Add(57);
					list.Add(121);
					list.Add(141);
					list.Add(142);
					list.Add(129);
					list.Add(128);
					list.Add(127);
					return list;
				}
				case 13:
				{
					var list = new List<int>();
					list.Add(2037);
					list.Add(44);
					list.Add(41);
					list.Add(47);
					list.Add(59);
					list.Add(208);
					list.Add(209);
					list.Add(42);
					list.Add(50);
					list.Add(50);
					list.Add(45);
					list.Add(45);
					list.Add(52);
					list.Add(52);
					list.Add(180);
					list.Add(180);
					list.Add(180);
					list.Add(69);
					list.Add(68);
					list.Add(62);
					list.Add(58);
					list.Add(66);
					list.Add(56);
					list.Add(56);
					list.Add(57);
					list.Add(57);
					list.Add(121);
					list.Add(141);
					list.Add(142);
					list.Add(129);
					list.Add(128);
					list.Add(127);
					return list;
				}
				case 14:
				{
					var list = new List<int>();
					list.Add(2040);
					list.Add(48);
					list.Add(43);
					list.Add(47);
					list.Add(59);
					list.Add(210);
					list.Add(209);
					list.Add(49);
					list.Add(49);
					list.Add(49);
					list.Add(42);
					list.Add(52);
					list.Add(69);
					list.Add(68);
					list.Add(62);
					list.Add(58);
					list.Add(65);
					list.Add(65);
					list.Add(65);
					list.Add(66);
					list.Add(56);
					list.Add(56);
					list.Add(57);
					list.Add(57);
					list.Add(138);
					list.Add(141);
					list.Add(142);
					list.Add(129);
					list.Add(128);
					list.Add(127);
					return list;
				}
				case 15:
				{
					var list = new List<int>();
					// Stage 15 is the longest list at 35 entries. It ends with two 120 entries
					// where stages 11 and 14 end with 127.
					list.Add(2036);
					list.Add(60);
					list.Add(208);
					list.Add(208);
					list.Add(208);
					list.Add(47);
					list.Add(47);
					list.Add(59);
					list.Add(210);
					list.Add(209);
					list.Add(49);
					list.Add(49);
					list.Add(49);
					list.Add(42);
					list.Add(52);
					list.Add(69);
					list.Add(68);
					list.Add(62);
					list.Add(58);
					list.Add(65);
					list.Add(65);
					list.Add(65);
					list.Add(66);
					list.Add(66);
					list.Add(56);
					list.Add(56);
					list.Add(57);
					list.Add(57);
					list.Add(138);
					list.Add(141);
					list.Add(142);
					list.Add(129);
					list.Add(128);
					list.Add(120);
					list.Add(120);
					return list;
				}
			}
			// Any stage outside 1–15, including 0 and negative values, gets an empty list rather
			// than null.
			return new List<int>();
		}
	}
}
