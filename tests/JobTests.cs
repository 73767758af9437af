/*
 * Drives the game's scripts through Host commands and checks the scene name, Game's static fields
 * and the object positions that result. Each test builds a new Host, which starts at Menu,
 * captures standard output, drops standard error, and then resets through the menu. Run clears the
 * capture before each batch of commands, so it returns only that batch's lines. Taps are given in
 * GUI points, so Play's tap at 140 110 presses the first skin's button in the choice scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Game's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, driven through the host's scenes, frames and commands, each from Menu.toMenu's reset.
public class JobTests
{
	/// <summary>
	/// Console.SetOut replaces the process-wide writer, another reason the tests cannot run side by
	/// side.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public JobTests()
	{
		Console.SetOut(output);
		// Debug.Log writes to standard error, so script logging never reaches the text the asserts
		// search.
		Console.SetError(TextWriter.Null);
		host = new Host();
		Run("call toMenu");
	}

	// Runs the commands and returns what they printed.
	string Run(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach(string line in lines)
		{
			host.Command(line);
		}
		return output.ToString();
	}

	/// <summary>
	/// A NullReferenceException is thrown if the object is gone or has no body, which fails the
	/// test.
	/// </summary>
	Vector3 At(string name) { return host.Find(name).rigidbody.position; }

	// A new game on level1 with the first skin.
	void Play() { Run("call StartGame", "tap 140 110"); }

	[Fact]
	public void StartGameLoadsTheCharacterChoiceAtLevelOne()
	{
		Game.score = 40;
		Assert.Contains("interstitial loaded", Run("call StartGame"));
		Assert.Equal(("Level1", 1, 0), (host.scene, Game.level, Game.score));
		// Plays into a level, pauses, ends the run and starts again, to check that the new start
		// resets st, the runner's height and the pause flag.
		Run("tap 140 110", "frames 182", "call pauseGame", "call engGame", "call StartGame", "tap 140 110", "frames 1");
		Assert.Equal((1, 450f, false), (Game.st, At("Player").y, Game.pause));
	}

	[Fact]
	public void ASkinHasAButtonOnlyFromItsLimit()
	{
		// With the best score still at its reset value, the second skin's tap leaves the scene on
		// Level1 and the skin at 1.
		Run("call StartGame", "tap 250 110");
		Assert.Equal(("Level1", 1), (host.scene, Game.skin));
		// Raising h_score to limit2 makes the same tap select skin 2 and load level1.
		Game.h_score = Game.limit2;
		Assert.Contains("material=skin2", Run("tap 250 110"));
		Assert.Equal(("level1", 2), (host.scene, Game.skin));
	}

	[Fact]
	public void ALevelRunsRightLeftRightAndEndsOnTheAdScreen()
	{
		Play();
		Run("frames 182");
		Assert.Equal((2, 100, 845f, 250f), (Game.st, Game.score, At("Player").x, At("Player").y));
		Run("frames 181");
		Assert.Equal((3, 200, -45f, 50f), (Game.st, Game.score, At("Player").x, At("Player").y));
		Run("frames 181");
		Assert.Equal(("AdScreen", 2, 2, 300), (host.scene, Game.level, Game.nextLevel, Game.score));
		Play();
		// The three legs take 182, 181 and 181 frames, 544 in all, so a run of 544 frames from
		// level 18 reaches Game_end.
		Game.level = 18;
		Run("frames 544");
		Assert.Equal("Game_end", host.scene);
	}

	[Fact]
	public void TheRunnerJumpsByTapAndSpaceOnceAndLandsWithASound()
	{
		Play();
		Assert.True(host.Find("Hint").activeSelf);
		// The tap reaches the runner through Background's OnMouseDown, which Frame sends on any
		// tap.
		Run("tap 300 300");
		Assert.Equal((465f, false), (At("Player").y, host.Find("Hint").activeSelf));
		Run("key space");
		Assert.Equal(-13, Game.v_y);
		Assert.Contains("bamm", Run("frames 40"));
		Assert.Equal((450f, false), (At("Player").y, Game.trig));
		Run("key space", "frames 1");
		Assert.True(At("Player").y > 450);
		Run("frames 40", "tap 750 300");
		Assert.Equal(450f, At("Player").y);
	}

	[Fact]
	public void ACountedHitRespawnsTheRunnerAndBlinks()
	{
		Play();
		Run("frames 20");
		// Splitting on blust and subtracting one counts its occurrences; two hits in a row make
		// the sound once.
		Assert.Equal(1, Run("hit Obstacle", "hit Obstacle").Split("blust").Length - 1);
		Assert.Equal((-50f, 450f), (At("Player").x, At("Player").y));
		Run("frames 1");
		Assert.Equal(1000f, At("Player").z);
		Run("frames 49");
		Assert.Contains("blust", Run("hit Obstacle"));
		Run("frames 182");
		Assert.Equal((2, 33), (Game.st, Game.score));
	}

	[Fact]
	public void OnlyHitsInsideTheFieldOnTheFloorOrByFallingObstaclesCount()
	{
		Play();
		// The runner is still at its start, x -50, for this hit; the next two hits place it at x
		// 760 and then at 300 on the floor.
		Assert.DoesNotContain("blust", Run("hit Obstacle"));
		host.Find("Player").rigidbody.position = new Vector3(760, 450, 5);
		Assert.DoesNotContain("blust", Run("hit Obstacle"));
		host.Find("Player").rigidbody.position = new Vector3(300, 450, 5);
		Assert.DoesNotContain("blust", Run("hit Moving_fub"));
		Assert.Contains("blust", Run("hit Gravity_prefab"));
	}

	[Fact]
	public void BonusesChangeSpeedAndJumpAndVanish()
	{
		Play();
		Run("frames 20", "hit bonus");
		Assert.Equal((15, 17, 0), (Game.v_x, Game.v_j, Game.score));
		// The first hit destroyed the bonus, so Find skips it and hit prints no bonus.
		Assert.Contains("no bonus", Run("hit bonus"));
		Run("hit up_bonus");
		Assert.Equal((5, 20), (Game.v_x, Game.v_j));
		Assert.Null(host.Find("up_bonus"));
	}

	[Fact]
	public void FromTheTenthAdTickTheInterstitialIsShown()
	{
		Play();
		Game.adCount = 8;
		Game.pixelsTravelled = 0;
		// With adCount at 8, this hit leaves it at 8, the next raises it to 9 and zeroes
		// pixelsTravelled, and the hit after 41 more frames shows the ad.
		Run("frames 40", "hit Moving_fub");
		Assert.Equal(8, Game.adCount);
		Assert.DoesNotContain("shown", Run("frames 1", "hit Moving_fub"));
		Assert.Equal((9, 0), (Game.adCount, Game.pixelsTravelled));
		Assert.Contains("interstitial shown", Run("frames 41", "hit Moving_fub"));
	}

	[Fact]
	public void PauseFreezesTheRunnerAndRestartStartsAgainFromLevelOne()
	{
		Play();
		Assert.Contains("pauseMenu=True", Run("call pauseGame", "frames 5"));
		// Five paused frames leave the runner at -50 and Vertic_fub at 300; one frame after
		// unpausing, the runner has moved 5 to x -45.
		Assert.Equal((-50f, 300f), (At("Player").x, At("Vertic_fub").y));
		Run("call unpauseGame", "frames 1");
		Assert.Equal(-45f, At("Player").x);
		Run("frames 181", "call pauseGame", "call restartGame", "frames 1");
		Assert.Equal(("level1", 1, 0, false, -45f, 450f), (host.scene, Game.st, Game.score, Game.pause, At("Player").x, At("Player").y));
	}

	[Fact]
	public void NextLevelLoadsThatLevelOrTheEnd()
	{
		Game.nextLevel = 5;
		Assert.Contains("interstitial loaded", Run("call nextLevel"));
		Assert.Equal(("Level5", false), (host.scene, host.Find("Hint").activeSelf));
		Game.nextLevel = 19;
		Run("call nextLevel");
		Assert.Equal("Game_end", host.scene);
	}

	[Fact]
	public void EndingARunKeepsTheBestScoreUntilTheMenuResetsIt()
	{
		Game.score = 1200;
		Run("call engGame");
		Game.score = 500;
		Run("call engGame");
		Assert.Equal((1200, 0), (Game.h_score, Game.score));
		Run("call toMenu", "call StartGame", "tap 250 110");
		Assert.Equal((0, "Level1"), (Game.h_score, host.scene));
	}

	[Fact]
	public void MuteSilencesTheRunner()
	{
		Play();
		string sounds = Run("call Mute", "frames 20", "tap 300 300", "frames 40", "hit Obstacle");
		Assert.DoesNotContain("bamm", sounds);
		Assert.DoesNotContain("blust", sounds);
		Assert.Equal(-50f, At("Player").x);
		Assert.True(host.Find("Player").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void ObstaclesWrapDriftAndSpin()
	{
		Play();
		Run("frames 118");
		// Rotate keeps each angle within 0 to 360, so the spinning bonus's y angle reads as a
		// small number.
		Assert.Equal((-47f, 6f), (At("Vertic_fub").y, host.Find("bonus").transform.eulerAngles.y));
		host.Find("Vertic_fub").GetComponent<Vertic>().v_y = -3;
		// Placed just above -50 and moving down, Vertic_fub reappears at 645 within two frames.
		host.Find("Vertic_fub").rigidbody.position = new Vector3(300, -49, 5);
		Run("frames 2");
		Assert.Equal(645f, At("Vertic_fub").y);
		float y = At("Gravity_prefab").y;
		Assert.True(y < 300);
		Run("call pauseGame", "frames 3");
		Rigidbody body = host.Find("Gravity_prefab").rigidbody;
		// Pausing holds Gravity_prefab at the height it had reached and sets its body to no
		// gravity and kinematic.
		Assert.Equal((y, false, true), (body.position.y, body.useGravity, body.isKinematic));
	}

	[Fact]
	public void MoreGamesAndMoreAppsOpenTheirAddresses()
	{
		// Application.OpenURL prints the address to standard output, where Run returns it.
		Assert.Contains("http://m.studio.example", Run("call moreGames"));
		Assert.Contains("https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO", Run("call moreApps"));
	}

	[Fact]
	public void OnTheSecondFloorAHitRespawnsAtTheRightAndAJumpStopsBelowTheFloorAbove()
	{
		Play();
		Run("frames 200", "hit Obstacle");
		Assert.Equal((850f, 250f), (At("Player").x, At("Player").y));
		// A larger jump speed on the second floor, with the rise checked to stop at y 375.
		Game.v_j = 20;
		Run("frames 2", "tap 300 300", "frames 8");
		Assert.Equal(375f, At("Player").y);
	}
}
