/*
 * Moves the object each frame at per-axis speeds in units per second; X and Z in world space, Y
 * along its own up axis.
 */
using UnityEngine;

public class SelfTranslation : MonoBehaviour
{
	public float speedX = 0;
	public float speedY = 0;
	public float speedZ = 0;

	// Update is called once per frame
	void Update ()
	{
		transform.Translate(Vector3.right   *Time.deltaTime * speedX , Space.World);
		transform.Translate(Vector3.up      *Time.deltaTime * speedY , Space.Self );
		transform.Translate(Vector3.forward *Time.deltaTime * speedZ , Space.World);
	}
}
