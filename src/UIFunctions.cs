/*
 * Holds the handlers that UI buttons and the Escape key call: scene loads for game, home, info and
 * shop, a sound toggle kept in PlayerPrefs, a Google Play Games leaderboard, and share or rating
 * pages opened as URLs. Loads into Game or Home first reset the static points counter and time
 * scale, and loading Game also clears AppParammeteres.startGame. Shared messages use the
 * "bestResult" PlayerPrefs value, which printfBestScore writes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class UIFunctions : MonoBehaviour
{
	private const string Address = "http://twitter.com/intent/tweet";
	private float volume;
	public string Picture = string.Empty;
	private const string FACEBOOK_URL = "https://www.facebook.com/dialog/feed?";

	/// <summary>
	/// Static, so one starting volume is shared by every instance; Start copies it to the listener.
	/// </summary>
	public static float origVolume = 0.5f;


	void Start()
	{
		volume = origVolume;
		AudioListener.volume = volume;
		// A stored "muteMusic" of 1 pauses all audio; any other value, including the 0 returned
		// for a missing key, unpauses it.
		if (PlayerPrefs.GetInt ("muteMusic") == 1) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}
	}

void Update()
{
    if (Input.GetKeyDown(KeyCode.Escape))
        escapeOfApp();
}

	public void LaucnhGame()
	{
		CharacterController.pointsInThisGame = 0;
		// Sets time scale back to 1 so the loaded scene runs at normal speed whatever value it was
		// left at.
		Time.timeScale = 1;
		Application.LoadLevel ("Game");
		AppParammeteres.startGame = false;
	
	}

	public void GoHome()
	{
		CharacterController.pointsInThisGame = 0;
		Time.timeScale = 1;
		Application.LoadLevel ("Home");

	}


	public void Restart()
	{
		CharacterController.pointsInThisGame = 0;
		Time.timeScale = 1;
		Application.LoadLevel ("Game");
		AppParammeteres.startGame = false;
	}
	public void showLeaderBoard()
	{
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
		// Sign-in is started here, but the report and leaderboard below run only if the user is
		// already signed in when this check runs.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate ((bool success) => {
			});
		}

		if (Social.localUser.authenticated) 
		{
			// PlayerPrefs holds an int, which widens to the long that ReportScore takes.
			long score = PlayerPrefs.GetInt ("bestResult");
			Social.ReportScore (score, "YOUR_LEADERBOARD_ID", (bool success) => {
			});
			//Show leaderboard
			PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_ID");
		}
	}

	public void shareInTwitter()
	{
		int score = PlayerPrefs.GetInt ("bestResult");
		string message = "My best result is " + score + " points in ";
		Share (message, "https://play.google.com/store/apps/details?id=com.example.balljump", 
			"ExampleDev", "en");
	}

	void Share (string text, string url, string related, string lang)
	{
		// Each query value is escaped before it is joined, so spaces and symbols in the message
		// can't break the query string.
		Application.OpenURL (Address +
			"?text=" + WWW.EscapeURL (text) + "&url=" +
			WWW.EscapeURL (url) + "&related=" +
			WWW.EscapeURL (related) +
			"&lang=" + WWW.EscapeURL (lang));
	}


	public void shareInFaceBook()
	{
		int score = PlayerPrefs.GetInt ("bestResult");
		string message = "My best result is " + score + " points in ";
		string url = "https://play.google.com/store/apps/details?id=com.example.balljump";
		string app_id = "YOUR_FACEBOOK_APP_ID";
		string description = "Enjoy this free game! Challenge yourself and your friends.";

		Application.OpenURL (FACEBOOK_URL +
			"app_id=" + app_id +
			"&link=" + url +
			"&name=" + "Ball Jump" +
			"&caption=" + message +
			"&description=" + description +
			"&redirect_uri=https://facebook.com/");
	}

	public void soundButton()
	{
		// Flips between 0 and 1; a missing key reads as 0, so the first press mutes, and any other
		// stored value changes nothing.
		if (PlayerPrefs.GetInt ("muteMusic") == 1) {
			PlayerPrefs.SetInt ("muteMusic", 0);
			AudioListener.pause = false;
		} else if (PlayerPrefs.GetInt ("muteMusic") == 0) {
			PlayerPrefs.SetInt ("muteMusic", 1);
			AudioListener.pause = true;
		}

	}
	void  escapeOfApp()
{
    // Escape from any scene but Home returns to Home; on Home it quits the app.
    if (Application.loadedLevelName != "Home")
        Application.LoadLevel("Home");
    else
        Application.Quit();
}

     public void openFreeAdsVersion()
    {
        Application.LoadLevel("Info");
    }

    public void openRatingApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.balljump");
    }

    public void openShop()
    {
        Application.LoadLevel("Shop");
    }
}
