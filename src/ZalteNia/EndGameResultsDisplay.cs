/*
 * Shows the end-of-match results notification: an outcome banner, a race avatar, the player status
 * panel and the results table. Show creates the instance through StorageManager when needed, and
 * falls back to loading the next scene if that fails. It then hides the tutorial or social UI and
 * calls ShowResultsImplement. ShowResultsImplement chooses the banner and avatar and fills the
 * panels. It then clears option cards and any open window, menu panel or graveyard before
 * ShowImplement plays the tween. A click then fades to black and loads the next scene, once.
 */
using UnityEngine;
using System;

namespace ZalteNia
{
public class EndGameResultsDisplay : TweenNotification
{
	static EndGameResultsDisplay instance;

	public enum Results
	{
		Win,
		Lose,
		Draw
	};
	
	[SerializeField]
	private GameObject _win;
	[SerializeField]
	private GameObject _lose;
	[SerializeField]
	private GameObject _draw;

	[SerializeField]
	private GameObject _winHumansAvatar;
	[SerializeField]
	private GameObject _winNatureAvatar;
	[SerializeField]
	private GameObject _winMonstersAvatar;

	[SerializeField]
	private GameObject _loseHumansAvatar;
	[SerializeField]
	private GameObject _loseNatureAvatar;
	[SerializeField]
	private GameObject _loseMonstersAvatar;

	[SerializeField]
	private GameObject _drawHumansAvatar;
	[SerializeField]
	private GameObject _drawNatureAvatar;
	[SerializeField]
	private GameObject _drawMonstersAvatar;

	[SerializeField]
	private GameObject _content;

	[SerializeField]
	private EndGameResultsPlayerStatus _playerStatus;
	[SerializeField]
	private EndGameResultsTable _table;

	bool _bClickable;

	/// <summary>
	/// Where ShowImplement places the notification. Show parks it out of view until then.
	/// </summary>
	Vector3 POSITION = new Vector3(0, 1.5f, 40f);

	#region Unity

	override protected void OnDestroy()
	{
		base.OnDestroy();
		instance = null;
	}

	#endregion

	#region Notification overrides

	override protected void GetTweens()
	{
		GetTweensFrom(_content);
	}

	#endregion



	public static bool GetIsVisible()
	{
		if (instance == null)
		{
			return false;
		}

		return instance.IsVisible;
	}

	/// <param name="onFinish_">Called before black fade out starts</param>
	public void FadeBlackBackground(Action onFinish_)
	{
		BeforeGameBeginsBlackBackground.FadeOnFull(onFinish_);
	}

	#region Show

	void InitiateExtraParams()
	{
		Deck deck = null;

		// In spectate mode the deck comes from the match's player for RWUtils.Me; otherwise it is
		// the current deck.
		if (GameManager.BSpectateMode)
		{
			deck = RWUtils.Get(OwnerTools.GetGamePlayerFromMatch(RWUtils.Me), x => x.Deck);
		}
		else
		{
			deck = Deck.Current;
		}

		// An invalid deck falls back to Race.None. Missing race info falls back to an empty
		// RaceInfo, so the reads below always have an object.
		Card.Race race = RWUtils.IsValidLog(deck) ? deck.Race : Card.Race.None;
		Person.RaceInfo lastRace = RWUtils.Get(RWPlayer.Me.PlayerRaces, race);
		if (RWUtils.IsNull(lastRace))
		{
			lastRace = new Person.RaceInfo(null, string.Empty);
		}

		// The "before" values come from snapshots on GameManager.MeMB; the "after" values come
		// from RWPlayer.Me.
		EndGame.EGPlayerStatusPanel.Params myParam = new EndGame.EGPlayerStatusPanel.Params();
		myParam.ratingBeforeMatch = GameManager.MeMB.ratingBeforeMatch;
		myParam.ratingAfterMatch = RWPlayer.Me.Rating;
		EndGame.EGPlayerStatusPanel.MyParams = myParam;

		EndGame.EGFinishedPlacementPanel.Params startPlacementResult = new EndGame.EGFinishedPlacementPanel.Params();
		startPlacementResult.ratingAfterMatch = RWPlayer.Me.Rating;
		EndGame.EGFinishedPlacementPanel.MyParams = startPlacementResult;

		RWUtils.Do(_playerStatus, x => 
		{
			EndGameResultsPlayerStatus player = x;
			EndGameResultsPlayerStatus.Params p = new EndGameResultsPlayerStatus.Params();
			p.xpAfterMatch = (int)lastRace.Xp;
			p.xpBeforeMatch = GameManager.MeMB.xpBeforeMatch;
			p.xpToLastLevelAfterMatch = (int)lastRace.xpToLastLevel;
			p.xpToLastLevelBeforeMatch = GameManager.MeMB.xpToLastLevelBeforeMatch;
			p.xpToNextLevelAfterMatch = (int)lastRace.xpToNextLevel;
			p.xpToNextLevelBeforeMatch = GameManager.MeMB.xpToNextLevelBeforeMatch;
			p.levelAfterMatch = (int)lastRace.level;
			p.levelBeforeMatch = GameManager.MeMB.levelBeforeMatch;
			player.Initiate(p);
		});

		RWUtils.Do(_table, x =>
		{
			x.Initiate();
		});
	}

	/// <summary>
	/// During first onboarding or a tutorial, the XP bar is hidden and only the table is initiated.
	/// </summary>
	void InitiateForFirstOnBoarding()
	{
		RWUtils.Do(_playerStatus, x =>
		{
			x.HideXPBar();
		});

		RWUtils.Do(_table, x =>
		{
			x.Initiate();
		});
	}

	/// <summary>
	/// Clears the flag before loading, so repeated clicks trigger at most one scene load.
	/// </summary>
	void OnClick()
	{
		if (!_bClickable)
		{
			return;
		}

		_bClickable = false;
		LoadNextScene();
	}
	
	/// <summary>
	/// Creates the table with results and avatars.
	/// </summary>
	public static void Show(Results results_)
	{
		// Creates the instance lazily. If creation still yields nothing, the results are skipped
		// and the game moves straight on.
		if (instance == null)
		{
			instance = StorageManager.CreateGeneric<EndGameResultsDisplay>(false);
		}

		if (RWUtils.IsNull(instance))
		{
			LoadNextScene();
			return;
		}

		instance.transform.position = Constants.OUT_OF_VIEW;
		
		if (TutorialManager.InTutorialMode)
		{
			SkipTutorialButton.DestroyMe();
		}
		else
		{
			if (FriendListMenu.IsVisible)
			{
				FriendListMenu.Show(false);
			}
			if (ChatPanel.IsVisible)
			{
				ChatPanel.Hide();
			}
		}

		MatchHistoryPiece.ClearCurrentHoveredByUser();
		instance.ShowResultsImplement(results_);
	}

	void ShowResultsImplement(Results results_)
	{
		NotificationsCamera.AddGameObject(gameObject);
		MenusCamera.AddGameObject(gameObject);

		// Without an active hero, the method returns after camera registration, so no banner is
		// chosen and ShowImplement never runs.
		if (RWUtils.IsNull(OwnerTools.GetActiveHero(RWUtils.Me)))
		{
			return;
		}

		Card.Race race = RWUtils.Get(OwnerTools.GetActiveHero(RWUtils.Me).HeroCard, x => x.MyRace);

		BlurredCamera.BForceBlurOn = true;

		// For example, Lose with a Nature hero sets _lose as the notifier and activates
		// _loseNatureAvatar. Other races get the banner but no avatar.
		switch(results_)
		{
		case Results.Win:
			_theNotifier = _win;
			switch (race)
			{
			case Card.Race.Humans:
				RWUtils.SetActiveSafe(_winHumansAvatar, true);
				break;
			case Card.Race.Nature:
				RWUtils.SetActiveSafe(_winNatureAvatar, true);
				break;
			case Card.Race.Monsters:
				RWUtils.SetActiveSafe(_winMonstersAvatar, true);
				break;
			}
			break;
		case Results.Lose:
			_theNotifier = _lose;
			switch (race)
			{
			case Card.Race.Humans:
				RWUtils.SetActiveSafe(_loseHumansAvatar, true);
				break;
			case Card.Race.Nature:
				RWUtils.SetActiveSafe(_loseNatureAvatar, true);
				break;
			case Card.Race.Monsters:
				RWUtils.SetActiveSafe(_loseMonstersAvatar, true);
				break;
			}
			break;
		case Results.Draw:
			_theNotifier = _draw;
			switch (race)
			{
			case Card.Race.Humans:
				RWUtils.SetActiveSafe(_drawHumansAvatar, true);
				break;
			case Card.Race.Nature:
				RWUtils.SetActiveSafe(_drawNatureAvatar, true);
				break;
			case Card.Race.Monsters:
				RWUtils.SetActiveSafe(_drawMonstersAvatar, true);
				break;
			}
			break;
		}

		// This condition must stay in step with the one in ShowImplement, which animates results
		// only when the full parameters were initiated here.
		if (UserProfile.BFinishedFirstOnBoarding
		&& !TutorialManager.InTutorialMode)
		{
			InitiateExtraParams();
		}
		else
		{
			InitiateForFirstOnBoarding();
		}


		ShowAfterCleaningOtherObjectsFromTheScreen();
	}

	void ShowImplement()
	{
		// Clicks are enabled only 2 seconds after the last callback passed to Show runs.
		this.Show(POSITION, true, -1f, null, null, null, delegate ()
		{
			if (UserProfile.BFinishedFirstOnBoarding
			&& !TutorialManager.InTutorialMode)
			{
				RWUtils.Do(_playerStatus, x =>
				{
					x.AnimateGameResults();
				});
			}

			RWUtils.SetTimer(2f, delegate () { _bClickable = true; });
		});
	}

	/// <summary>
	/// Only the first matching branch runs, so its order decides what closes. Every branch ends in
	/// ShowImplement, but StopAllGameOperations is called only in the window and menu branches.
	/// </summary>
	void ShowAfterCleaningOtherObjectsFromTheScreen()
	{
		if (GameManager.MeMB.OptionCards.Count > 0)
		{
			GameManagerFunctions.RemoveOptionCards(GameManager.MeMB);
		}

		if (TweenWindow.Current != null)
		{
			TweenWindow.Current.Hide(null, delegate ()
			{
				GameManager.GetRealGameInstance().StopAllGameOperations();
				ShowImplement();
			});
		}
		else if (MenuPanel.Current != null)
		{
			MenuPanel.Current.ShowAnimate(false, delegate ()
			{
				GameManager.GetRealGameInstance().StopAllGameOperations();
				ShowImplement();
			});
		}
		else if (OwnerTools.GetGraveyardMB(UserObject.Owner.Player1).IsVisible)
		{
			UserGraveyard graveyard = OwnerTools.GetGraveyardMB(UserObject.Owner.Player1);
			CloseGraveyard(graveyard, ShowImplement);
		}
		else if (OwnerTools.GetGraveyardMB(UserObject.Owner.Player2).IsVisible)
		{
			UserGraveyard graveyard = OwnerTools.GetGraveyardMB(UserObject.Owner.Player2);
			CloseGraveyard(graveyard, ShowImplement);
		}
		else
		{
			ShowImplement();
		}
	}

	/// <param name="onFinish_">Called on graveyard close finish</param>
	static void CloseGraveyard(UserGraveyard graveyard_, Action onFinish_)
	{
		// Subscribes before calling Close, so the callback fires when this close's hide finishes.
		graveyard_.OnNextHideFinish += onFinish_;
		graveyard_.Close();
		HideGraveyardButton.Hide();
		CloseGraveyardButton.Hide();
	}

	#endregion

	/// <summary>
	/// Black background animation must be done before this method is called. Animations are done before game is rendered by the game engine!
	/// </summary>
	static void LoadNextScene()
	{
		// Fades the black cover in over 0.25 s, then resets GameManager's static state before
		// loading the next scene.
		BlackSpriteCover.Fade(true, 0.25f, delegate ()
		{
			GameManager.ResetStaticVariables();
			GameManager.MeMB.LoadNextSceneAfterGameEnd();
		});
	}
}
}
