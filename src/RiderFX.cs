/*
 * Switches the rider's effect objects on and off: ambient effects, one weapon trail at a time, the
 * normal or turbo board trail, and a burst of hit particles. Awake turns off the hit effects, both
 * ambient effects, the board trail and the weapon trails.
 */
using UnityEngine;

public class RiderFX : MonoBehaviour
{
	public GameObject fxAmbientNormal , fxAmbientTurbo , fxTurbo, fxTrailStick;
	public GameObject fxTrailSword , fxTrailBat , fxTrailBoard , fxTrailBoardTurbo , fx_hit_object;
	public ParticleEmitter FX_hit_0 , FX_hit_1 , FX_hit_2 , FX_hit_3 , FX_hit_4;

	// Use this for initialization
	private void Awake ()
	{
		fx_hit_object.SetActiveRecursively(false);
		FX_hit_0.emit = false;
		FX_hit_1.emit = false;
		FX_hit_2.emit = false;
		FX_hit_3.emit = false;
		FX_hit_4.emit = false;
		fxAmbientNormal.active = false;
		fxAmbientTurbo.active = false;
		HideTrailBoard();
		HideTrailStick();
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	public void LaunchAmbientNormal()
	{
		fxAmbientNormal.active = true;
		fxAmbientTurbo.active = false;
	}
	public void LaunchAmbientTurbo()
	{
		// Turbo ambient adds to the normal one, which stays on.
		fxAmbientNormal.active = true;
		fxAmbientTurbo.active = true;
	}
	public void ShowTrailStick(int currentWeapon)
	{
		// Only one weapon trail is visible at a time; an unknown weapon value leaves the trails as
		// they were.
		if(currentWeapon == Simulator.STICK)
		{
			fxTrailStick.active = true;
			fxTrailBat.active = false;
			fxTrailSword.active = false;
		}
		else if(currentWeapon == Simulator.BAT)
		{
			fxTrailStick.active = false;
			fxTrailBat.active = true;
			fxTrailSword.active = false;
		}
		else if(currentWeapon == Simulator.SWORD)
		{
			fxTrailStick.active = false;
			fxTrailBat.active = false;
			fxTrailSword.active = true;
		}
	}
	public void HideTrailStick()
	{
		fxTrailStick.active = false;
		fxTrailBat.active = false;
		fxTrailSword.active = false;
	}
	public void ShowTrailBoard()
	{
		fxTrailBoard.active = true;
	}
	public void HideTrailBoard()
	{
		fxTrailBoard.active = false;
	}
	public void ShowTurbo()
	{
		fxTrailBoard.active = false;
		fxTrailBoardTurbo.active = true;
	}
	public void HideTurbo()
	{
		// Also turns the normal board trail back on, so to leave both board trails off
		// HideTrailBoard must follow it, the order RiderAnimations.Start uses.
		fxTrailBoard.active = true;
		fxTrailBoardTurbo.active = false;
	}
	
	public void ShowHit()
	{
		fx_hit_object.SetActiveRecursively(true);
		FX_hit_0.emit = true;
		FX_hit_1.emit = true;
		FX_hit_2.emit = true;
		FX_hit_3.emit = true;
		FX_hit_4.emit = true;
	}
}
