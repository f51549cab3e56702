/*
 * Spins backward about its local Z axis only while the simulator plays.
 */
using UnityEngine;

public class SkyRotation : MonoBehaviour
{
	public float speed = 2.0f;
	void Update ()
	{
		if(Simulator.IsPlaying())
		{
			transform.Rotate(-Vector3.forward * Time.deltaTime * speed);
		}
	}
}
