/*
 * Plays the Unity Ads rewarded video placement if it is ready and otherwise logs an error. The
 * result callback only logs whether the ad failed, was skipped or finished, and grants nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchAdForRewardButton : Button3DBase 
{
	private void OnClick()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleAdResults;
			Advertisement.Show(
					"rewardedVideo"
					, options
				);
		}
		else
		{
			RWDebug.LogError("Advertisement not ready!");
		}
	}

	private void HandleAdResults(ShowResult result_)
	{
		switch (result_)
		{
			case ShowResult.Failed:
				Debug.Log ("Failed");
				break;
			case ShowResult.Skipped:
				Debug.Log ("Skipped");
				break;
			case ShowResult.Finished:
				Debug.Log ("Finished");
				break;
		}
	}
}
