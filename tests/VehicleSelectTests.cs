/*
 * Checks the vehicle select screen reached from the menu's Play button: browsing with Next and
 * Back, buying with the TotalScore points kept in PlayerPrefs, unlocking through a rewarded video,
 * and leaving by Escape or Play. The tests share state through the PlayerPrefs keys TotalScore,
 * car1 and car2 and through the static Advertisement.result, which one test changes and then
 * restores.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class VehicleSelectTests : HostTest
{
	string ShownVehicles()
	{
		// Joins every line-start match of Vehicle plus one digit with spaces, so a single shown
		// vehicle gives "Vehicle2"; two shown at once would give a longer string and fail the
		// equality checks.
		return string.Join(" ", Regex.Matches(Run("show"), @"^Vehicle\d", RegexOptions.Multiline).Select(m => m.Value));
	}

	[Fact]
	public void NextAndBackBrowseTheVehiclesAndStopAtTheEnds()
	{
		Assert.Contains("text Score: 0", Run("click Play", "show"));
		Assert.Equal("Vehicle1", ShownVehicles());
		// Back on the first vehicle stays on Vehicle1, so two Nexts reach Vehicle3, and a third
		// Next stays there.
		Run("click Back", "click Next", "click Next");
		Assert.Equal("Vehicle3", ShownVehicles());
		Run("click Next");
		Assert.Equal("Vehicle3", ShownVehicles());
		Run("click Back");
		Assert.Equal("Vehicle2", ShownVehicles());
	}

	[Fact]
	public void SelectWithEnoughPointsOpensTheBuyWindowAndYesTakesThePrice()
	{
		PlayerPrefs.SetInt("TotalScore", 12000);
		Assert.DoesNotContain("canvas BuyCar", Run("click Play", "click Select", "show"));
		Assert.Contains("canvas BuyCar", Run("click Next", "click Select", "show"));
		Assert.Contains("text Score: 12000", Run("click No", "show"));
		// Yes takes the second vehicle's price: 12000 - 7000 = 5000 points taken, and car1 is set
		// to 1.
		string bought = Run("click Select", "click Yes", "show");
		Assert.Contains("canvas Main\n  text Score: 7000", bought);
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(7000, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void EachVehicleNeedsItsOwnPriceInPoints()
	{
		// 4999 is one point below the 5000 price worked out in the buy test, so NotEnough replaces
		// Main.
		PlayerPrefs.SetInt("TotalScore", 4999);
		string tooFew = Run("click Play", "click Next", "click Select", "show");
		Assert.Contains("canvas NotEnough", tooFew);
		Assert.DoesNotContain("canvas Main", tooFew);
		Assert.Contains("canvas Main", Run("click OK", "show"));
		PlayerPrefs.SetInt("TotalScore", 10000);
		// The third vehicle costs exactly 10000, so buying it leaves 0 points and sets car2.
		Run("key escape", "click No", "click Play", "click Next", "click Next", "click Select", "click Yes");
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void AWatchedVideoUnlocksTheVehicleWithoutTakingPoints()
	{
		string watched = Run("click Play", "click Next", "click Select", "click Watch", "show");
		Assert.Contains("ads: shows rewardedVideo", watched);
		// The score stays at 0 and Play replaces Buy, so the video unlocks the vehicle without
		// spending points.
		Assert.Contains("canvas Main\n  text Score: 0", watched);
		Assert.Contains("button Play", watched);
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
	}

	[Fact]
	public void ASkippedOrFailedVideoRelocksTheVehicle()
	{
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			// car1 is set to 1 before each run, so this shows that a skipped or failed video
			// clears an existing unlock back to 0.
			PlayerPrefs.SetInt("car1", 1);
			try {
				Advertisement.result = result;
				string relocked = Run("click Play", "click Next", "click Select", "click Watch", "show", "key escape", "click No");
				Assert.Contains("button Buy", relocked);
				Assert.DoesNotContain("button Play", relocked);
				Assert.Equal(0, PlayerPrefs.GetInt("car1"));
			} finally {
				// Restoring Finished in finally keeps the other tests on the watched path even
				// when an assert fails.
				Advertisement.result = ShowResult.Finished;
			}
		}
	}

	[Fact]
	public void EscapeReturnsToTheMainMenu()
	{
		Run("click Play", "key escape");
		Assert.Equal("MainMenu", Engine.sceneName);
	}

	[Fact]
	public void PlayAsksForAnAdAndOpensTheLevelSelectScreen()
	{
		string played = Run("click Play", "click Play", "show");
		Assert.Contains("ads: asked for Interstitial intervalselectlevel", played);
		Assert.Equal("Madlevel", Engine.sceneName);
		// Expects twenty buttons, "Level 1" through "Level 20", listed in order directly under the
		// Levels canvas.
		Assert.Contains("canvas Levels\n" + string.Concat(Enumerable.Range(1, 20).Select(n => "  button Level " + n + "\n")), played);
	}
}
