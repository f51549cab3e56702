/*
 * Runs the title screen. Start sets up shared managers, the hidden loading labels and the blinking
 * touch-screen labels, then fades in. Each OnGUI pass draws exactly one view, checked in this
 * order: credits window, extras menu, new/continue menu, quit prompt, or the main screen. Update
 * turns keys and mouse input into changes to those flags and also scrolls the credits.
 * LeaveMainMenu sets leavingMenu, which stops all menu drawing, and nothing in this class clears
 * it again.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	#region constant parameters
	/// <summary>
	/// Button count fed into the vertical centering formula for padingTopForMenuExtras.
	/// </summary>
	private const int NUM_OF_EXTRA_OPTIONS = 4;
	private const int NUM_OF_GAMEPLAY_OPTIONS = 2;
	#endregion

	#region styles
	public GUIStyle styleButtonClose;
	public GUIStyle styleWindowPopup;
	public GUIStyle styleWindowCredits;
	public GUIStyle styleLabelCredits;
	public GUIStyle styleWindowExtrasMenu;
	public GUIStyle styleButtonPopup;
	public GUIStyle styleButtonExtrasOptions;
	public GUIStyle styleButtonSystem;
	public GUIStyle styleClear;
	#endregion
	
	#region texture gui
	public GUITextureCustomized fade;
	public GUITextureCustomized cover;
	public GUIText loading;
	public GUIText touchScreen;
	public GUIText loadingBorder;
	public GUIText touchScreenBorder;
	#endregion
		

	#region credits
	/// <summary>
	/// creditsCurrentY is the credits scroll offset, kept within [-creditsLimit, 0] by ButtonDrag;
	/// creditsModY is the drag delta of the last frame.
	/// </summary>
	private float 	  creditsModY;
	private float 	  creditsCurrentY;
	private Vector3   mousePosition;
	private GUIContent contentCredits;
	private float 	  textHeight;
	private float	  creditsLimit;
	/// <summary>
	/// Ten percent of the credits window height, set in InitCredits and used in OnGUI to derive
	/// creditsLimit.
	/// </summary>
	private float	  creditsWindowVisible;
	private float	  vSbarValue;
	private bool 	  showingCredits;
	#endregion
		
	#region extra menu
	private bool showingExtrasMenu; //show the extra menu
	private bool showingGameplayMenu; // show continue or new game
	private bool showingQuitGame; // between quit the game or not
	#endregion

	
	#region leaving menu
	/// <summary>
	/// Once true, OnGUI draws nothing and ChangeTouchScreenState keeps the touch-screen labels
	/// hidden.
	/// </summary>
	private bool 	leavingMenu;
	#endregion

	#region OpenFeint rect
	private Rect rectOpenFeint;
	private Rect rectMenuExtras;
	/// <summary>
	/// Start y for the slide-in, just above the top edge; buttonMenuExtrasOffsetY is the Lerp
	/// parameter, growing by 2 per second, so the slide takes about half a second.
	/// </summary>
	private float buttonMenuExtrasInitialY;
	private float buttonMenuExtrasOffsetY;
	
	#endregion
	
	#region styles
	private int padingTopForMenuExtras;
	private int padingTopForMenuGameplay;
	#endregion
	
	// Use this for initialization
	void Start () {
		//save manager
		GameManager.Initialize();
		
		
		InitLoading();
		InitTouchScreen();
		InitCredits();
		InitFullGameBanner();
		
		// cover initializing
		cover.SetArea(Rects.fullScreen);
		
		// fade initializing
		fade.SetArea(Rects.fullScreen);
		// Initialize runs before the fade starts. OnGUI draws nothing until fade.IsFadeFinished()
		// is true, so no button can be clicked during the fade.
		Initialize();
		fade.SetColorOn();
		fade.FadeOff();
	}

	void Initialize(){
		showingQuitGame = false;
		leavingMenu = 			false;
		showingExtrasMenu = 	false;
		showingGameplayMenu = 	false;
		FontManager.SetStyleFont(styleLabelCredits,FontManager.FONT_A);
		FontManager.SetStyleFont(styleButtonPopup,FontManager.FONT_A);
		FontManager.SetStyleFont(styleButtonExtrasOptions,FontManager.FONT_A);
		// Negative y puts the buttons one button height plus 10 pixels above the screen, hidden
		// until the slide-in in OnGUI.
		buttonMenuExtrasInitialY = -Rects.buttonMenuExtras.height - 10;
		
		rectOpenFeint = Rects.buttonOpenFeint;
		rectMenuExtras = Rects.buttonMenuExtras;
		rectOpenFeint.y = buttonMenuExtrasInitialY;
		rectMenuExtras.y = buttonMenuExtrasInitialY;
		
		// Set before the padding math below, because both formulas read margin.top.
		styleButtonExtrasOptions.margin.top = 4;
		styleButtonExtrasOptions.fixedHeight = Rects.buttonExtraOption.height;
		
		// Centers the button block vertically. For example, with a 480-pixel screen and 60-pixel
		// buttons: (4·60 + 4·3) / 2 = 126, and 240 − 126 = 114.
		padingTopForMenuExtras  = (int) (Screen.height/2 - (((Rects.buttonExtraOption.height*NUM_OF_EXTRA_OPTIONS) + (styleButtonExtrasOptions.margin.top*(NUM_OF_EXTRA_OPTIONS-1)))/2));
		
		// menu options with padinTop setted
		padingTopForMenuGameplay  = (int) (Screen.height/2 - (((Rects.buttonExtraOption.height * NUM_OF_GAMEPLAY_OPTIONS) + (styleButtonExtrasOptions.margin.top*(NUM_OF_GAMEPLAY_OPTIONS-1)))/2));
		
		
		// Zero restarts the slide-in Lerp from buttonMenuExtrasInitialY.
		buttonMenuExtrasOffsetY = 0;
	}
	#region init
	void InitLoading(){
		loading.font = FontManager.GetFont(FontManager.FONT_A);
		loading.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loading.material.color = GameManager.colorTimer;
		loading.enabled = false;
		
		loadingBorder.font = FontManager.GetFont(FontManager.FONT_A);
		loadingBorder.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loadingBorder.material.color = GameManager.colorTimerDark;
		loadingBorder.enabled = false;
	}

	
	void InitTouchScreen(){
		touchScreen.font = FontManager.GetFont(FontManager.FONT_A);
		touchScreen.text = TextManager.GetString(TextLibrary.TEXT_TOUCH_SCREEN);
		touchScreen.material.color = GameManager.colorTimer;
		touchScreen.enabled = false;
		
		touchScreenBorder.font = FontManager.GetFont(FontManager.FONT_A);
		touchScreenBorder.text = TextManager.GetString(TextLibrary.TEXT_TOUCH_SCREEN);
		touchScreenBorder.material.color = GameManager.colorTimerDark;
		touchScreenBorder.enabled = false;
		// First toggle after 0.5 s, then every 0.5 s, which makes the prompt blink.
		InvokeRepeating("ChangeTouchScreenState",0.5f,0.5f);
	}
	
	void InitCredits(){
		showingCredits			= 	false;
		creditsWindowVisible	=   10*Rects.windowCredits.height/100;
	}
	
	void InitFullGameBanner(){
		
	}
	#endregion
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingQuitGame = true;
		}
		
		if (Input.GetKeyDown(KeyCode.Pause)){ // extras menu 
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingExtrasMenu = true;
		}
		
		if (Input.GetKeyDown(KeyCode.Return)){ // tutorial
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeaveMainMenu();
			GameManager.GoToTutorial();
		}
		
		
		// In the frame of the press, both this check and the next one are true. ButtonDrag then
		// sees no movement, because ButtonDown has just stored the position.
		if (Input.GetMouseButtonDown(0)){
			ButtonDown();
		}
		
		if (Input.GetMouseButton(0)){
			ButtonDrag();
		}
		
	}
	
	void ButtonDown(){
		if (showingCredits){
			mousePosition = Input.mousePosition;
		}
	}
	
	void ButtonDrag(){
		if (showingCredits){
			Vector3 mousePositionAux = Input.mousePosition;
			// Screen y grows upward, so dragging up gives a negative delta. For example, going
			// from 300 to 320 gives −20, which moves the text up, with a floor of −creditsLimit.
			creditsModY = (mousePosition.y - mousePositionAux.y);
			creditsCurrentY += creditsModY;
			if (creditsCurrentY < -creditsLimit){
				creditsCurrentY = -creditsLimit;
			}
			else if (creditsCurrentY > 0){
				creditsCurrentY = 0;
			}
						
			// Re-stored every frame, so each delta is measured from the previous frame and not
			// from the press.
			mousePosition = Input.mousePosition;
		}
	}
	
	void EnterBanner(){
	}
	
	void ExitBanner(){
	}
	
	#region touchScreen
	void ChangeTouchScreenState(){
		// While any overlay is shown or the menu is being left, both labels are forced off instead
		// of toggled.
		if ((showingExtrasMenu) || (showingCredits) || (showingGameplayMenu) || (leavingMenu) || (showingQuitGame)){
			touchScreen.enabled = false;
			touchScreenBorder.enabled = false;
			return;
		}
		
		touchScreen.enabled = !touchScreen.enabled;
		// The border label copies the main label, so the two always blink together.
		touchScreenBorder.enabled = touchScreen.enabled;
	}
	
	#endregion
	
	#region leave
	/// <summary>
	/// Shows the loading labels and hides the touch prompt. Only the gameplay flag is cleared;
	/// leavingMenu is what stops OnGUI from drawing.
	/// </summary>
	void LeaveMainMenu(){
		showingGameplayMenu 		= false;
		touchScreen.enabled 		= false;
		touchScreenBorder.enabled = 	false;
		loading.enabled 			= 	true;
		loadingBorder.enabled		=	true;
		leavingMenu 				= 	true;
		
		fade.SetColorOn();
	}
	#endregion
	
	#region GUIS
	void WindowExit(int windowID){
		GUILayout.BeginVertical();
		// Because of the else-if, in a pass where the first button reports a click, the Cancel
		// button is not drawn.
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_WANT_TO_EXIT), styleButtonExtrasOptions)){
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			Application.Quit();
		}
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_CANCEL), styleButtonExtrasOptions)){
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingQuitGame = false;
		}
		GUILayout.EndVertical();
	}
	
	void WindowCredits (int windowID){
		// textHeight comes from OnGUI before the window is drawn, so the label is tall enough for
		// the whole text; creditsCurrentY shifts it to scroll.
		Rect rectLabelCredits = new Rect(Rects.windowCredits.x, creditsCurrentY+10, Rects.windowCredits.width, textHeight);
		GUI.Label(rectLabelCredits, TextManager.GetString(TextLibrary.TEXT_ABOUT_US), styleLabelCredits);
		
		if (GUI.Button(Rects.buttonCloseCredits, ResourcesStorage.closeTexture, styleButtonClose)){
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingCredits = false;
		}

		Rect rectScrollBar = new Rect(Rects.windowCredits.x + Rects.buttonCloseCredits.width/20,Rects.buttonCloseCredits.y+Rects.buttonCloseCredits.height/2, Rects.windowCredits.width/80, Rects.windowCredits.height-Rects.buttonCloseCredits.height);
		// Shows only the position: -creditsCurrentY maps to 0..creditsLimit, and the returned
		// value is ignored.
		GUI.VerticalScrollbar(rectScrollBar,-creditsCurrentY,0.2f,0,creditsLimit);
	}
	
	void WindowMenuExtras(int windowID){	
		GUILayout.BeginVertical();
		
		string messageButtonSound;
		// The button text names the action, so when sound is off it offers to turn sound on.
		if (!SoundManager.isSoundEnabled){
			messageButtonSound = TextManager.GetString(TextLibrary.TEXT_SOUND_ON);
		}
		else{
			messageButtonSound = TextManager.GetString(TextLibrary.TEXT_SOUND_OFF);
		}
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_OPTION_ABOUT_US), styleButtonExtrasOptions)){ //About us
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingCredits = true;
			showingExtrasMenu = false;
		}
		else if (GUILayout.Button(messageButtonSound, styleButtonExtrasOptions)){ // SOUND
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			SoundManager.isSoundEnabled = !(SoundManager.isSoundEnabled);
		}
		
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_BACK), styleButtonExtrasOptions)){ // Back
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			showingExtrasMenu = false;
		}
		
		GUILayout.EndVertical();
	}
	
	void WindowMenuGameplay(int windowID){
		GUILayout.BeginVertical();
		
		if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_START), styleButtonExtrasOptions)){ //NEW GAME
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeaveMainMenu();
			GameManager.GoToTutorial();
		}
		else if (GUILayout.Button(TextManager.GetString(TextLibrary.TEXT_CONTINUE), styleButtonExtrasOptions)){ // CONTINUE
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			LeaveMainMenu();
			GameManager.LoadGame();
		}
		
		GUILayout.EndVertical();
	}
	
	void OnGUI () {
		
		if ((fade.IsFadeFinished()) && (!leavingMenu)){
			if (showingCredits){
				GUIContent contentCredits = new GUIContent(TextManager.GetString(TextLibrary.TEXT_ABOUT_US));
				textHeight = styleLabelCredits.CalcHeight(contentCredits, Rects.windowCredits.width);
	
				// For example, a window 400 high gives a visible value of 40. Text 900 high gives
				// a limit of 860; text shorter than the window gives a limit of 40.
				if (textHeight > Rects.windowCredits.height){
					creditsLimit = textHeight - creditsWindowVisible;
				}
				else{
					creditsLimit = creditsWindowVisible;
				}
				
				// Every window uses ID 0, which works because only one window is drawn per pass.
				GUI.Window (0 , Rects.windowCredits, WindowCredits, string.Empty, styleWindowCredits);
			}
			else if(showingExtrasMenu){
				// The extras and gameplay menus share styleWindowExtrasMenu, so its top padding is
				// reset before each draw.
				styleWindowExtrasMenu.padding.top = padingTopForMenuExtras;
				GUI.Window(0, Rects.windowMenuExtras, WindowMenuExtras, string.Empty, styleWindowExtrasMenu);
			}
			else if (showingGameplayMenu){
				styleWindowExtrasMenu.padding.top = padingTopForMenuGameplay;
				GUI.Window(0, Rects.windowMenuExtras, WindowMenuGameplay, string.Empty, styleWindowExtrasMenu);
			}
			else if (showingQuitGame){
				styleWindowExtrasMenu.padding.top = padingTopForMenuGameplay;
				GUILayout.Window(0, Rects.windowMenuExtras , WindowExit, string.Empty, styleWindowExtrasMenu);	
			}
			else{
				
				// Mathf.Lerp clamps its parameter at 1. Once the rect reaches its target y, this
				// check fails and the offset stops growing.
				if (rectMenuExtras.y != Rects.buttonMenuExtras.y){
					rectMenuExtras.y = Mathf.Lerp(buttonMenuExtrasInitialY, Rects.buttonMenuExtras.y, buttonMenuExtrasOffsetY);
					rectOpenFeint.y = rectMenuExtras.y; 
					buttonMenuExtrasOffsetY += 2*Time.deltaTime;
				}
				
				if (GUI.Button(rectMenuExtras, ResourcesStorage.systemOptionsButtonTexture, styleButtonSystem)){
					SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
					showingExtrasMenu = true;
				}
					
				else if (GUI.Button(new Rect(0,Screen.height*0.2f,Screen.width,Screen.height), string.Empty, styleClear)){
					SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
					// With a continue allowed, the player chooses between new game and continue;
					// otherwise the tutorial starts directly.
					if (GameManager.allowContinue){
						showingGameplayMenu = true;// ask new or continue 
					}
					else{
						LeaveMainMenu();
						GameManager.GoToTutorial();  // new game
					}
				}
				
				
			} // END MAIN MENU
			
		}
		
		
		
		
	} // END ON GUI 
	#endregion
	
	
}
