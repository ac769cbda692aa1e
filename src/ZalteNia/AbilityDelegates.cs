using UnityEngine;
using System;

namespace ZalteNia {
	public static partial class AbilityDelegates {
		#region AbilityDelegates	
		public delegate void PopObject (AbilityDefinition.PoolKeys poolKey, IGameCard[] cards, IUserBattleField user);
		public delegate void CopyAbilities (IGameCard[] cards, IGameCard gameCard);
		public delegate void AddAbilityInfo (IGameCard[] cards, AbilityDefinition.Ability[] abilities);

		public delegate void AbilityDelegate (IUserBattleField user, UserOption userOption, IGameCard[] cards, IGameCard[] cardsTarget);
		/// <summary>
		/// Takes the same arguments as AbilityDelegate plus an Action, so a handler can finish
		/// later and signal completion through it.
		/// </summary>
		public delegate void GameSparksAbilityDelegate (IUserBattleField user, UserOption userOption, IGameCard[] cards, IGameCard[] cardsTarget, Action callback);
		public delegate void OnHandTouchDelegate (Vector3 touchPosition, bool isSwap);
		#endregion
	}
}
