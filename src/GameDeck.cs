/*
 * Selectable deck tile in the pre-game deck list. Create instantiates the multiplayer deck prefab
 * under GameDecksPanel.Grid, initiates it from a Deck and registers it in the static List, which
 * each tile leaves again in OnDestroy. Clicking a playable tile makes it the current deck, moves
 * the selection effects onto it and enables the scene's play or find-match controls. Press, drag
 * and scroll events are forwarded to the panel's scroll view so the list still scrolls when a drag
 * starts on a tile. Hover shows the deck details viewer and hover effects.
 */
using UnityEngine;
using System.Collections.Generic;
using DeckBuilder;

public class GameDeck : DeckBuilderDeck
{
	/// <summary>
	/// Registry of live tiles: Create adds to it, OnDestroy removes from it, and
	/// RefreshTextsToFitCurrentLanguage walks it.
	/// </summary>
	public static List<GameDeck> List {
		get;
		private set;
	}

	public static void ResetStaticVariables ()
	{
		// Resets this registry and then the base class's static state.
		List = new List<GameDeck> ();

		DeckBuilderDeck.ResetStaticVariables ();
	}

	public override void SetState (State state_)
	{
		base.SetState (state_);

		switch (state_) {
		case Button3DBase.State.Normal:
			spriteRenderer_avatar.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			break;
		case Button3DBase.State.Disabled:
			// Disabled tiles tint the avatar to 140/255, about 0.55, on every channel including
			// alpha, so they look grey and partly transparent.
			spriteRenderer_avatar.color = new Color (140 / 255.0f, 140 / 255.0f, 140 / 255.0f, 140 / 255.0f);
			break;
		}
	}

	private void OnDestroy ()
	{
		if (List != null) {
			List.Remove (this);
		}
	}

	public static GameDeck Create (Deck deck_)
	{
		if (RWUtils.IsNull (deck_, "1")) {
			return null;
		}
		if (RWUtils.IsNull (StorageGameMenu.Instance, "2")) {
			return null;
		}
		GameObject prefab = StorageGameMenu.Instance.prefab_multiPlayer_deck;
		if (RWUtils.IsNull (prefab, "3")) {
			return null;
		}
		if (RWUtils.IsNull (GameDecksPanel.Grid, "4")) {
			return null;
		}

		// Adds the prefab as a child of the grid object and scales it to 1.5 times its size. Any
		// missing piece logs, returns null, and registers nothing.
		GameObject decksGridChild = NGUITools.AddChild (GameDecksPanel.Grid.gameObject, prefab);
		if (RWUtils.IsNull (decksGridChild, "5")) {
			return null;
		}
		GameDeck script = decksGridChild.GetComponent <GameDeck> ();
		if (RWUtils.IsNull (script, "6")) {
			return null;
		}

		script.Initiate (deck_);
		script.transform.localScale = Vector3.one * 1.5f;

		if (List == null) {
			List = new List<GameDeck> ();
		}
		List.Add (script);

		return script;
	}

	public static void RefreshTextsToFitCurrentLanguage ()
	{
		if (List.Count == 0) {
			return;
		}

		foreach (var item in List) {
			if (RWUtils.IsNull (item, "70")) {
				continue;
			}
			item.RefreshRaceTextToFitCurrentLanguage ();
		}
	}

	protected override void OnClick ()
	{
		if (SceneInfo.InFriendlyChallenge == true && FriendlyChallenge.FCManager.BUpdateOpponentInProgress) {
			return;
		}
		// On desktop, NGUI touch ID -1 is the left mouse button, so clicks with other buttons are
		// ignored.
		if (RWUtils.IsDesktop == true && UICamera.currentTouchID != -1) {
			return;
		}
		// Clicking the deck that is already current does nothing.
		if (CurrentDeck == this) {
			return;
		}

		Click ();
	}

	protected override void OnPress (bool isPressed)
	{
		// The hover and details viewer follow the press before any checks, so unplayable or
		// current decks still show their details.
		Hover (isPressed);

		// The press is forwarded to the scroll view so dragging that starts on a tile still
		// scrolls the list.
		if (RWUtils.IsValid (GameDecksPanel.ScrollView, "94", LogType.Error)) {
			GameDecksPanel.ScrollView.Press (isPressed);
		}
		if (RWUtils.IsDesktop == true && UICamera.currentTouchID != -1) {
			return;
		}
		if (IsPlayable == false) {
			return;
		}
		if (CurrentDeck == this) {
			return;
		}
	
		SetPressed (isPressed);
	}

	private void OnDrag (Vector2 delta_)
	{
		if (RWUtils.IsValid (GameDecksPanel.ScrollView, "1", LogType.Error)) {
			GameDecksPanel.ScrollView.Drag ();
		}
	}

	private void OnScroll (float delta_)
	{
		if (RWUtils.IsValid (GameDecksPanel.ScrollView, "1", LogType.Error)) {
			GameDecksPanel.ScrollView.Scroll (delta_);
		}
	}

	public void SelectMe ()
	{
		Click ();
		if (RWUtils.IsValid (GameDecksPanel.Panel, "1", LogType.Error) &&
			RWUtils.IsIndexValid (GameDecksPanel.Panel.worldCorners, 0, "2", false)) {
			
			var panelCornerWorldPos = GameDecksPanel.Panel.worldCorners [0];
			
			// worldCorners[0] is the panel's bottom-left corner. A tile below it is scrolled
			// toward by a fixed 100 units.
			if (transform.position.y < panelCornerWorldPos.y) {
				if (RWUtils.IsValid (GameDecksPanel.ScrollView, "3", LogType.Error)) {
					GameDecksPanel.ScrollView.Scroll (-100.0f);
				}
			}
		}
	}

	private void Click ()
	{
		// Unplayable decks cannot become current.
		if (IsPlayable == false) {
			return;
		}
		// The previous deck loses its pressed state and its effects before this tile takes the
		// selection.
		if (CurrentDeck != null) {
			CurrentDeck.SetPressed (false);
			CurrentDeck.DestroyEffects ();
		}

		if (enableSelectDeckTriggerEffect == true) {
			RWUtils.Spawn (clickedEffectPrefab, transform, 2.0f);
		}
		RWUtils.Spawn (selectedEffectPrefab, selectedEffectContainer.transform);

		SetCurrentDeck (this);
		SetPressed (true);

		// Only the first matching scene branch runs; it hands Deck.Current to that scene's
		// chosen-deck panel and enables its start control.
		if (SceneInfo.InFriendlyChallenge == true) {
			FriendlyChallenge.FCPlayerChosenDeckPanel.Initiate (Deck.Current);
			FriendlyChallenge.FCReadyButton.SetEnabled ();
		} else if (SceneInfo.InMultiplayer == true) {
			Multiplayer.MultiPlayerChosenDeckPanel.Initiate (Deck.Current, RWPlayer.Me.LastMatchType);
			Multiplayer.FindMatchButton.SetEnabled ();
		} else if (SceneInfo.InSingleplayer == true) {
			Singleplayer.SingleplayerChosenDeckPanel.Initiate (Deck.Current);
			// In campaign mode the stage decides too (reached, its act owned).
			if (Singleplayer.SingleplayerManager.CurrentMode != Singleplayer.SingleplayerManager.Mode.Campaign) {
				Singleplayer.PlayAgainstAISingleplayerButton.SetEnabled (true);
			} else {
				Singleplayer.CampaignManager.SetCorrectPlayAgainstAIButtonState ();
			}
		} else if (SceneInfo.InAdventure == true) {
			Adventure.AdventureInfoPanel.Initiate (Deck.Current);
		} else if (SceneInfo.InEvent == true) {
			EventCampaign.ECPlayAgainstAIButton.SetEnabled (true);
		}
	}

	private void Hover (bool isOver)
	{
		if (isOver == true) {
			DeckDetailsViewer.ShowGameMenu (this);
		} else {
			DeckDetailsViewer.Hide ();
		}
		if (IsPlayable == false) {
			return;
		}
		if (isOver == true) {
			// A hover effect is spawned only when the pointer was not already over the tile, so
			// repeated hover calls don't stack effects.
			if (_bIsMouseOverMe == false) {
				RWUtils.Spawn (hoverEffectPrefab, hoverEffectContainer.transform);
			}
		} else {
			// Children are removed from the last index down, destroying every spawned hover
			// effect.
			for (int i = hoverEffectContainer.transform.childCount - 1; i >= 0; i--) {
				Destroy (hoverEffectContainer.transform.GetChild (i).gameObject);
			}
		}
		// The current deck skips the base hover, keeping its pressed look.
		if (CurrentDeck == this) {
			return;
		}

		base.OnHover (isOver);
	}

	protected override void OnHover (bool isOver)
	{
		// On mobile, the hover visuals are driven only through OnPress.
		if (RWUtils.IsMobile == true) {
			return;
		}

		Hover (isOver);
	}

}
