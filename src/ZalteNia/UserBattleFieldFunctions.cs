/*
 * Null-tolerant extension helpers over a user's battlefield: they look up sections by affiliation,
 * narrow one to the concrete MonoBehaviour section, gather the cards of the three named sections,
 * and find the sections a given card can click. A null board yields an empty collection or null
 * instead of throwing.
 */
using System.Collections.Generic;

namespace ZalteNia
{
    public static class UserBattleFieldFunctions
    {
        public static Dictionary<Card.Affiliation, IBattleFieldSection> GetSections(this IUserBattleField this_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return new Dictionary<Card.Affiliation, IBattleFieldSection>();
            }

            return this_.Sections;
        }

        public static IBattleFieldSection GetSection(this IUserBattleField this_, Card.Affiliation type_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return null;
            }

            // Keys that fail the validity check return null instead of reaching the indexer below.
            if (RWUtils.IsKeyNotValid(this_.Sections, type_))
            {
                return null;
            }
            
            return this_.Sections[type_];
        }

        public static BattleFieldSection GetSectionMB(this IUserBattleField this_, Card.Affiliation type_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return null;
            }

            IBattleFieldSection section = this_.GetSection(type_);

            // IsMB also returns false for a null section, so the cast below runs only on a
            // MonoBehaviour section; the affiliation is appended to the log text.
            if (!section.IsMB($"1 {type_}"))
            {
                return null;
            }


            return (BattleFieldSection)this_.GetSection(type_);
        }

        public static List<IGameCard> GetCards(this IUserBattleField this_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return new List<IGameCard>();
            }
            List<IGameCard> cards = new List<IGameCard>();

            cards.AddRange(this_.AgilitySection.Cards);
            cards.AddRange(this_.StrengthSection.Cards);
            cards.AddRange(this_.IntellegenceSection.Cards);

            return cards;
        }

        public static List<IBattleFieldSection> GetClickableSectionsByCard(this IUserBattleField this_, IGameCard card_)
        {
            if (RWUtils.IsNull(this_, "1"))
            {
                return new List<IBattleFieldSection>();
            }
            if (RWUtils.IsNull(card_, "2"))
            {
                return new List<IBattleFieldSection>();
            }

            // Each section is tested with GetCanBeClickedByCard; the result may be empty.
            return RWUtils.ToList(this_.Sections).FindAll((x) =>
            {
                return x.GetCanBeClickedByCard(card_);
            });
        }
    }
}
