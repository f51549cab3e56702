/*
 * Checks the ending scene through the host's text commands. Each test sets the stage type that the
 * simulator ended on, loads the ending level and waits three seconds. It then asserts on what the
 * host printed and which scenery objects GameObject.Find sees.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EndingTests : Play
{
	private string ToEnding (int stageType)
	{
		// stageType is static, so it must be written before LoadLevel for the ending to pick it
		// up, and every test sets it again.
		global::Simulator.stageType = stageType;
		Application.LoadLevel(GameManager.LOAD_ENDING);
		return Run("wait 3");
	}

	[Fact]
	public void TheSceneryOfTheLastStageTypeShows ()
	{
		ToEnding(global::Simulator.STAGE_SWAMP);
		Assert.True(GameObject.Find("swampObjects"));
		Assert.False(GameObject.Find("cemeteryObjects"));
		Assert.False(GameObject.Find("craterObjects"));
		ToEnding(global::Simulator.STAGE_CEMETERY);
		Assert.True(GameObject.Find("cemeteryObjects"));
		Assert.False(GameObject.Find("swampObjects"));
	}

	[Fact]
	public void TheStorePromptOpensTheStoreOnce ()
	{
		ToEnding(global::Simulator.STAGE_CRATER);
		Assert.True(GameObject.Find("craterObjects"));
		string prompt = TextManager.GetString(TextLibrary.TEXT_VALUE_STORE);
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.game&hl=en", Tap(prompt));
		// Once the store has opened, the prompt is gone from the screen, and a second tap at the
		// screen's middle opens no further URL.
		Assert.DoesNotContain(prompt, shown);
		Assert.DoesNotContain("url", Run("tap 400 240"));
	}

	[Fact]
	public void TheSkipButtonReturnsToTheMainMenu ()
	{
		ToEnding(global::Simulator.STAGE_CRATER);
		Assert.Contains("scene 1 MainMenu", Tap("Default/button_skip"));
	}

	[Fact]
	public void TheEndingShowsItsInterstitialOnce ()
	{
		string told = ToEnding(global::Simulator.STAGE_CRATER);
		Assert.Contains("AdMobAndroid.requestInterstital YOUR_ADMOB_INTERSTITIAL_UNIT_ID", told);
		Assert.Single(Regex.Matches(told, "AdMobAndroid.displayInterstital"));
	}

	[Fact]
	public void TheEndingReturnsToTheMainMenuByItself ()
	{
		ToEnding(global::Simulator.STAGE_CRATER);
		// Traced in game time: nothing loads by 7.5 seconds in (3 + 4.5), the loading text is up
		// by 8.5, and the main menu has loaded by 10.5.
		Assert.DoesNotContain("scene 1", Run("wait 4.5"));
		Assert.Contains("text \"Loading...\"", Run("wait 1"));
		Assert.Contains("scene 1 MainMenu", Run("wait 2"));
	}
}
