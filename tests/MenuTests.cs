/*
 * Drives the opening, main menu, options, credits, quit dialog and tutorial with the host's text
 * commands (wait, tap, down, up, key). It asserts on the text that Run and Tap return and on the
 * recorded screen in shown. The last test instead starts the built program as a separate process,
 * so that it can change the locale.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void OpeningLeadsToTheMainMenuAfterTheFadeAndTheLogo ()
	{
		// The main menu must not arrive within the first 5 seconds but must by 8.
		Assert.DoesNotContain("scene 1", Run("wait 5"));
		Assert.Contains("scene 1 MainMenu", Run("wait 3"));
	}

	[Fact]
	public void TheOpeningShowsItsLogoAndItsFadeOnlyUntilItHasFadedOff ()
	{
		// On the 800x480 screen, the 400x200 logo is centred: x = (800 - 400) / 2 = 200 and y =
		// (480 - 200) / 2 = 140.
		Assert.Contains("texture \"fade\" (0,0,800,480)", Run("wait 1"));
		Assert.Contains("texture \"openingLogo\" (200,140,400,200)", shown);
		Assert.DoesNotContain("texture \"fade\"", Run("wait 1"));
		Assert.Contains("texture \"openingLogo\"", shown);
	}

	[Fact]
	public void GameServicesSignInOnceAtTheOpening ()
	{
		string told = Run("wait 8");
		Assert.Single(Regex.Matches(told, "PlayGameServices.init "));
		Assert.Single(Regex.Matches(told, "PlayGameServices.authenticate"));
		// Loading the opening again must not repeat the sign-in.
		Application.LoadLevel(GameManager.LOAD_OPENING);
		Assert.DoesNotContain("PlayGameServices", Run("wait 1"));
	}

	[Fact]
	public void MainMenuShowsItsBannerAndATapStartsTheTutorial ()
	{
		string told = ToMainMenu();
		Assert.Contains("AdMobAndroid.createBanner YOUR_ADMOB_BANNER_UNIT_ID MENU UP_CENTER", told);
		told = Run("tap 400 300", "wait 0.1");
		Assert.Contains("sound BUTTON_CLICK", told);
		Assert.Contains("scene 2 Tutorial", told);
	}

	[Fact]
	public void WithASavedGameATapOffersStartAndContinueResumesIt ()
	{
		// Level 2 and score 700 are saved, then the statics are reset to 1 and 0. That way, the
		// values Continue restores below can only come from the saved progress.
		GameManager.currentLevel = 2;
		GameManager.currentScore = 700;
		GameManager.SaveProgress();
		GameManager.currentLevel = 1;
		GameManager.currentScore = 0;
		ToMainMenu();
		Run("tap 400 300");
		Assert.Contains("button \"Start\"", shown);
		Assert.DoesNotContain("scene 2", shown);
		// Continue goes on to the level after the saved one, so level 2 resumes as level 3 with
		// the same score.
		Assert.Contains("scene 3 Simulator", Tap("Continue"));
		Assert.Equal(3, GameManager.currentLevel);
		Assert.Equal(700, GameManager.currentScore);
	}

	[Fact]
	public void OptionsToggleTheSoundAndOpenTheCreditsThatScrollAndClose ()
	{
		ToMainMenu();
		Tap("Default/system_options_button");
		Assert.Contains("sound BUTTON_CLICK", Tap("Sound OFF"));
		Assert.False(SoundManager.isSoundEnabled);
		Assert.DoesNotContain("sound", Tap("About us"));
		Assert.Contains("label \"An original game", shown);
		// The credits label starts at y 10 and spans the 800-wide screen.
		Assert.Contains(",10,800,", shown);

		// Dragging up moves the text up, as far as the credits' limit.
		Run("down 400 300", "down 400 250", "up");
		// A 50-pixel upward drag would put the label at 10 - 50 = -40, but it stops at -38. The
		// 150-pixel drag back down stops at 10.
		Assert.Contains(",-38,800,", shown);
		Run("down 400 250", "down 400 400", "up");
		Assert.Contains(",10,800,", shown);

		Tap("Default/close");
		Assert.DoesNotContain("An original game", shown);
		Assert.Contains("button \"Default/system_options_button\"", shown);
	}

	[Fact]
	public void EscapeAsksToQuitWhereCancelStaysAndQuitEnds ()
	{
		ToMainMenu();
		Run("key Escape");
		// Cancel must close the dialog without quitting; only the second Escape followed by Quit
		// sets Engine.quit.
		Tap("Cancel");
		Assert.DoesNotContain("button \"Quit\"", shown);
		Assert.False(Engine.quit);
		Run("key Escape");
		Assert.Contains("quit", Tap("Quit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TutorialTapsWalkThePicturesAndTextsThenLoadTheRide ()
	{
		Assert.Contains("Turn your terminal", ToTutorial());
		Assert.DoesNotContain("picture", shown);
		// Each tap with a 0.2-second wait advances one page. The fifth tap, on the last page,
		// loads the ride scene.
		Assert.Contains("To avoid nearby", Run("tap 400 300", "wait 0.2"));
		Assert.Contains("picture \"Pic1\" x 393", shown);
		Assert.Contains("Slide your finger", Run("tap 400 300", "wait 0.2"));
		Assert.Contains("Hold down", Run("tap 400 300", "wait 0.2"));
		Assert.Contains("Catching a mission", Run("tap 400 300", "wait 0.2"));
		Assert.Contains("picture \"Pic4\"", shown);
		Assert.DoesNotContain("scene 3", shown);
		Assert.Contains("scene 3 Simulator", Run("tap 400 300"));
	}

	[Fact]
	public void ReturnSkipsTheTutorial ()
	{
		ToTutorial();
		Assert.Contains("scene 3 Simulator", Run("key Return"));
	}

	[Fact]
	public void StartedInSpanishTheProgramShowsTheSpanishTexts ()
	{
		// The host assembly is run under dotnet with LANG set to Spanish. It is fed enough waiting
		// to reach the main menu and then Escape to open the quit dialog, and its input is closed.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location);
		start.Environment["LANG"] = "es_ES.UTF-8";
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process program = Process.Start(start))
		{
			program.StandardInput.WriteLine("wait 11");
			program.StandardInput.WriteLine("key Escape");
			program.StandardInput.Close();
			string told = program.StandardOutput.ReadToEnd();
			program.WaitForExit();
			Assert.Contains("button \"Salir de la aplicación\"", told);
			Assert.Contains("button \"Cancelar\"", told);
		}
	}
}
