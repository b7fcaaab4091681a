/*
 * Runs the page manager's screens through the scene: start-up from a saved prefs file, a run, its
 * end with the continue offer, the continue itself, pause and restart, the menu screens and the
 * score table. Each step is a typed command whose returned screen text begins with the state and
 * screen names, and most checks read that text. Others look at globales, scene objects by tag or
 * name, and the log.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The page manager's screens and runs, through the example's scene and its typed lines.</summary>
public class PageTests : Scene
{
	/// <summary>
	/// Counts occurrences by splitting: "a x b x" split on "x" gives 3 pieces, so 2.
	/// </summary>
	static int Count(string text, string part) { return text.Split(part).Length - 1; }

	[Fact]
	public void StartUpShowsTheMenuFromSavedData()
	{
		// Lines are key=value, the form PlayerPrefs reads; the best of 250 then shows as the
		// menu's record.
		File.WriteAllText(prefs, "maxDistance=250\ntotalLifeMeters=450\n");
		Start();
		string screen = Do("wait 10");
		Assert.StartsWith("state MENU, screen MENU", screen);
		Assert.Contains("LastRecord: Best 250", screen);
		Assert.Contains("images: Medal 1 medal 1, Medal 2 medal 2, Next medal 3,", screen);
		Assert.Contains("Login Sucess", log.ToString());
		Assert.Contains("audio Music(Clone) plays music", log.ToString());
	}

	[Fact]
	public void ARunSlidesWithObstaclesBarCameraAndStageName()
	{
		string screen = Do("toGame");
		Assert.StartsWith("state INGAME, screen INGAME", screen);
		Assert.Contains("DisplayLevel: 0 / 200", screen);
		Assert.Equal(1, globales.numberOfGames);
		// The stage name reads Entering at frame 8 and Stage0 60 frames later, by when the speed
		// has grown.
		Assert.Contains("StageName: Entering", Do("wait 8"));
		float speed = globales.speedHUD;
		Assert.Contains("StageName: Stage0 0", Do("wait 60"));
		Assert.True(globales.speedHUD > speed);
		Vector3 player = Player.transform.position;
		// The player slides toward lower z, with the camera 60 above it in z and the bar more than
		// 300 above.
		Assert.True(player.z < -20f);
		Assert.Equal(player.z + 60f, Camera.main.transform.position.z, 1);
		Assert.True(Named("Bar(Clone)").transform.position.z > player.z + 300f);
		GameObject[] rocks = GameObject.FindGameObjectsWithTag("Rock");
		Assert.NotEmpty(rocks);
		Assert.All(rocks, r => Assert.True(r.transform.position.z <= -400f));
		Assert.True(Count(log.ToString(), "typewriter") >= 16);
	}

	[Fact]
	public void AnEndedRunOffersTheContinueThenSavesAndReportsTheScores()
	{
		Do("toGame");
		Do("wait 100");
		GameObject player = Player;
		Do("destroyAllPlayers");
		// The destroyed player's transform is still read for its last position.
		Vector3 last = player.transform.position;
		Assert.StartsWith("state CONTINUE, screen GAMEOVER", Do("wait 1"));
		Vector3 hole = Named("Hole(Clone)").transform.position;
		// The hole is placed at y 40 and about 500 below the last z, within 2 either way.
		Assert.Equal(40f, hole.y);
		Assert.InRange(hole.z, last.z - 502f, last.z - 498f);
		int distance = globales.meterScore;
		Assert.True(distance > 20);
		string screen = Do("endGameGoToScores");
		Assert.StartsWith("state GAMEOVER", screen);
		// With no earlier record the metrics read Best!, and the sum is the earlier total, 0, plus
		// this run.
		Assert.Contains("Metrics: Best! " + distance + " | 0 + " + distance + " = " + distance, screen);
		Assert.Contains("score " + distance + " reported to YOUR_TOP_LEADERBOARD_ID", log.ToString());
		Assert.Contains("score " + distance + " reported to YOUR_TOTAL_LEADERBOARD_ID", log.ToString());
		Assert.Contains("audio gameControl plays one shot nendGameSnd", log.ToString());
		// At the end the hole's scale turns negative, and 2 frames later no hole is left.
		Assert.True(Named("Hole(Clone)").transform.localScale.x < 0f);
		Assert.Contains("hole none", Do("wait 2"));
		Color before = Named("GameOverText").GetComponent<Text>().color;
		Do("wait 1");
		Assert.NotEqual(before.ToString(), Named("GameOverText").GetComponent<Text>().color.ToString());

		// Starting again reloads the saved data: the best, the total and the game count all carry
		// over.
		Start();
		Assert.Contains("LastRecord: Best " + distance, Do("wait 1"));
		Assert.Equal(distance, globales.totalLifeMeters);
		Assert.Equal(1, globales.numberOfGames);
	}

	[Fact]
	public void TheContinuePutsThePlayerBackPausedAndTheNextDeathEndsTheRun()
	{
		Do("toGame");
		Do("wait 350");
		Do("destroyAllPlayers");
		Do("wait 1");
		Vector3 point = globales.coordContinue;
		Assert.Contains(GameObject.FindGameObjectsWithTag("Rock"), r => Mathf.Abs(r.transform.position.z - point.z) < 80f);
		// A skipped ad leaves the continue offer open; only a finished one goes on, to the pause.
		Advertisement.answer = ShowResult.Skipped;
		Assert.StartsWith("state CONTINUE", Do("showAdToContinue"));
		Advertisement.answer = ShowResult.Finished;
		Assert.StartsWith("state PAUSE, screen PAUSE", Do("showAdToContinue"));
		Assert.Equal(2, Count(log.ToString(), "plays one shot startSnd"));
		// The continue clears rocks within 80 of the point and sets the player there at y 0; while
		// paused it stays for 3 frames.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Rock"), r => Mathf.Abs(r.transform.position.z - point.z) < 80f);
		Assert.Equal(new Vector3(point.x, 0f, point.z).ToString(), Player.transform.position.ToString());
		Assert.Contains("hole none", Do("wait 3"));
		Assert.Equal(point.z, Player.transform.position.z, 1);
		// isContinue is false after one use, so the next death skips the offer and ends the run.
		Assert.False(globales.isContinue);
		Assert.StartsWith("state INGAME", Do("backToGame"));
		Do("wait 30");
		Assert.True(Player.transform.position.z < point.z - 1f);
		Do("destroyAllPlayers");
		Assert.StartsWith("state GAMEOVER", Do("wait 1"));
	}

	[Fact]
	public void PauseResumeAndRestartFromPauseAndFromGameOver()
	{
		Do("toGame");
		Do("wait 20");
		Assert.StartsWith("state PAUSE", Do("pauseGame"));
		float z = Player.transform.position.z;
		Do("wait 5");
		// Pausing holds the player's z fixed; resuming lets it fall again.
		Assert.Equal(z, Player.transform.position.z);
		Do("backToGame");
		Do("wait 5");
		Assert.True(Player.transform.position.z < z);
		// Restart is tried from pause and from game over; each must give one player near the
		// start, a bar and a time scale of 1.
		foreach (string from in new[] { "pauseGame", "endGameGoToScores" })
		{
			Do(from);
			Do("restartGame");
			string screen = Do("wait 5");
			Assert.StartsWith("state INGAME", screen);
			Assert.Contains("StageName: Ent", screen);
			Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
			Assert.True(Player.transform.position.z > -5f);
			Assert.NotNull(Named("Bar(Clone)"));
			Assert.Equal(1, Time.timeScale);
		}
		Do("OnApplicationPause");
		// The application-pause call puts the game in PAUSE as well.
		Assert.Equal(gameControl.State.PAUSE, gameControl.currentState);
	}

	[Fact]
	public void ScreensOpenAndGoBack()
	{
		Botones buttons = Host.control.HUD.GetComponent<Botones>();
		Assert.StartsWith("state SETTINGS, screen SETTINGS", Do("toSettings"));
		// Of the two modes tried, the arrow buttons show in settings only with controlsMode 1.
		Assert.False(buttons.arrowButtons.activeSelf);
		Assert.StartsWith("state MENU", Do("BackButton"));
		Do("set controlsMode 1");
		Do("toSettings");
		Assert.True(buttons.arrowButtons.activeSelf);
		Assert.StartsWith("state MENU", Do("BackButton"));
		Assert.StartsWith("state RESET, screen RESET", Do("toReset"));
		Assert.StartsWith("state MENU", Do("BackButton"));
		Assert.StartsWith("state TUTORIAL, screen TUTORIAL", Do("toTutorial"));
		Assert.StartsWith("state MENU", Do("BackButton"));
		Do("toGame");
		Do("wait 5");
		Assert.StartsWith("state SETTINGS", Do("BackButtonToSettings"));
		Assert.StartsWith("state MENU", Do("BackButton"));
		string background = Camera.main.backgroundColor.ToString();
		int music = Count(log.ToString(), "plays music");
		Assert.StartsWith("state MENU, screen MENU", Do("toMenu"));
		// Going to the menu removes the player, changes the background, starts the music once more
		// and leaves exactly one of the three figures.
		Assert.Null(Player);
		Assert.NotEqual(background, Camera.main.backgroundColor.ToString());
		Assert.Equal(music + 1, Count(log.ToString(), "plays music"));
		Assert.Single(new[] { "Cube", "Sphere", "Pyramid" }, f => Named(f) != null);
	}

	[Fact]
	public void TheScoreTableShowsTheReportedScores()
	{
		Do("toGame");
		Do("wait 100");
		Do("endGameGoToScores");
		Do("callScoreTable");
		// The total board holds the lifetime total after the run.
		Assert.Contains("leaderboard YOUR_TOTAL_LEADERBOARD_ID: " + globales.totalLifeMeters, log.ToString());
	}
}
