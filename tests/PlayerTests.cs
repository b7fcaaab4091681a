/*
 * Checks the player's slide speed, steering by tilt, buttons and touch, the slow-down on turning,
 * and the jump and landing. Body fetches the player's Rigidbody on each use, and Plays counts the
 * player's logged lines for a clip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player: the forward slide, steering in each control mode, jump and land.</summary>
public class PlayerTests : Scene
{
	static Rigidbody Body { get { return Player.GetComponent<Rigidbody>(); } }
	int Plays(string clip) { return log.ToString().Split("Player(Clone) plays " + clip).Length - 1; }

	[Fact]
	public void TheSlideGainsTheLevelsInertiaSquaredUpToTheMaximum()
	{
		globales.level = 2;
		Do("toGame");
		PlayerMove move = Player.GetComponent<PlayerMove>();
		float fallSpeed = move.fallSpeed;
		Do("wait 10");
		// At level 2 each frame adds 0.7 squared, 0.49, to the fall, so 10 frames take 4.9 off.
		Assert.Equal(fallSpeed - 10 * 0.7f * 0.7f, move.fallSpeed, 3);
		// speedHUD is the negated fallSpeed less one more step, -(fallSpeed + 0.49), and the
		// trail's width is that divided by 60.
		Assert.Equal(-(move.fallSpeed + 0.49f), globales.speedHUD, 3);
		Assert.Equal(globales.speedHUD / 60f, Player.GetComponent<TrailRenderer>().startWidth, 3);
		Assert.True(Body.velocity.z < -3f);
		move.fallSpeed = -299.9f;
		Do("wait 5");
		// From -299.9 one more step still applies, giving -300.39, and no further steps follow
		// past -300.
		Assert.Equal(-300.39f, move.fallSpeed, 3);
	}

	[Theory]
	[InlineData("-0.13", 0)]
	[InlineData("-0.131", -1)]
	[InlineData("0.13", 0)]
	[InlineData("0.131", 1)]
	public void TiltSteersOnlyOutsideTheDeadZone(string tilt, int side)
	{
		Do("toGame");
		Do("tilt " + tilt);
		// A velocity x beyond ±2 counts as a side; a tilt of 0.13 either way keeps still and 0.131
		// steers, with dust particles only then.
		Assert.Equal(side, Body.velocity.x > 2f ? 1 : Body.velocity.x < -2f ? -1 : 0);
		Assert.Equal(side != 0, Player.GetComponent<ParticleSystem>().particleCount > 0);
	}

	[Fact]
	public void SteeringInEachControlMode()
	{
		Do("toGame");
		Do("tilt -0.5");
		Do("wait 2");
		Assert.True(Body.velocity.x < -8f);
		Assert.Equal(30, Player.GetComponent<ParticleSystem>().particleCount);
		Assert.Equal(1, Plays("slide"));
		Do("tilt 0");

		Do("set controlsMode 1");
		Do("wait 10");
		float vx = Body.velocity.x;
		Do("setLeft");
		Do("wait 2");
		Assert.True(Body.velocity.x < vx - 8f);
		Assert.Equal(2, Plays("slide"));
		Do("unSetLeft");
		vx = Body.velocity.x;
		Do("wait 10");
		// After unSetLeft the x velocity holds to 1 decimal for 10 frames.
		Assert.Equal(vx, Body.velocity.x, 1);
		Do("setRight");
		Assert.True(Body.velocity.x > vx + 3f);
		Do("unSetRight");
		Do("wait 10");
		float vz = Body.velocity.z;
		Do("setDown");
		// setDown raises the z velocity by more than 9 at once, leaves downPressed false and plays
		// pog.
		Assert.True(Body.velocity.z > vz + 9f);
		Assert.False(Player.GetComponent<PlayerMove>().downPressed);
		Assert.Equal(1, Plays("pog"));

		Do("set controlsMode 2");
		Do("wait 10");
		Player.transform.position = new Vector3(0f, 0f, Player.transform.position.z);
		Body.velocity = new Vector3(0f, 0f, Body.velocity.z);
		// On the stub's 720-wide screen, a touch at 300 lies left of the middle and one at 420
		// lies right of it.
		Do("touch 300");
		Assert.True(Body.velocity.x < -3f);
		Do("touch 420");
		Do("wait 2");
		Assert.True(Body.velocity.x > 4f);
		Do("touch");
		Assert.Equal(4, Plays("slide"));
	}

	[Theory]
	[InlineData(0, "tilt -0.5")]
	[InlineData(0, "tilt 0.5")]
	[InlineData(1, "setDown")]
	[InlineData(2, "touch 100")]
	[InlineData(2, "touch 600")]
	public void TurningBelowMinus38SlowsTheSlide(int mode, string turn)
	{
		globales.level = 2;
		Do("set controlsMode " + mode);
		Do("toGame");
		PlayerMove move = Player.GetComponent<PlayerMove>();
		move.fallSpeed = -100f;
		Do(turn);
		// Each of these turns gives -100 - 0.49 + 1 = -99.49: one frame's step, with 1 given back.
		Assert.Equal(-100f - 0.7f * 0.7f + 1f, move.fallSpeed, 3);
	}

	[Fact]
	public void AJumpScalesThePlayerAndTheLandingLeavesDustForFourteenFrames()
	{
		globales.sfxSwitch = true;
		Do("toGame");
		Do("jump 30");
		Do("wait 10");
		Vector3 scale = Player.transform.localScale;
		Assert.True(Player.GetComponent<PlayerMove>().isJumping);
		Assert.True(scale.x > 1.2f);
		Assert.Equal(scale.x, scale.y);
		int frames = 0;
		while (!Engine.SceneObjects().Any(g => g.name == "JumpDust(Clone)"))
			Assert.True(++frames < 200, Do("wait 1"));
		Assert.True(Player.transform.position.y < 2f);
		// On landing the scale is set to (2, 8, 2), and the dust then lasts 14 frames.
		Assert.Equal(new Vector3(2f, 8f, 2f).ToString(), Player.transform.localScale.ToString());
		Assert.Contains("audio JumpDust(Clone) plays dust pitch 0.50 muted", log.ToString());
		for (frames = 0; Engine.SceneObjects().Any(g => g.name == "JumpDust(Clone)"); frames++)
			Do("wait 1");
		Assert.Equal(14, frames);
	}
}
