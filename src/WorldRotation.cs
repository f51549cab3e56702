using UnityEngine;

public class WorldRotation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	
	}
	// Update is called once per frame
	void Update ()
	{
		if(Simulator.IsPlaying())
		{
			// Spins the world about world x at Rider.speedForward degrees per second, only while
			// playing.
			transform.Rotate(-Vector3.right * Time.deltaTime * Rider.speedForward, Space.World);
		}
	}
}
