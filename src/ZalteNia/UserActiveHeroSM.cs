/*
 * Simulated active-hero zone in which the first AddCard call's card becomes HeroCard unless
 * Initiate ran earlier. AddCard passes smoothing false and the other flags true, whatever the
 * caller gives.
 */
using UnityEngine;

namespace ZalteNia {
public class UserActiveHeroSM : DropZoneSM, IUserActiveHero {
	public UserActiveHeroSM(UserObject.Owner player_) : base(player_) {
		
	}

	public IGameCard HeroCard { get; set; }

	public bool BUsedAbility { get; set; }
	public void SetUsed() {
		BUsedAbility = true;
	}

	private bool _bInitiated;
	public void Initiate(IGameCard card_) {
		HeroCard = card_;

		_bInitiated = true;
	}

	public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true) {
		base.AddCard(card_, false, true, true);

		if (!_bInitiated) {
			Initiate(card_);
		}
	}
}
}
