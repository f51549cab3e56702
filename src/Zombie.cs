/*
 * An enemy that reacts to the rider's weapon and body. Awake caches the rider and resets heads and
 * effects only when a zombie model is assigned. Update raises the rider's zombieTooNear flag
 * whenever this zombie is ahead and close; it never clears it. OnTriggerEnter scores a weapon hit
 * according to the rider's attack state and weapon, plays the matching death clip and effects, and
 * counts the kill toward the current target.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
	public Rider rider;
	public GameObject zombie;
	public GameObject FX_bloody_head;
	public GameObject FX_bat_hit;
	public GameObject FX_bloody_body;
	public GameObject FX_hit;
	public GameObject head_original , head_secondary;
	private Transform thisTransform;
	private float distForTooNear;
	public bool alive;
	
	public ParticleEmitter FX_bloody_body_1 , FX_bloody_body_2 , FX_bloody_body_3;
	public ParticleEmitter FX_hit_0 , FX_hit_1 , FX_hit_2 , FX_hit_3 , FX_hit_4;
	private void Awake()
	{
		if(zombie != null)
		{
			rider = GameObject.Find("Rider").GetComponent<Rider>();
			if(head_secondary!=null)
			{
				head_secondary.active = false;
				head_original.active = true;
			}
			thisTransform = transform;
			distForTooNear = 50.0f;
			zombie.animation["head_chop"].speed= 2.0f;
			zombie.animation["left_hold_hit"].speed= 3.0f;
			zombie.animation["cicle_walking_3"].speed= 2.0f;
			FX_bloody_head.SetActiveRecursively(false);
			FX_bloody_head.active = false;
			FX_bat_hit.active = false;
			alive = true;
			FX_bloody_body_1.emit = false;
			FX_bloody_body_2.emit = false;
			FX_bloody_body_3.emit = false;
			FX_hit_0.emit = false;
			FX_hit_1.emit = false;
			FX_hit_2.emit = false;
			FX_hit_3.emit = false;
			FX_hit_4.emit = false;
		}
	}
	
	void Update()
	{
		if(zombie != null)
		{
			// Ahead means larger z; close means under 50 units in z and in x, so 30 ahead and 40
			// to the side counts.
			if(thisTransform.position.z > rider.transform.position.z)
			{
				if((thisTransform.position.z-rider.transform.position.z) < distForTooNear)
				{
					if(Mathf.Abs(thisTransform.position.x-rider.transform.position.x) < distForTooNear)
					{
						rider.zombieTooNear = true;
					}
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if(alive)
		{
			if(collider.transform.tag == "Stick")
			{
				// A plain swing, not a hold attack, gives a fixed 230 score and 14 seconds; sword
				// and stick take the head off, any other weapon knocks the zombie back.
				if(!rider.riderAnimations.holdAttackOnLeft && !rider.riderAnimations.holdAttackOnRight && rider.riderAnimations.attackOn)
				{
					Simulator.desireScore+=230;
					Simulator.timer += 14.0f;
					if(Rider.currentWeapon == Simulator.SWORD || Rider.currentWeapon == Simulator.STICK)
					{
						// head_secondary is optional; when present it replaces the original head.
						if(head_secondary!=null)
						{
							head_secondary.active = true;
							head_original.active = false;
						}
						alive = false;
						zombie.animation.Play("head_chop");
						FX_bloody_head.SetActiveRecursively(true);
						FX_bloody_body.active = true;
						FX_bloody_head.active = true;
						FX_bloody_body_1.emit = true;
						FX_bloody_body_2.emit = true;
						FX_bloody_body_3.emit = true;
						SoundManager.PlayOnce(SoundManager.SFX_DECAPITATED);
					}
					else
					{
						alive = false;
						SoundManager.PlayOnce(SoundManager.SFX_HIT_ZOMBIE);
						FX_hit_0.emit = true;
						FX_hit_1.emit = true;
						FX_hit_2.emit = true;
						FX_hit_3.emit = true;
						FX_hit_4.emit = true;
						FX_bat_hit.active = true;
						zombie.animation.Play("left_hold_hit");
					}
				}
				else if(rider.riderAnimations.holdAttackOnRight || rider.riderAnimations.holdAttackOnLeft)
				{
					// A hold attack uses the Simulator's zombie score and time; only the sword
					// decapitates here, and the rider plays the hold-hit clip on the side that is
					// held.
					Simulator.desireScore+=Simulator.ZOMBIE_SCORE;
					Simulator.timer += Simulator.ZOMBIE_TIME;
					if(Rider.currentWeapon == Simulator.SWORD)
					{
						if(head_secondary!=null)
						{
							head_secondary.active = true;
							head_original.active = false;
						}
						alive = false;
						zombie.animation.Play("head_chop");
						FX_bloody_head.SetActiveRecursively(true);
						FX_bloody_body.active = true;
						FX_bloody_head.active = true;
						FX_bloody_body_1.emit = true;
						FX_bloody_body_2.emit = true;
						FX_bloody_body_3.emit = true;
						SoundManager.PlayOnce(SoundManager.SFX_DECAPITATED);
					}
					else
					{
						alive = false;
						SoundManager.PlayOnce(SoundManager.SFX_HIT_ZOMBIE);
						FX_hit_0.emit = true;
						FX_hit_1.emit = true;
						FX_hit_2.emit = true;
						FX_hit_3.emit = true;
						FX_hit_4.emit = true;
						if(rider.riderAnimations.holdAttackOnLeft)
						{
							rider.riderAnimations.HoldHitLeft();
						}
						else
						{
							rider.riderAnimations.HoldHitRight();
						}
						zombie.animation.Play("right_hold_hit");
					}
				}
				// With no attack in progress alive stays true, the zombie can still be hit later
				// and nothing is counted; otherwise the target's zombie count drops, never below
				// zero.
				if(!alive && Simulator.currentTarget!=null)
				{
					Simulator.currentTarget.currentZombies--;
					if(Simulator.currentTarget.currentZombies < 0)
					{
						Simulator.currentTarget.currentZombies = 0;
					}
				}
			}
			else if(collider.transform.tag == "Rider")
			{
				//if rider is running over a zombie
				if(Random.Range(0,10) > 6)
				{
					// Random.Range(0,10) gives 0 to 9, so 7, 8 and 9 (30 percent) play the left
					// clip and the rest the right; the zombie stays alive.
					zombie.animation.Play("left_hold_hit");
				}
				else
				{
					zombie.animation.Play("right_hold_hit");
				}
			}
		}
	}
}
