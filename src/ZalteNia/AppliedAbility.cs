/*
 * Records one use of a card's ability and replays its effects whenever influences are
 * recalculated. Each record holds the source card's unique ID and its params at that moment, the
 * owner, the shared Ability, and two lists: active changes (from/to deltas on a card's or player's
 * power points) and per-round/turn passive changes. Records live in a shared list on
 * GameManager.Me through AddAbilityToHistory. RefreshAbilitiesInfluences replays them grouped by
 * applying order and influence method, each through ReApply, then clamps negative card power
 * points to zero. BattleFieldSectionFunctions adds extension methods that decide whether a
 * battlefield section can be clicked or placed on, and that copy section state to and from an
 * image.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
using System.Collections;

namespace ZalteNia
{
	public class AppliedAbility
	{
		/// <summary>
		/// Set from GameManager's CurrentTurn by the main constructor.
		/// </summary>
		public int ActivatedOnTurn;
		/// <summary>
		/// Both counters grow only in ReApply's passive pass; the owner counter grows only when it
		/// is the source card owner's turn.
		/// </summary>
		public int ActiveTurnsCounter;
		public int ActiveOwnerTurnsCounter;
		/// <summary>
		/// Snapshot taken at construction, so later changes to the card do not alter it; the copy
		/// constructor deep-copies it.
		/// </summary>
		public Card.Params ByCardParamsWhenApplied;
		/// <summary>
		/// A negative value means "no source card": GetByCard then returns null without a lookup.
		/// </summary>
		public int ByCardUnqiueID;

		/// <summary>
		/// The main constructor stores the caller's list itself, not a copy, so later edits to that
		/// list show up here.
		/// </summary>
		private List<ActiveChange>	_activeChanges = new List<ActiveChange>();
		private List<PassiveChange>	_passiveChanges = new List<PassiveChange>();

		/// <summary>
		/// A copy made through the copy constructor starts with its own empty dictionary and an
		/// empty tracking list.
		/// </summary>
		private Dictionary<IGameCard,int> _passivePowerPointsAdditionsOnCards = new Dictionary<IGameCard, int> ();
		public List<IGameCard> PassiveInfluencesTracking = new List<IGameCard>();


		#region constructor
		// Our constructor
		public AppliedAbility (int byCardUniqueID_, List<ActiveChange> changes_)
		{
			// The ID is stored before the null check, so a failed construction still points at the
			// card but leaves MyAbility null, UniqueID 0 and the ID counter unchanged;
			// RefreshAbilitiesInfluences logs and skips such records.
			ByCardUnqiueID = byCardUniqueID_;
			IGameCard byCard_ = GameCard.GetByUniqueID (byCardUniqueID_);

			if (byCard_ == null)
			{
				RWDebug.LogError ("public AppliedAbility(...) byCard_ is null from UniqueID " + byCardUniqueID_);
				return;
			}
			
			ByCardParamsWhenApplied = GameCardFunctions.GetCurrentParams (byCard_);
			ByPlayer = byCard_.Player;
			
			// Shares the card's Ability instance rather than copying it.
			SetAbilityFromCard (byCard_);
			
			_activeChanges = changes_;
			
			ActivatedOnTurn = GameManager.GetInterfaceInstance ().CurrentTurn;
			// Takes the next ID from the counter on GameManager.Me and advances it: with the
			// counter at 7 this record gets 7 and the next one gets 8.
			UniqueID = AvailableID;
			AvailableID++;
		}

		/// <summary>
		/// Leaves every field at its default, including UniqueID 0.
		/// </summary>
		public AppliedAbility(){}

		/// <summary>
		/// Deep-copies the ability, both change lists and the params snapshot but keeps UniqueID,
		/// so Equals treats the copy as the same record; IsObsolete is not carried over.
		/// </summary>
		public AppliedAbility(AppliedAbility appliedAbility_)
		{
			if (RWUtils.IsNull(appliedAbility_,"1"))
				return;
			
			ByCardUnqiueID = appliedAbility_.ByCardUnqiueID;
			ByPlayer = appliedAbility_.ByPlayer;
			MyAbility = (appliedAbility_.MyAbility == null) ? null : appliedAbility_.MyAbility.GetCopy ();
			_activeChanges = new List<ActiveChange>();
			foreach (ActiveChange change_ in appliedAbility_._activeChanges) {
				_activeChanges.Add(change_.GetCopy());
			}
			_passiveChanges = new List<PassiveChange>();
			foreach (PassiveChange change_ in appliedAbility_._passiveChanges) {
				_passiveChanges.Add(change_.GetCopy());
			}
			ActivatedOnTurn = appliedAbility_.ActivatedOnTurn;
			UniqueID = appliedAbility_.UniqueID;
			ActiveTurnsCounter = appliedAbility_.ActiveTurnsCounter;
			ActiveOwnerTurnsCounter = appliedAbility_.ActiveOwnerTurnsCounter;
			BDontDoPassivePass = appliedAbility_.BDontDoPassivePass;
			ByCardParamsWhenApplied = RWUtils.Get(appliedAbility_.ByCardParamsWhenApplied, "89", x=> x.GetCopy());
		}
		#endregion
		
		/// <summary>
		/// Host used to start Unity coroutines when not simulating.
		/// </summary>
		static MonoBehaviour MB 
		{
			get{
				return Ability.MB;
			}
		}
		
		/// <summary>
		/// If the card has no ability, logs and leaves MyAbility as it was.
		/// </summary>
		void SetAbilityFromCard (IGameCard card_)
		{
			if (card_.MyAbility == null)
			{
				RWDebug.LogError ("AppliedAbility.SetAbilityFromCard: card_.MyAbility is null from byCard_: " + GameCardFunctions.GetHistoryForDebuggingLog (card_));
				return;
			}
			
			MyAbility = card_.MyAbility;
		}
		
		public UserObject.Owner ByPlayer{ get; set; }
		
		
		public Ability						MyAbility{ get; set; }

		public int						UniqueID{ get; set; }
		
		public bool						IsObsolete{ get; set; }
		/// <summary>
		/// When true, ReApply skips the passive pass entirely.
		/// </summary>
		public bool 					BDontDoPassivePass { get; set; }
		
		public List<ActiveChange> ActiveChanges
		{ 
			get{ return _activeChanges; } 
			set{ _activeChanges = value; }
			
		}
		
		public List<PassiveChange> PassiveChanges
		{ 
			get{ return _passiveChanges; } 
			set{ _passiveChanges = value; }
		}

		public Dictionary<IGameCard,int> PassivePowerPointsAdditionsOnCards
		{
			get
			{
				return _passivePowerPointsAdditionsOnCards;
			}
		}

		/// <summary>
		/// Identity rests only on UniqueID, so two default-constructed records (both 0) compare
		/// equal, as do a record and its copy.
		/// </summary>
		public override bool Equals (object object_)
		{
			AppliedAbility other_ = object_ as AppliedAbility;
			if (other_ != null && other_.UniqueID ==  UniqueID)
				return true;
			return false;
		}
		
		public override int GetHashCode()
		{
			return UniqueID;
		}
		
		public AppliedAbility GetCopy ()
		{
			return new AppliedAbility (this);
		}

		/// <summary>
		/// Clears this turn's clicked cards and refreshes every card for recalculation before
		/// replaying. It walks a snapshot of the shared list, so changes to that list during
		/// replays do not disturb the loop.
		/// </summary>
		public static IEnumerator RefreshAbilitiesInfluences ()
		{
			GameManager.Me.CurrentTurnClickedCardsUniqueIDs = new List<int> ();
			GameCard.RefreshAllForNewTurnCalculation ();
			
			List<AppliedAbility> appliedAbilities_ = new List<AppliedAbility> (AllAppliedAbilities);

			// Nesting fixes the order: for each applying order (enum declaration order), each
			// non-None influence method is run across all records of that order, so every method
			// of one order finishes before the next order starts.
			foreach (Ability.ApplyingOrder iApplyingOrder_ in Enum.GetValues(typeof(Ability.ApplyingOrder)))
			{
				if (RWDebug.IsDebug)
					RWDebug.Log ("Applying: " + iApplyingOrder_);

				foreach (Ability.InfluenceMethod influenceMethod_ in Enum.GetValues(typeof(Ability.InfluenceMethod)))
				{
					if (influenceMethod_  == Ability.InfluenceMethod.None)
						continue;

					foreach (AppliedAbility appliedAbility_ in appliedAbilities_)
					{
						if (appliedAbility_.MyAbility == null)
						{
							IGameCard byCard_ = appliedAbility_.GetByCard ();
							string byCardInfo_ = String.Empty;
							if (byCard_ != null)
							{
								byCardInfo_ = GameCardFunctions.GetHistoryForDebuggingLog (byCard_);
							}
							else
							{
								byCardInfo_ = "byCard_ is null as well!";
							}
							RWDebug.LogError ("AppliedAbility.RefreshAbilitiesInfluences: appliedAbility_.MyAbility is null! byCard_ info: " + byCardInfo_);
							continue;
						}
						if (appliedAbility_.MyAbility.MyApplyingOrder  == iApplyingOrder_)
						{
							// In simulation or on another thread the replay runs synchronously;
							// otherwise the Unity coroutine is awaited so each replay completes
							// before the next begins.
							if (OpponentAI.InSimulatingModeOrOtherThread)
							{
								RWUtils.RunSimCoroutine(appliedAbility_.ReApply (influenceMethod_));
							}
							else
							{
								yield return MB.StartCoroutine(appliedAbility_.ReApply (influenceMethod_));
							}
						}
					}
				}
			}


			
			// Clamp runs only after all replays, so intermediate negative totals are allowed while
			// deltas accumulate.
			foreach (IGameCard gameCard_ in GameManagerFunctions.GetAllCardsOnTheBattleFields (GameManager.GetInterfaceInstance ()))
			{
				if (GameCardFunctions.GetPowerPoints (gameCard_) < 0)
				{
					GameCardFunctions.SetPowerPoints (gameCard_, 0);
				}
			}
		}
		
		/// <summary>
		/// Called once per influence method. The passive part runs only for Passive, the active
		/// part only for Active, so a record gets at most one of them per call. Active changes are
		/// re-added as deltas each time: a change from 3 to 5 adds 2 to its card on every replay.
		/// The debug text is logged only if something was applied.
		/// </summary>
		public IEnumerator ReApply (Ability.InfluenceMethod influenceMethod_)
		{
			string abilityString_ = String.Empty;
			bool bHadAnyChanges_ = false;
			IGameCard byCard_ = GetByCard (true);
			
			if (RWUtils.IsNull(MyAbility,"229"))
				yield break;
			
			if (RWUtils.IsNull(byCard_,"230"))
				yield break;

			// Passives
			if (MyAbility.IsPassive && (influenceMethod_ == Ability.InfluenceMethod.Passive) && !BDontDoPassivePass)
			{
				if (RWDebug.IsDebug)
					abilityString_ += "ReApplying Passive AppliedAbility ID "+UniqueID + " ::"+MyAbility.Name+":: By_Card: ::"+byCard_.Name + " - ID "+byCard_.ID + " - UniqueID "+GameCardFunctions.GetUniqueID (byCard_) + "::";

				bHadAnyChanges_ = true;

				// Counts passive passes, e.g. after three refreshes ActiveTurnsCounter is 3.
				ActiveTurnsCounter ++;
				if (GameCardFunctions.IsOwnerTurn (byCard_))
					ActiveOwnerTurnsCounter ++;

				if (OpponentAI.InSimulatingModeOrOtherThread)
				{
					RWUtils.RunSimCoroutine(MyAbility.ActivatePassive (byCard_));
				}
				else
				{
					yield return MyAbility.ActivatePassive (byCard_);
				}
			}
			
			
			// Actives
			if (MyAbility.IsActive || MyAbility.BWorkInActivePassToo) // Active Abilities just apply on Active Pass, never in Passive
			{
				if (influenceMethod_ == Ability.InfluenceMethod.Active)
				{
					if (RWDebug.IsDebug)
						abilityString_ += "ReApplying Active AppliedAbility ID "+UniqueID + " ::"+MyAbility.Name+":: By_Card: ::"+byCard_.Name + " - ID "+byCard_.ID + " - UniqueID "+GameCardFunctions.GetUniqueID (byCard_) + "::";
					
					int howManyActiveChanges_ = 0;
					foreach (ActiveChange change_ in _activeChanges)
					{
						// Obsolete changes are skipped and not counted in the numbering.
						if (change_.isObsolete)
							continue;
						
						howManyActiveChanges_ ++;

						if (RWDebug.IsDebug)
							abilityString_ += "\n"+"Change: " + howManyActiveChanges_;

						if (change_.action == GameActions.Actions.AddPowerPointsToCard)
						{
							IGameCard onCard_ = change_.GetOnCard ();
							// -1 marks a change with no resolvable target card, which is then
							// ignored.
							int onCardUniqueID_ = (onCard_ == null) ? -1 : GameCardFunctions.GetUniqueID (onCard_);

							if (onCardUniqueID_ != -1)
							{
								// Re-resolves by unique ID; a missing card logs and skips only
								// this change.
								IGameCard card_ = GameCard.GetByUniqueID (onCardUniqueID_);
								if (card_ == null)
								{
									Debug.LogError ("card_ is null!");
									continue;
								}

								bHadAnyChanges_ = true;
								int delta_power_ = change_.GetDelta ();
								if (RWDebug.IsDebug)
									abilityString_ += "\n::"+card_.Name + ":: changed GameCard power points from "+GameCardFunctions.GetPowerPoints(card_)+" to " + (GameCardFunctions.GetPowerPoints(card_) + delta_power_);
								GameCardFunctions.AddPowerPoints (card_, delta_power_);
							}
						}
						else if (change_.action == GameActions.Actions.AddPowerPointsToPlayer)
						{
							bHadAnyChanges_ = true;
							// Player changes always count as a change, even when the delta is 0.
							UserObject.Owner player_ = change_.onPlayer;
							int delta_ = change_.GetDelta ();
							if (RWDebug.IsDebug)
								abilityString_ += "\n"+"Changed Player power points from "+OwnerTools.GetPowerPoints (player_)+" to "+(OwnerTools.GetPowerPoints (player_) + delta_);
							OwnerTools.AddPowerPoints (player_, delta_);
						}
					}
				}
			}

			if (bHadAnyChanges_)
			{
				if (RWDebug.IsDebug)
					RWDebug.LogDevelopmentOnly (abilityString_);
			}
		}

		/// <summary>
		/// Clears each valid card's applied abilities first, then the shared list.
		/// </summary>
		public static void ClearAllAppliedAbilitiesForNewRound ()
		{
			foreach (IGameCard card_ in GameManager.GetInterfaceInstance ().AllCardsInGame.Values)
			{
				if (RWUtils.IsValid(card_,"300"))
					GameCardFunctions.ClearAllAppliedAbilitiesForNewRound (card_);
			}
			
			AllAppliedAbilities.Clear ();
		}
		
		/// <summary>
		/// Without GameManager.Me a fresh empty list is returned, so anything added to it is not
		/// kept.
		/// </summary>
		public static List<AppliedAbility> AllAppliedAbilities
		{
			get
			{
				if (RWUtils.IsNull(GameManager.Me,"1"))
					return new List<AppliedAbility> ();
				return GameManager.Me.AppliedAbilities;
			}
		}
		
		/// <summary>
		/// Requires GameManager.Me to be set; the counter lives there so it is shared by all
		/// records.
		/// </summary>
		private static int AvailableID
		{
			get
			{ 
				return GameManager.Me.AvailableAppliedAbilityUniqueID;
			}
			set
			{
				GameManager.Me.AvailableAppliedAbilityUniqueID = value;
			}
		}

		/// <summary>
		/// Linear search; returns the first match or null.
		/// </summary>
		public static AppliedAbility GetByUniqueID (int id_)
		{
			foreach (AppliedAbility appliedAbility_ in AllAppliedAbilities)
			{
				if (appliedAbility_.UniqueID == id_)
					return appliedAbility_;
			}
			return null;
		}
		
		/// <summary>
		/// Returns the most recent record applied by the card, judged by highest UniqueID: records
		/// with IDs 4 and 9 yield 9. Starting at -1 lets any ID of 0 or more qualify. It iterates a
		/// copy of the shared list.
		/// </summary>
		public static AppliedAbility GetAbilityAppliedBy (IGameCard card_)
		{
			if (card_ == null)
				return null;
			
			AppliedAbility output_ = null;
			
			int id_ = -1;

			List<AppliedAbility> copiedAppliedAbilities_ = RWUtils.GetCopy (AllAppliedAbilities);

			foreach (AppliedAbility applied_ in copiedAppliedAbilities_)
			{
				if (GameCardFunctions.RWEquals (applied_.GetByCard (true),card_))
				{
					if (id_ < applied_.UniqueID)
					{
						id_ = applied_.UniqueID;
						output_ = applied_;
					}
				}
			}

			return output_;
		}
		
		/// <summary>
		/// Active abilities are looked up in each battlefield card's applied-on-me list, others in
		/// its passive-influence list.
		/// </summary>
		public static List<IGameCard> GetCardsAffectedBy (AppliedAbility appliedAbility_)
		{
			List<IGameCard> output_ = new List<IGameCard> ();
			if (appliedAbility_ == null)
				return output_;
			if (appliedAbility_.MyAbility == null)
				return output_;
			
			foreach (IGameCard card_ in GameManagerFunctions.GetAllCardsOnTheBattleFields (GameManager.GetInterfaceInstance ()))
			{
				List<AppliedAbility> appliedAbilities_ = (!appliedAbility_.MyAbility.IsActive) ? card_.PassiveAbilitiesCurrentlyInfluencingMe : card_.ActiveAbilitiesAppliedOnMe;
				foreach (AppliedAbility insideAppliedAbility_ in appliedAbilities_)
				{
					// == is reference equality here, since only Equals is overridden, so a copy
					// with the same UniqueID does not match.
					if (insideAppliedAbility_ == appliedAbility_)
					{
						output_.Add (card_);
						break;
					}
				}
			}
			
			return output_;
		}

		/// <summary>
		/// Contains uses Equals, so a record whose UniqueID is already stored is not added again.
		/// </summary>
		public static void AddAbilityToHistory (AppliedAbility appliedAbility_)
		{
			if (RWUtils.IsNull(appliedAbility_,"412"))
				return;

			if (AllAppliedAbilities.Contains (appliedAbility_))
				return;

			AllAppliedAbilities.Add (appliedAbility_);

			// The record is already stored at this point; the null checks below only cut the debug
			// log short.
			IGameCard byCard_ = appliedAbility_.GetByCard (true);

			if (RWDebug.IsDebug)
			{
				if (byCard_ == null)
				{
					RWDebug.LogError ("AppliedAbility.AddAbilityToHistory: byCard_ is null!");
					return;
				}
				if (appliedAbility_.MyAbility == null)
				{
					RWDebug.LogError ("AppliedAbility.AddAbilityToHistory: appliedAbility_.MyAbility is null!");
					return;
				}
				RWDebug.LogDevelopmentOnly ("Added To History: " + appliedAbility_.MyAbility.ID + " By: -= " + byCard_.Name + " =- UniqueID: " + GameCardFunctions.GetUniqueID (byCard_) + "\nChanges amount: " + appliedAbility_.ActiveChanges.Count + "\nChanges : " + appliedAbility_.GetChangesPrint () + "\nThe current amount of stored abilities in history is: " + AllAppliedAbilities.Count);
			}
		}

		public string GetChangesPrint ()
		{
			string print_ = String.Empty;
			ActiveChanges.ForEach (x => print_ += x.GetChangePrint ());
			return print_;
		}

		/// <summary>
		/// With bLogErrorIfNull_ true, a negative ID or a failed lookup logs details of this
		/// record; either way null is returned.
		/// </summary>
		public IGameCard GetByCard (bool bLogErrorIfNull_ = false)
		{
			if (ByCardUnqiueID < 0)
			{
				if (bLogErrorIfNull_)
					RWDebug.LogError ("Called for a bad UnqiueID " + ByCardUnqiueID + "! MyAbilityID " + RWUtils.Get (MyAbility, x => x.ID));
				return null;
			}

			IGameCard byCard_ = GameCard.GetByUniqueID (ByCardUnqiueID);

			if (bLogErrorIfNull_ && byCard_ == null)
			{
				RWDebug.LogError ("GetByCard() Returns null for UniqueID " + ByCardUnqiueID + "!\n UniqueID: " + UniqueID
					+ "\n MyAbility.MyApplyingOrder: " + RWUtils.Get (MyAbility, x => x.MyApplyingOrder)
					+ "\n MyAbility.ID: " + RWUtils.Get (MyAbility, x => x.ID)
					+ "\n Changes amount: " + ActiveChanges.Count
					+ "\n Changes : " + GetChangesPrint ());
			}

			return byCard_;
		}

		/// <summary>
		/// Matches the passive change caused by the card in the current round and turn.
		/// </summary>
		public PassiveChange GetCurrentTurnPassiveChangeByCard (IGameCard card_)
		{
			return GetPassiveChangesByCard (card_).Find (dChange_ => dChange_.round == GameManager.Me.CurrentRound && dChange_.turn == GameManager.Me.CurrentTurn);
		}

		public PassiveChange GetCurrentTurnPassiveChangeOnCard (IGameCard card_)
		{
			return GetPassiveChangesOnCard (card_).Find (dChange_ => dChange_.round == GameManager.Me.CurrentRound && dChange_.turn == GameManager.Me.CurrentTurn);
		}

		/// <summary>
		/// Looks for turn minus one in the same round, so on a round's first turn nothing from the
		/// previous round is found.
		/// </summary>
		public PassiveChange GetPreviousTurnPassiveChangeByCard (IGameCard card_)
		{
			return GetPassiveChangesByCard (card_).Find (dChange_ => dChange_.round == GameManager.Me.CurrentRound && dChange_.turn == GameManager.Me.CurrentTurn - 1);
		}

		public PassiveChange GetPreviousTurnPassiveChangeOnCard (IGameCard card_)
		{
			return GetPassiveChangesOnCard (card_).Find (dChange_ => dChange_.round == GameManager.Me.CurrentRound && dChange_.turn == GameManager.Me.CurrentTurn - 1);
		}

		/// <summary>
		/// Compares by unique ID, not by card reference.
		/// </summary>
		public List<PassiveChange> GetPassiveChangesByCard (IGameCard card_)
		{
			return PassiveChanges.FindAll (dChange_ => dChange_.byCardUniqueID == GameCardFunctions.GetUniqueID (card_));
		}

		public List<PassiveChange> GetPassiveChangesOnCard (IGameCard card_)
		{
			return PassiveChanges.FindAll (dChange_ => dChange_.onCardUniqueID == GameCardFunctions.GetUniqueID (card_));
		}

		/// <summary>
		/// If both turns exist, true only when current exceeds previous (3 vs 2 gives true). If
		/// only the current exists, true when its value is above 0. If there is no current change,
		/// false.
		/// </summary>
		public bool GetBThereIsMorePassiveGainThanPreviousTurnByCard (IGameCard card_)
		{
			PassiveChange current_ = GetCurrentTurnPassiveChangeByCard (card_);
			PassiveChange previous_ = GetPreviousTurnPassiveChangeByCard (card_);

			if (current_ != null && previous_ != null)
			{
				if (current_.value > previous_.value)
					return true;
			}
			else if (current_ != null && current_.value > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same rule as the by-card version, for changes landing on the card.
		/// </summary>
		public bool GetBThereIsMorePassiveGainThanPreviousTurnOnCard (IGameCard card_)
		{
			PassiveChange current_ = GetCurrentTurnPassiveChangeOnCard (card_);
			PassiveChange previous_ = GetPreviousTurnPassiveChangeOnCard (card_);

			if (current_ != null && previous_ != null)
			{
				if (current_.value > previous_.value)
					return true;
			}
			else if (current_ != null && current_.value > 0)
			{
				return true;
			}
			return false;
		}
		
		#region sub classes

		/// <summary>
		/// One passive effect on one card in one round and turn, with its value.
		/// </summary>
		public class PassiveChange
		{
			public int byCardUniqueID;
			public int onCardUniqueID;
			
			public int round;
			public int turn;
			
			public int value;
			
			public PassiveChange () {}
			
			public PassiveChange (PassiveChange source_)
			{
				byCardUniqueID = source_.byCardUniqueID;
				onCardUniqueID = source_.onCardUniqueID;
				
				round = source_.round;
				turn = source_.turn;
				
				value = source_.value;
			}
			
			public PassiveChange GetCopy ()
			{
				return new PassiveChange (this);
			}
			
			public IGameCard GetOnCard ()
			{
				// IDs below 1 are treated as no card here, unlike ActiveChange.GetOnCard, which
				// looks up any ID.
				if (onCardUniqueID < 1)
					return null;
				
				return GameCard.GetByUniqueID (onCardUniqueID);
			}
		}
		
		/// <summary>
		/// One recorded change to a card or player, with from/to values or params and its
		/// match-history settings.
		/// </summary>
		public class ActiveChange
		{
			public bool bAffectMatchHistory = true;
			public GameActions.Actions action;
			public int onCardUniqueID;
			public UserObject.Owner onPlayer;
			
			public int from;
			public int to;
			public int value;
			
			public Card.Params fromParams;
			public Card.Params toParams;
			
			public int matchHistoryLinkID;
			
			
			public int occuredInTurn;
			public int occuredInRound;
			
			public bool isObsolete;
			
			public int uniqueID;

			public bool bShowToBothPlayerInMatchHistory;

			/// <summary>
			/// Image copies skip ID assignment and keep uniqueID 0; all other constructors below
			/// pass false, so each draws a fresh ID.
			/// </summary>
			public ActiveChange (bool bForImage_ = false)
			{
				if (bForImage_)
					return;
				AssignUniqueID ();
			}
			
			public ActiveChange (GameActions.Actions action_, IGameCard onCard_) : this (false)
			{
				action = action_;
				onCardUniqueID = GameCardFunctions.GetUniqueID (onCard_);
			}
			public ActiveChange (GameActions.Actions action_, UserObject.Owner onPlayer_) : this (false)
			{
				action = action_;
				onPlayer = onPlayer_;
			}
			public ActiveChange (GameActions.Actions action_, IGameCard onCard_, int from_, int to_, bool bToBothPlayers_ = false, bool bAffectMatchHistory = true) : this(action_, onCard_)
			{
				from = from_;
				to = to_;
				bShowToBothPlayerInMatchHistory = bToBothPlayers_;
				this.bAffectMatchHistory = bAffectMatchHistory;
			}
			public ActiveChange (GameActions.Actions action_, UserObject.Owner onPlayer_, int from_, int to_) : this(action_, onPlayer_)
			{
				from = from_;
				to = to_;
			}
			// Player power changes
			public ActiveChange (GameActions.Actions action_, UserObject.Owner onPlayer_, int value_) : this(action_, onPlayer_)
			{
				value = value_;
			}
			public ActiveChange (GameActions.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_) : this(action_, onCard_)
			{
				fromParams = fromParams_;
				toParams = toParams_;
			}
			public ActiveChange (GameActions.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_, int from_, int to_) : this(action_, onCard_, fromParams_, toParams_)
			{
				from = from_;
				to = to_;
			}
			public ActiveChange (GameActions.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_, int value_) : this(action_, onCard_, fromParams_, toParams_)
			{
				value = value_;
			}
			
			/// <summary>
			/// Copies keep the source's uniqueID and do not draw a new one.
			/// </summary>
			public ActiveChange (ActiveChange change_)
			{
				action = change_.action;
				onCardUniqueID = change_.onCardUniqueID;
				onPlayer = change_.onPlayer;
				from = change_.from;
				to = change_.to;
				value = change_.value;
				
				fromParams = (change_.fromParams == null) ? null : change_.fromParams.GetCopy ();
				toParams = (change_.toParams == null) ? null : change_.toParams.GetCopy ();
				
				matchHistoryLinkID = change_.matchHistoryLinkID;

				occuredInTurn = change_.occuredInTurn;
				occuredInRound = change_.occuredInRound;
				bAffectMatchHistory = change_.bAffectMatchHistory;
				isObsolete = change_.isObsolete;
				
				uniqueID = change_.uniqueID;

				bShowToBothPlayerInMatchHistory = change_.bShowToBothPlayerInMatchHistory;
			}
			
			public void AssignUniqueID ()
			{
				uniqueID = GameManagerFunctions.GetNextGeneralUniqueIDAvailable (GameManager.Me);
			}
			
			public ActiveChange GetCopy ()
			{
				return new ActiveChange (this);
			}
			
			/// <summary>
			/// Only from and to matter: from 3 to 5 gives 2, from 5 to 3 gives -2; the value field
			/// is not used.
			/// </summary>
			public int GetDelta ()
			{
				return to - from;
			}
			
			public IGameCard GetOnCard ()
			{
				return GameCard.GetByUniqueID (onCardUniqueID);
			}

			public GameCard GetOnCardMB ()
			{
				return GameCard.GetByUniqueIDMB (onCardUniqueID);
			}

			/// <summary>
			/// Returns an empty string when the target card cannot be found.
			/// </summary>
			public string GetChangePrint ()
			{
				IGameCard onCard_ = GetOnCard ();
				if (onCard_ == null)
					return string.Empty;

				string onCardInstanceID = "None";
				onCardInstanceID = onCard_.ID.ToString();
				return "\n" + action + "           " + "= On: " + onCard_ + " CardID (" + onCardInstanceID + ") from: " + from + " to: " + to;

			}
			
		}
		#endregion
	}
	
	public static class BattleFieldSectionFunctions
	{
		public static void ActivateClickAbility (this IBattleFieldSection this_)
		{
			GameManagerFunctions.ActivateOwnerClickAbilityBFSection (GameManager.Me,this_);
		}
		
		public static bool GetCanBeClicked (this IBattleFieldSection this_)
		{
			// True only while the game waits for a player click and the current click ability's
			// permissions allow this section.
			if (GameManagerFunctions.GetBWaitForPlayerClick (GameManager.Me) && GetCanBeClicked (this_, GameManagerFunctions.GetClickAbilityParams (GameManager.Me).clickPermissions))
				return true;
			return false;
		}
		
		public static bool GetCanBeClickedByCard (this IBattleFieldSection this_, IGameCard byCard_)
		{
			// A card without an ability cannot click any section.
			if (byCard_.MyAbility == null)
				return false;
			return GetCanBeClicked (this_, byCard_.MyAbility.MyClickPermissions);
		}
		
		/// <summary>
		/// The extra condition, if present, can veto first. Ownership is judged against the AI
		/// player in AI-vs-AI mode and against the current turn's player otherwise. The permissions
		/// dictionary is then read with key true for own sections and false for the other side;
		/// Dictionary throws if that key is absent.
		/// </summary>
		public static bool GetCanBeClicked (this IBattleFieldSection this_, Ability.ClickPermissions clickPermissions_)
		{
			Dictionary<bool, List <Card.Affiliation>> affiliations_ = clickPermissions_.allowed_battleField_sections;
			
			if (clickPermissions_.extraSectionCondition != null)
			{
				if (!clickPermissions_.extraSectionCondition.Invoke (this_))
					return false;
			}
			
			bool isOwner_ = false;
			if (GamePlaySettingsManager.BAIvsAI)
				isOwner_ = (this_.Player == OpponentAI.AI);
			else
				isOwner_ = (this_.Player == RWUtils.GManager.CurrentPlayerTurn);
			
			if (isOwner_)
			{
				if (affiliations_[true].Contains (this_.MyAffiliation))
					return true;
			}
			else
			{
				if (affiliations_[false].Contains (this_.MyAffiliation))
					return true;
			}
			
			return false;
		}
		
		#region Section Image Stuff
		/// <summary>
		/// Only the weather flag is reset; the owning player is kept.
		/// </summary>
		public static void ResetForNewRound (this IBattleFieldSection this_)
		{
			this_.BHaveWeatherAbilityOnMe = false;
		}
		
		/// <summary>
		/// The image round trip carries just the owning player and the weather flag.
		/// </summary>
		public static void ApplyImage (this IBattleFieldSection this_, BattleFieldSectionImage image_)
		{
			this_.Player = image_.Player;
			this_.BHaveWeatherAbilityOnMe = image_.BHaveWeatherAbilityOnMe;
		}
		
		public static BattleFieldSectionImage GetImage (this IBattleFieldSection this_)
		{
			BattleFieldSectionImage output_ = new BattleFieldSectionImage (this_.Player);
			output_.BHaveWeatherAbilityOnMe = this_.BHaveWeatherAbilityOnMe;
			return output_;
		}
		#endregion
		/// <summary>
		/// A null section cannot be placed on; otherwise only fullness decides.
		/// </summary>
		public static bool GetCanBePlacedOn (this IBattleFieldSection this_)
		{
			if (RWUtils.IsNull(this_, "1"))
				return false;
			return !DropZoneFunctions.GetIsFull (this_);
		}
	}
}
