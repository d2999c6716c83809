/*
 * Plays a Unity Ads rewarded video and reports the result in InfoPanel. A finished view adds one
 * letter hint and saves it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideo : MonoBehaviour {

	public Transform VideoPanel;
	public Transform InfoPanel;

	public void ShowRewardedAd()
	{
		// When no ad is ready, the failure message appears at once.
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else
			ShowInfo (true);
	}

	public void ShowInfo (bool failed)
	{
		if (failed) {
			LoadScene.adInfoText = "No video found.\nTry again later.";
		} else {
			LoadScene.adInfoText = "You got 1 Free Hint!";
		}
		// The message is kept in LoadScene.adInfoText as well as shown in the title.
		InfoPanel.Find ("Panel").Find ("Title").GetComponent<Text> ().text = LoadScene.adInfoText;
		VideoPanel.gameObject.SetActive (false);
		InfoPanel.gameObject.SetActive (true);
	}

	private void HandleShowResult (ShowResult result)
	{

		switch (result)
		{
		case ShowResult.Finished:
			PlayerPrefs.SetInt ("LetterHintsCount", PlayerPrefs.GetInt ("LetterHintsCount")+1);
			PlayerPrefs.Save ();
			ShowInfo (false);
			break;
		// A skipped video grants nothing and leaves the panels as they are.
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			ShowInfo (true);
			break;
		}
	}
}
