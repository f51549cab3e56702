/*
 * Runs one play session: Start sets up the labels, the fade and ten mission targets, then Update
 * and OnGUI both act on the static state code. The opening fade leads to pause, and a tap in pause
 * starts play; Escape, Pause or the menu button open the extras window, and GameOver opens the
 * retry window after a delay. During play, taps and keys either queue an attack request, which
 * UpdateAttackRequest passes to the rider, or call a rush directly. Target objects call back
 * TargetSucces or TargetFail, and NewTarget draws a random mission from those not yet completed.
 */
using UnityEngine;
using System.Collections;

public class Simulator :  MonoBehaviour {

	public GUIStyle styleWindowPopup;
	public GUIStyle styleWindowGenericMenu;
	public GUIStyle styleButtonExtrasOptions;
	public GUIStyle styleButtonSystem;
	public GUIStyle styleClear;

	/// <summary>
	/// Option counts used to work out the top padding of the extras window (three buttons) and the
	/// retry window (two buttons).
	/// </summary>
	private const int NUM_OF_EXTRA_OPTIONS = 3;
	private const int NUM_OF_RETRY_OPTIONS = 2;
	
	/// <summary>
	/// Values for the static state field; Update, OnGUI and the input handlers compare against them
	/// to decide what runs each frame.
	/// </summary>
	public const int STATE_OPENING 				= 0;
	public const int STATE_READY 				= 1;
	public const int STATE_PLAYING 				= 2;
	public const int STATE_GAME_OVER 			= 3;
	public const int STATE_SHOWING_RETRY 		= 4;
	public const int STATE_SHOWING_EXTRAS_MENU 	= 5;
	public const int STATE_LEAVING_GAME			= 6;
	public const int STATE_RETRY				= 7;
	public const int STATE_PAUSE				= 8;

	/// <summary>
	/// Case labels in ChangeStageType's switch; the numbers are not in the order they are declared.
	/// </summary>
	public const int STAGE_CEMETERY = 0;
	public const int STAGE_CRATER = 2;
	public const int STAGE_SWAMP = 1;

	public const int STICK = 0;
	public const int BAT = 1;
	public const int SWORD = 2;

	/// <summary>
	/// Delay in seconds before Invoke calls ShowingRetry after GameOver, or LaunchEnding after
	/// RequestEnding.
	/// </summary>
	private const int TIME_TO_SHOW_GAMEOVER_AFTER_FAIL = 3;
	
	public const int ZOMBIE_SCORE 	= 115;
	public const int PUMPKIN_SCORE 	= 40;
	public const int STAGE_SCORE 	= 500;
	public const int SOUL_SCORE 	= 100;
	public const int COIN_SCORE 	= 12;
	/// <summary>
	/// Added to desireScore on each mission success, so the shown score climbs by this amount.
	/// </summary>
	public const int TARGET_SCORE 	= 500;
	public const int ZOMBIE_TIME 	= 7;
	public const int PUMPKIN_TIME 	= 2;
	public const int STAGE_TIME 	= 15;
	public const int SOUL_TIME 		= 7;

	
	/// <summary>
	/// Indexes into iconTextures; OnGUI reads the coin, pumpkin, zombie, turbo and target entries,
	/// so the array must hold those positions.
	/// </summary>
	public const int ICON_COIN 	= 0;
	public const int ICON_PUMP 	= 1;
	public const int ICON_ZOMB 	= 2;
	public const int ICON_TURB 	= 3;
	public const int ICON_LIFE 	= 4;
	public const int ICON_TARG 	= 5;
	
	public static Color ColorGroundCemetery = new Color(0f, 1f, 1f);
	public static Color ColorGroundSwamp = new Color(0.67f, 0.37f, 0.03f);
	public static Color ColorGroundCrater = new Color(1f, 0f, 0f);
	
	/// <summary>
	/// Public statics so code outside this class can read the session values; they are reset in
	/// Initialize, not when an instance is destroyed.
	/// </summary>
	public static int stage;
	public static int stageType;
	public static int desireScore;
	public static float timer;
	public static int state;
	public static float energyLevel;
	public static float energyIncreasePerSoul;
	public static bool TARGET_ACTIVE = false;

	public GameObject fog;
	public GUITextureCustomized fade;
	
	public GUIText loading;
	public GUIText gameOver;
	public GUIText touchScreen;
	
	public GUIText loadingS;
	public GUIText gameOverS;
	public GUIText touchScreenS;

	public Rider rider;

	public GUITextureCustomized buttonAttackRight, buttonAttackLeft;
	public GUITextureCustomized buttonRushRight, buttonRushLeft;

	public int currentLifes;
	public int currentTargets;

	public Material materialGround, materialBorder, materialSky, materialRealSky;
	public Texture realSkyCemetery, realSkyCrater;
	public Texture skyCemetery, skyCrater, skySwamp;
	public Texture borderCemetery, borderCrater, borderSwamp;
	public Texture groundCemetery, groundCrater, groundSwamp;

	public Texture[] iconTextures;
	/// <summary>
	/// Fixed pool of ten missions built in Initialize; targetsId holds the indices still open.
	/// </summary>
	private Target[] targets;
	public static Target currentTarget;

	/// <summary>
	/// Indices into targets for missions not yet completed; TargetSucces removes entries, so it
	/// shrinks as missions are done.
	/// </summary>
	private ArrayList targetsId;
	/// <summary>
	/// Position in targetsId, not in targets, of the current mission, so TargetSucces can remove
	/// that same entry.
	/// </summary>
	private int currentTargetId;

	/// <summary>
	/// Shown score, which moves toward desireScore by 10 per playing frame instead of jumping.
	/// </summary>
	private int score;
	private Rect rectMenuExtras;
	/// <summary>
	/// Start and progress of the slide-in of the menu button: it begins just above the screen and
	/// is lerped down to its layout position.
	/// </summary>
	private float buttonMenuExtrasInitialY;
	private float buttonMenuExtrasOffsetY;
	
	private int padingTopForThreeOptions;
	private int padingTopForTwoOptions;
	
	private bool requestAttackLeft;
	private bool requestAttackRight;
	
	/// <summary>
	/// Last whole second that played a tick in UpdateTimer; it starts at 10 so no tick plays before
	/// the countdown drops below 10.
	/// </summary>
	private float lastNumber;
	private bool showMessage;
	private string stageInfo;
	private Vector3 initMousePosition,currentMousePosition, finalMousePosition;
	private bool wasDragged;
	private bool pushing;
	private float maxDistToDag = 40;
	private float timePushed;

	void Start (){
		// The screen starts fully covered and FadeOff uncovers it; Update stays in STATE_OPENING
		// until that fade finishes.
		fade.gameObject.active = true;
		fade.enabled = true;
		
		GameManager.Initialize();
		InitLoading();
		InitTouchScreen();
		InitGameOver();
		
		fade.SetArea(Rects.fullScreen);
		
		Initialize();
		SoundManager.SetVolume(SoundManager.CHANNEL_MUSIC, 0.9f);

		fade.SetColorOn();
		fade.FadeOff();
		
		TARGET_ACTIVE = false;
	}
	
	/// <summary>
	/// Resets every session value, including the statics left over from an earlier session, then
	/// applies the crater textures and fills the mission pool.
	/// </summary>
	private void Initialize ()
	{
		state = Simulator.STATE_OPENING;

		FontManager.SetStyleFont(styleButtonExtrasOptions, FontManager.FONT_A);
		FontManager.SetStyleFont(styleButtonSystem, FontManager.FONT_A);

		// Places the button its own height plus 10 pixels above the top edge, so it is hidden
		// until OnGUI slides it in.
		buttonMenuExtrasInitialY = -Rects.buttonMenuExtras.height-10;
		rectMenuExtras = Rects.buttonMenuExtras;
		rectMenuExtras.y = buttonMenuExtrasInitialY;

		styleButtonExtrasOptions.margin.top = 4;
		styleButtonExtrasOptions.fixedHeight = Rects.buttonExtraOption.height;
		
		// Each padding is computed once here and applied to the shared window style by OnGUI,
		// depending on which window is open.
		padingTopForThreeOptions = CustomTools.GetPaddingY(NUM_OF_EXTRA_OPTIONS, Rects.buttonExtraOption.height, styleButtonExtrasOptions);
		padingTopForTwoOptions = CustomTools.GetPaddingY(NUM_OF_RETRY_OPTIONS, Rects.buttonExtraOption.height, styleButtonExtrasOptions);
		buttonMenuExtrasOffsetY = 0;
		
		energyIncreasePerSoul = 0.009f;
		energyLevel = 1;
		
		SoundManager.PlayMusic(SoundManager.MUSIC_GAME);
		
		requestAttackLeft = requestAttackRight = false;
		score = desireScore = 0;
		
		timer = 60;
		
		stage = 1;
		// The stage type is set before ChangeStageType so the matching ground, sky and border
		// textures are in place before the first frame.
		stageType = STAGE_CRATER;
		desireScore = 0;
		lastNumber = 10;
		showMessage = false;
		currentLifes = 3;
		currentTargets = 0;
		
		ChangeStageType();
		
		int targetQty = 10;
		targets = new Target[targetQty];
		targetsId = new ArrayList();
		
		// Every index from 0 to 9 goes into targetsId, so every mission can be drawn at first.
		for (int i = 0; i < targetQty; i++) {
			targets[i] = new Target(this);
			targetsId.Add(i);
		}
		
		// Each mission gets its own id and name; TargetSucces sends the id to the achievement
		// unlock and shows the name in the message.
		targets[0].Initialize(10, 0, 0, 0, 50, "YOUR_ACHIEVEMENT_ID_0", "GOOD BOY");
		targets[1].Initialize( 5, 3, 0, 0, 50, "YOUR_ACHIEVEMENT_ID_1", "EVIL EYES");
		targets[2].Initialize( 0, 3, 2, 0, 50, "YOUR_ACHIEVEMENT_ID_2", "RUSH!");
		targets[3].Initialize( 0, 4, 3, 0, 50, "YOUR_ACHIEVEMENT_ID_3", "BIG KAHUNA");
		targets[4].Initialize( 0, 0, 0, 2, 60, "YOUR_ACHIEVEMENT_ID_4", "BLOODY NIGHT");
		targets[5].Initialize( 5, 2, 3, 0, 50, "YOUR_ACHIEVEMENT_ID_5", "FORCE OF THE NATURE!");
		targets[6].Initialize(10, 0, 2, 1, 60, "YOUR_ACHIEVEMENT_ID_6", "HEAD SHOT!");
		targets[7].Initialize( 5, 2, 2, 1, 60, "YOUR_ACHIEVEMENT_ID_7", "SHARING LOVE");
		targets[8].Initialize( 0, 8, 0, 0, 60, "YOUR_ACHIEVEMENT_ID_8", "THE QUITE MAN");
		targets[9].Initialize(10, 0, 5, 0, 60, "YOUR_ACHIEVEMENT_ID_9", "MASTER");
		
		currentTarget = null;
		
		wasDragged = pushing = false;
		timePushed = 0;
	}
	
	private void InitLoading ()
	{
		loading.font = FontManager.GetFont(FontManager.FONT_A);
		loading.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loading.material.color = GameManager.colorTimer;
		loading.enabled = false;

		loadingS.font = FontManager.GetFont(FontManager.FONT_A);
		loadingS.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loadingS.material.color = GameManager.colorTimerDark;
		loadingS.enabled = false;
	}

	private void InitTouchScreen ()
	{
		touchScreen.font = FontManager.GetFont(FontManager.FONT_A);
		touchScreen.text = TextManager.GetString(TextLibrary.TEXT_TOUCH_SCREEN);
		touchScreen.material.color = GameManager.colorTimer;
		touchScreen.enabled = false;

		touchScreenS.font = FontManager.GetFont(FontManager.FONT_A);
		touchScreenS.text = TextManager.GetString(TextLibrary.TEXT_TOUCH_SCREEN);
		touchScreenS.material.color = GameManager.colorTimerDark;
		touchScreenS.enabled = false;
	}

	private void InitGameOver ()
	{
		gameOver.font = FontManager.GetFont(FontManager.FONT_A);
		gameOver.text = TextManager.GetString(TextLibrary.TEXT_GAME_OVER);
		gameOver.material.color = GameManager.colorTimer;
		gameOver.enabled = false;

		gameOverS.font = FontManager.GetFont(FontManager.FONT_A);
		gameOverS.text = TextManager.GetString(TextLibrary.TEXT_GAME_OVER);
		gameOverS.material.color = GameManager.colorTimerDark;
		gameOverS.enabled = false;
	}
	
	/// <summary>
	/// Called from Update after UpdateAttackRequest, so an attack queued by a key runs on the next
	/// frame. The else-if chain handles at most one press per frame, and shift takes priority over
	/// the arrows.
	/// </summary>
	private void UpdateKeys ()
	{
		if (Input.GetKeyDown(KeyCode.RightShift) && rider.alive)
		{
			requestAttackRight = true;
		}
		else if (Input.GetKeyDown(KeyCode.LeftShift) && rider.alive)
		{
			requestAttackLeft = true;
		}
		else if (rider.alive && Input.GetKeyDown(KeyCode.RightArrow))
		{
			rider.RushRight();
		}
		else if (rider.alive && Input.GetKeyDown(KeyCode.LeftArrow))
		{
			rider.RushLeft();
		}

		// Releasing either shift ends the attack and clears the push tracking, just as a mouse
		// release does in ButtonUp.
		if (Input.GetKeyUp(KeyCode.RightShift) && rider.alive) 
		{
			rider.ResetAttack();
			timePushed = 0;
			pushing = false;
		}
		else if (Input.GetKeyUp(KeyCode.LeftShift) && rider.alive)
		{
			rider.ResetAttack();
			timePushed = 0;
			pushing = false;
		}
	}
	
	private void Update ()
	{
		//CHECK INPUT KEYS
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Pause))
		{
			// The extras menu opens only while the rider is alive, and from any state, including
			// the opening fade.
			if (rider.alive)
			{
				state = STATE_SHOWING_EXTRAS_MENU;
			}
		}
		
		//MOUSE AND FINGER INPUT
		if (Input.GetMouseButtonDown(0))
		{
			// Mouse input is read in every state, but ButtonDown and ButtonUp only act while
			// playing.
			ButtonDown();
		}
		
		if (Input.GetMouseButton(0))
		{
			
		}

		if (Input.GetMouseButtonUp(0))
		{
			ButtonUp();
		}

		if (state == STATE_OPENING)
		{
			// Once the fade ends the game goes to pause and waits for a tap. If the rider is not
			// alive, Pause leaves the state unchanged, so this check runs again the next frame.
			if (fade.IsFadeFinished())
			{
				loading.enabled = false;
				Pause();
			}
		}
		else if (state == STATE_PLAYING)
		{
			// Order matters: attack requests queued by ButtonDown earlier in this frame run now,
			// before the rider update and the key check.
			UpdateScore();
			UpdateEnergy();
			UpdateAttackRequest();
			
			// TARGET_ACTIVE mirrors whether a mission is running, so other code can check it
			// without reaching currentTarget.
			if (currentTarget != null)
			{
				currentTarget.UpdateCustom();
				TARGET_ACTIVE = true;
			}
			else
			{
				TARGET_ACTIVE = false;
			}
			
			rider.CustomUpdate();
			UpdateKeys();
		}
	}
	
	/// <summary>
	/// Runs at most one queued attack per frame, right before left; a left request left pending
	/// runs the next frame.
	/// </summary>
	private void UpdateAttackRequest ()
	{
		if (requestAttackRight)
		{
			rider.AttacktRight();
			requestAttackRight = false;
		}
		else if (requestAttackLeft)
		{
			rider.AttacktLeft();
			requestAttackLeft = false;
		}
	}
	
	/// <summary>
	/// With score 110 and desireScore 115, the step gives 120, which is clamped back to 115. A gain
	/// of 500 takes 50 frames to show.
	/// </summary>
	private void UpdateScore ()
	{
		if (score < desireScore)
		{
			score += 10;
		}
		
		if (score > desireScore)
		{
			score = desireScore;
		}
		
		// Runs every playing frame. It keeps the larger of the stored best and the current score
		// under the key "SCORE", and submits that larger value each time.
		if (PlayerPrefs.HasKey("SCORE"))
		{
			int maxScore = PlayerPrefs.GetInt("SCORE");
			if (maxScore < score)
			{
				PlayerPrefs.SetInt("SCORE", score);
				CustomPlayGameServices.SubmitScore(score);
			}
			else
			{
				CustomPlayGameServices.SubmitScore(maxScore);
			}
		}
		else
		{
			PlayerPrefs.SetInt("SCORE", score);
			CustomPlayGameServices.SubmitScore(score);
		}
	}
	
	private void UpdateEnergy ()
	{
		// Clamps energyLevel to the range 0 to 1; the changes to it happen outside this method.
		if (energyLevel < 0) energyLevel = 0;
		if (energyLevel > 1) energyLevel = 1;
	}	

	private void ButtonDown ()
	{
		if (state == Simulator.STATE_PLAYING)
		{
			// The on-screen buttons are checked in priority order, and only the first one hit
			// acts.
			if (rider.alive && buttonAttackRight.CheckHitTexture())
			{
				requestAttackRight = true;
			}
			else if (rider.alive && buttonAttackLeft.CheckHitTexture())
			{
				requestAttackLeft = true;
			}
			else if (rider.alive && buttonRushRight.CheckHitTexture())
			{
				rider.RushRight();
			}
			else if (rider.alive && buttonRushLeft.CheckHitTexture())
			{
				rider.RushLeft();
			}
			else if (rider.alive)
			{
				timePushed = 0;
				wasDragged = false;
				pushing = true;
				initMousePosition = Input.mousePosition;
				currentMousePosition = Input.mousePosition;
				
				// Screen.width/2 is integer division: on a 800-pixel screen, x 399 attacks left
				// and x 400 attacks right.
				if (currentMousePosition.x < (Screen.width/2))
				{
					requestAttackLeft = true;
				}
				else
				{
					requestAttackRight = true;
				}
			}
		}
	}

	private void ButtonUp ()
	{
		if (rider.alive && state == Simulator.STATE_PLAYING)
		{
			// All four buttons are checked again on release, and their results are not used here.
			buttonAttackLeft.CheckHitTexture();
			buttonAttackRight.CheckHitTexture();
			buttonRushRight.CheckHitTexture();
			buttonRushLeft.CheckHitTexture();
			rider.ResetAttack();
			
			timePushed = 0;
			pushing = false;
		}
	}
	
	public static bool IsPlaying ()
	{
		return state == Simulator.STATE_PLAYING;
	}
		
	/// <summary>
	/// Shows the game-over text and covers the screen. After the delay, ShowingRetry uncovers it
	/// and switches to the retry window.
	/// </summary>
	public void GameOver ()
	{
		state = Simulator.STATE_GAME_OVER;
		
		gameOver.enabled = true;
		gameOverS.enabled = true;
		
		fade.FadeOn();
		
		Invoke("ShowingRetry", TIME_TO_SHOW_GAMEOVER_AFTER_FAIL);
	}

	/// <summary>
	/// Covers the screen, then leaves for the ending scene after the same delay used for game over.
	/// </summary>
	public void RequestEnding ()
	{
		fade.FadeOn();
		Invoke("LaunchEnding", TIME_TO_SHOW_GAMEOVER_AFTER_FAIL);
	}

	private void LaunchEnding ()
	{
		GameManager.GoToEnding();
	}
	
	/// <summary>
	/// Blinks the touch-screen prompt every half second while paused. Once the state leaves pause,
	/// the next call hides the prompt and schedules nothing more, which ends the loop.
	/// </summary>
	private void ChangeTouchScreenState ()
	{
		if (state != Simulator.STATE_PAUSE)
		{
			touchScreen.enabled = false;
			touchScreenS.enabled = false;
		}
		else
		{
			touchScreen.enabled = !touchScreen.enabled;
			touchScreenS.enabled = !touchScreenS.enabled;
			Invoke("ChangeTouchScreenState", 0.5f);
		}
	}

	/// <summary>
	/// SetColorOff drops the cover straight away instead of fading it, so the retry window can show
	/// at once.
	/// </summary>
	private void ShowingRetry ()
	{
		fade.SetColorOff();
		gameOver.enabled = false;
		gameOverS.enabled = false;
		state = Simulator.STATE_SHOWING_RETRY;
	}
	
	private void LeftGame ()
	{
		GameManager.GoToEnding();
	}
	
	private void Retry ()
	{
		GameManager.ReloadLevel();
	}
	
	/// <summary>
	/// Hides the prompt and restarts the rider before play resumes; the blink loop stops on its
	/// next call.
	/// </summary>
	private void BackToGame ()
	{
		touchScreen.enabled = false;
		touchScreenS.enabled = false;
		rider.SetInitialSpeed();
		state = Simulator.STATE_PLAYING;
	}
	
	/// <summary>
	/// Starts the blink loop with the prompt visible. The state changes only while the rider is
	/// alive.
	/// </summary>
	private void Pause ()
	{
		if (rider.alive)
		{
			touchScreen.enabled = true;
			touchScreenS.enabled = true;
			Invoke("ChangeTouchScreenState", 0.5f);
			state = Simulator.STATE_PAUSE;
		}
	}
	
	/// <summary>
	/// Counts the timer down to exactly 0. Below 10 a click plays each time the rounded value
	/// changes: 9.6 rounds to 10 and stays silent, 9.4 rounds to 9 and clicks.
	/// </summary>
	private void UpdateTimer ()
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;
			float curNumber = Mathf.Round(timer);
			if (curNumber < 10 && lastNumber != curNumber)
			{
				lastNumber = curNumber;
				SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			}
		}
		else if (timer != 0)
		{
			timer = 0;
		}
	}
	
	/// <summary>
	/// Drops the current mission without removing its id, so NewTarget can draw it again.
	/// </summary>
	public void TargetFail ()
	{
		currentTarget = null;
		ShowMessage(TextManager.GetString(TextLibrary.TEXT_MISSION_FAIL));
		SoundManager.PlayOnce(SoundManager.SFX_MISSION_FAILED);
	}
	
	/// <summary>
	/// Reads currentTarget before clearing it, and removes the entry at currentTargetId, so
	/// currentTarget and currentTargetId must still be the ones set by the same NewTarget call.
	/// </summary>
	public void TargetSucces ()
	{
		if (rider.alive)
		{
			CustomPlayGameServices.UnlockAchievement(currentTarget.googlePlayID);
			ShowMessage(TextManager.GetString(TextLibrary.TEXT_MISSION_COMPLETED) + "\n" + currentTarget.googlePlayName);
			currentTarget = null;
			targetsId.RemoveAt(currentTargetId);
			desireScore += TARGET_SCORE;
			currentTargets++;
			SoundManager.PlayOnce(SoundManager.SFX_MISSION_COMPLETED);
			rider.riderAnimations.OK();
		}
	}
	
	/// <summary>
	/// Does nothing once every mission is done and targetsId is empty, so currentTarget stays null.
	/// </summary>
	public void NewTarget ()
	{
		if (targetsId.Count > 0)
		{
			// Random.Range with int arguments excludes the upper bound, so any id left may be picked.
			currentTargetId = UnityEngine.Random.Range(0, targetsId.Count);
			// The entry stores the index into targets, which is cast back from object because
			// ArrayList is untyped.
			int currentTargetIndex = (int)targetsId[currentTargetId];
			currentTarget = targets[currentTargetIndex];
			ShowMessage(TextManager.GetString(TextLibrary.TEXT_NEW_MISSION));
		}
	}
		
	/// <summary>
	/// Window callback with an exit button and a cancel button; the else-if means one click handles
	/// at most one button.
	/// </summary>
	private void WindowExit (int windowID)
	{
		GUILayout.BeginVertical();
		
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_WANT_TO_EXIT), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeftGame();
		}
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_CANCEL), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			BackToGame();
		}
		
		GUILayout.EndVertical();
	}

	private void WindowMenuExtras (int windowID)
	{
		GUILayout.BeginVertical();
		
		// The label names the action the button will take, so it offers sound off while sound is
		// on.
		string soundButtonText = SoundManager.isSoundEnabled ? TextManager.GetString(TextLibrary.TEXT_SOUND_OFF) : TextManager.GetString(TextLibrary.TEXT_SOUND_ON);
		
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_BACK_MENU), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeftGame();
		}
		else if (GUILayout.Button(soundButtonText, styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			SoundManager.isSoundEnabled = !SoundManager.isSoundEnabled;
			
			if (!SoundManager.isSoundEnabled)
			{
				SoundManager.StopMusic();
			}
			else
			{
				SoundManager.PlayMusic(SoundManager.MUSIC_GAME);
			}
		}
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_CANCEL), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			// Cancel goes to pause rather than straight to play, so a further tap on the screen is
			// needed to resume.
			Pause();
		}

		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Window callback drawn in STATE_SHOWING_RETRY. It either reloads the level or leaves for the
	/// ending scene.
	/// </summary>
	private void WindowRetry (int windowID)
	{
		GUILayout.BeginVertical();
		
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_RETRY), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			Retry();
		}
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_BACK_MENU), styleButtonExtrasOptions))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeftGame();
		}
		
		GUILayout.EndVertical();
	}

	/// <summary>
	/// Swaps the textures on the shared materials. The swamp reuses the cemetery real sky, and a
	/// stageType outside the three cases leaves every material as it was.
	/// </summary>
	public void ChangeStageType ()
	{
		switch (stageType)
		{
		case STAGE_CEMETERY:
			materialGround.mainTexture = groundCemetery;
			materialSky.mainTexture = skyCemetery;
			materialBorder.mainTexture = borderCemetery;
			materialRealSky.mainTexture = realSkyCemetery;
			break;
		case STAGE_CRATER:
			materialSky.mainTexture = skyCrater;
			materialBorder.mainTexture = borderCrater;
			materialRealSky.mainTexture = realSkyCrater;
			materialGround.mainTexture = groundCrater;
			break;
		case STAGE_SWAMP: 
			materialGround.mainTexture = groundSwamp;
			materialSky.mainTexture = skySwamp;
			materialBorder.mainTexture = borderSwamp;
			materialRealSky.mainTexture = realSkyCemetery;
			break;
		}
	}

	/// <summary>
	/// Shows the text for 1.5 seconds. Each call queues its own HideMessage, so an earlier call can
	/// hide a newer message early.
	/// </summary>
	public void ShowMessage (string _message)
	{
		stageInfo = _message;
		showMessage = true;
		Invoke("HideMessage", 1.5f);
	}

	private void HideMessage ()
	{
		showMessage = false;
	}

	void OnGUI ()
	{
		// Nothing is drawn or clickable until the fade finishes, including the opening fade and
		// the game-over cover.
		if (fade.IsFadeFinished())
		{
			//CHECK MENU EXTRAS
			if (state == Simulator.STATE_SHOWING_EXTRAS_MENU)
			{
				styleWindowGenericMenu.padding.top = padingTopForThreeOptions;
				// Both windows share id 0 and the same style; only the top padding changes, to
				// center three or two buttons.
				GUI.Window(0, Rects.windowMenuExtras, new GUI.WindowFunction(WindowMenuExtras), string.Empty, styleWindowGenericMenu);
			}
			else if (state == Simulator.STATE_SHOWING_RETRY)
			{
				styleWindowGenericMenu.padding.top = padingTopForTwoOptions;
				GUI.Window(0, Rects.windowMenuExtras, new GUI.WindowFunction(WindowRetry), string.Empty, styleWindowGenericMenu);
			}
			else if (state == Simulator.STATE_PAUSE)
			{
				// An invisible full-screen button, so any tap while paused resumes play.
				if (GUI.Button(Rects.fullScreen, string.Empty, styleClear))
				{
					BackToGame();
				}
			}
			
			if (state == Simulator.STATE_PLAYING)
			{
				if (rectMenuExtras.y != Rects.buttonMenuExtras.y)
				{
					// The offset grows by 2 each second, so the slide takes 0.5 seconds. Lerp
					// clamps at 1, so y reaches the target exactly and the check stops the slide.
					rectMenuExtras.y = Mathf.Lerp(buttonMenuExtrasInitialY, Rects.buttonMenuExtras.y, buttonMenuExtrasOffsetY);
					buttonMenuExtrasOffsetY += 2 * Time.deltaTime;
				}
				
				//DRAW MENU SYSTEM BUTTON
				if (GUI.Button(rectMenuExtras, ResourcesStorage.pauseButtonTexture, styleButtonSystem))
				{
					SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
					state = Simulator.STATE_SHOWING_EXTRAS_MENU;
				}

				string scoreText = CustomTools.GetScoreDigitDist(score);
				
				FontManager.SetStyleFont(styleButtonSystem, FontManager.FONT_A);
				
				styleButtonSystem.normal.textColor = Color.black;
				Rect rect = Rects.score;
				rect.x = Rects.score.x - 2;
				rect.y = Rects.score.y + 2;
				GUI.Label(rect, scoreText, styleButtonSystem);
				
				styleButtonSystem.normal.textColor = Color.white;
				GUI.Label(Rects.score, scoreText, styleButtonSystem);
				
				if (currentTarget != null)
				{
					
					if (currentTarget.currentSeconds > 0)
					{
						rect = Rects.timer;
						rect.x = Rects.timer.x - 2;
						rect.y = Rects.timer.y + 2;
						styleButtonSystem.normal.textColor = Color.black;
						GUI.Label(rect, CustomTools.GetTimerString(currentTarget.currentSeconds), styleButtonSystem);
						
						styleButtonSystem.normal.textColor = Color.yellow;
						GUI.Label(Rects.timer, CustomTools.GetTimerString(currentTarget.currentSeconds), styleButtonSystem);
					}
					
					// Negative spacing makes the icons overlap: with width 60, offsetX is -20 so
					// each icon starts 40 pixels after the last, and offsetY is -12.
					// Rects.buttonTarget is shared, so its x and y are reset here every frame.
					float offsetX = -Rects.buttonTarget.width/3;
					float offsetY = -Rects.buttonTarget.width * 0.2f;
					float initialX = Rects.timer.x - (Rects.buttonTarget.width*0.02f);
					Rects.buttonTarget.x = initialX;
					Rects.buttonTarget.y = Rects.timer.y + Rects.timer.height + (2 * offsetY);
					
					for (int i = 0; i < currentTarget.currentCoins; i++)
					{
						GUI.Label(Rects.buttonTarget, iconTextures[Simulator.ICON_COIN], styleClear);
						Rects.buttonTarget.x += Rects.buttonTarget.width + offsetX;
					}
					
					// A new row starts only if the row above drew icons, so empty categories take
					// no space.
					if (currentTarget.currentCoins > 0)
					{
						Rects.buttonTarget.x = initialX;
						Rects.buttonTarget.y += Rects.buttonTarget.height + offsetY;
					}

					for (int i = 0; i < currentTarget.currentPumps; i++)
					{
						GUI.Label(Rects.buttonTarget, iconTextures[Simulator.ICON_PUMP], styleClear);
						Rects.buttonTarget.x += Rects.buttonTarget.width + offsetX;
					}
					
					if (currentTarget.currentPumps > 0)
					{
						Rects.buttonTarget.x = initialX;
						Rects.buttonTarget.y += Rects.buttonTarget.height + offsetY;
					}
					
					for (int i = 0; i < currentTarget.currentZombies; i++)
					{
						GUI.Label(Rects.buttonTarget, iconTextures[Simulator.ICON_ZOMB], styleClear);
						Rects.buttonTarget.x += Rects.buttonTarget.width + offsetX;
					}
					
					if (currentTarget.currentZombies > 0)
					{
						Rects.buttonTarget.x = initialX;
						Rects.buttonTarget.y += Rects.buttonTarget.height + offsetY;
					}
					
					for (int i = 0; i < currentTarget.currentTurbos; i++)
					{
						GUI.Label(Rects.buttonTarget, iconTextures[Simulator.ICON_TURB], styleClear);
						Rects.buttonTarget.x += Rects.buttonTarget.width + offsetX;
					}
				}
				
				if (currentTargets > 0)
				{
					float offsetX2 = Rects.buttonTargetCompleted.width * 0.15f;
					float offsetY2 = -Rects.buttonTargetCompleted.width * 0.2f;
					// Completed-mission icons are drawn right to left, starting 1.5 icon widths
					// from the right edge, since ten times 0.15 of the width is 1.5.
					float initialX2 = Screen.width - (10 * offsetX2);
					Rects.buttonTargetCompleted.x = initialX2;
					Rects.buttonTargetCompleted.y = Rects.timer.y + Rects.timer.height + (2 * offsetY2);
					
					for (int i = 0; i < currentTargets; i++)
					{
						GUI.Label(Rects.buttonTargetCompleted, iconTextures[Simulator.ICON_TARG], styleClear);
						Rects.buttonTargetCompleted.x -= Rects.buttonTargetCompleted.width + offsetX2;
						
						// The wrap comes after the icons with i equal to 5, 10 and so on, so the
						// first row holds six icons and each later row five.
						if (i > 0 && i%5 == 0)
						{
							Rects.buttonTargetCompleted.x = initialX2;
							Rects.buttonTargetCompleted.y += Rects.buttonTarget.height + offsetY2;
						}
					}
				}
				
				if (showMessage)
				{
					// The message uses the same shadow technique: black and shifted, then yellow
					// on top.
					FontManager.SetStyleFont(styleClear, FontManager.FONT_A);
					styleClear.normal.textColor = Color.black;
					Rect rectLabelInfo = Rects.labelInfo;
					rectLabelInfo.x = Rects.labelInfo.x - 2;
					rectLabelInfo.y = Rects.labelInfo.y + 2;
					GUI.Label(rectLabelInfo, stageInfo, styleClear);

					styleClear.normal.textColor = Color.yellow;
					GUI.Label(Rects.labelInfo, stageInfo, styleClear);
				}
			}
		}
	}
}
