/*
 * Cycles three particle emitters on and off: Awake starts them off, FireOn and FireOff schedule
 * each other with Invoke, and onFire mirrors the current state.
 */
using UnityEngine;

public class Crater : MonoBehaviour
{

	public ParticleEmitter FX_hit_0;
	public ParticleEmitter FX_hit_1;
	public ParticleEmitter FX_hit_2;
	
	public bool onFire;
	
	private void Awake ()
	{
		onFire = false;
		FX_hit_0.emit = false;
		FX_hit_1.emit = false;
		FX_hit_2.emit = false;
		
		// Integer Random.Range excludes its maximum, so this gives 1 and the first burst starts
		// after 1 second; FireOff's (2,3) likewise gives 2 seconds.
		Invoke ("FireOn", Random.Range (1,2));
	}
	
	void Update ()
	{
	}
	
	void FireOn ()
	{
		// Once the first emitter is destroyed, nothing reschedules and the cycle stops.
		if (FX_hit_0 != null) {
			onFire = true;
			FX_hit_0.emit = true;
			FX_hit_1.emit = true;
			FX_hit_2.emit = true;
			
			Invoke ("FireOff", Random.Range (1,2));
		}
	}
	
	void FireOff ()
	{
		if (FX_hit_0 != null) {
			onFire = false;
			FX_hit_0.emit = false;
			FX_hit_1.emit = false;
			FX_hit_2.emit = false;
			
			Invoke ("FireOn", Random.Range (2,3));
		}
	}
	
}
