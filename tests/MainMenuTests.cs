/*
 * Drives the main menu through HostTest's Run with click, key and show commands, then checks the
 * returned text, the printed log and engine state: screen orientation, listener volume, the quit
 * flag and the scene name. The window tests rely on command order, because each window must be
 * opened before its own buttons are clicked. The static purchase flag is reset in a finally block
 * so the other tests keep the default store behaviour.
 */
using SIS;
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
	[Fact]
	public void OpenAsksForTheMenuAdInLandscapeWithTheWindowsHidden()
	{
		string shown = Run("show");
		// The menu asks for its interstitial as soon as it opens, so the request is already in
		// printed before any click.
		Assert.Contains("ads: asked for Interstitial intervalmainmenu", printed);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Contains("scene MainMenu\ncanvas Main\n  button Play\n  button More\n  button Rate\n  button Exit\n", shown);
		Assert.DoesNotContain("ExitWindow", shown);
		Assert.DoesNotContain("RateWindow", shown);
	}

	[Fact]
	public void VolumeMutesAndUnmutesWithItsIcon()
	{
		Assert.Contains("button Volume (off)", Run("click Volume", "show"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button Volume (on)", Run("click Volume", "show"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ExitWindowBlocksTheMainButtonsUntilClosedAndYesQuits()
	{
		// Play and More are clicked while the exit window is open, and the asserts below expect
		// both to be refused and the window to be listed above Main.
		string opened = Run("click Exit", "click Play", "click More", "show");
		Assert.Contains("Play can't be pressed", opened);
		Assert.Contains("More can't be pressed", opened);
		Assert.Contains("canvas ExitWindow\n  button Yes\n  button No\n  button Back\ncanvas Main\n  button Volume", opened);
		Assert.Contains("canvas Main\n  button Play\n  button More\n  button Rate\n  button Exit", Run("click No", "show"));
		// Escape reopens the exit window after No closed it, so the Back check below runs on a
		// window opened by the key.
		Assert.Contains("canvas ExitWindow", Run("key escape", "show"));
		string closed = Run("click Back", "show");
		Assert.DoesNotContain("ExitWindow", closed);
		Assert.Contains("button Play", closed);
		Run("click Exit", "click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LaterOnTheRateWindowShowsTheExitWindow()
	{
		// The rate window is turned on through its Canvas because no command in these tests opens
		// it.
		Engine.objects.Find(o => o.name == "RateWindow").GetComponent<Canvas>().enabled = true;
		string shown = Run("click Later", "show");
		Assert.Contains("canvas ExitWindow", shown);
		Assert.DoesNotContain("RateWindow", shown);
	}

	[Fact]
	public void RateMoreAndFacebookReachSupportAndTheirPages()
	{
		Assert.Contains("tip: 客服邮箱:support@mail.example", Run("click Rate"));
		Assert.Contains("browser: opens https://privacy.example/privacy/privacy_kbdxx.php", Run("click More"));
		Assert.Contains("browser: opens https://www.facebook.com/lorletor", Run("click Facebook"));
	}

	[Fact]
	public void PlayAsksForAnAdLooksUpNoAdsAndOpensVehicleSelect()
	{
		string played = Run("click Play");
		Assert.Contains("ads: asked for Interstitial intervalselectchar", played);
		Assert.Contains("store: no_ads is not purchased", played);
		Assert.Equal("InAppurchase", Engine.sceneName);
	}

	[Fact]
	public void RemoveAdsIsRefusedByTheStoreAndSucceedsOnlyWhenATestPays()
	{
		string refused = Run("click NoAds");
		Assert.Contains("no_ads\nstore: buy no_ads: refused, not paid\nads hasn't removed", refused);
		try {
			// paidInTest is static, so the finally block resets it even when an assert throws.
			IAPManager.paidInTest = true;
			string paid = Run("click NoAds");
			Assert.Contains("ads removed", paid);
			Assert.DoesNotContain("hasn't", paid);
			// With a different product id the click reports no removal, so the message depends on
			// the product being no_ads.
			Find<IAPController>().productId = "coins";
			Assert.DoesNotContain("removed", Run("click NoAds"));
		} finally {
			IAPManager.paidInTest = false;
		}
	}
}
