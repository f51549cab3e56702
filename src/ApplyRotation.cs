/*
 * Spins the object each frame about world X, Y and Z, each at its own rate in degrees per second,
 * scaled by deltaTime.
 */
using UnityEngine;

public class ApplyRotation : MonoBehaviour
{
	public float speedRotationX = 0;
	public float speedRotationY = 0;
	public float speedRotationZ = 0;
	
	// Update is called once per frame
	void Update()
	{
		transform.Rotate(Vector3.right   * Time.deltaTime * speedRotationX, Space.World);
		transform.Rotate(Vector3.up      * Time.deltaTime * speedRotationY, Space.World);
		transform.Rotate(Vector3.forward * Time.deltaTime * speedRotationZ, Space.World);
	}
}
