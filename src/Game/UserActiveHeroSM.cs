using UnityEngine;

namespace Game
{
	/// <summary>
	/// Simulation copy of the active hero slot. The first card added becomes the hero.
	/// </summary>
	public class UserActiveHeroSM : DropZoneSM, IUserActiveHero // Start of UserActiveHeroSM
    {
        public UserActiveHeroSM(UserObject.Owner player_): base(player_) // Start of ctor
        {

        } // End of ctor

        public IGameCard HeroCard { get; set; }
        public bool BUsedAbility { get; set; }
        private bool _bInitiated;

        public void SetUsed()
        {
            BUsedAbility = true;
        }

        /// <summary>
        /// A card with ID 4 or 215 starts with its ability already marked as used.
        /// </summary>
        public void Initiate(IGameCard card_)
        {
            HeroCard = card_;
            if (card_.ID == 4 || card_.ID == 215) { BUsedAbility = true; }
            _bInitiated = true;
        }

        /// <summary>
        /// Only the first add sets HeroCard; later adds keep the original hero. Smooth movement is
        /// always off.
        /// </summary>
        public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true)
        {
            base.AddCard(card_, false /*bSmooth_*/, true, true);
            if (!_bInitiated)
            {
                Initiate(card_);
            }
        }
    } // End of UserActiveHeroSM
} // End of namespace
