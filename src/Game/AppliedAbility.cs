/*
 * Records one use of a card's ability as a replayable history entry. The constructor snapshots the
 * source card's parameters, takes its Ability and stamps a unique ID from a counter held on the
 * game manager, and AddAbilityToHistory stores the entry in the manager's shared list.
 * RefreshAbilitiesInfluences walks that list in ApplyingOrder and InfluenceMethod order and calls
 * ReApply on each entry, which replays passive activations and recorded power-point deltas. The
 * static lookups search the same list, and PassiveChange and ActiveChange hold the per-card and
 * per-player effects an entry carries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card;

namespace Game
{
	public class AppliedAbility
	{
		#region Public Variables

		public Card.Params ByCardParamsWhenApplied; // We log here the card params because its power can change later without effecting this ability application

		/// <summary>
		/// UniqueID of the card that applied the ability; GetByCard resolves it and treats negative
		/// values as no card.
		/// </summary>
		public int ByCardUnqiueID;

		/// <summary>
		/// Current turn number read from the game manager when the entry is built.
		/// </summary>
		public int ActivatedOnTurn;

		/// <summary>
		/// ActiveTurnsCounter counts every passive replay in ReApply; ActiveOwnerTurnsCounter
		/// counts only those done on the source card owner's turn.
		/// </summary>
		public int ActiveTurnsCounter;
		public int ActiveOwnerTurnsCounter;
		#endregion

		#region Private Variables

		/// <summary>
		/// Recorded changes that ReApply replays during the Active pass; the first constructor
		/// stores the caller's list itself here, not a copy.
		/// </summary>
		private List<ActiveChange> _activeChanges = new List<ActiveChange>();

		/// <summary>
		/// Per-turn passive gains, searched by source card UniqueID in GetPassiveChangesByCard.
		/// </summary>
		private List<PassiveChange> _passiveChanges = new List<PassiveChange>();

		private Dictionary<IGameCard, int> _passivePowerPointsAdditionsOnCards = new Dictionary<IGameCard, int>();

		#endregion

		public List<IGameCard> PassiveInfluencesTrackingForVFXs = new List<IGameCard>();

		#region Constructors

		/// <summary>
		/// Builds a new entry from the applying card. If the UniqueID resolves to no card it logs
		/// and returns early, leaving ByPlayer, MyAbility and the change list unset and UniqueID at
		/// 0, without consuming a counter value.
		/// </summary>
		public AppliedAbility (int byCardUniqueID_, List<AppliedAbility.ActiveChange> changes_)
		{
			ByCardUnqiueID = byCardUniqueID_;

			IGameCard byCard_ = GameCard.GetByUniqueID (byCardUniqueID_);

			if (byCard_ == null) 
			{
				RWDebug.LogError ("public AppliedAbility(...) byCard_ is null from UniqueID " + byCardUniqueID_);
				return;
			}

			ByCardParamsWhenApplied = GameCardFunctions.GetCurrentParams (byCard_);

			ByPlayer = byCard_.Player;

			SetAbilityFromCard (byCard_);

			_activeChanges = changes_;

			ActivatedOnTurn = GameManager.GetInterfaceInstance ().CurrentTurn;

			// Takes the next free ID from the counter on the game manager and then advances it, so
			// entries made later get higher IDs; GetAbilityAppliedBy relies on this to find the
			// latest entry.
			UniqueID = AvailableID;

			AvailableID++;
		}

		public AppliedAbility ()
		{

		}

		/// <summary>
		/// Copy constructor: the ability, both change lists and the parameter snapshot are cloned
		/// through their GetCopy methods, while UniqueID is kept, so the copy compares equal to its
		/// source under Equals.
		/// </summary>
		public AppliedAbility (AppliedAbility appliedAbility_)
		{
			ByCardUnqiueID = appliedAbility_.ByCardUnqiueID;

			ByPlayer = appliedAbility_.ByPlayer;

			MyAbility = appliedAbility_.MyAbility == null ? null : appliedAbility_.MyAbility.GetCopy ();

			_activeChanges = new List<ActiveChange> ();
			foreach (ActiveChange dChange in appliedAbility_._activeChanges)
			{
				_activeChanges.Add (dChange.GetCopy ());
			}

			_passiveChanges = new List<AppliedAbility.PassiveChange> ();
			foreach (PassiveChange dChange in appliedAbility_._passiveChanges) 
			{
				_passiveChanges.Add (dChange.GetCopy ());
			}

			ActivatedOnTurn = appliedAbility_.ActivatedOnTurn;

			UniqueID = appliedAbility_.UniqueID;

			ActiveTurnsCounter = appliedAbility_.ActiveTurnsCounter;
			ActiveOwnerTurnsCounter = appliedAbility_.ActiveOwnerTurnsCounter;

			BDontDoPassivePass = appliedAbility_.BDontDoPassivePass;

			ByCardParamsWhenApplied = appliedAbility_.ByCardParamsWhenApplied.GetCopy ();
		}

		#endregion

		#region Functions

		/// <summary>
		/// Takes the card's Ability instance as it is. If the card has none, it logs and leaves
		/// MyAbility null, and RefreshAbilitiesInfluences later skips this entry.
		/// </summary>
		private void SetAbilityFromCard (IGameCard card_)
		{
			if (card_.MyAbility == null) 
			{
				RWDebug.LogError ("AppliedAbility.SetAbilityFromCard: card_.MyAbility is null from byCard_: " + GameCardFunctions.GetHistoryForDebuggingLog (card_, true));
				return;
			}

			MyAbility = card_.MyAbility;
		}

		#endregion

		#region Properties

		public UserObject.Owner ByPlayer
		{ 
			get;
			set;
		}

		public Ability MyAbility
		{ 
			get;
			set;
		}

		public int UniqueID
		{ 
			get;
			set;
		}

		public bool IsObsolete
		{ 
			get;
			set;
		}

		/// <summary>
		/// When true, ReApply skips the passive activation for this entry even during the Passive
		/// pass.
		/// </summary>
		public bool BDontDoPassivePass
		{ 
			get;
			set;
		}

		public List<ActiveChange> ActiveChanges
		{ 
			get
			{ 
				return _activeChanges; 
			}
			set
			{
				_activeChanges = value;
			}
		}

		public List<AppliedAbility.PassiveChange> PassiveChanges
		{ 
			get
			{ 
				return _passiveChanges; 
			}
			set
			{
				_passiveChanges = value;
			}
		}

		public Dictionary<IGameCard, int> PassivePowerPointsAdditionsOnCards
		{ 
			get
			{ 
				return _passivePowerPointsAdditionsOnCards;
			}
		}

		#endregion

		#region MonoBehaviour Functions

		// For the if (!AllArr.Contains( object)) to work
		public override bool Equals (object object_)
		{
			// Identity is the UniqueID alone, so List.Contains in AddAbilityToHistory treats a
			// copy as the same entry.
			return (object_ as AppliedAbility).UniqueID == 
				this.UniqueID; 
		}

		// For the if (!AllArr.Contains( object)) to work
		public override int GetHashCode ()
		{
			return this.UniqueID; 
		}

		#endregion

		#region Utilities

		public AppliedAbility GetCopy ()
		{
			return new AppliedAbility (this);
		}

		/// <summary>
		/// Coroutine that recomputes every ability effect. It clears this turn's clicked-card list,
		/// resets the cards through RefreshAllForNewTurnCalculation, and then replays the history
		/// entries.
		/// </summary>
		public static IEnumerator RefreshAbilitiesInfluences ()
		{
			GameManager.GetInterfaceInstance ().CurrentTurnClickedCardsUniqueIDs = new List<int> ();
			
			GameCard.RefreshAllForNewTurnCalculation ();

			// Iterates a snapshot, so entries added to the shared list while the coroutines run do
			// not disturb the foreach.
			List<AppliedAbility> appliedAbilities_ = new List<AppliedAbility> (AllAppliedAbilities);

			// For each ApplyingOrder value, and within it each InfluenceMethod except NONE, every
			// entry whose ability has that order gets one ReApply call. Each entry is therefore
			// visited once per influence method, and ReApply decides which pass it acts in.
			foreach (Ability.ApplyingOrder iApplyingOrder_ in System.Enum.GetValues(typeof(Ability.ApplyingOrder)))
			{
				if (RWDebug.IsDebug) 
				{
					RWDebug.Log ("Applying: " + iApplyingOrder_);
				}

				foreach (Ability.InfluenceMethod influenceMethod_ in System.Enum.GetValues (typeof(Ability.InfluenceMethod))) 
				{
					if (influenceMethod_ == Ability.InfluenceMethod.NONE)
					{
						continue;
					}

					foreach (AppliedAbility appliedAbility_ in appliedAbilities_) 
					{
						// Entries without an ability are logged together with their card's history
						// and skipped.
						if (appliedAbility_.MyAbility == null) 
						{
							IGameCard byCard_ = appliedAbility_.GetByCard ();
							string historyLog_ = string.Empty;
							if (byCard_ != null) 
							{
								historyLog_ = GameCardFunctions.GetHistoryForDebuggingLog (byCard_, true);
							} 
							else 
							{
								historyLog_ = "byCard_ is null as well!";
							}
							RWDebug.LogError ("AppliedAbility.RefreshAbilitiesInfluences: appliedAbility_.MyAbility is null! byCard_ info: " + historyLog_);
							continue;
						}

						if (appliedAbility_.MyAbility.MyApplyingOrder == iApplyingOrder_)
						{
							// In simulation the coroutine is started on the simulation host
							// without waiting for it; in a real game each ReApply finishes before
							// the next one starts.
							if (OpponentAI.InSimulatingMode)
							{
								GameManager.GetMBForSimulationCoroutines ().StartCoroutine (appliedAbility_.ReApply (influenceMethod_));
							}
							else
							{
								yield return GameManager.GetMBForRealGameCoroutines ().StartCoroutine (appliedAbility_.ReApply (influenceMethod_));
							}
						}
					}
				}
			}

			// After all passes, any battlefield card left with negative power is raised to 0, so
			// -2 becomes 0.
			foreach (IGameCard card_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance())) 
			{
				if (GameCardFunctions.GetPowerPoints (card_) < 0) 
				{
					GameCardFunctions.SetPowerPoints (card_, 0);
				}
			}
		}

		/// <summary>
		/// Replays this entry for one influence method. In the Passive pass, a passive ability runs
		/// ActivatePassive for its source card and bumps the turn counters. In the Active pass, an
		/// active ability, or one with BWorkInActivePassToo, re-adds the delta of each non-obsolete
		/// change.
		/// </summary>
		public IEnumerator ReApply (Ability.InfluenceMethod influenceMethod_)
		{
			string abilityString_ = string.Empty;
			bool bHadAnyChanges_ = false;
			IGameCard byCard_ = GetByCard (true);

			if (MyAbility.IsPassive && influenceMethod_ == Ability.InfluenceMethod.Passive && !BDontDoPassivePass) 
			{
				if (RWDebug.IsDebug)
				{
					abilityString_ += "ReApplying Passive AppliedAbility ID " + UniqueID + " ::" + MyAbility.Name + ":: By_Card: ::" + byCard_.Name + " - ID " + byCard_.ID + " - UniqueID " + GameCardFunctions.GetUniqueID (byCard_) + "::";
				}

				bHadAnyChanges_ = true;
				ActiveTurnsCounter ++;
				if (GameCardFunctions.GetIsOwnerTurn (byCard_)) 
				{
					ActiveOwnerTurnsCounter ++;
				}

				if (OpponentAI.InSimulatingMode)
				{
					GameManager.GetMBForSimulationCoroutines ().StartCoroutine (MyAbility.ActivatePassive (byCard_));
				}
				else
				{
					yield return GameManager.GetMBForRealGameCoroutines ().StartCoroutine (MyAbility.ActivatePassive (byCard_));
				}
			}

			if (MyAbility.IsActive || MyAbility.BWorkInActivePassToo)
			{
				if (influenceMethod_ == Ability.InfluenceMethod.Active)
				{
					if (RWDebug.IsDebug)
					{
						abilityString_ += "ReApplying Active AppliedAbility ID " + UniqueID + " ::" + MyAbility.Name + ":: By_Card: ::" + byCard_.Name + " - ID " + byCard_.ID + " - UniqueID " + GameCardFunctions.GetUniqueID (byCard_) + "::";
					}

					int changeCounter = 0;

					foreach (ActiveChange dChange_ in _activeChanges)
					{
						if (dChange_.isObsolete) 
						{
							continue;
						}

						changeCounter ++;
						if (RWDebug.IsDebug)
						{
							abilityString_ += "\nChange: " + changeCounter;
						}

						// Only AddPowerPointsToCard and AddPowerPointsToOwner are replayed; other
						// actions are counted for the debug text only.
						if (dChange_.action == Ability.Actions.AddPowerPointsToCard)
						{
							// Affected Card
							IGameCard onCard_ = dChange_.GetOnCard ();
							int cardUniqueID_ = onCard_ == null ? -1 : GameCardFunctions.GetUniqueID (onCard_);

							// We need to check the UniqueID because some cards could be already destroyed and have moved to the Graveyard for example
							if (cardUniqueID_ != -1)
							{
								IGameCard card_ = GameCard.GetByUniqueID (cardUniqueID_);

								if (card_ == null)
								{
									UnityEngine.Debug.LogError ("card_ is null!");
									continue;
								} 

								bHadAnyChanges_ = true;
								// The delta is added to the card's current power rather than set,
								// so a change recorded from 3 to 5 adds 2 on every replay.
								int delta_ = dChange_.GetDelta ();

								if (RWDebug.IsDebug)
								{
									abilityString_ += "\n::" + card_.Name + ":: changed GameCard power points from " + GameCardFunctions.GetPowerPoints (card_) + " to " + (GameCardFunctions.GetPowerPoints (card_) + delta_);
								}

								GameCardFunctions.AddPowerPoints (card_, delta_);
							}
						}
						else if (dChange_.action == Ability.Actions.AddPowerPointsToOwner)
						{
							bHadAnyChanges_ = true;
							// Owner changes use the recorded player and the same to-minus-from
							// delta.
							UserObject.Owner player_ = dChange_.onPlayer;
							int delta_ = dChange_.GetDelta ();

							if (RWDebug.IsDebug)
							{
								abilityString_ += "\nChanged Player power points from " + OwnerTools.GetPowerPoints (player_) + " to " + (OwnerTools.GetPowerPoints (player_) + delta_);
							}

							OwnerTools.AddPowerPoints (player_, delta_, false);
						}
					}
				}
			}

			// The debug text is printed only if something was replayed.
			if (bHadAnyChanges_ && RWDebug.IsDebug) 
			{
				RWDebug.LogDevelopementOnly (abilityString_);
			}
		}

		#endregion

		/// <summary>
		/// Clears the applied abilities of each card that passes the validity check, then empties
		/// the shared history list.
		/// </summary>
		public static void ClearAllAppliedAbilitiesForNewRound ()
		{
			foreach (IGameCard card_ in GameManager.GetInterfaceInstance().AllCardsInGame.Values)
			{
				if (RWUtils.IsValid(card_, "300"))
				{
					GameCardFunctions.ClearAllAppliedAbilitiesForNewRound(card_);
				}
			}

			AllAppliedAbilities.Clear ();
		}

		#region Information History

		/// <summary>
		/// The history list lives on the game manager instance returned by GetInterfaceInstance,
		/// not in this class.
		/// </summary>
		public static List<AppliedAbility> AllAppliedAbilities
		{ 
			get
			{ 
				return GameManager.GetInterfaceInstance().AppliedAbilities; 
			}
		}

		/// <summary>
		/// Next free entry ID, also stored on the game manager.
		/// </summary>
		private static int AvailableID
		{ 
			get
			{ 
				return GameManager.GetInterfaceInstance().AvailableAppliedAbilityUniqueID; 
			}
			set
			{ 
				GameManager.GetInterfaceInstance().AvailableAppliedAbilityUniqueID = value; 
			}
		}

		/// <summary>
		/// Linear search that returns null when no entry has the ID.
		/// </summary>
		public static AppliedAbility GetByUniqueID (int id_)
		{
			foreach (AppliedAbility dAppliedAbility in AllAppliedAbilities) 
			{
				if (dAppliedAbility.UniqueID == id_) 
				{
					return dAppliedAbility;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the entry with the highest UniqueID among those applied by the given card, which
		/// is the latest one. For example, with entries 4 and 9 from the same card it returns 9. A
		/// null card or no match gives null.
		/// </summary>
		public static AppliedAbility GetAbilityAppliedBy (IGameCard card_)
		{
			if (card_ == null) 
			{
				return null;
			}

			AppliedAbility appliedAbility_ = null; 
			int latestUniqueID_ = -1;

			foreach (AppliedAbility dAppliedAbility in AllAppliedAbilities) 
			{
				if (GameCardFunctions.GetUniqueID (dAppliedAbility.GetByCard()) == GameCardFunctions.GetUniqueID (card_) && latestUniqueID_ < dAppliedAbility.UniqueID) 
				{
					latestUniqueID_ = dAppliedAbility.UniqueID;
					appliedAbility_ = dAppliedAbility;
				}
			}

			return appliedAbility_;
		}

		/// <summary>
		/// Lists the battlefield cards whose influence lists hold this entry. It checks the passive
		/// list when the ability is not active, and the applied-active list otherwise. A null entry
		/// or a null ability gives an empty list.
		/// </summary>
		public static List<IGameCard> GetCardsAffectedBy (AppliedAbility appliedAbility_)
		{
			List<IGameCard> cardsAffected_ = new List<IGameCard> ();

			if (appliedAbility_ == null) 
			{
				return cardsAffected_;
			}

			if (appliedAbility_.MyAbility == null) 
			{
				return cardsAffected_;
			}

			foreach (IGameCard card_ in GameManagerFunctions.GetAllCardsOnTheBattleFields(GameManager.GetInterfaceInstance())) 
			{
				List<AppliedAbility> listAbilitiesToInspect = !appliedAbility_.MyAbility.IsActive ? card_.PassiveAbilitiesCurrentlyInfluencingMe : card_.ActiveAbilitiesAppliedOnMe;

				foreach (AppliedAbility receivedAppliedAbility_ in listAbilitiesToInspect) 
				{
					if (receivedAppliedAbility_ == appliedAbility_) 
					{
						cardsAffected_.Add (card_);
						break;
					}
				}
			}
				
			return cardsAffected_;
		}

		/// <summary>
		/// Adds the entry to the shared history unless an entry with the same UniqueID is already
		/// there. The null checks after Add only cut the debug log short; the entry stays stored.
		/// </summary>
		public static void AddAbilityToHistory (AppliedAbility appliedAbility_)
		{
			if (appliedAbility_ == null) 
			{
				RWDebug.LogError ("AppliedAbility.AddAbilityToHistory: appliedAbility_ is null!");
				return;
			}

			if (AllAppliedAbilities.Contains (appliedAbility_))
			{
				return;
			}

			AllAppliedAbilities.Add (appliedAbility_);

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

				RWDebug.LogDevelopementOnly ("Added To History: " + appliedAbility_.MyAbility.Name + " By: -= " + byCard_.Name + " =- UniqueID: " + GameCardFunctions.GetUniqueID (byCard_) + "\nChanges amount: " + appliedAbility_.ActiveChanges.Count + "\nChanges : " + appliedAbility_.GetChangesPrint () + "\nThe current amount of stored abilities in history is: " + AllAppliedAbilities.Count);
			}
		}

		/// <summary>
		/// Concatenates the text of each active change; a change whose card cannot be found adds
		/// nothing.
		/// </summary>
		public string GetChangesPrint ()
		{
			string print_ = string.Empty;

			ActiveChanges.ForEach (dChange_ =>
			{
				print_ += dChange_.GetChangePrint ();
			});

			return print_;
		}

		/// <summary>
		/// Resolves the applying card. A negative ID returns null without a lookup; the flag only
		/// controls error logging.
		/// </summary>
		public IGameCard GetByCard (bool bLogErrorIfNull_ = false)
		{
			if (ByCardUnqiueID < 0) 
			{
				if (bLogErrorIfNull_) 
				{
					RWDebug.LogError ("AppliedAbility.GetByCard: GetByCard() was called for a bad UnqiueID " + ByCardUnqiueID + "!");
				}
				return null;
			}

			IGameCard byCard_ = GameCard.GetByUniqueID (ByCardUnqiueID);

			if (bLogErrorIfNull_ && byCard_ == null) 
			{
				RWDebug.LogError ("AppliedAbility.GetByCard: GetByCard() returns null for UniqueID " + ByCardUnqiueID + "!");
			}

			return byCard_;
		}

		/// <summary>
		/// Finds the passive change this card recorded for the manager's current round and turn, or
		/// null.
		/// </summary>
		public PassiveChange GetCurrentTurnPassiveChangeByCard (IGameCard card_)
		{
			IGameManager gManager_ = GameManager.GetInterfaceInstance ();

			return GetPassiveChangesByCard (card_).Find (dChange_ => dChange_.round == gManager_.CurrentRound && dChange_.turn == gManager_.CurrentTurn);
		}

		/// <summary>
		/// Same lookup for the previous turn of the same round, which is the current turn minus 1.
		/// </summary>
		public PassiveChange GetPreviousTurnPassiveChangeByCard (IGameCard card_)
		{
			IGameManager gManager_ = GameManager.GetInterfaceInstance ();

			return GetPassiveChangesByCard (card_).Find (dChange_ => dChange_.round == gManager_.CurrentRound && dChange_.turn == gManager_.CurrentTurn - 1);
		}

		/// <summary>
		/// Matches on byCardUniqueID, the source card of each change.
		/// </summary>
		public List<PassiveChange> GetPassiveChangesByCard (IGameCard card_)
		{
			return PassiveChanges.FindAll (dChange_ => dChange_.byCardUniqueID == GameCardFunctions.GetUniqueID (card_));
		}

		/// <summary>
		/// True when the card's passive gain grew since the previous turn. With both turns recorded
		/// it compares values, so 3 after 2 is true and 3 after 5 is false. With only the current
		/// turn recorded, any positive value counts. With no current record it returns false.
		/// </summary>
		public bool GetBThereIsMorePassiveGainFromPreviousTurnByCard (IGameCard card_)
		{
			PassiveChange currentChange_ = GetCurrentTurnPassiveChangeByCard (card_);
			PassiveChange previousChange_ = GetPreviousTurnPassiveChangeByCard (card_);

			if (currentChange_ != null && previousChange_ != null) 
			{
				if (currentChange_.value > previousChange_.value) 
				{
					return true;
				}
			}
			else if (currentChange_ != null && currentChange_.value > 0) 
			{
				return true;
			}

			return false;
		}

		#endregion
		
		#region Inner Classes

		/// <summary>
		/// One passive effect from a source card onto a target card in a given round and turn,
		/// together with the gained value.
		/// </summary>
		public class PassiveChange
		{
			public int byCardUniqueID;
			public int onCardUniqueID;

			public int round;
			public int turn;

			public int value;

			public PassiveChange ()
			{

			}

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

			/// <summary>
			/// IDs below 1 are treated as no card and return null without a lookup.
			/// </summary>
			public IGameCard GetOnCard ()
			{
				if (onCardUniqueID < 1) 
				{
					return null;
				}
				{
				return GameCard.GetByUniqueID (onCardUniqueID);
				}
			}
		}

		/// <summary>
		/// One recorded effect of an ability on a card or a player. The from and to fields give the
		/// delta that ReApply replays, and isObsolete makes ReApply skip the change.
		/// </summary>
		public class ActiveChange
		{
			public bool isObsolete;

			public Ability.Actions action;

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

			public bool bAffectMatchHistory = true;



			public ActiveChange()
			{}

			/// <summary>
			/// Card-targeted changes store the card's UniqueID, and GetOnCard later resolves it
			/// through GameCard.GetByUniqueID.
			/// </summary>
			public ActiveChange (Ability.Actions action_, IGameCard onCard_)
			{
				action = action_;

				onCardUniqueID = GameCardFunctions.GetUniqueID (onCard_);
			}

			public ActiveChange (Ability.Actions action_, IGameCard onCard_, int from_, int to_) : this (action_, onCard_)
			{
				from = from_;
				to = to_;
			}

			public ActiveChange (Ability.Actions action_, UserObject.Owner onPlayer_)
			{
				action = action_;

				onPlayer = onPlayer_;
			}

			public ActiveChange (Ability.Actions action_, UserObject.Owner onPlayer_, int from_, int to_) : this (action_, onPlayer_)
			{
				from = from_;
				to = to_;
			}

			public ActiveChange (Ability.Actions action_, UserObject.Owner onPlayer_, int value_) : this (action_, onPlayer_)
			{
				value = value_;
			}

			public ActiveChange (Ability.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_) : this (action_, onCard_)
			{
				fromParams = fromParams_;
				toParams = toParams_;
			}

			public ActiveChange (Ability.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_, int from_, int to_) : this (action_, onCard_, fromParams_, toParams_)
			{
				from = from_;
				to = to_;
			}

			public ActiveChange (Ability.Actions action_, IGameCard onCard_, Card.Params fromParams_, Card.Params toParams_, int value_) : this (action_, onCard_, fromParams_, toParams_)
			{
				value = value_;
			}


			/// <summary>
			/// Clone: both Params are copied through GetCopy when present, and every other field is
			/// assigned directly.
			/// </summary>
			public ActiveChange (ActiveChange change_)
			{
				action = change_.action;

				onCardUniqueID = change_.onCardUniqueID;

				onPlayer = change_.onPlayer;

				from = change_.from;

				to = change_.to;

				value = change_.value;

				fromParams = change_.fromParams == null ? null : change_.fromParams.GetCopy ();

				toParams = change_.toParams == null ? null : change_.toParams.GetCopy ();

				matchHistoryLinkID = change_.matchHistoryLinkID;

				occuredInTurn = change_.occuredInTurn;
				occuredInRound = change_.occuredInRound;

				bAffectMatchHistory = change_.bAffectMatchHistory;

				isObsolete = change_.isObsolete;
			}

			public ActiveChange GetCopy ()
			{
				return new ActiveChange (this);
			}

			/// <summary>
			/// From 3 to 5 gives 2; from 5 to 3 gives -2.
			/// </summary>
			public int GetDelta ()
			{
				return to - from;
			}

			public IGameCard GetOnCard ()
			{
				return GameCard.GetByUniqueID (onCardUniqueID);
			}

			/// <summary>
			/// Returns an empty string when the target card cannot be found.
			/// </summary>
			public string GetChangePrint ()
			{
				IGameCard card_ = GetOnCard ();
				if (card_ == null) 
				{
					return string.Empty;
				}

				string cardID_ = card_.ID.ToString();

				return "\n" + action + "           = On: " + card_ + " CardID (" + cardID_ + ") from: " + from + " to: " + to;
			}
		}

		#endregion
	}
}
