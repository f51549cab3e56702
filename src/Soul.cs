/*
 * A pickup that rewards the first touch by the object tagged Rider: it adds score and time to the
 * Simulator, turns turbo on, plays its sound and effects, and hides the soul model.
 */
using UnityEngine;

public class Soul : MonoBehaviour
{
	public bool alive;
	public GameObject soul;
	public GameObject FX_soul;
	public ParticleEmitter FX_hit_0 , FX_hit_1 , FX_hit_2 , FX_hit_3;
	public Rider rider;
	void Awake()
	{
		rider = GameObject.Find("Rider").GetComponent<Rider>();
		FX_soul.SetActiveRecursively(false);
		FX_soul.active = false;
		alive = true;
		FX_hit_0.emit = false;
		FX_hit_1.emit = false;
		FX_hit_2.emit = false;
		FX_hit_3.emit = false;
	}
	void OnTriggerEnter(Collider collider)
	{
		if(alive)
		{
			if(collider.transform.tag == "Rider")
			{
				Simulator.desireScore += Simulator.SOUL_SCORE;
				Simulator.timer += Simulator.SOUL_TIME;
				rider.TurboOn();
				alive = false;
				SoundManager.PlayOnce(SoundManager.SFX_GET_SOUL);
				FX_soul.SetActiveRecursively(true);
				FX_soul.active = true;
				FX_hit_0.emit = true;
				FX_hit_1.emit = true;
				FX_hit_2.emit = true;
				FX_hit_3.emit = true;
				// Counts toward the current target's turbo goal, never below zero; with no target
				// only score and time change.
				if(Simulator.currentTarget!=null)
				{
					Simulator.currentTarget.currentTurbos--;
					if(Simulator.currentTarget.currentTurbos < 0)
					{
						Simulator.currentTarget.currentTurbos = 0;
					}
				}
				soul.SetActiveRecursively(false);
			}
		}
	}
}
