using UnityEngine;

// This is a custom Math library that have some function like Lerping
public class Math : MonoBehaviour {

  // Lerping a vector2 data structure:
  public static Vector2 Vector2Lerp(Vector2 v1, Vector2 v2, float pos) {
    // Mathf.Lerp clamps pos to 0..1, so any pos of 1 or more returns v2.
    return new Vector2(Mathf.Lerp(v1.x, v2.x, pos), Mathf.Lerp(v1.y, v2.y, pos));
  }
}
