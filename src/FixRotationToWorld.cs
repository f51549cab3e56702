/*
 * Rotates the object once at Start about its local x axis by the angle its world y-z position
 * makes with world forward.
 */
using UnityEngine;

public class FixRotationToWorld : MonoBehaviour
{
	
	private void Start ()
	{
		SetInitialRotation ();
	}
	
	private void SetInitialRotation ()
	{
		Vector3 zero = Vector3.zero;
		Vector3 up = new Vector3 (0, transform.position.y, transform.position.z);
		
		Vector3 targetDir = up - zero;
		
		float angle = Vector3.Angle (targetDir, Vector3.forward);
		
		// Angle only spans 0 to 180, so below y = 0 it is mirrored: at y = -1, z = 0, 90 becomes
		// 270.
		if (0 > transform.position.y) {
			angle = 360 - angle;
		}
		
		transform.Rotate (new Vector3 (-angle, 0, 0), Space.Self);
	}
}
