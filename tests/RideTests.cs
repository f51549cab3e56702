/*
 * Plays the ride through the host's text commands (taps, holds, keys, tilts and touches between
 * named objects), then checks the sounds and labels told, the statics on Rider and Simulator, and
 * the rider's clips. Most tests begin with ToRide, which leaves the pause screen; a few load the
 * scene directly to see it before play.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RideTests : Play
{
	private static RiderAnimations RiderAnimations ()
	{
		return GameObject.Find("Rider").GetComponent<RiderAnimations>();
	}

	private static bool Playing (string clip)
	{
		return GameObject.Find("Rider").animation.IsPlaying(clip);
	}

	[Fact]
	public void TheFirstTapLeavesThePauseScreenAndASwingOnAZombieScores ()
	{
		GameManager.GoToSimulator();
		Run("wait 3");
		// Before the first tap the pause screen is one full-screen button with no text, and the
		// rider stands still.
		Assert.Contains("button \"\" (0,0,800,480)", shown);
		Assert.Equal(0, Rider.speedForward);
		Run("tap 400 300");
		Assert.True(global::Simulator.IsPlaying());
		Assert.Equal(Rider.SPEED_NORMAL, Rider.speedForward);

		// A tap at (300,300) swings, and the stick touching the zombie during the swing beheads
		// it.
		string told = Run("tap 300 300", "touch Zombie1 Stick", "wait 1");
		Assert.Contains("sound SFX_DECAPITATED", told);
		// One beheading is worth 230: shown in the padded label, stored under SCORE and sent to
		// the leaderboard.
		Assert.Contains("label \"0000230\"", shown);
		Assert.Equal(230, PlayerPrefs.GetInt("SCORE"));
		Assert.Contains("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 230", told);

		// A zombie without a second head is still beheaded.
		GameObject.Find("Zombie2").GetComponent<Zombie>().head_secondary = null;
		Assert.Contains("sound SFX_DECAPITATED", Run("tap 300 300", "touch Zombie2 Stick"));
	}

	[Fact]
	public void AHeldAttackOnAZombieScoresHalf ()
	{
		ToRide();
		// Held for 0.6 s, the press becomes a held attack whose loop clip plays while the zombie
		// is struck.
		Run("down 300 300", "wait 0.6", "touch Zombie1 Stick", "wait 0.6");
		Assert.True(Playing("attack_left_hold_loop_c"));
		Run("up", "wait 1");
		// Release scores 115, half a swing's 230, and the rider returns to an idle clip.
		Assert.Contains("label \"0000115\"", shown);
		Assert.True(RiderAnimations().onIdle);
		Assert.True(Playing("idle_c") || Playing("idle_stick_on_shoulders_c"));
	}

	[Fact]
	public void APlainSwingEndsWithItsClips ()
	{
		ToRide();
		// Two seconds after the tap the swing is over, so the touch scores nothing.
		Run("tap 300 300", "wait 2", "touch Zombie2 Stick");
		Assert.Equal(0, global::Simulator.desireScore);
		Assert.False(RiderAnimations().attackOn);
	}

	[Fact]
	public void ASecondRushPressDuringARushMovesNoFurther ()
	{
		ToRide();
		Transform rider = GameObject.Find("Rider").transform;
		float start = rider.position.x;
		Run("key LeftArrow", "wait 2");
		float oneRush = start - rider.position.x;
		Assert.True(oneRush > 0);
		start = rider.position.x;
		// The second press comes 0.43 s into the first rush, yet the total move matches one rush
		// to three decimals.
		Run("key LeftArrow", "wait 0.43", "key LeftArrow", "wait 2");
		Assert.Equal(oneRush, start - rider.position.x, 3);
	}

	[Fact]
	public void ATiltPastTheThresholdTurnsARestingRiderOnly ()
	{
		ToRide();
		Run("tilt -0.2");
		Assert.False(Playing("turn_left_c"));
		Run("tilt -0.5");
		Assert.True(Playing("turn_left_c"));
		// With the tilt level and a swing under way, the same tilt plays the attack clip, not the
		// turn.
		Run("tilt 0", "wait 1", "tap 300 300", "tilt -0.5");
		Assert.True(Playing("attack_left_c"));
	}

	[Fact]
	public void ACoinASoulAndAWeaponArePickedUp ()
	{
		ToRide();
		Assert.Contains("sound SFX_COIN", Run("touch Coin1 Rider"));
		Assert.False(GameObject.Find("Coin1"));
		Assert.True(GameObject.Find("FX_coin(Clone)"));

		Assert.Contains("sound SFX_TURBO", Run("touch Soul1 Rider"));
		// A soul gives turbo speed, which drops back after 5.5 s with the finishing clip; the
		// label then reads 112 for the coin and the soul.
		Assert.Equal(Rider.SPEED_TURBO, Rider.speedForward);
		Run("wait 5.5");
		Assert.Equal(Rider.SPEED_NORMAL, Rider.speedForward);
		Assert.True(Playing("turbo_finish_c"));
		Assert.Contains("label \"0000112\"", shown);

		// The stick is the starting weapon; touching the bat swaps to it and removes the pickup.
		Assert.Equal(global::Simulator.STICK, Rider.currentWeapon);
		Run("touch Bat Rider");
		Assert.Equal(global::Simulator.BAT, Rider.currentWeapon);
		Assert.False(GameObject.Find("Bat"));
	}

	[Fact]
	public void AMissionStartsByItselfAndIsMetByPlay ()
	{
		ToRide();
		Assert.Null(global::Simulator.currentTarget);
		Assert.Contains("label \"New achievement\nassigned\"", Run("wait 3.2"));
		Target target = global::Simulator.currentTarget;
		// A stick that meets a zombie outside a swing kills nothing and counts nothing.
		int zombies = target.currentZombies;
		Run("touch Zombie1 Stick");
		Assert.Equal(zombies, target.currentZombies);
		string told = string.Empty;
		// Each loop meets one counter of the mission: pumpkins smashed in a swing, zombies
		// beheaded, coins and souls touched.
		for (int i = 1; i <= target.numOfPumps; i++)
		{
			told += Run("tap 300 300", "touch Pumpkin" + i + " Rider");
		}
		for (int i = 1; i <= target.numOfZombies; i++)
		{
			told += Run("tap 300 300", "touch Zombie" + i + " Stick");
		}
		for (int i = 1; i <= target.numOfCoins; i++)
		{
			told += Run("touch Coin" + i + " Rider");
		}
		for (int i = 1; i <= target.numOfTurbos; i++)
		{
			told += Run("touch Soul" + i + " Rider");
		}
		Assert.Contains("PlayGameServices.unlockAchievement " + target.googlePlayID, told);
		Assert.Contains("sound SFX_MISSION_COMPLETED", told);
		Assert.Contains("Achievement Unlocked!\n" + target.googlePlayName, shown);
		// Points for each item met, zombies at 230 apiece, plus the mission's bonus must equal the
		// score, and the met mission is cleared.
		int earned = target.numOfPumps * global::Simulator.PUMPKIN_SCORE + target.numOfZombies * 230 + target.numOfCoins * global::Simulator.COIN_SCORE + target.numOfTurbos * global::Simulator.SOUL_SCORE;
		Assert.Equal(earned + global::Simulator.TARGET_SCORE, global::Simulator.desireScore);
		Assert.Null(global::Simulator.currentTarget);
	}

	[Fact]
	public void APumpkinMetInASwingIsSmashedAndTakesNoLife ()
	{
		ToRide();
		Run("wait 3.2");
		Target target = global::Simulator.currentTarget;
		int pumps = target.currentPumps;
		string told = Run("tap 300 300", "touch Pumpkin1 Rider");
		Assert.DoesNotContain("SFX_HIT_PLAYER", told);
		Assert.Equal(global::Simulator.PUMPKIN_SCORE, global::Simulator.desireScore);
		// A pumpkin met mid-swing counts down the mission's pumpkins and leaves all three lives.
		Assert.Equal(pumps - 1, target.currentPumps);
		Assert.Equal(3, GameObject.Find("Simulator").GetComponent<global::Simulator>().currentLifes);
	}

	[Fact]
	public void AMissedMissionFailsAndTheNextOneFollows ()
	{
		ToRide();
		Run("wait 3.2");
		Target target = global::Simulator.currentTarget;
		// One second before the limit the beep sounds but the mission hasn't failed; 1.2 s later
		// it has, and its seconds counter equals the limit.
		string told = Run("wait " + (target.seconds - 1));
		Assert.Contains("sound SFX_BEEP", told);
		Assert.DoesNotContain("SFX_MISSION_FAILED", told);
		told = Run("wait 1.2");
		Assert.Contains("sound SFX_MISSION_FAILED", told);
		Assert.Contains("label \"Achievement fail!\"", shown);
		Assert.Equal(target.seconds, target.currentSeconds);
		Run("wait 3");
		Assert.NotNull(global::Simulator.currentTarget);
	}

	[Fact]
	public void EveryMissionComesUpUntilAllAreMet ()
	{
		ToRide();
		// Drawn while all ten remain, the last mission listed comes up too.
		global::Simulator simulator = GameObject.Find("Simulator").GetComponent<global::Simulator>();
		bool lastCameUp = false;
		// A hundred draws from the ten missions make it all but sure the last listed one comes up.
		for (int i = 0; i < 100; i++)
		{
			simulator.NewTarget();
			lastCameUp |= global::Simulator.currentTarget.googlePlayID == "YOUR_ACHIEVEMENT_ID_9";
		}
		Assert.True(lastCameUp);
		global::Simulator.currentTarget = null;
		string told = string.Empty;
		for (int i = 0; i < 10; i++)
		{
			Run("wait 3.2");
			Target target = global::Simulator.currentTarget;
			// The current counters count down, so zeroing them meets the mission within the next
			// step.
			target.currentCoins = target.currentZombies = target.currentPumps = target.currentTurbos = 0;
			told += Run("wait 0.1");
		}
		MatchCollection unlocked = Regex.Matches(told, "unlockAchievement YOUR_ACHIEVEMENT_ID_(\\d)");
		// Ten unlocks, one for each ID 0 to 9, show no met mission is drawn again; after them no
		// mission is assigned.
		Assert.Equal(10, unlocked.Count);
		for (int id = 0; id < 10; id++)
		{
			Assert.Contains(unlocked, match => match.Groups[1].Value == id.ToString());
		}
		Run("wait 4");
		Assert.Null(global::Simulator.currentTarget);
	}

	[Fact]
	public void ThreePumpkinsEndInGameOverThenRetryReloadsTheRide ()
	{
		ToRide();
		// Each pumpkin touched outside a swing takes one of three lives; the third kills the
		// rider.
		Assert.Contains("sound SFX_HIT_PLAYER", Run("touch Pumpkin1 Rider"));
		Run("touch Pumpkin1 Rider");
		Assert.True(GameObject.Find("Rider").GetComponent<Rider>().alive);
		Run("touch Pumpkin1 Rider");
		Assert.False(GameObject.Find("Rider").GetComponent<Rider>().alive);
		Assert.Equal(0, Rider.speedForward);
		Assert.Contains("text \"Game Over\"", shown);
		Assert.True(Playing("fall_projection_c"));
		Run("wait 2");
		Assert.True(Playing("fall_stop_c"));
		// The Retry button isn't drawn 2.8 s after death but is by 3.1 s, and tapping it reloads
		// scene 3.
		Assert.DoesNotContain("Retry", Run("wait 0.8"));
		Run("wait 0.3");
		Assert.Contains("scene 3 Simulator", Tap("Retry"));
	}

	[Fact]
	public void TheOptionsWindowLeadsBackToTheEnding ()
	{
		ToRide();
		// The pause button stops play, and the options window's menu button loads the ending
		// scene.
		Tap("Default/pause");
		Assert.False(global::Simulator.IsPlaying());
		Assert.Contains("scene 4 Ending", Tap("Back to main menu"));
	}

	[Fact]
	public void AZombieTooNearSlowsTimeAndASwingsEndOrARushSpeedsItUp ()
	{
		ToRide();
		// A second of full tilt brings the rider near a zombie, and bullet time starts 1.5 s
		// later.
		Run("tilt 1", "wait 1", "tilt 0");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("sound SFX_TIME_SLOW_DOWN", Run("wait 1.5"));
		Assert.Equal(Rider.BULLET_TIME_SCALE, Time.timeScale);
		// A swing keeps the slow time; its end restores 1 within 6 s.
		Run("tap 300 300");
		Assert.Equal(Rider.BULLET_TIME_SCALE, Time.timeScale);
		Assert.Contains("sound SFX_TIME_RISE_UP", Run("wait 6"));
		Assert.Equal(1, Time.timeScale);

		// The world brings the zombie round again.
		Assert.Contains("sound SFX_TIME_SLOW_DOWN", Run("wait 18"));
		Assert.Contains("sound SFX_TIME_RISE_UP", Run("key LeftArrow"));
	}

	[Fact]
	public void TheWorldTurnsOnlyWhilePlaying ()
	{
		GameManager.GoToSimulator();
		Run("wait 3");
		Transform world = GameObject.Find("World").transform;
		// The world stays unrotated on the pause screen and turns once play begins.
		Assert.Equal(Quaternion.identity, world.rotation);
		Run("tap 400 300", "wait 1");
		Assert.NotEqual(Quaternion.identity, world.rotation);
	}

	[Fact]
	public void TheCratersFireGoesOnAndOff ()
	{
		GameManager.GoToSimulator();
		Run("wait 0.1");
		Crater crater = GameObject.Find("Crater").GetComponent<Crater>();
		Assert.False(crater.onFire);
		// The crater's fire is off at first, on after a second and off again after the next.
		Run("wait 1");
		Assert.True(crater.onFire);
		Run("wait 1");
		Assert.False(crater.onFire);
	}

	[Fact]
	public void TheLaunchersClonesAreGoneAfterASecond ()
	{
		GameManager.GoToSimulator();
		Run("wait 0.1");
		// A spark clone exists at the start; a second later it and the launcher are gone.
		Assert.True(GameObject.Find("Spark(Clone)"));
		Run("wait 1");
		Assert.False(GameObject.Find("Spark(Clone)"));
		Assert.False(GameObject.Find("Launcher"));
	}
}
