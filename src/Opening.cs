using UnityEngine;

public class Opening : MonoBehaviour {
	
	public GUITextureCustomized fade;
	public GUITextureCustomized openingLogo;
	public GUIText loading;
	public GUIText loadingS;
	public float timeOpeningLogo = 2;
	private bool requestGoToMainMenu;

	// Use this for initialization
	void Start () {
		
		//save manager
		GameManager.Initialize();
		
		// fade texture initialization
		fade.SetArea(Rects.fullScreen);
		
		InitLoading();

		fade.FadeOff();
	}
	
	void InitLoading(){
		loading.font = FontManager.GetFont(FontManager.FONT_A);
		loading.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loading.material.color = GameManager.colorTimer;
		loading.enabled = false;
		
		
		loadingS.font = FontManager.GetFont(FontManager.FONT_A);
		loadingS.text = TextManager.GetString(TextLibrary.TEXT_LOADING);
		loadingS.material.color = GameManager.colorTimerDark;
		loadingS.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// After the fade-in finishes, every later frame calls GoToMainMenu again until the scene
		// changes.
		if (requestGoToMainMenu)
		{
			if (fade.IsFadeFinished())
			{
				loading.enabled = true;
				loadingS.enabled = true;
				GameManager.GoToMainMenu();
			}
		}
		else
		{
			if (fade.IsFadeFinished() && !IsInvoking("LoadMainMenu"))
			{
				// Update runs every frame once the fade has finished, so the delayed call is
				// queued only while none is pending.
				Invoke("LoadMainMenu",timeOpeningLogo);
			}
		}
	}
		
	void LoadMainMenu(){
		requestGoToMainMenu = true;
		fade.FadeOn();
	}
	
	
}
