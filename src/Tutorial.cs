/*
 * Steps through tutorial pictures with a caption on top. Each full-screen tap shows the current
 * picture, moves to the next one and advances the caption 0.15 seconds later. Pressing Enter, or
 * tapping past the end, covers the screen and loads the simulator. With three pictures, walking
 * from index 1: one tap leads to index 2, a second tap changes nothing, and a third tap exits.
 */
using UnityEngine;

public class Tutorial :  MonoBehaviour {
	public GUITextureCustomized fade;

	public GUIText loading;
	public GUIText loadingBorder;

	public GUIStyle styleClear;
	public GUIStyle styleText;

	public TutorialPics[] pics;
	private TutorialPics currentPic;
	private int currentPicId;
	private int currentTextId;
	
	
	void Start ()
	{
		GameManager.Initialize();
		InitLoading();

		for (int i = 0; i < pics.Length; i++){
			pics[i].enabled = false;
		}
		
		// Starts at index 1, so pics[0] is never enabled by these taps.
		currentPicId = 1;
		currentPic = pics[currentPicId];
		
		fade.SetArea(Rects.fullScreen);
		
		fade.SetColorOn();
		fade.FadeOff();
		
		currentTextId = TextLibrary.TEXT_TUTORIAL_MOVE;
		
		FontManager.SetStyleFont(styleText, FontManager.FONT_A);
		
		exit = false;
	}
	
	private void InitLoading ()
	{
		loading.font = FontManager.GetFont(FontManager.FONT_A);
		loading.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loading.material.color = GameManager.colorTimer;
		loading.enabled = false;

		loadingBorder.font = FontManager.GetFont(FontManager.FONT_A);
		loadingBorder.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loadingBorder.material.color = GameManager.colorTimerDark;
		loadingBorder.enabled = false;
	}
	
	/// <summary>
	/// Set once loading starts, so OnGUI stops drawing and taking taps.
	/// </summary>
	bool exit;

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
			exit = true;
			loading.enabled = true;
			loadingBorder.enabled = true;
			fade.SetColorOn();
			GameManager.GoToSimulator();
			currentTextId = TextLibrary.TEXT_TUTORIAL_TARGET;
		}
	}
	
	private void NextTextId ()
	{
		currentTextId++;
	}
	
	void OnGUI ()
	{
		if (!exit)
		{
			if (fade.IsFadeFinished())
			{
				styleText.normal.textColor = GameManager.colorTimerDark;
				// Drawn dark first, then in the light color shifted 2 pixels right and up.
				GUI.Label(Rects.tutorialText, TextManager.GetString(currentTextId), styleText);
				Rect r = Rects.tutorialText;
				r.x = Rects.tutorialText.x + 2;
				r.y = Rects.tutorialText.y - 2;
				styleText.normal.textColor = GameManager.colorTimer;
				GUI.Label(r, TextManager.GetString(currentTextId), styleText);
				
				if (GUI.Button(Rects.fullScreen, string.Empty, styleClear))
				{
					SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
					currentPic.enabled = true;
					currentPicId++;
					Invoke("NextTextId", 0.15f);
					// Past the last picture, currentPic stays on it, and exit only happens once
					// currentPicId exceeds pics.Length.
					if (currentPicId <= pics.Length-1)
					{
						currentPic = pics[currentPicId];
					}
					else if (currentPicId > pics.Length)
					{
						exit = true;
						loading.enabled = true;
						loadingBorder.enabled = true;
						fade.SetColorOn();
						GameManager.GoToSimulator();
						currentTextId = TextLibrary.TEXT_TUTORIAL_TARGET;
					}
				}
			}
		}
	}
}
