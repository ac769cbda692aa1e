/*
 * Picks a function that rewrites an integer amount, based on the passive influence types listed on
 * the target card. The first overload walks those types in order and keeps the first non-null
 * function the second overload returns. The returned delegates capture both cards and check the
 * source card's abilities only when invoked, so ability state at call time decides the outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia
{
	public class AbilityPassive
	{
		public delegate IEnumerator AbilityPassiveDelegate(IGameCard this_, bool bFirst_);

		public enum PassiveInfluenceManipulationType
		{
			Peragus
			, FireElemental
			, StoneSlinger
			, LousySlinger
			, SandRaider
		}

		static bool BNorm { get { return Ability.BNorm; } }
		static MonoBehaviour MB { get { return Ability.MB; } }

		public static Func<int, int> GetWeatherManipulationFunciton(IGameCard byCard_, IGameCard onCard_)
		{
			Func<int, int> result = null;

			// A flagged target yields null, meaning no rewrite.
			if(RWUtils.IsNull(onCard_, "17 onCard_"))
			{
				return result;
			}

			foreach (PassiveInfluenceManipulationType i in onCard_.PassiveInfluenceManipulationTypes)
			{
				result = GetWeatherManipulationFunciton(byCard_, i, onCard_);
				// Each named type yields a function, so the first listed type decides.
				if(result != null)
				{
					break;
				}
			}


			return result;
		}

		public static Func<int, int> GetWeatherManipulationFunciton(IGameCard byCard_, PassiveInfluenceManipulationType type_, IGameCard onCard_)
		{
			Func<int, int> result = null;
			switch (type_)
			{
				case PassiveInfluenceManipulationType.Peragus:
					// Example: -3 becomes 3; non-negative amounts pass unchanged.
					result = delegate (int amount_)
					{
						return Mathf.Abs(amount_);
					};
					break;
				case PassiveInfluenceManipulationType.FireElemental:
					result = delegate (int amount_)
					{
						if (byCard_.MyAbility.Get(x => x.IsFireWall))
						{
							return 12;
						}
						return amount_;
					};
					break;
				case PassiveInfluenceManipulationType.StoneSlinger:
					result = delegate (int amount_)
					{
						if (byCard_.MyAbility.Get(x => x.IsBlizzard))
						{
							// With blizzard active, the amount is replaced by the target's power
							// from active gains only.
							return GameCardFunctions.GetPowerPointsWithActiveGainOnly(onCard_);
						}
						return amount_;
					};
					break;
				case PassiveInfluenceManipulationType.LousySlinger:
					result = delegate (int amount_)
					{
						if (byCard_.MyAbility.Get(x => x.IsBlizzard))
						{
							return 2;
						}
						return amount_;
					};
					break;
				case PassiveInfluenceManipulationType.SandRaider:
					result = delegate (int amount_)
					{
						return 4;
					};
					break;
			}

			return result;
		}

	}
}
