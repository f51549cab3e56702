/*
 * Spawns a clone of each listed prefab here, stores the clones in place of the prefabs, and
 * destroys them and itself after one second.
 */
using UnityEngine;

public class ObjectsLauncher : MonoBehaviour
{
	public GameObject[] objects;
	// Use this for initialization
	void Awake ()
	{
		for(int i=0 ; i<objects.Length ; i++)
		{
			objects[i] = (GameObject)Instantiate(objects[i],transform.position,Quaternion.identity);
		}
		Invoke("DestroyObjects",1.0f);
	}
	
	void DestroyObjects ()
	{
		for(int i=0 ; i<objects.Length ; i++)
		{
			Destroy(objects[i]);
		}
		Destroy(gameObject);
	}
}
