/*
 * A weapon pickup: the first touch by the object tagged Rider plays a sound, spawns the question
 * effect 20 units above, gives the rider this weaponType and destroys the pickup.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public GameObject FX_question;
	public int weaponType;
	[System.NonSerialized]
	public bool alive;
	private Transform thisTransform;
	private Rider rider;
	
	private void Awake()
	{
		rider = GameObject.Find("Rider").GetComponent<Rider>();
		thisTransform = transform;
		alive = true;
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(alive)
		{
			if(collider.transform.tag == "Rider")
			{
				alive = false;
				SoundManager.PlayOnce(SoundManager.SFX_COIN);
				Vector3 pos = transform.position;
				pos.y += 20.0f;
				Instantiate(FX_question, pos, Quaternion.identity);
				rider.SetCurrentWeapon(weaponType);
				Destroy(gameObject);
			}
		}
	}
}
