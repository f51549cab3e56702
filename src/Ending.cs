/*
 * Runs the ending scene: Start initializes the shared managers, starts the fade overlay, plays the
 * zombie clip as looping music and shows the scenery for the current stage type. It schedules the
 * loading text and fade at 8 seconds and the return to the main menu at 10. Pressing Return or the
 * skip button reaches the menu sooner.
 */
using UnityEngine;

public class Ending : MonoBehaviour
{

	public GUITextureCustomized fade;

	public GUIText loading;
	public GUIText loadingBorder;
	
	public GameObject cemeteryObjects;
	public GameObject swampObjects;
	public GameObject craterObjects;

	public GUIStyle styleClear;
	
	private void Start ()
	{
		// Must come before InitLoading, because the loading text is read from TextManager, which
		// GameManager.Initialize sets up.
		GameManager.Initialize ();
		fade.SetColorOn ();
		fade.FadeOff ();
		Invoke ("FadeOn", 8f);
		Invoke ("LeftGame", 10f);
		
		SoundManager.PlayMusic (SoundManager.SFX_ZOMBIE);
		
		InitLoading ();
		
		ValueInStore.showValueWindow = true;
	}
	
	private void InitLoading ()
	{
		loading.font = FontManager.GetFont (FontManager.FONT_A);
		loading.text = TextManager.GetString (TextLibrary.TEXT_LOADING);
		loading.material.color = GameManager.colorTimer;
		loading.enabled = false;
		
		loadingBorder.font = FontManager.GetFont (FontManager.FONT_A);
		loadingBorder.text = TextManager.GetString (TextLibrary.TEXT_LOADING);
		loadingBorder.material.color = new Color (0.2f, 0.4f, 0.0f);
		loadingBorder.enabled = false;
		
		// Any stage type other than cemetery or swamp shows the crater scenery.
		if (Simulator.stageType == Simulator.STAGE_CEMETERY) {
			cemeteryObjects.SetActiveRecursively (true);
			swampObjects.SetActiveRecursively (false);
			craterObjects.SetActiveRecursively (false);
			
		} else if (Simulator.stageType == Simulator.STAGE_SWAMP) {
			cemeteryObjects.SetActiveRecursively (false);
			swampObjects.SetActiveRecursively (true);
			craterObjects.SetActiveRecursively (false);
			
		} else {
			cemeteryObjects.SetActiveRecursively (false);
			swampObjects.SetActiveRecursively (false);
			craterObjects.SetActiveRecursively (true);
			
		}
	}
	
	private void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Return)) {
			FadeOn ();
			// The 10-second LeftGame from Start stays pending; whichever call runs first loads the
			// menu.
			Invoke ("LeftGame", 2f);
		}
	}
	
	private void FadeOn ()
	{
		loading.enabled = true;
		loadingBorder.enabled = true;
		fade.FadeOn ();
	}
	
	private void LeftGame ()
	{
		GameManager.GoToMainMenu ();
	}
	
//- GUI {
	void OnGUI ()
	{
		// The skip button is drawn only once fade.IsFadeFinished reports true.
		if (fade.IsFadeFinished ()) {

			if (GUI.Button (Rects.buttonMenuExtras, ResourcesStorage.skipButtonTexture, styleClear)) {
				SoundManager.PlayOnce (SoundManager.BUTTON_CLICK);
				LeftGame ();
			}
		}
	}
//- GUI }
}
