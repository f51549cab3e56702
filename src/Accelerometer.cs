/*
 * Scales device tilt acceleration on each axis by frame time, with Y and Z also multiplied by 11.
 */
using UnityEngine;

public class Accelerometer : MonoBehaviour {

  public static float GetAccForceX() {
    return Input.acceleration.x * Time.deltaTime;
  }

  public static float GetAccForceY() {
    return Input.acceleration.y * 11f * Time.deltaTime;
  }

  public static float GetAccForceZ() {
    return Input.acceleration.z * 11f * Time.deltaTime;
  }
}
