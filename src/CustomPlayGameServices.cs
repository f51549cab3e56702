/*
 * Wraps the Play Games plugin for sign-in, one shared leaderboard and achievements. Start
 * initializes the plugin and tries to sign in only once, guarded by a static flag shared by every
 * instance.
 */
using UnityEngine;

public class CustomPlayGameServices : MonoBehaviour {

  public static bool REQUESTED_PLAYSERVICES = false;

  private static string leaderboardId = "YOUR_LEADERBOARD_ID";

  private void Start() {
    // Because the flag is static, a scene reload that creates this component again skips init and
    // the sign-in attempt.
    if (!REQUESTED_PLAYSERVICES) {
      PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);

      SignIn(); //Desde el principio
      REQUESTED_PLAYSERVICES = true;
    }
  }

  public static void SignIn() {
    // Authentication is started only when the player is not already signed in.
    if (!PlayGameServices.isSignedIn()) {
      PlayGameServices.authenticate();
    }
  }

  public void ShowLeaderboard() {
    print("muestro ShowLeaderboard");
    PlayGameServices.showLeaderboard(leaderboardId, GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
  }

  public void ShowAchivements() {
    print("muestro logros");
    PlayGameServices.showAchievements();
  }

  public static void UnlockAchievement(string id) {
    print("desbloqueo " + id);

    PlayGameServices.unlockAchievement(id, true);
  }

  public static void SubmitScore(int score) {
    PlayGameServices.submitScore(leaderboardId, score);
  }

  public static bool IsSignedIn() {
    return PlayGameServices.isSignedIn();
  }
}
