using UnityEngine;

public class EndingCamera : MonoBehaviour
{
	
	
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves the camera backward at 7.4 units per second, independent of frame rate.
		transform.Translate (-Vector3.forward * Time.deltaTime * 7.4f);
	}
}
