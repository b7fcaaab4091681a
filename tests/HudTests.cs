/*
 * Drives the game's scene with typed commands and checks the menu medals and price pop-up, the
 * challenge flags and countdown, the moving decorations, the hole, the sounds, the game-over
 * colours and the clean-up calls. Do sends one command and returns the screen text. Waits count
 * frames, so checks such as medals appearing one by one depend on how many frames pass between
 * them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Progression, challenge, decorations, sound and clean-up, in the example's scene.</summary>
public class HudTests : Scene
{
	/// <summary>
	/// Counts scene objects by name prefix: "Medal " matches each medal but not the "Next medal"
	/// marker.
	/// </summary>
	static int Shown(string prefix) { return Engine.SceneObjects().Count(g => g.name.StartsWith(prefix)); }

	[Fact]
	public void MedalsNextMedalAndPriceFollowTheLevel()
	{
		// At level 3 the medals appear one at a time: one at once, two after 4 frames, three after
		// 10 more.
		globales.level = 3;
		Do("toMenu");
		Assert.Equal(1, Shown("Medal "));
		Do("wait 4");
		Assert.Equal(2, Shown("Medal "));
		Do("wait 10");
		Assert.Equal(3, Shown("Medal "));
		Assert.Contains("Next medal 4", Do("wait 1"));
		Assert.Equal(1, Shown("Next medal"));

		Transform price = Named("PriceImage").transform;
		string screen = Do("showPopUpPrice");
		Assert.Contains("PriceImage price 3", screen);
		int turns = 0;
		for (int frame = 0; frame < 50; frame++)
		{
			// A frame counts as a turn when x, y or w changes as text; 34 of the 50 frames must.
			string rotation = price.rotation.x + " " + price.rotation.y + " " + price.rotation.w;
			Do("wait 1");
			turns += rotation != price.rotation.x + " " + price.rotation.y + " " + price.rotation.w ? 1 : 0;
		}
		Assert.Equal(34, turns);
		// Comparing y to 4 places against a 1050 degree turn about y checks the end angle, not
		// each step.
		Assert.Equal(Quaternion.Euler(new Vector3(0f, 1050f, 0f)).y, price.rotation.y, 4);
	}

	[Theory]
	[InlineData(new[] { 1, 4 }, 4, 50)]
	[InlineData(new[] { 12, 5 }, 12, 60)]
	[InlineData(new[] { 39 }, 39, 40)]
	public void TheHighestSetChallengeFlagWins(int[] flags, int index, int next)
	{
		// Flags are set in the given order, so the case 12, 5 shows that the highest index wins,
		// not the last one set.
		foreach (int flag in flags)
			globales.challengeIndex[flag] = true;
		ProgController.WarmChallengeCheck();
		Assert.Equal(index, globales.currentChallengeIndex);
		Assert.Equal(next, (int)ProgController.nextChallenge);
	}

	[Fact]
	public void TheChallengeCountsDownToReached()
	{
		Do("set challengeIndex[12] true");
		Assert.Contains("RemainingDistance: Next 60", Do("toGame"));
		Assert.Contains("StageName: Stage12 12", Do("wait 80"));
		// At 60 the screen still reads Next 0; only 61 shows Reached!.
		Do("set contadorChallenge 60");
		Assert.Contains("RemainingDistance: Next 0", Do("wait 1"));
		Do("set contadorChallenge 61");
		Assert.Contains("RemainingDistance: Reached!", Do("wait 1"));
	}

	[Fact]
	public void DecorationsMoveEachFrame()
	{
		Transform hud = Named("SineWaveHud").transform;
		// The wave's children stand 21 apart from x -360, so child 5 is at -360 + 105 = -255.
		Assert.Equal(36, hud.childCount);
		Assert.Equal(-360f + 5 * 21f, hud.GetChild(5).position.x);
		GameObject[] balls = Engine.SceneObjects().Where(g => g.name == "Ball(Clone)" && g.transform.parent == null).ToArray();
		Assert.Equal(26, balls.Length);
		Assert.Equal(35f, balls[5].transform.position.x);
		Transform cube = Named("Cube").transform;
		// These are read before one frame passes so each can be seen to move; the cube turns while
		// its x component stays 0.
		float hudY = hud.GetChild(5).position.y, ballY = balls[5].transform.position.y, turn = cube.rotation.y;
		Do("wait 1");
		Assert.NotEqual(hudY, hud.GetChild(5).position.y);
		Assert.NotEqual(ballY, balls[5].transform.position.y);
		Assert.True(cube.rotation.y > turn);
		Assert.Equal(0f, cube.rotation.x);

		Do("toGame");
		Do("wait 50");
		Transform bar = Named("Bar(Clone)").transform;
		// The bar's z stays 399 to 400 above the player's, and after the end it goes on moving, 8
		// units in 10 frames.
		float offset = bar.position.z - GameObject.FindGameObjectWithTag("Player").transform.position.z;
		Assert.InRange(offset, 399f, 400f);
		Do("endGameGoToScores");
		float z = bar.position.z;
		Do("wait 10");
		Assert.InRange(bar.position.z, z + 7.99f, z + 8.01f);

		// After a restart and a death the hole stands at scale 300.1; the continue ad shrinks it,
		// and within 5 frames no hole is shown.
		Do("restartGame");
		Do("wait 20");
		Do("destroyAllPlayers");
		Do("wait 40");
		Assert.Equal(300.1f, Named("Hole(Clone)").transform.localScale.x, 2);
		Do("showAdToContinue");
		Assert.True(Named("Hole(Clone)").transform.localScale.x < 300f);
		Assert.Contains("hole none", Do("wait 5"));
	}

	[Fact]
	public void SoundsGoThroughTheirSources()
	{
		Do("toGame");
		Do("wait 20");
		Do("endGameGoToScores");
		string played = log.ToString();
		Assert.Contains("audio gameControl plays one shot startSnd", played);
		Assert.Contains("audio gameControl plays one shot typewriter", played);
		// The end sound may be nendGameSnd, nendGameSnd1 or nendGameSnd2.
		Assert.Matches("audio gameControl plays one shot nendGameSnd[12]? ", played);

		Do("key A");
		// The pattern accepts an rms of 0.57 or 0.58.
		Assert.Matches(@"audio SoundGen plays MySinusoid pitch 1\.00, 88200 samples from its reader, min -1\.00 max 1\.00 rms 0\.5[78]", log.ToString());
	}

	[Fact]
	public void SlideSoundsPlaysOnceUntilPlayedIsCleared()
	{
		Do("set controlsMode 3");
		Do("toGame");
		SlideSounds sounds = GameObject.FindGameObjectWithTag("Player").GetComponent<SlideSounds>();
		sounds.PlaySlideSound();
		Do("wait 10");
		sounds.PlayPogSound();
		// Splitting counts the player's sound lines: the pog played 10 frames after the slide
		// stays silent until Played is cleared.
		Assert.Equal(1, log.ToString().Split("Player(Clone) plays").Length - 1);
		sounds.Played = false;
		sounds.PlayPogSound();
		Assert.Contains("Player(Clone) plays pog", log.ToString());
	}

	[Fact]
	public void TheGameOverColoursStopWhenPlayResumesAndStartAgain()
	{
		Text text = null;
		// The same end runs twice to show that the colour cycle starts again after a restart
		// stopped it.
		foreach (string end in new[] { "endGameGoToScores", "endGameGoToScores" })
		{
			Do("toGame");
			Do(end);
			text = Named("GameOverText").GetComponent<Text>();
			string colour = text.color.ToString();
			Do("wait 2");
			Assert.NotEqual(colour, text.color.ToString());
			Do("restartGame");
			Do("wait 1");
			colour = text.color.ToString();
			Do("wait 3");
			Assert.Equal(colour, text.color.ToString());
		}
	}

	[Fact]
	public void CleanUpCallsClearTheObstaclesAndKeepTheDistance()
	{
		Do("toGame");
		Do("wait 100");
		Do("endGameGoToScores");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Rock"));
		// destroyProps removes every Rock, and setLastKills copies the run's distance into
		// lastGamePoints.
		Do("destroyProps");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Rock"));
		Do("setLastKills");
		Assert.True(globales.lastGamePoints > 20);
		Assert.Equal(globales.meterScore, globales.lastGamePoints);
	}
}
