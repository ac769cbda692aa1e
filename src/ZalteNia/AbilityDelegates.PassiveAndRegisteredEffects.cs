using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalteNia
{
	public static partial class AbilityDelegates
	{
		#region Passive Abilities

		/// <summary>
		/// Records the activation and ends the turn; the aura itself is the passive routine
		/// (AbilityPassiveDelegates). BishbashCopperfist and LadyStormborn do the same.
		/// </summary>
		public static IEnumerator Vigilance(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.EndTurn();
			yield break;
		}

		public static IEnumerator BishbashCopperfist(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.EndTurn();
			yield break;
		}

		public static IEnumerator LadyStormborn(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Records the activation, sets the work-in-active-pass flag on this card to true, then
		/// ends the turn, so the passive routine also runs in the active pass.
		/// ReaperMorticosCampaign performs the same three steps in the same order.
		/// </summary>
		public static IEnumerator Sorceress_GivenAbility(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.SetBWorkInActivePassToo(this_, true);
			GameActions.EndTurn();
			yield break;
		}

		public static IEnumerator ReaperMorticosCampaign(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.SetBWorkInActivePassToo(this_, true);
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Only records the activation. The turn is not ended here, so the caller keeps control of
		/// the turn. TheNightcrawlerCampaign behaves identically.
		/// </summary>
		public static IEnumerator PrinceVangharr(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			yield break;
		}

		public static IEnumerator TheNightcrawlerCampaign(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			yield break;
		}

		#endregion

		#region Choosing Abilities

		/// <summary>
		/// Passes the card to TryClickCard with every target argument null and both flags false. No
		/// history entry or EndTurn happens in this step; the click handler of the ability
		/// (AbilityOnClickDelegates) does the rest. ExiledGuard, Domination, Rogue, Replicate and
		/// Sorceress do the same.
		/// </summary>
		public static IEnumerator Frostmage(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		public static IEnumerator ExiledGuard(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		public static IEnumerator Domination(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		public static IEnumerator Rogue(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		public static IEnumerator Replicate(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		public static IEnumerator Sorceress(IGameCard this_)
		{
			TryClickCard(this_, null, null, null, false, false);
			yield break;
		}

		/// <summary>
		/// Opens the choice of a battlefield row; its section-click handler gives the Nature units
		/// of the chosen row their power.
		/// </summary>
		public static IEnumerator SpiritOfTheForest(IGameCard this_)
		{
			TryClickSection(this_);
			yield break;
		}

		#endregion

		#region Battle Formations

		/// <summary>
		/// Applies a battle formation on this card and passes its ability ID twice. Nothing is
		/// recorded in history and EndTurn is not called in this step; the option chosen goes on
		/// through the click handlers.
		/// </summary>
		public static IEnumerator UnhallowedGround(IGameCard this_)
		{
			ActivateMyBattleFormation(this_, true, new int[] { this_.MyAbility.ID, this_.MyAbility.ID });
			yield break;
		}

		/// <summary>
		/// Passes the card's own ID twice, where UnhallowedGround passes the ability ID.
		/// </summary>
		public static IEnumerator HeartOfTheForest(IGameCard this_)
		{
			ActivateMyBattleFormation(this_, true, new int[] { this_.ID, this_.ID });
			yield break;
		}

		#endregion

		#region Registered Effects

		/// <summary>
		/// Registers the Venom global delegate on pre-ability activation or drag release, with this
		/// card as both source and target. It sets the work-in-active-pass flag, then ends the
		/// turn. No history entry is written here.
		/// </summary>
		public static IEnumerator Venom(IGameCard this_)
		{
			GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Venom, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
			GameActions.SetBWorkInActivePassToo(this_, true);
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Records the activation, registers the Corsair global delegate for after turn end, then
		/// ends the turn. The registration happens before EndTurn is called.
		/// </summary>
		public static IEnumerator Corsair(IGameCard this_)
		{
			GameActions.AddToHistoryForAbilityActivation(this_);
			GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Corsair, AbilityRegisteredObject.Type.OnPostTurnEnd, 999);
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Records the activation, schedules AshToAshes for round begin, then ends the turn. The
		/// phoenix visual effect plays only when BNorm is set.
		/// </summary>
		public static IEnumerator AshToAshes(IGameCard this_)
		{
			if (BNorm)
			{
				GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PheonixCardEffect, this_, this_, this_.Player, Card.Affiliation.None);
			}
			GameActions.AddToHistoryForAbilityActivation(this_);
			// This is registered per round on round begin with an argument of 1, unlike the global
			// registrations of Venom and Corsair, which pass 999.
			GameActions.RegisterRoundDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.AshToAshes, AbilityRegisteredObject.Type.OnRoundBegin, 1);
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// The same pattern is used for all three sisters, and only the delegate name and trigger
		/// type vary. Unlike Leyana and Lenora, Lauriel is hooked to drawing a card from the deck
		/// rather than to pre-ability activation.
		/// </summary>
		public static IEnumerator TheElderSisters_Leyana(IGameCard this_)
		{
			ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Leyana, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
			yield break;
		}

		public static IEnumerator TheElderSisters_Lenora(IGameCard this_)
		{
			ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Lenora, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
			yield break;
		}

		public static IEnumerator TheElderSisters_Lauriel(IGameCard this_)
		{
			ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Lauriel, AbilityRegisteredObject.Type.OnDrawingCardFromDeck);
			yield break;
		}

		#endregion

		#region Power

		/// <summary>
		/// If the owner has already passed or has no cards left to play, no extra turn is granted
		/// and the turn simply ends.
		/// </summary>
		public static IEnumerator OutOfTime(IGameCard this_)
		{
			if (OwnerTools.GetBPassed(this_.Player) || !UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(this_.Player)))
			{
				GameActions.EndTurn();
			}
			else
			{
				// Both the forced extra turn and the unpassable marking cover exactly one turn,
				// and both are set before EndTurn is called. Keep them paired so one is never
				// granted without the other.
				GameActions.ForceExtraTurns(this_, this_.Player, 1, true);
				GameActions.SetNextTurnsAsUnPassable(this_, this_.Player, 1, true);
				GameActions.EndTurn();
			}
			yield break;
		}

		/// <summary>
		/// Two power points per influenceable card: 3 cards give 6 and no cards give 0. With no
		/// influenceable cards the power call is skipped, but the turn still ends.
		/// </summary>
		public static IEnumerator TheCalling(IGameCard this_)
		{
			List<IGameCard> abilityInfluenceableCards = Ability.GetAbilityInfluenceableCards(this_, null);
			int amnt = abilityInfluenceableCards.Count * 2;
			if (amnt > 0)
			{
				GameActions.AddPowerPointsToCard(this_, this_, amnt, true);
			}
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Immunity and a flat +5 power are granted together, only when at least one
		/// influenceable card exists; one card or ten give the same +5. Otherwise only EndTurn
		/// runs.
		/// </summary>
		public static IEnumerator BaneOfMagic(IGameCard this_)
		{
			List<IGameCard> abilityInfluenceableCards = Ability.GetAbilityInfluenceableCards(this_, null);
			if (abilityInfluenceableCards.Count > 0)
			{
				GameActions.SetImmuned(this_, this_, true, true, false);
				GameActions.AddPowerPointsToCard(this_, this_, 5, true);
			}
			GameActions.EndTurn();
			yield break;
		}

		/// <summary>
		/// Makes the card super-immune, with itself as the source, then ends the turn. No history
		/// entry is written.
		/// </summary>
		public static IEnumerator TheSuperButcherCampaign(IGameCard this_)
		{
			GameActions.SetSuperImmuned(this_, this_, true, true, true);
			GameActions.EndTurn();
			yield break;
		}

		#endregion
	}
}
