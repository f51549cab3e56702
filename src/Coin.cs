/*
 * A pickup that, when a collider tagged "Rider" enters its trigger, adds COIN_SCORE to the
 * simulator's pending score, plays the coin sound and effect, lowers the current target's coin
 * count and removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	public bool alive;
	
	public GameObject FX_coin;
	
	private void Awake ()
	{	
		alive = true;
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if (alive && collider.transform.tag == "Rider") {
		
			Simulator.desireScore += Simulator.COIN_SCORE;
			// Clearing alive first stops a second trigger event, arriving before Destroy takes
			// effect, from scoring again.
			alive = false;
			
			SoundManager.PlayOnce (SoundManager.SFX_COIN);
			
			Instantiate (FX_coin, transform.position, Quaternion.identity);
			
			if (Simulator.currentTarget != null) {
				Simulator.currentTarget.currentCoins--;
				// The count is clamped so it never drops below zero.
				if (Simulator.currentTarget.currentCoins < 0) {
					Simulator.currentTarget.currentCoins = 0;
				}
			}
			
			Destroy (this.gameObject);
		}
	}
}
