using UnityEngine;

public class QuitApp : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// On Android, Escape is also the back button. Quit has no effect in the editor.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("salgo");
			Application.Quit();
		}
	}
}
