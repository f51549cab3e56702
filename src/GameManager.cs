/*
 * Holds game-wide static state and scene switching. Initialize runs once to set the language,
 * store links and saved progress, and the other methods set the current level and score and load
 * scenes by build index. Saved progress lives in PlayerPrefs under storedLevel and storedScore,
 * and allowContinue tells whether such a save exists.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	
	public const float TIME_TOUCH_SCREEN = 0.5f;
	
	/// <summary>
	/// Build indices passed to Application.LoadLevel; they must match the scene order in the build
	/// settings.
	/// </summary>
	public const int LOAD_OPENING 			= 0;
	public const int LOAD_MAIN_MENU 		= 1;
	public const int LOAD_TUTORIAL 			= 2;
	public const int LOAD_SIMULATOR 		= 3;
	public const int LOAD_ENDING 			= 4;
	
	public const string URL_DIGITAL_IPHONE_GAMES 		= "http://www.studio.example/games/iphone/";
	public const string URL_DIGITAL_ANDROID_GAMES 		= "http://www.studio.example/games/android/";
	public const string URL_FULL_GAME_IPHONE			= "http://itunes.apple.com/us/app/???";
	public const string URL_FULL_GAME_ANDROID			= "https://play.google.com/store/apps/details?id=com.quavazo.ThumpTheZombie";
	
	public static Color colorTimer 		= new Color (0.2f, 0.55f, 0.8f);
	public static Color colorTimerDark 	= new Color (0.0f, 0.1f, 0.4f);
	
	public static Color colorScores 	= new Color (1.0f, 1.0f, 0.0f);
	
	public static string language;
	public static string url_digital_store;
	public static string url_full_game;
	
	public static RuntimePlatform platform;
	
	public static int currentLevel;
	public static int currentScore;
	
	public static int storedScore;
	public static int storedLevel;
	public static bool allowContinue;
	
	/// <summary>
	/// Makes Initialize a one-time step, so calls from later scenes do nothing.
	/// </summary>
	private static bool isInitialized = false;
	
		public static void Initialize ()
		{
				if (!isInitialized) {
						Screen.sleepTimeout = 0;
						isInitialized = true;
						// The language must be set before TextManager.Initialize, which receives
						// it.
						SetLanguage ();
						Rects.Initialize ();
						ResourcesStorage.Initialize ();
						TextManager.Initialize (language);
			
						platform = Application.platform;
			
						// Every platform other than iPhone, the editor included, gets the Android
						// links.
						if (platform == RuntimePlatform.IPhonePlayer) {
				
								url_digital_store = URL_DIGITAL_IPHONE_GAMES;
								url_full_game = URL_FULL_GAME_IPHONE;
				
						} else {
				
								url_digital_store = URL_DIGITAL_ANDROID_GAMES;
								url_full_game = URL_FULL_GAME_ANDROID;
				
						}
			
						// The storedLevel key marks a save; without it a new game would start at
						// level 1 with score 0.
						if (PlayerPrefs.HasKey ("storedLevel")) {
								storedLevel = PlayerPrefs.GetInt ("storedLevel");
								storedScore = PlayerPrefs.GetInt ("storedScore");
								allowContinue = true;
						} else {
								storedLevel = 1;
								storedScore = 0;
								allowContinue = false;
						}
				}
		}
	
		public static void NextLevel ()
		{
				currentLevel++;
				Application.LoadLevel (LOAD_SIMULATOR);
		}
	
		public static void GoToMainMenu ()
		{
				Application.LoadLevel (LOAD_MAIN_MENU);
		}
	
		public static void ReloadLevel ()
		{
				Application.LoadLevel (LOAD_SIMULATOR);
		}
	
		public static void GoToEnding ()
		{
				Application.LoadLevel (LOAD_ENDING);
		}
	
		public static void GoToTutorial ()
		{
				Application.LoadLevel (LOAD_TUTORIAL);
		}
	
		public static void GoToSimulator ()
		{
				Application.LoadLevel (LOAD_SIMULATOR);
		}
	
		public static void SaveProgress ()
		{
				allowContinue = true;
				// Stores the next level, so after clearing level 3 Continue resumes at level 4
				// with the current score.
				PlayerPrefs.SetInt ("storedLevel", currentLevel + 1);
				PlayerPrefs.SetInt ("storedScore", currentScore);
				storedLevel = PlayerPrefs.GetInt ("storedLevel");
				storedScore = PlayerPrefs.GetInt ("storedScore");
				
		}
	
		public static void LoadGame ()
		{
				// Copies the values loaded in Initialize or written by SaveProgress into the
				// current run, then loads the simulator.
				currentLevel = storedLevel;
				currentScore = storedScore;
				Application.LoadLevel (LOAD_SIMULATOR);
		}
	
		public static void NewGame ()
		{
				currentLevel = 1;
				currentScore = 0;
				Application.LoadLevel (LOAD_SIMULATOR);
		}
	
		/// <summary>
		/// Chooses the two-letter code that TextLibrary.GetLibrary and FontManager test for.
		/// </summary>
		private static void SetLanguage ()
		{

				if (Application.platform != RuntimePlatform.IPhonePlayer) {
			
						if (Application.systemLanguage.ToString () == "Spanish") {
								language = "es";
						} else if (Application.systemLanguage.ToString () == "German") {
								language = "de";
						} else if (Application.systemLanguage.ToString () == "French") {
								language = "fr";
						} else if (Application.systemLanguage.ToString () == "Italian") {
								language = "it";
						} else if (Application.systemLanguage.ToString () == "Portuguese") {
								language = "pt";
						} else if (Application.systemLanguage.ToString () == "Turkish") {
								language = "tr";
						} else {
								language = "en";
						}
			
				} else {
						// On iPhone the code comes from a stored preference; a missing key or an
						// unsupported code is turned into "en" by the check below.
						language = PlayerPrefs.GetString ("LANGUAGE");
				}
			
				// Any value outside the supported set becomes "en", for example a stored "ja".
				if (language == null || 
						language != "es" && 
						language != "fr" && 
						language != "it" && 
						language != "de" && 
						language != "pt" && 
						language != "tr") {
						language = "en";
				}
		}
	
	
}
