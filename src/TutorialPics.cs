/*
 * Slides the object toward initialPosition by a fixed step per frame on each axis, independent of
 * frame time, and reports through IsOnPosition when it has arrived.
 */
using UnityEngine;

public class TutorialPics : MonoBehaviour
{
	public Vector3 initialPosition;
	private Vector3 currentPosition;
	private float speed;
	private bool onPosition;
	private bool onPositionX;
	private bool onPositionY;
	private bool onPositionZ;
	void Start ()
	{
		speed = 1.0f;
		onPosition  = false;
		onPositionX = false;
		onPositionY = false;
		onPositionZ = false;
	}
	
	void Update ()
	{
		if(!onPosition)
		{
			currentPosition = transform.position;
			// Each axis steps by speed and clamps on overshoot: x at 2.5 heading for 0 goes 1.5,
			// 0.5, then 0.
			if(currentPosition.x > initialPosition.x)
			{
				currentPosition.x-=speed;
				if(currentPosition.x < initialPosition.x)
				{
					currentPosition.x = initialPosition.x;
				}
			}
			else if(currentPosition.x < initialPosition.x)
			{
				currentPosition.x+=speed;
				if(currentPosition.x > initialPosition.x)
				{
					currentPosition.x = initialPosition.x;
				}
			}
			else
			{
				// An axis is flagged only on a frame that starts already on target, so arrival is
				// reported one frame after the last step; once onPosition is true the script stops
				// moving the object.
				onPositionX = true;
			}
			if(currentPosition.y > initialPosition.y)
			{
				currentPosition.y-=speed;
				if(currentPosition.y < initialPosition.y)
				{
					currentPosition.y = initialPosition.y;
				}
			}
			else if(currentPosition.y < initialPosition.y)
			{
				currentPosition.y+=speed;
				if(currentPosition.y > initialPosition.y)
				{
					currentPosition.y = initialPosition.y;
				}
			}
			else
			{
				onPositionY = true;
			}
			if(currentPosition.z > initialPosition.z)
			{
				currentPosition.z-=speed;
				if(currentPosition.z < initialPosition.z)
				{
					currentPosition.z = initialPosition.z;
				}
			}
			else if(currentPosition.z < initialPosition.z)
			{
				currentPosition.z+=speed;
				if(currentPosition.z > initialPosition.z)
				{
					currentPosition.z = initialPosition.z;
				}
			}
			else
			{
				onPositionZ = true;
			}
			onPosition = onPositionX && onPositionY && onPositionZ;
			transform.position = currentPosition;
		}
	}
	
	public bool IsOnPosition()
	{
		return onPosition;
	}
}
