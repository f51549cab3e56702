/*
 * Spins backward about its local X axis only while the simulator plays.
 */
using UnityEngine;

public class SkyEventsRotation : MonoBehaviour
{
	public float speed = 2.0f;
	void Update ()
	{
		if(Simulator.IsPlaying())
		{
			transform.Rotate(-Vector3.right * Time.deltaTime * speed);
		}
	}
}
