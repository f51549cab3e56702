/*
 * Drives the rider's legacy Animation clips and weapon trails, and keeps the state flags other
 * scripts read; Zombie checks attackOn and the hold flags to decide how a hit lands. Each public
 * method starts one move by playing a clip and setting flags, most of them clearing the rush flags
 * and hiding the trail first. Rush flags are private and read through IsOnRushLeft and
 * IsOnRushRight; hold flags stay set until ResetAttack clears them and returns to idle.
 */
using UnityEngine;

public class RiderAnimations : MonoBehaviour
{
	public bool isTurning;
	public Rider rider;
	public RiderFX riderFX;
	public bool holdAttackOnLeft , holdAttackOnRight , attackOn , onIdle;
	public bool onTurnRight , onTurnLeft;
	private bool onRushRight , onRushLeft;
	void Start()
	{
		holdAttackOnLeft = false;
		holdAttackOnRight = false;
		isTurning = false;
		attackOn = false; 
		onRushRight = false;
		onRushLeft  = false;
		onTurnRight = false;
		onTurnLeft  = false;
		onIdle = true;
		riderFX.HideTrailStick();
		riderFX.HideTurbo();
		riderFX.HideTrailBoard();
		animation["attack_left_c"].speed= 1.5f;
		animation["attack_right_custom_c"].speed = 1.2f;
		animation["turn_left_c"].speed = 2.0f;
		animation["turn_right_c"].speed= 2.0f;	
		animation["fall_projection_c"].speed = 0.7f;
		animation["attack_left_hold_init_c"].speed = 3.0f;
		animation["attack_left_hold_hit_c"].speed = 2.0f;
		animation["attack_right_hold_hit_c"].speed = 2.0f;
		animation.Play("idle_c");
	}
	void Update()
	{
		
	}
	void UpdateTrail()
	{
	}
	
	public void AttackHoldLeftLoop()
	{
		riderFX.HideTrailStick();
		animation.Play("attack_left_hold_loop_c");
	}
	public void AttackHoldRightLoop()
	{
		riderFX.HideTrailStick();
		animation.Play("attack_right_hold_loop_c");
	}
	public void AttackLeft()
	{
		onIdle = false;
		attackOn = true;
		riderFX.ShowTrailStick(Rider.currentWeapon);
		animation.Play("attack_left_c");
	}
	public void AttackRight()
	{
		onIdle = false;
		attackOn = true;
		riderFX.ShowTrailStick(Rider.currentWeapon);
		animation.Play("attack_right_custom_c");
	}
	private void UpdateIdle () {
		// Returns the rider to idle only while alive, clearing the attack, rush and turn flags;
		// with turbo on it loops the turbo clip instead of an idle clip.
		if(rider.alive)
		{
			rider.BulletTimeOff();
			riderFX.HideTrailStick();
			attackOn  = false;
			onRushRight = false;
			onRushLeft  = false;
			onTurnRight = false;
			onTurnLeft  = false;
			onIdle = true;
			if(rider.turboOn)
			{
				TurboCicle();
			}
			else
			{
				// rnd is 0 to 99: 0-59 plays plain idle, 60-79 the shoulder pose, and 80-99 the
				// stick-rolling pose only when the stick is equipped, since rnd<120 always holds;
				// with another weapon no new clip starts.
				int rnd = Random.Range(0,100);
				if(rnd<60)
				{
					animation.Play("idle_c");
				}
				else if(rnd<80)
				{
					animation.Play("idle_stick_on_shoulders_c");
				}
				else if(Rider.currentWeapon == Simulator.STICK && rnd<120)
				{
					riderFX.ShowTrailStick(Rider.currentWeapon);
					SoundManager.PlayOnce(SoundManager.SFX_WHOOS_ROTATING);
					animation.Play("idle_rolling_stick_c");
				}
			}
		}
	}
	private void CheckHitLeftEnds()
	{
		// At the end of a left swing, a still-held left attack moves into the hold pose once,
		// guarded by holdAttackOnLeft; otherwise the return clip plays.
		riderFX.HideTrailStick();
		if(rider.pushedAttackLeft)
		{
			rider.BulletTimeOff();
			if(!holdAttackOnLeft)
			{
				animation.Play("attack_left_hold_init_c");
				holdAttackOnLeft = true;
			}
		}
		else
		{
			animation.Play("attack_left_return_c");
		}
	}
	public void InitHoldAttackLeft()
	{
		onRushRight = false;
		onRushLeft  = false;
		onIdle = false;
		animation.Play("attack_left_hold_init_c");
		holdAttackOnLeft = true;
	}
	public void InitHoldAttackRight()
	{
		onRushRight = false;
		onRushLeft  = false;
		onIdle = false;
		animation.Play("attack_right_hold_init_c");
		holdAttackOnRight = true;
	}
	private void CheckMiddleHitLeftEnds()
	{
	}
	private void CheckHitRightEnds()
	{
		// Same as the left version, except bullet time is switched off whether or not the attack
		// is still held.
		riderFX.HideTrailStick();
		rider.BulletTimeOff();
		if(rider.pushedAttackRight)
		{
			if(!holdAttackOnRight)
			{
				animation.Play("attack_right_hold_init_c");
				holdAttackOnRight = true;
			}
		}
		else
		{
			animation.Play("attack_right_return_c");
		}
	}
	private void CheckMiddleHitRightEnds()
	{
	}
	public void TurboInit()
	{
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("turbo_init_c");
	}
	public void TurboCicle()
	{
		onIdle = true;
		animation.Play("turbo_cicle_c");
	}
	public void TurboFinish()
	{
		// Plays the finish clip only if a turbo clip is running, so it never cuts into an attack,
		// rush or idle clip.
		if(animation.IsPlaying("turbo_init_c")||animation.IsPlaying("turbo_cicle_c")||animation.IsPlaying("turbo_turn_left_c")||animation.IsPlaying("turbo_turn_right_c"))
		{
			animation.Play("turbo_finish_c");
		}
	}
	public void ResetAttack()
	{
		// Does nothing unless a hold attack is active; otherwise clears both hold flags and goes
		// through UpdateIdle.
		if(holdAttackOnLeft || holdAttackOnRight)
		{
			onRushRight = false;
			onRushLeft  = false;
			holdAttackOnRight = false;
			holdAttackOnLeft = false;
			UpdateIdle();
		}
	}
	public void RushRight()
	{
		SoundManager.PlayOnce(SoundManager.SFX_WHOOS);
		rider.BulletTimeOff();
		riderFX.HideTrailStick();
		onIdle = false;
		onRushLeft = false;
		onRushRight = true;
		animation.Play("rush_right_c");
	}
	public void RushLeft()
	{
		SoundManager.PlayOnce(SoundManager.SFX_WHOOS);
		rider.BulletTimeOff();
		riderFX.HideTrailStick();
		onIdle = false;
		onRushRight = false;
		onRushLeft = true;
		animation.Play("rush_left_c");
	}
	
	public void TurnRight()
	{
		riderFX.HideTrailStick();
		rider.BulletTimeOff();
		onIdle = false;
		onTurnRight = true;
		onRushRight = false;
		onRushLeft  = false;
		// While turbo is on, the turbo variant of the turn clip plays instead.
		if(rider.turboOn)
		{
			animation.Play("turbo_turn_right_c");
		}
		else
		{
			animation.Play("turn_right_c");
		}
	}
	public void TurnLeft()
	{
		riderFX.HideTrailStick();
		rider.BulletTimeOff();
		onIdle = false;
		onTurnLeft  = true;
		onRushRight = false;
		onRushLeft  = false;
		if(rider.turboOn)
		{
			animation.Play("turbo_turn_left_c");
		}
		else
		{
			animation.Play("turn_left_c");
		}
	}
	
	public bool IsOnRushLeft()
	{
		// A rush counts only for its first 0.7 seconds of clip time, so a late rush reports false
		// even with the flag still set.
		return onRushLeft && animation["rush_left_c"].time < 0.7f;
	}
	public bool IsOnRushRight()
	{
		return onRushRight && animation["rush_right_c"].time < 0.7f;
	}
	
	public void HoldHitLeft()
	{
		// Called by Zombie when a hold attack lands; the hold flags stay set.
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("attack_left_hold_hit_c");
	}
	public void HoldHitRight()
	{
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("attack_right_hold_hit_c");
	}
	public void DieUp()
	{
		animation.Play("fall_projection_c");
	}
	public void DieDown()
	{
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("fall_stop_c");
	}
	public void Knockout()
	{
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("receive_pump_c");
	}
	public void OK()
	{
		onRushRight = false;
		onRushLeft  = false;
		animation.Play("idle_ok_c");
	}	
}
