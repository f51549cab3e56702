/*
 * Holds the ending clip frozen for three seconds, then runs it at 0.8 speed.
 */
using UnityEngine;

public class RiderAnimationsEnding : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		animation["ending_movie_c"].speed = 0.0f;
		Invoke("LaunchAnimation",3.0f);
	}
	
	void LaunchAnimation ()
	{
		animation["ending_movie_c"].speed = 0.8f;
	}
}
