using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state and the game's statics are global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test plays the program as a new run would: the host started, the statics that a run keeps
/// across scenes as at its start.
/// </summary>
public abstract class Play
{
	protected readonly Host host;
	// What the last command showed.
	protected string shown;

	protected Play ()
	{
		GameManager.allowContinue = false;
		SoundManager.isSoundEnabled = true;
		ValueInStore.neverAskAgain = false;
		CustomPlayGameServices.REQUESTED_PLAYSERVICES = false;
		host = new Host();
	}

	/// <summary>
	/// Runs the commands and returns all they told.
	/// </summary>
	protected string Run (params string[] commands)
	{
		string told = string.Empty;
		foreach (string command in commands)
		{
			shown = host.Run(command);
			told += shown;
		}
		return told;
	}

	// Taps the middle of the button shown with this text.
	protected string Tap (string text)
	{
		Match button = Regex.Match(shown, "button \"" + Regex.Escape(text) + "\" \\(([-\\d.]+),([-\\d.]+),([-\\d.]+),([-\\d.]+)\\)");
		Assert.True(button.Success, "no button " + text + " in:\n" + shown);
		float x = Number(button.Groups[1].Value) + Number(button.Groups[3].Value) / 2;
		float y = Number(button.Groups[2].Value) + Number(button.Groups[4].Value) / 2;
		return Run(FormattableString.Invariant($"tap {x} {y}"));
	}

	private static float Number (string text)
	{
		return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
	}

	protected string ToMainMenu ()
	{
		return Run("wait 11");
	}

	// From the menu's tap to the tutorial's first text.
	protected string ToTutorial ()
	{
		ToMainMenu();
		return Run("tap 400 300", "wait 3");
	}

	// The ride, played: past the opening fade and the pause screen.
	protected string ToRide ()
	{
		GameManager.GoToSimulator();
		return Run("wait 3", "tap 400 300");
	}
}
