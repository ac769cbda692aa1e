/*
 * Button that spends one adventure reset through a server call and then reloads the adventure
 * scene from the start. Its enabled state and label follow the player's count of available resets.
 * RefreshMe lets other code, such as the reset timer, update the button after that count changes.
 */
using GameSparks.Core;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Adventure
{
	public class ResetAdventureButton : Button3DBase
	{
		[SerializeField]
		private TextMeshPro _tmPro;

		private static ResetAdventureButton instance;

		protected override void Awake ()
		{
			base.Awake ();
			RefreshState ();
			instance = this;
		}

		private void OnClick ()
		{
			// A disabled button still takes clicks so that it can explain why no reset is
			// possible.
			if (CurrentState == State.Disabled) {
				RestartAdventureDisabledMessage.Show ();
				return;
			}
			ClickBlocker.Enabled = true;
			LoadingCircle.Show ();
			ZalteNiaSparksManager.ResetAdventure (OnSuccess, OnFailed);
		}

		public static void RefreshMe()
		{
			if (RWUtils.IsNull (instance)) {
				return;
			}
			instance.RefreshState ();
		}

		private void RefreshState ()
		{
			var resetsAvailable = RWPlayer.Me.adventureResetsAvailable;
			SetState (resetsAvailable > 0 ? State.Enabled : State.Disabled);
			var localizationText = RWUIMultilanguageManager.GetString ("Scenes", "Adventure", "RestartButton");
			localizationText = localizationText.GetOtherStringIfNullOrEmptyForMultilanguage ("Restart");
			// With no localized text and 2 resets left, the label reads Restart : 2.
			localizationText += " : " + resetsAvailable;
			_tmPro.RWSetTextMultilanguage(localizationText);
		}

		private void OnSuccess (long timeLeftForNextReset_)
		{
			RWPlayer.Me.adventureResetsAvailable--;
			RWPlayer.Me.adventureStatus = 0;
			AdventureManager.CurrentStage = -1;
			RWPlayer.Me.ResetAdventureResetTimeLocallyToValue (timeLeftForNextReset_);
			RWPlayer.Me.AvailableAdventureRewardsByStages.Clear ();
			// The loading circle stays up through the fade and hides just before the scene
			// reloads; the click blocker is not cleared here because the scene is replaced.
			BlackSpriteCover.Fade (true, 0.25f,  () => {
				LoadingCircle.Hide ();
				SceneManager.LoadScene (Constants.GetAdventureSceneName());
			});
		}

		private void OnFailed (string error_)
		{
			if (error_.Contains ("NO_RESETS_AVAILABLE")) {
				ProgressBar.Show ();
				ProgressBar.ShowFailedMessage ("No resets available.");
			} else {
				ProgressBar.Show ();
				ProgressBar.ShowFailedMessage ("ERROR");
			}
			ClickBlocker.Enabled = false;
			LoadingCircle.Hide ();
		}
	}
}
