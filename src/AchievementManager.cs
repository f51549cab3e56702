/*
 * Keeps ten achievement identifiers in one static array that any script can read by index 0 to 9
 * without an instance.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
	
	public static int[] achievements = new int[10] {	1549182, 1549172, 1549162, 1549152, 1549142, 
														1549132, 1549122, 1549112, 1549102, 1549092		};
	
}
