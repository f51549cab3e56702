/*
 * Starts one kind of Android ad, chosen by adType. Start either creates a banner or requests one
 * of two interstitial units. For the first interstitial kind, Update then polls until the ad is
 * ready and shows it once.
 */
using UnityEngine;

public class AdmobLauncher : MonoBehaviour {

  public enum AdType {
    BANNER = 0,
    INTERSTITIAL = 1,
    INTERSTITIAL2 = 2,
  }

  public AdmobLauncher.AdType adType;

  private string appId = "YOUR_APP_ID";
  private string adId = "...";

  public AdMobAdPlacement alignment = AdMobAdPlacement.UP_CENTER;

  private bool requestDisplayInterstitial = true;

  private void Start() {
    if (adType == AdmobLauncher.AdType.BANNER) {
      Debug.Log("creo banner");
      AdMobAndroid.init("com.example.game");
      AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.MENU, alignment);
    } else if (adType == AdmobLauncher.AdType.INTERSTITIAL) {
      AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    }

    if (adType == AdmobLauncher.AdType.INTERSTITIAL2) {
      AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL2_UNIT_ID");
    }
  }

  private void Update() {
    // requestDisplayInterstitial is cleared after the first display, so each component shows its
    // interstitial at most once; the INTERSTITIAL2 unit is only requested in this class.
    if (adType == AdmobLauncher.AdType.INTERSTITIAL && requestDisplayInterstitial && AdMobAndroid.isInterstitalReady()) {
      AdMobAndroid.displayInterstital();
      requestDisplayInterstitial = false;
    }
  }

}
