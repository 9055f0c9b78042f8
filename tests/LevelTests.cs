/*
 * Plays levels through the console host as a person would, by typing clicks, waits and hits, and
 * checks what Show prints, the level manager's arguments, the time scale and the saved values.
 * HostTest's constructor gives each test a fresh run, and a later Program.Start resets scenes,
 * saved values and time scale for another run within the same test. Play walks from the main menu
 * to a level's button, and Civilians builds a run of civilian hits. Waits turn into frames of 0.1
 * s, so checks such as 1.9 against 2 seconds are exact to the frame.
 */
using System.Linq;
using System.Text.RegularExpressions;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
	/// <summary>
	/// Clicks Play twice, passing the main menu and the screen after it, then the level's own
	/// button on the select screen.
	/// </summary>
	string Play(int level, params string[] commands)
	{
		return Run(new[] { "click Play", "click Play", "click Level " + level }.Concat(commands).ToArray());
	}

	static string[] Civilians(int count)
	{
		return Enumerable.Repeat("civilian", count).ToArray();
	}

	/// <summary>
	/// Program.Start between the two plays starts a fresh run; A1 and A3 are the arguments
	/// Program.Levels gives Level 1 and Level 3.
	/// </summary>
	[Fact]
	public void ALevelButtonLoadsGameplayWithItsArguments()
	{
		Play(1);
		Assert.Equal("Gameplay", Engine.sceneName);
		Assert.Equal("A1", MadLevel.arguments);
		Program.Start();
		Play(3);
		Assert.Equal("A3", MadLevel.arguments);
	}

	[Fact]
	public void StartWindowHoldsTimeUntilOkThenTheCountdownAndAttacksRun()
	{
		// Pause is clicked while the Start window is up, and the Pause canvas is expected to stay
		// hidden; Next on the vehicle screen is expected to leave PlayerVehicle2 shown.
		string start = Run("click Play", "click Next", "click Play", "click Level 1", "wait 3", "click Pause", "show");
		Assert.Contains("canvas Start\n  text Goal: 摧毁能摧毁的一切，150分完成任务\n  button OK\ncanvas HUD\n  text Time: \n", start);
		Assert.Contains("Player (100.0, 0.0, 0.0)", start);
		Assert.Contains("PlayerVehicle2", start);
		Assert.DoesNotContain("PlayerVehicle1", start);
		Assert.DoesNotContain("canvas Pause", start);
		Assert.DoesNotContain("Joystick", start);
		string running = Run("click OK", "wait 10", "show");
		Assert.DoesNotContain("canvas Start", running);
		// Ten seconds are 100 frames taken from the 150 s timer, so either 139 or 140 is accepted.
		Assert.Matches("text Time: 1(39|40)\n", running);
		Assert.Contains("Joystick", running);
		Assert.Contains("ads: asked for Interstitial intervalattack", Run("click Attack1"));
	}

	[Fact]
	public void EachLevelGroupHasItsTimerAndEachLevelItsSpawn()
	{
		// Pairs of level number and expected timer; the spawn is expected at x = 100 times the
		// level, as Program places Spawn n.
		foreach (int[] level in new[] { new[] { 2, 150 }, new[] { 3, 350 }, new[] { 10, 350 }, new[] { 11, 600 }, new[] { 12, 650 }, new[] { 20, 650 } }) {
			Program.Start();
			string shown = Play(level[0], "show");
			Assert.Equal(level[1], Find<gameplay>().MyTimer);
			Assert.Contains("Player (" + 100 * level[0] + ".0, 0.0, 0.0)", shown);
		}
	}

	[Fact]
	public void CiviliansAndLamppostsScore()
	{
		Assert.Contains("text Score: 46", Play(1, "click OK", "civilian", "civilian", "lamppost", "show"));
	}

	[Fact]
	public void Attack2LaunchesANearObjectThenScoresAndHidesIt()
	{
		// After OK, Attack2 is expected to move Car, 10 units from Spawn1, but not FarCar, 60
		// units away; the score reaches 1 within 1.2 s.
		string launched = Play(1, "click OK", "click Attack2", "show");
		Assert.DoesNotContain("Car (110.0, 0.0, 0.0)", launched);
		Assert.Contains("text Score: 0", launched);
		Assert.Contains("text Score: 1\n", Run("wait 1.2", "show"));
		string later = Run("wait 5", "show");
		Assert.DoesNotContain("\nCar ", later);
		Assert.Contains("FarCar (100.0, 0.0, 60.0)", later);
		Assert.Contains("text Score: 1\n", later);
		Program.Start();
		Play(1, "click OK");
		// Car is moved onto the spawn by hand, and an x velocity of 50 is expected from the
		// launch.
		GameObject car = Engine.objects.First(o => o.name == "Car");
		car.transform.position = new Vector3(100, 0, 0);
		Run("click Attack2", "wait 1.2");
		Assert.Equal(50, car.GetComponent<Rigidbody>().velocity.x);
		Assert.Contains("text Score: 1\n", Run("show"));
	}

	[Fact]
	public void TimeOutShowsTheFailWindowOnceAndStopsTime()
	{
		PlayerPrefs.SetInt("TotalScore", 500);
		// Waiting 151 s runs past the 150 s timer; TotalScore stays 500 on the Fail window and the
		// ad is asked for once.
		string failed = Play(1, "click OK", "wait 151", "show");
		Assert.Contains("canvas Fail\n  text Total: 500\n", failed);
		Assert.Single(Regex.Matches(failed, "intervalmissionfail"));
		Assert.Equal(0, Time.timeScale);
		string shown = Run("show");
		// With the time scale at 0 each frame adds no time, so five more seconds change nothing
		// that Show prints.
		Assert.Equal(shown, Run("wait 5", "show"));
		Assert.DoesNotContain("intervalmissionfail", Run("wait 1"));
	}

	[Fact]
	public void ReachingTheGoalWinsAndAddsTheLevelScorePlusABonus()
	{
		PlayerPrefs.SetInt("TotalScore", 1000);
		// Seven hits are not yet enough to win; the eighth wins, and TotalScore is expected to go
		// from 1000 to 1410.
		string won = Play(1, new[] { "click OK" }.Concat(Civilians(7)).ToArray());
		Assert.DoesNotContain("intervalmissionclear", won);
		won = Run("civilian", "wait 1.4", "show");
		Assert.Contains("ads: asked for Interstitial intervalmissionclear", won);
		Assert.Contains("sound: plays win", won);
		Assert.Contains("Cam1", won);
		string viewed = Run("wait 0.1", "show");
		Assert.Contains("Cam2", viewed);
		Assert.DoesNotContain("Cam1", viewed);
		Assert.Equal(1, PlayerPrefs.GetInt("completed Level 1"));
		Assert.DoesNotContain("canvas Success", Run("wait 3.4", "show"));
		// The Success window is missing 4.9 s after the winning hit and shown at 5.0 s.
		Assert.Contains("canvas Success\n  text Total: 1410\n", Run("wait 0.1", "show"));
		Assert.Equal(1410, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void PauseStopsTimeUntilResume()
	{
		string paused = Play(1, "click OK", "wait 1", "click Pause", "show");
		Assert.Contains("canvas Pause", paused);
		Assert.Equal(0, Time.timeScale);
		string time = Regex.Match(paused, "text Time: \\d+").Value;
		// The Time text captured while paused must still be shown after five more seconds.
		Assert.Contains(time, Run("wait 5", "show"));
		string resumed = Run("click Resume", "wait 2", "show");
		Assert.DoesNotContain("canvas Pause", resumed);
		Assert.DoesNotContain(time, resumed);
		string escaped = Run("key escape", "show");
		Assert.Contains("canvas Pause", escaped);
		Assert.Equal(0, Time.timeScale);
		time = Regex.Match(escaped, "text Time: \\d+").Value;
		Assert.Contains(time, Run("wait 5", "show"));
		// After 150 s more the level has timed out, so escape is expected not to open the Pause
		// window.
		Assert.DoesNotContain("canvas Pause", Run("click Resume", "wait 150", "key escape", "show"));
	}

	[Fact]
	public void NextLoadsTheNextLevelOfTheGroupAfterTwoSeconds()
	{
		// At 1.9 s after Next the arguments are still A1; 0.1 s later Level 2 is loaded with a 250
		// goal and its spawn at x 200.
		string next = Play(1, new[] { "click OK" }.Concat(Civilians(8)).Concat(new[] { "wait 5", "click Next", "wait 1.9" }).ToArray());
		Assert.Equal("A1", MadLevel.arguments);
		next = Run("wait 0.1", "show");
		Assert.Equal("A2", MadLevel.arguments);
		Assert.Contains("text Goal: 摧毁能摧毁的一切，250分完成任务", next);
		Assert.Contains("Player (200.0, 0.0, 0.0)", next);
	}

	[Fact]
	public void NextAfterTheLastLevelReturnsToTheLevelSelectScreen()
	{
		// Level 20 is the last of group 0, so Next is expected to lead back to the Madlevel scene.
		Play(20, new[] { "click OK" }.Concat(Civilians(75)).Concat(new[] { "wait 5", "click Next", "wait 2" }).ToArray());
		Assert.Equal("Madlevel", Engine.sceneName);
	}

	[Fact]
	public void HomeGoesToTheMainMenuAndRestartPlaysTheLevelAgain()
	{
		// Waiting 351 s runs past Level 3's 350 s timer, and Restart on the Fail window loads
		// Level 3 again.
		Play(3, "click OK", "wait 351", "click Restart");
		Assert.Equal("A3", MadLevel.arguments);
		Assert.Contains("canvas Start", Run("show"));
		Run("click OK", "click Pause", "click Home");
		Assert.Equal("MainMenu", Engine.sceneName);
		// The Home button is expected to leave the clock running again at scale 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RateUsGivesTheSupportTipAndTheRateWindowReturnsToTheStart()
	{
		Assert.Contains("tip: 客服邮箱:support@studio.example", Play(1, "click RateUs"));
		foreach (string button in new[] { "Rate", "NoRate" }) {
			Run("click OK");
			// The Rate window and a stopped clock are set up by hand, and each button is expected
			// to undo both.
			Find<gameplay>().RateWind.enabled = true;
			Time.timeScale = 0;
			string back = Run("click " + button, "show");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("canvas Start", back);
			Assert.DoesNotContain("canvas Rate", back);
		}
	}
}
