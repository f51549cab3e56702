// Stand-in for the Play Game Services plug-in: no game service or sign-in is reached. Each call is
// logged for the host to show; authenticate signs in, and a leaderboard keeps its best score, so
// only a score that beats it is logged.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope
{
	GPGLeaderboardTimeScopeAllTime
}

public static class PlayGameServices
{
	internal static bool signedIn;
	internal static Dictionary<string, int> bestScores = new Dictionary<string, int>();

	public static void init (string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Engine.log.Add("PlayGameServices.init " + clientId);
	}

	public static void authenticate ()
	{
		Engine.log.Add("PlayGameServices.authenticate");
		signedIn = true;
	}

	public static bool isSignedIn ()
	{
		return signedIn;
	}

	public static void showLeaderboard (string leaderboardId, GPGLeaderboardTimeScope scope)
	{
		Engine.log.Add("PlayGameServices.showLeaderboard " + leaderboardId + " " + scope);
	}

	public static void showAchievements ()
	{
		Engine.log.Add("PlayGameServices.showAchievements");
	}

	public static void unlockAchievement (string achievementId, bool showsCompletionNotification)
	{
		Engine.log.Add("PlayGameServices.unlockAchievement " + achievementId);
	}

	public static void submitScore (string leaderboardId, int score)
	{
		int best;
		if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
		{
			bestScores[leaderboardId] = score;
			Engine.log.Add("PlayGameServices.submitScore " + leaderboardId + " " + score);
		}
	}
}
