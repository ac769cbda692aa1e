using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZalteNia
{
	public static partial class AbilityDelegates
	{
		private sealed partial class yx : IEnumerator, IDisposable, IEnumerator<object>
		{
			/// <summary>
			/// Restarting is not supported. A new instance is needed to apply the effect again.
			/// </summary>
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Records the activation, sets the work-in-active-pass flag on this card to true, then
		/// ends the turn. yz and zl perform the same three steps in the same order.
		/// </summary>
		private sealed class yy : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public yy()
			{
			}

			public bool MoveNext()
			{
				// The state is cleared to -1 before the effect runs, so any later MoveNext finds a
				// nonzero state and does nothing. The effect is applied at most once per instance,
				// even if MoveNext is called again.
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// The activation is recorded before the flag and EndTurn, matching the order
					// in yz and zl. Keep the three classes in step when changing any one of them.
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.SetBWorkInActivePassToo(this_, true);
					GameActions.EndTurn();
				}
				// Always false. The effect completes within this single call and nothing is
				// yielded, so Current is never assigned and stays null.
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			/// <summary>
			/// Nothing to release, because the whole effect finishes inside the first MoveNext.
			/// </summary>
			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class yz : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public yz()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.SetBWorkInActivePassToo(this_, true);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Applies a battle formation on this card and passes its ability ID twice. Nothing is
		/// recorded in history and EndTurn is not called in this step.
		/// </summary>
		private sealed class zc : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zc()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.ActivateMyBattleFormation(this.this_, true, new int[]
					{
						this_.MyAbility.ID,
						this_.MyAbility.ID
					});
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Records the activation and ends the turn with no other effect. ze and aab do the same.
		/// </summary>
		private sealed class zd : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zd()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class ze : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public ze()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Registers the Venom global delegate on pre-ability activation or drag release, with this
		/// card as both source and target. It sets the work-in-active-pass flag, then ends the
		/// turn. No history entry is written here.
		/// </summary>
		private sealed class zi : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zi()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Venom, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease, 999);
					GameActions.SetBWorkInActivePassToo(this_, true);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Passes the card to TryClickCard with every target argument null and both flags false. No
		/// history entry or EndTurn happens in this step, so whatever follows depends on that call.
		/// zq, zy, aad and aah do the same.
		/// </summary>
		private sealed class zk : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zk()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.TryClickCard(this.this_, null, null, null, false, false);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zl : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zl()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.SetBWorkInActivePassToo(this_, true);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Only records the activation. The turn is not ended here, so the caller keeps control of
		/// the turn. zn and zp behave identically.
		/// </summary>
		private sealed class zm : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zm()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zn : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zn()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zp : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zp()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zq : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zq()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.TryClickCard(this.this_, null, null, null, false, false);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Makes the card super-immune, with itself as the source, then ends the turn. No history
		/// entry is written.
		/// </summary>
		private sealed class zr : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zr()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.SetSuperImmuned(this_, this_, true, true, true);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zs : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zs()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// Passes the card's own ID twice, where zc passes the ability ID. Check which
					// one is meant before merging the two.
					AbilityDelegates.ActivateMyBattleFormation(this_, true, new int[]
					{
						this_.ID,
						this_.ID
					});
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zt : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zt()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// If the owner has already passed or has no cards left to play, no extra turn
					// is granted and the turn simply ends.
					if (OwnerTools.GetBPassed(this_.Player) || !UserBoardFunctions.GetBPlayerHaveCardsToPlay(OwnerTools.GetBoard(this_.Player)))
					{
						GameActions.EndTurn();
					}
					else
					{
						// Both the forced extra turn and the unpassable marking cover exactly one
						// turn, and both are set before EndTurn is called. Keep them paired so one
						// is never granted without the other.
						GameActions.ForceExtraTurns(this_, this_.Player, 1, true);
						GameActions.SetNextTurnsAsUnPassable(this_, this_.Player, 1, true);
						GameActions.EndTurn();
					}
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Gives this card power scaled by the number of cards its ability can influence, then
		/// always ends the turn.
		/// </summary>
		private sealed class zu : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;
			
			[DebuggerHidden]
			public zu()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// The null second argument is the same one used in aac. Both read only the
					// count of the returned list and never its contents.
					List<IGameCard> abilityInfluenceableCards = Ability.GetAbilityInfluenceableCards(this_, null);
					// Two power points per influenceable card. For example, 3 cards give 6 and no
					// cards give 0.
					int amnt = abilityInfluenceableCards.Count * 2;
					// With no influenceable cards, the power call is skipped, but the turn still
					// ends.
					if (amnt > 0)
					{
						GameActions.AddPowerPointsToCard(this_, this_, amnt, true);
					}
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Records the activation, registers the Corsair global delegate for after turn end, then
		/// ends the turn. The registration happens before EndTurn is called.
		/// </summary>
		private sealed class zx : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zx()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					// This uses the same 999 argument as the Venom registration in zi. Only the
					// delegate name and the trigger type differ.
					GameActions.RegisterGlobalDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.Corsair, AbilityRegisteredObject.Type.OnPostTurnEnd, 999);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class zy : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public zy()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.TryClickCard(this_, null, null, null, false, false);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Records the activation, schedules AshToAshes for round begin, then ends the turn.
		/// </summary>
		private sealed class aaa : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aaa()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// The phoenix visual effect plays only when BNorm is set. The history entry,
					// the round delegate and EndTurn run either way.
					if (AbilityDelegates.BNorm)
					{
						GameActions.ActivateVisualEffect(VisualEffectsManager.VisualEffectType.PheonixCardEffect, this_, this_, this_.Player, Card.Affiliation.None);
					}
					GameActions.AddToHistoryForAbilityActivation(this_);
					// This is registered per round on round begin with an argument of 1, unlike
					// the global registrations in zi and zx, which pass 999.
					GameActions.RegisterRoundDelegateObject(this_, this_, AbilityRegisteredDelegates.DelegateName.AshToAshes, AbilityRegisteredObject.Type.OnRoundBegin, 1);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class aab : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aab()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					GameActions.AddToHistoryForAbilityActivation(this_);
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Conditional immunity and power gain for this card, followed by an unconditional end of
		/// turn.
		/// </summary>
		private sealed class aac : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aac()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					List<IGameCard> abilityInfluenceableCards = Ability.GetAbilityInfluenceableCards(this_, null);
					// Immunity and the flat +5 power are granted together, only when at least one
					// influenceable card exists. Otherwise only EndTurn runs.
					if (abilityInfluenceableCards.Count > 0)
					{
						GameActions.SetImmuned(this_, this_, true, true, false);
						// The 5 is fixed and, unlike zu, does not depend on how many cards are
						// influenceable. One card or ten give the same +5.
						GameActions.AddPowerPointsToCard(this_, this_, 5, true);
					}
					GameActions.EndTurn();
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class aad : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aad()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.TryClickCard(this_, null, null, null, false, false);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed class aah : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aah()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.TryClickCard(this_, null, null, null, false, false);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Delegates to ElderSister with Leyana on pre-ability activation or drag release. No
		/// history entry or EndTurn happens here, so any follow-up is left to ElderSister.
		/// </summary>
		private sealed class aak : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aak()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// The same pattern is used for all three sisters, and only the delegate name
					// and trigger type vary. Add a new sister the same way.
					AbilityDelegates.ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Leyana, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Same as aak but registers Lenora, with the same trigger type.
		/// </summary>
		private sealed class aal : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aal()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					AbilityDelegates.ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Lenora, AbilityRegisteredObject.Type.OnPreAbilityActivation_OnDragCardRelease);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
			
			[DebuggerHidden]
			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
		
		private sealed partial class aam : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal IGameCard this_;
			internal object current;
			internal bool disposing;
			internal int state;

			[DebuggerHidden]
			public aam()
			{
			}

			public bool MoveNext()
			{
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					// Unlike Leyana and Lenora, Lauriel is hooked to drawing a card from the deck
					// rather than to pre-ability activation.
					AbilityDelegates.ElderSister(this_, AbilityRegisteredDelegates.DelegateName.TheElderSisters_Lauriel, AbilityRegisteredObject.Type.OnDrawingCardFromDeck);
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			[DebuggerHidden]
			public void Dispose()
			{
			}
		}
	}
}
