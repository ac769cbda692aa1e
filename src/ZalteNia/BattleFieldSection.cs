/*
 * A scene battlefield zone for one affiliation. It holds up to six cards, shows a glow and an
 * empty-section hint while pressed, and turns a click into the section's click ability. Glow has
 * two states: BGlowShouldBeOn is the wanted state, and _bGlowIsOn is what ShowGlow last applied,
 * so RefreshMyVisualEffects only toggles the effect when they differ. Static helpers fan out over
 * all players' sections, for round resets, glow marking and glow refreshing. The ID lookups go
 * through DropZone and log when the zone found is of another kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
public class BattleFieldSection : DropZone, IBattleFieldSection {
	public delegate IEnumerator OnClickAbilityDelegate(IGameCard this_, IBattleFieldSection clickedSection_);

	[SerializeField] private Card.Affiliation _type;
	[SerializeField] private GameObject _glowEffect;
	[SerializeField] private GameObject _onPressInfo;

	/// <summary>
	/// Last glow state applied by ShowGlow; RefreshMyVisualEffects compares it with
	/// BGlowShouldBeOn.
	/// </summary>
	private bool _bGlowIsOn;
	public bool BGlowShouldBeOn { get; set; }

	public Card.Affiliation MyAffiliation { get { return _type; } }

	public bool BHaveUnhallowedGroundOnMe { get; set; }
	public bool BHaveWeatherAbilityOnMe { get; set; }

	protected override void Awake() {
		base.Awake();
		// A section holds at most six cards, the same cap that BattleFieldSectionSM sets for the
		// simulated section.
		_maxCardsLimit = 6;
	}

	protected override void Start() {
		base.Start(); // don't remove

		Grid.cellWidth = Constants.GetBattleFieldGridCellWidth();
	}

	private void OnPress(bool isPress) {
		if (CardDragDropBase.CurrentlyDragged) { return; }
		if (ChoosingTargetArrow.Enabled) { return; }

		// The hint shows on press only while the section is empty, so a press on a section holding
		// 2 cards passes false. Presses are ignored while a card is dragged or the target arrow is
		// up.
		ShowOnPressInfo(this.Cards.Count != 0? false: isPress);
		ShowGlow(isPress);
	}

	public void ShowOnPressInfo(bool bShow_) {
		_onPressInfo.SetActiveWithLog(bShow_, "1");
	}

	public void ShowGlow(bool bGlow_) {
		_bGlowIsOn = bGlow_;
		_glowEffect.SetActiveWithLog(bGlow_, "1");
	}

	public void RefreshMyVisualEffects() {
		if (_bGlowIsOn != BGlowShouldBeOn) {
			ShowGlow(BGlowShouldBeOn);
		}
	}

	private void OnClick() {
		if (RWUtils.GetBCurrentTurnEndedByTime()) { return; }

		ClickMe();
	}

	public void ClickMe() {
		// When the turn has ended by time, this touch-ID filter is skipped, so a direct call to
		// ClickMe still goes on.
		if (RWUtils.IsDesktop && !RWUtils.GetBCurrentTurnEndedByTime() && UICamera.currentTouchID != -1) { return; } // Handling Mouse touch only

		var hero_ = GameManager.Me.LastPlayedCard; // I can spell a skill before I charge enough spirit to play a card
		// A card played this turn that plays automatically blocks the click.
		if (hero_ != null && hero_.PlayedInTurn == GameManager.Me.CurrentTurn && hero_.GetBPlayAutomatically()) { return; }

		if (!GameManager.Me.IsMyTurn()) { return; }

		if (!this.GetCanBeClicked()) { return; }
		this.ActivateClickAbility();

		// Later, after the delay given as 1, the colliders of all battlefield cards are
		// re-enabled.
		GameManager.GMSetTimer(() => {
			GameCard.SetColliderEnabledForAllCardsOnBattleField(true);
		}, 1);
	}

	public static void ResetForNewRound() {
		foreach (UserObject.Owner iUser in RWUtils.GetPlayers()) {
			foreach (var iSection in iUser.GetBattleField().GetSections().Values) {
				iSection.ResetForNewRound();
			}
		}
	}

	/// <summary>
	/// Checks the interface, so a simulated BattleFieldSectionSM also passes; any other zone kind
	/// logs an error and yields null.
	/// </summary>
	public static IBattleFieldSection GetSectionByID(int id_, bool bLogIfError_ = true) {
		IDropZone dropZone = DropZone.GetByID(id_, bLogIfError_);
		if (RWUtils.IsNull(dropZone, string.Empty)) { return null; }

		if (dropZone.IsBattleFieldSection()) {
			return (IBattleFieldSection)dropZone;
		} else {
			RWDebug.LogError("dropZone is id " + id_ + " is not a battleFieldSection!");
			return null;
		}
	}

	/// <summary>
	/// Scene-object counterpart of GetSectionByID; only a BattleFieldSection component passes the
	/// type check.
	/// </summary>
	public static BattleFieldSection GetSectionByIDMB(int id_, bool bLogIfError_ = true) {
		DropZone dropZone = DropZone.GetByIDMB(id_, bLogIfError_);
		if (RWUtils.IsNull(dropZone, string.Empty)) { return null; }

		if (dropZone is BattleFieldSection) {
			return (BattleFieldSection)dropZone;
		} else {
			RWDebug.LogError("dropZone is id " + id_ + " is not a battleFieldSection!");
			return null;
		}
	}

	public static void MarkAsNeedToGlowOrNotForAllSections() {
		// Skipped on the AI's turn, so sections keep whatever marks they had.
		if (GameManager.GetInterfaceInstance().IsAITurn()) { return; } // performance

		foreach (UserObject.Owner iOwner in Enum.GetValues(typeof(UserObject.Owner))) {
			// None is not a player and has no battlefield.
			if (iOwner == UserObject.Owner.None) { continue; }
			iOwner.GetBattleFieldMB().MarkAsNeedToBeGlowOrNot();
		}
	}

	public static void RefreshVisualEffects() {
		foreach (IBattleFieldSection iSection in GameManager.MeMB.GetAllBattleFieldSections()) {
			// Runs RefreshMyVisualEffects on each section of the local game manager, so a glow
			// changes only where BGlowShouldBeOn differs from what is shown.
			RWUtils.Do(RWUtils.Cast<BattleFieldSection>(iSection, "1"), "2", x => x.RefreshMyVisualEffects());
		}
	}
} // class BattleFieldSection
} // namespace ZalteNia
