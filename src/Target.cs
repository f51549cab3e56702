/*
 * Plain class tracking one goal: Initialize stores required counts and a time limit, and Reset
 * copies them into current counters that Soul and Zombie decrement. UpdateCustom, called each
 * frame by the simulator, reports success once all four counters hit zero, else counts time down,
 * reporting failure and restarting the counters on expiry.
 */
using UnityEngine;

public class Target
{
	public int numOfTurbos;
	public int numOfZombies;
	public int numOfCoins;
	public int numOfPumps;
	public float seconds;
	[System.NonSerialized]
	public int  currentTurbos;
	public int  currentZombies;
	public int  currentCoins;
	public int  currentPumps;
	public float currentSeconds;
	public bool isCurrentTarget;
	private Simulator simulator;
	private float lastNumber;
	public string googlePlayID;
	public string googlePlayName;
	public Target(Simulator sim)
	{
		simulator = sim;
		isCurrentTarget = false;
	}
	public void Initialize(int _numOfCoins , int _numOfPumps, int _numOfZombies , int _numOfTurbos , float _seconds, string _googlePlayID, string _googlePlayName)
	{
		numOfTurbos = _numOfTurbos;
		numOfZombies = _numOfZombies;
		numOfCoins = _numOfCoins;
		numOfPumps = _numOfPumps;
		seconds = _seconds;
		googlePlayID = _googlePlayID;
		googlePlayName = _googlePlayName;
		Reset();
	}
	public void UpdateCustom()
	{
		if(currentTurbos == 0 && currentZombies == 0 && currentCoins == 0 && currentPumps == 0)
		{
			simulator.TargetSucces();
		}
		else
		{
			currentSeconds-= Time.deltaTime;
			if(currentSeconds<0)
			{
				simulator.TargetFail();
				Reset();
			}
			else
			{
				UpdateTimer();
			}
		}
	}
	private void UpdateTimer()
	{
		if(currentSeconds>0)
		{
			float roundS = Mathf.Round(currentSeconds);
			// Beeps once per whole second in the last ten: at 9.4 the rounded 9 is new and beeps,
			// and no beep follows until it rounds to 8.
			if(roundS<10 && lastNumber != roundS)
			{
				lastNumber = roundS;
				SoundManager.PlayOnce(SoundManager.SFX_BEEP);
			}
		}
	}
	public void Reset()
	{
		currentTurbos = numOfTurbos;
		currentZombies = numOfZombies;
		currentCoins = numOfCoins;
		currentPumps = numOfPumps;
		currentSeconds = seconds;
	}
}
