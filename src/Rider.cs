using UnityEngine;

/// <summary>
/// The rider on the board: steering, attacks, bullet time, turbo, pumpkin hits and the mission
/// requests. Simulator drives it through CustomUpdate while playing.
/// </summary>
public class Rider : MonoBehaviour
{
	// Degrees per second that WorldRotation turns the world.
	public const float SPEED_NORMAL 		= 20.0f;
	public const float SPEED_TURBO 			= 40.0f;
	// Units per second sideways at a full tilt, and during the first part of a rush.
	public const float SPEED_STEERING 		= 100.0f;
	public const float SPEED_RUSH 			= 150.0f;
	public const float TIME_TURBO 			= 5.0f;
	public const float TIME_TO_HOLD_ATTACK 	= 0.5f;
	public const float TIME_TO_NEW_TARGET 	= 3.0f;
	public const float BULLET_TIME_SCALE 	= 0.3f;
	// The accelerometer's x past which a resting rider leans into a turn.
	public const float TILT_TO_TURN 		= 0.3f;

	public static int currentWeapon;
	public static float speedForward;
	public bool alive , turboOn , pushedAttackLeft , pushedAttackRight , zombieTooNear;
	public RiderAnimations riderAnimations;
	private RiderFX riderFX;
	private Simulator simulator;
	private float timeAttack;
	private float timeTurbo;
	private bool requestedTarget;

	void Awake()
	{
		alive = true;
		currentWeapon = Simulator.STICK;
		speedForward = 0;
		riderAnimations = GetComponent<RiderAnimations>();
		riderFX = riderAnimations.riderFX;
		simulator = GameObject.Find("Simulator").GetComponent<Simulator>();
	}
	public void CustomUpdate()
	{
		Vector3 position = transform.position;
		position.x += Accelerometer.GetAccForceX() * SPEED_STEERING;
		if(riderAnimations.IsOnRushLeft())
		{
			position.x -= SPEED_RUSH * Time.deltaTime;
		}
		else if(riderAnimations.IsOnRushRight())
		{
			position.x += SPEED_RUSH * Time.deltaTime;
		}
		transform.position = position;
		if(riderAnimations.onIdle && !riderAnimations.onTurnLeft && Input.acceleration.x < -TILT_TO_TURN)
		{
			riderAnimations.TurnLeft();
		}
		else if(riderAnimations.onIdle && !riderAnimations.onTurnRight && Input.acceleration.x > TILT_TO_TURN)
		{
			riderAnimations.TurnRight();
		}
		// An attack still pushed half a second after it began turns into a hold attack, once.
		if(pushedAttackLeft || pushedAttackRight)
		{
			timeAttack += Time.deltaTime;
			if(timeAttack >= TIME_TO_HOLD_ATTACK)
			{
				if(pushedAttackLeft && !riderAnimations.holdAttackOnLeft)
				{
					riderAnimations.InitHoldAttackLeft();
				}
				else if(pushedAttackRight && !riderAnimations.holdAttackOnRight)
				{
					riderAnimations.InitHoldAttackRight();
				}
			}
		}
		// Zombie only sets zombieTooNear, so it is cleared here every frame.
		if(zombieTooNear && !riderAnimations.attackOn && Time.timeScale == 1)
		{
			Time.timeScale = BULLET_TIME_SCALE;
			SoundManager.PlayOnce(SoundManager.SFX_TIME_SLOW_DOWN);
		}
		zombieTooNear = false;
		if(turboOn)
		{
			timeTurbo -= Time.deltaTime;
			if(timeTurbo <= 0)
			{
				TurboOff();
			}
		}
		if(Simulator.currentTarget == null && !requestedTarget)
		{
			requestedTarget = true;
			Invoke("NewTarget", TIME_TO_NEW_TARGET);
		}
	}
	private void NewTarget()
	{
		requestedTarget = false;
		simulator.NewTarget();
	}
	public void AttacktLeft()
	{
		pushedAttackLeft = true;
		timeAttack = 0;
		riderAnimations.AttackLeft();
	}
	public void AttacktRight()
	{
		pushedAttackRight = true;
		timeAttack = 0;
		riderAnimations.AttackRight();
	}
	public void ResetAttack()
	{
		pushedAttackLeft = false;
		pushedAttackRight = false;
		riderAnimations.ResetAttack();
	}
	public void RushLeft()
	{
		riderAnimations.RushLeft();
	}
	public void RushRight()
	{
		riderAnimations.RushRight();
	}
	public void SetInitialSpeed()
	{
		speedForward = turboOn ? SPEED_TURBO : SPEED_NORMAL;
		riderFX.LaunchAmbientNormal();
	}
	public void BulletTimeOff()
	{
		if(Time.timeScale != 1)
		{
			Time.timeScale = 1;
			SoundManager.PlayOnce(SoundManager.SFX_TIME_RISE_UP);
		}
	}
	/// <summary>
	/// Each soul restarts the turbo's time.
	/// </summary>
	public void TurboOn()
	{
		turboOn = true;
		timeTurbo = TIME_TURBO;
		speedForward = SPEED_TURBO;
		riderAnimations.TurboInit();
		riderFX.ShowTurbo();
		riderFX.LaunchAmbientTurbo();
		SoundManager.PlayOnce(SoundManager.SFX_TURBO);
	}
	private void TurboOff()
	{
		turboOn = false;
		speedForward = SPEED_NORMAL;
		riderAnimations.TurboFinish();
		riderFX.HideTurbo();
		riderFX.LaunchAmbientNormal();
	}
	public void SetCurrentWeapon(int weapon)
	{
		currentWeapon = weapon;
	}
	void OnTriggerEnter(Collider collider)
	{
		// A pumpkin met during a swing is smashed; any other hits the rider.
		if(alive && collider.transform.tag == "Pumpkin" && riderAnimations.attackOn)
		{
			Simulator.desireScore += Simulator.PUMPKIN_SCORE;
			Simulator.timer += Simulator.PUMPKIN_TIME;
			if(Simulator.currentTarget != null)
			{
				Simulator.currentTarget.currentPumps--;
				if(Simulator.currentTarget.currentPumps < 0)
				{
					Simulator.currentTarget.currentPumps = 0;
				}
			}
		}
		else if(alive && collider.transform.tag == "Pumpkin")
		{
			riderFX.ShowHit();
			SoundManager.PlayOnce(SoundManager.SFX_HIT_PLAYER);
			simulator.currentLifes--;
			if(simulator.currentLifes > 0)
			{
				riderAnimations.Knockout();
			}
			else
			{
				alive = false;
				BulletTimeOff();
				speedForward = 0;
				riderAnimations.DieUp();
				simulator.GameOver();
			}
		}
	}
}
