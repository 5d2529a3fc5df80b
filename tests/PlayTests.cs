/*
 * Plays the Game scene through Round's host: tap lifts the ball, frames advance time, and touch
 * names an object the ball meets. Tests check the score text, Time.timeScale, positions, active
 * flags, PlayerPrefs and the log. They cover the barrier slots, the continue menu offline and
 * online, game over, ad counting and rubins. A value needed before play, such as a stored best, is
 * set between Start and the Run that clicks Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Round
{
	/// <summary>
	/// Searches the host's full object list rather than GameObject.Find, so inactive barriers are
	/// included too.
	/// </summary>
	static GameObject[] Barriers() => Engine.objects.Where(o => o.name.StartsWith("Barrier")).ToArray();

	[Fact]
	public void TapsRaiseTheBallAndTheScoreInTheGame()
	{
		Start("click Play", "frames 1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("0", Text("Score"));
		Assert.Equal(1, Time.timeScale);

		Run("tap", "frames 10", "tap", "frames 10", "tap", "frames 10");
		Assert.True(CharacterController.pointsInThisGame > 1);
		// No best is stored yet, so any score counts as a record and gets the suffix.
		Assert.Equal(CharacterController.pointsInThisGame + " RECORD", Text("Score"));
		Assert.True(Find("Main Camera").transform.position.y > 0);
		Assert.Null(Find("Push&Dash"));
		Assert.Contains("sound jump", log);
		Assert.True(AppParammeteres.gameSpeed > 1);
	}

	[Fact]
	public void TheScoreIsNoRecordUpToTheStoredBest()
	{
		Start();
		PlayerPrefs.SetInt("bestResult", 50);
		Run("click Play", "tap", "frames 10");
		// With a stored best of 50, one tap's score stays at or under it and shows as a bare
		// number.
		Assert.Equal(CharacterController.pointsInThisGame.ToString(), Text("Score"));
	}

	[Fact]
	public void WithoutTapsTheBallFallsBelowTheCameraAndCrashes()
	{
		// The ball's height after 20 frames is the reference; 200 untapped frames must bring it
		// lower.
		Start("click Play", "tap", "frames 20");
		float top = Find("CharacterA").transform.position.y;
		Run("frames 200");
		Assert.True(Find("CharacterA").transform.position.y < top);
		Assert.NotNull(Find("ContinueMenu"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TheLevelLaysItsSlotsAndSwitchesTheHiddenOnesOn()
	{
		Start("click Play", "frames 1");
		var ys = Barriers().Select(b => b.transform.position.y).ToList();
		Assert.Equal(0, ys.Min());
		// Barriers sit on 80 slots 7 apart, from 0 up to 79 * 7 = 553.
		Assert.Equal(79 * 7, ys.Max());
		Assert.All(ys, y => Assert.Equal(0, y % 7));
		Assert.Contains(Barriers(), b => !b.activeSelf);

		// After 160 frames every barrier is active, so later tests wait this long before touching
		// them.
		Run("frames 160");
		Assert.All(Barriers(), b => Assert.True(b.activeSelf));
	}

	[Fact]
	public void TouchedBarriersMoveALoopUpAndSlideBackOrKeepSpinning()
	{
		Start("click Play", "frames 160");
		var a = Find("BarrierTypeA(Clone)").transform;
		var c = Find("BarrierTypeC(Clone)").transform;
		float x = a.position.x, y = a.position.y;
		Run("frames 1");
		float slide = a.position.x - x;

		Run("touch BarrierTypeA(Clone)");
		// 560 = 80 slots * 7: a touched barrier jumps one full loop above its old place.
		Assert.Equal(y + 560, a.position.y);
		x = a.position.x;
		Run("frames 1");
		// Its sideways step per frame reverses sign; barrier C instead keeps the same spin step.
		Assert.Equal(-slide, a.position.x - x, 3);

		float z = c.eulerAngles.z;
		Run("frames 1");
		float spin = c.eulerAngles.z - z;
		Run("touch BarrierTypeC(Clone)");
		z = c.eulerAngles.z;
		Run("frames 1");
		Assert.Equal(spin, c.eulerAngles.z - z, 3);
	}

	[Fact]
	public void ABarrierOpensTheContinueMenuWhichOfflineCannotSave()
	{
		Start("click Play", "tap", "frames 5", "touch BarrierTypeA(Clone)");
		Assert.Equal(0, Time.timeScale);
		// 720 - 20 = 700: the crash places the menu there.
		Assert.Equal(720 - 20, Find("ContinueMenu").transform.position.x);
		Assert.Equal("Save me (no connection)", Text("SaveForAdsButtonText"));

		Run("click SaveForAds", "frames 40");
		// The host refuses the click because the offline button is disabled; the menu still
		// reaches x = 0 and the scene stays Game.
		Assert.Equal("no active, enabled button SaveForAds", log.Last());
		Assert.Equal(0, Find("ContinueMenu").transform.position.x);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void OnlineAVideoAdContinuesOnceAndTheNextCrashEnds()
	{
		// Disposed when the test ends, which restores the previous proxy.
		using var online = new Online();
		Start("click Play", "tap", "frames 5", "touch BarrierTypeA(Clone)");
		Assert.Equal("Save me", Text("SaveForAdsButtonText"));

		Run("click SaveForAds");
		Assert.Contains("Unity Ads video shown: rewardedVideoZone", log);
		Assert.Null(Find("ContinueMenu"));
		Assert.NotNull(Find("Push&Dash"));
		var ball = Find("CharacterA");
		Assert.False(ball.GetComponent<Collider2D>().enabled);
		Run("frames 11");
		Assert.False(ball.GetComponent<SpriteRenderer>().enabled);

		// The tap commands plus 11 + 74 frames keep the collider off; two more frames switch it
		// back on.
		Run("tap", "tap", "frames 74");
		Assert.False(ball.GetComponent<Collider2D>().enabled);
		Run("frames 2");
		Assert.True(ball.GetComponent<Collider2D>().enabled);

		// A second crash after the continue ends the game in Result.
		Run("touch BarrierTypeB(Clone)", "frames 30");
		Assert.Equal("Result", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndCountsTheDropsPassed()
	{
		Start();
		PlayerPrefs.SetInt("bestResult", 1000);
		Run("click Play");
		for (int i = 0; i < 100; i++)
			Run("tap", "frames 4");
		// gameScore is written during play, before the crash.
		int drops = PlayerPrefs.GetInt("gameScore");
		Assert.True(drops > 0);
		Run("touch BarrierTypeA(Clone)", "click NoThanks", "frames 1");
		Assert.Equal("Result", Application.loadedLevelName);
		Assert.Equal("1000", Text("BestScore"));
		Assert.Equal(drops.ToString(), Text("AllPoints"));
		Assert.Contains("AdMob banner loaded: YOUR_ADMOB_BANNER_UNIT_ID", log);
		Assert.Contains("AdMob banner hidden", log);

		// Lowered below any real score so this game must replace the best.
		PlayerPrefs.SetInt("bestResult", 1);
		Run("click Restart", "frames 1");
		Assert.Equal("0", Text("Score"));
		Assert.Equal(1, Time.timeScale);
		Run("tap", "frames 10", "tap", "frames 10", "tap", "frames 10", "touch BarrierTypeA(Clone)", "click NoThanks", "frames 1");
		Assert.Equal(CharacterController.pointsInThisGame.ToString(), Text("BestScore"));
		Assert.Equal(CharacterController.pointsInThisGame, PlayerPrefs.GetInt("bestResult"));
	}

	[Fact]
	public void EveryTwentiethGameShowsAnInterstitial()
	{
		Start();
		// 18 stored games: the first ending shows no interstitial, the second does and resets the
		// counter to 0.
		PlayerPrefs.SetInt("amountOfGames", 18);
		Run("click Play", "tap", "touch BarrierTypeA(Clone)", "click NoThanks");
		Assert.DoesNotContain(log, line => line.StartsWith("Heyzap interstitial"));
		Run("click Restart", "tap", "touch BarrierTypeA(Clone)", "click NoThanks");
		Assert.Contains("Heyzap interstitial shown: default", log);
		Assert.Equal(0, PlayerPrefs.GetInt("amountOfGames"));
	}

	[Fact]
	public void ARubinIsKeptAndMovesOnWithoutEndingTheGame()
	{
		Start("click Play", "tap", "frames 2");
		var rubin = Find("Rubin").transform;
		float before = rubin.position.y;
		Run("touch Rubin", "frames 1");
		// Rubins starts at 0 here, so one pickup stores 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Rubins"));
		Assert.NotEqual(before, rubin.position.y);
		Assert.True(rubin.position.y > Find("CharacterA").transform.position.y);
		Assert.Null(Find("ContinueMenu"));
		Assert.Equal(1, Time.timeScale);
	}
}
