using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
	[Fact]
	public void OpenAsksForTheMenuAdInLandscapeWithTheWindowsHidden()
	{
		string shown = Run("show");
		Assert.Contains("ads: asked for Interstitial intervalmainmenu", printed);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Contains("scene MainMenu\ncanvas Main\n  button Play\n  button More\n  button Rate\n  button Exit\n", shown);
		Assert.DoesNotContain("ExitWindow", shown);
		Assert.DoesNotContain("RateWindow", shown);
	}
}
