/*
 * Shows a large store prompt button centred on screen until it is clicked. The click plays a
 * sound, opens storeURL and sets the static neverAskAgain, which hides the button from then on.
 */
using UnityEngine;

public class ValueInStore : MonoBehaviour
{
	public GUIStyle style;
	public static bool showValueWindow=true;
	public static bool neverAskAgain;

	public string storeURL = "https://play.google.com/store/apps/details?id=com.example.game&hl=en";

	void Start () 
	{
		showValueWindow = true;
	}
	void Update () 
	{

	}
	void OnGUI ()
	{
		if (neverAskAgain == false && showValueWindow == true)
		{
			float widthRect = Screen.width * 0.8f;
			float half = widthRect * 0.5f;
			if(GUI.Button(new Rect(Screen.width/2-half,Screen.height*0.5f-half,widthRect,widthRect),TextManager.GetString(TextLibrary.TEXT_VALUE_STORE),style))
			{ 
				SoundManager.PlayOnce(SoundManager.BUTTON_CLICK);
				Application.OpenURL(storeURL);	
				neverAskAgain = true;
			}
		}
	}
}
