/*
 * Slides the camera along x toward its target each frame, keeping its own y and z.
 */
using UnityEngine;

public class CustomCamera : MonoBehaviour
{
	
		public Transform target;
		private Vector3 currentPosition;
	
		void Start ()
		{
				currentPosition = transform.position;
		}
	
// Update is called once per frame
		void Update ()
		{
				if (target != null) {
				
						Vector3 currentPos = new Vector3 (transform.position.x, 
					                               transform.position.y, 
					                               transform.position.z);
				
						Vector3 desirePos = new Vector3 (target.position.x, 
				                                 transform.position.y, 
				                                 transform.position.z);
				
						// The factor is Time.deltaTime times 25, so at 60 fps about 0.42 of the
						// remaining gap is closed per frame; a frame longer than 0.04 s gives a
						// factor above 1, which Lerp clamps, so the camera jumps straight to the
						// target.
						currentPosition = Vector3.Lerp (currentPos, desirePos, Time.deltaTime * 25f);
						transform.position = currentPosition;
				}
		}
}
