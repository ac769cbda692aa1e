/*
 * Fallbacks for cards lacking a click handler: when BNorm is set, each logs the card's current
 * parameters and waits one second, then both end the turn.
 */
using System;
using System.Collections;

namespace ZalteNia
{
	public partial class AbilityOnClickDelegates
	{
		static bool BNorm
		{
			get
			{
				// Read from Ability on every access, so changes there apply at once.
				return Ability.BNorm;
			}
		}

		static UnityEngine.MonoBehaviour MB
		{
			get
			{
				return Ability.MB;
			}
		}

		public static IEnumerator NoAbilityOnClickDelegate(IGameCard card_, IGameCard clicked_card_, Action onFinish = null)
		{
			if (BNorm)
			{
				RWDebug.LogError(string.Concat(("No AbilityOnClickDelegate found:\n"), ("By Card: \n")) + GameCardFunctions.GetCurrentParams(card_).GetPrint(false));
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}
			// Runs even when BNorm is false, so a missing handler never stalls play.
			GameActions.EndTurn();
			yield break;
		}

		public static IEnumerator NoAbilityOnClickBattleFieldDelegate(IGameCard this_, IBattleFieldSection clicked_section_)
		{
			if (BNorm)
			{
				RWDebug.LogError(string.Concat(("No NoAbilityOnClickBattleFieldDelegate found:\n"), ("By Card: \n")) + GameCardFunctions.GetCurrentParams(this_).GetPrint(false));
				if (BNorm)
				{
					yield return CoroutinesYieldsCollection.GetForDuration(1f);
				}
			}
			// Same turn end as the card-click fallback, reached whether or not anything was
			// logged.
			GameActions.EndTurn();
			yield break;
		}
	}
}
