using UnityEngine;

public class ZombieEnding : MonoBehaviour
{
	public float speed = 1.0f;

	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rises along its local up axis at speed units per second.
		transform.Translate(Vector3.up*Time.deltaTime*speed);
	}
}
