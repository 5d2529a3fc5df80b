/*
 * Drives the menu scenes through Round's host with text commands (click, frames, tap, touch,
 * back), then checks scene names, PlayerPrefs, component state and the host's log. Each test
 * begins with Start, which builds a fresh host and loads Home. Later Run calls feed more commands
 * to that same host, so PlayerPrefs set between the two take effect before those commands.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Round
{
	/// <summary>
	/// Reads the child's own active flag, so it shows what the shop item switched on or off,
	/// whatever its parents' state.
	/// </summary>
	static bool Shown(string item, string part) => Find(item).transform.Find(part).gameObject.activeSelf;

	[Fact]
	public void LaunchSignsInOnceAndTracksTheLaunchLast()
	{
		// Home loads twice here, at start and after Shop, so one sign-in, one activation and one
		// authenticator object show that returning Home does not log in again.
		Start("frames 1", "click Shop", "click Home", "frames 1");
		Assert.Single(log, "Play Games signed in");
		Assert.Single(log, "Play Games activated");
		Assert.Single(Object.FindObjectsOfType(typeof(GPGSAutentificator)));
		var appsFlyer = log.Where(line => line.StartsWith("AppsFlyer")).ToList();
		Assert.Equal(12, appsFlyer.Count);
		Assert.Equal("AppsFlyer key YOUR_APPSFLYER_DEV_KEY", appsFlyer[0]);
		Assert.Equal("AppsFlyer app launch tracked", appsFlyer[5]);
	}

	[Fact]
	public void TheHomeLabelFollowsTheSystemLanguage()
	{
		var language = CultureInfo.CurrentUICulture;
		Start("frames 1");
		Assert.Equal("PLAY", Text("PlayLabel"));
		// The second Start builds a new host, so Home reads the changed language; the culture is
		// restored before asserting so a failure cannot leave ru-RU set for later tests.
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		Start("frames 1");
		CultureInfo.CurrentUICulture = language;
		Assert.Equal("ИГРАТЬ", Text("PlayLabel"));
	}

	[Fact]
	public void TheShopSellsForRubinsAndTheGameWearsWhatIsActive()
	{
		Start("click Shop", "frames 1");
		PlayerPrefs.SetInt("Rubins", 120);
		Run("click BG1", "frames 1");
		Assert.True(Shown("BG1", "ActivateFlag"));
		Assert.True(Shown("BG2", "Price") && Shown("BG2", "UnknownPhoto"));

		Run("click BG2", "frames 1");
		// 120 - 50 = 70, so BG2 costs 50; buying it also activates it and moves the flag off BG1.
		Assert.Equal(70, PlayerPrefs.GetInt("Rubins"));
		Assert.Equal("bought", PlayerPrefs.GetString("BG2"));
		Assert.True(Shown("BG2", "ActivateFlag") && Shown("BG2", "Photo"));
		Assert.False(Shown("BG2", "Price"));
		Assert.False(Shown("BG1", "ActivateFlag"));

		// With 70 left, these two clicks neither spend nor activate anything.
		Run("click BG4", "click Skin3", "frames 1");
		Assert.Equal(70, PlayerPrefs.GetInt("Rubins"));
		Assert.False(Shown("BG4", "ActivateFlag") || Shown("Skin3", "ActivateFlag"));

		// Skin2 takes the next 50 (70 to 20); the owned BG1 and BG2 cost nothing and only switch
		// the active background, ending on BG2.
		Run("click Skin2", "click BG1", "click BG2", "frames 1");
		Assert.Equal(20, PlayerPrefs.GetInt("Rubins"));
		Assert.Equal("Skin2", PlayerPrefs.GetString("activatedSkin"));
		Assert.Equal("BG2", PlayerPrefs.GetString("activatedBG"));

		// The Game scene applies the active picks: BG2 sets the camera colour, background object
		// and barrier sprite, and Skin2 sets the ball sprite.
		Run("click Home", "click Play", "frames 2");
		Assert.Equal(new Color(0.1f, 0.3f, 0.1f), Find("Main Camera").GetComponent<Camera>().backgroundColor);
		Assert.NotNull(Find("Background2"));
		Assert.Null(Find("Background1"));
		Assert.Equal("barrierA2", Find("BarrierTypeA(Clone)").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("ball2", Find("CharacterA").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TheSoundButtonMutesEveryScene()
	{
		Start("click Sound", "frames 1");
		Assert.True(AudioListener.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("muteMusic"));
		Assert.Equal("sound-off", Find("Sound").GetComponent<Image>().sprite.name);

		// The mute carries into Game: a tap there logs no jump sound.
		Run("click Play", "frames 1", "tap");
		Assert.True(AudioListener.pause);
		Assert.DoesNotContain("sound jump", log);

		Run("back", "click Sound", "frames 1");
		Assert.False(AudioListener.pause);
		Assert.Equal("sound-on", Find("Sound").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void TheLeaderboardGetsTheBestScore()
	{
		Start();
		// Set after Start, so the button reads the stored best when clicked; the score is reported
		// before the board is shown.
		PlayerPrefs.SetInt("bestResult", 42);
		Run("click Leaderboard");
		Assert.Contains("score 42 reported to YOUR_LEADERBOARD_ID", log);
		Assert.Equal("leaderboard YOUR_LEADERBOARD_ID shown, best 42", log.Last());
	}

	[Fact]
	public void SharingCarriesTheBestScoreAndButtonsGoWhereTheySay()
	{
		Start();
		PlayerPrefs.SetInt("bestResult", 42);
		Run("click Twitter", "click Facebook", "click Rate");
		Assert.Contains("OpenURL http://twitter.com/intent/tweet?text=My+best+result+is+42+points+in+&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.balljump&related=ExampleDev&lang=en", log);
		Assert.Contains(log, line => line.StartsWith("OpenURL https://www.facebook.com/dialog/feed?") && line.Contains("&caption=My best result is 42 points in &"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.balljump", log);

		Run("click NoAds", "click Home", "click Shop", "click Home", "click Play", "tap", "touch BarrierTypeA(Clone)", "click NoThanks", "click Restart");
		// line[9..] drops the 9-character "-- scene " prefix; the URL clicks changed no scene, so
		// the list starts with the Home loaded at start.
		Assert.Equal(new[] { "Home", "Info", "Home", "Shop", "Home", "Game", "Result", "Game" }, log.Where(line => line.StartsWith("-- scene ")).Select(line => line[9..]));
	}

	[Fact]
	public void TheBackKeyGoesHomeAndQuitsFromHome()
	{
		Start("click NoAds", "back", "click Shop", "back", "click Play", "back", "click Play", "tap", "touch BarrierTypeA(Clone)", "click NoThanks", "back", "back", "click Play");
		// Back from Info, Shop, Game and Result loads Home; back on Home quits, and the Play click
		// after it adds no line.
		Assert.Equal(new[] { "Home", "Info", "Home", "Shop", "Home", "Game", "Home", "Game", "Result", "Home" }, log.Where(line => line.StartsWith("-- scene ")).Select(line => line[9..]));
		Assert.Equal("Quit", log.Last());
	}

	[Fact]
	public void AClickPlaysTheButtonSound()
	{
		Start("click Rate");
		// The click sound is logged just before the last line.
		Assert.Equal("sound button", log[^2]);
	}
}
