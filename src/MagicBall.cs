/*
 * Animates a pooled projectile along keyframed x/y/z curves from a start point to a target and
 * acts when the flight ends. Each Init method sets the start position, flight time and power, then
 * builds curves with AniLib.Position_AniCurve and passes an end callback through CreateEnd. Most
 * Init methods also start delayObjectInit, which plays effect_ps 0.03 s later. When the flight
 * ends, the callback reports the hit to Labyrinth, heals, charges or runs theFunction. It then
 * returns the object to BriviriaParticleBank.instance.trailPoolArray[mElement], either at once or
 * after a short delay. Init methods return this so a caller can chain field assignments onto the
 * call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MagicBall : MonoBehaviour
{
	/// <summary>
	/// Index into trailPoolArray for every release, so it must be a valid pool index when the ball
	/// ends.
	/// </summary>
	public int mElement = 1;
	
	public OBDEZA.MFloatParam _mPower = new OBDEZA.MFloatParam(-1);
	
	/// <summary>
	/// Reads and writes go through _mPower; the value is the damage, heal or charge amount handed
	/// on by the end callbacks.
	/// </summary>
	public float mPower
	{
		set
		{
			_mPower.Value = value;
		}
		get
		{
			return _mPower.Value;
		}
	}
	
	public float aimFlyingTime = 1.6f;
	public EnemyInstance attackingEnemy = null;

	public bool canZero = false;
	public bool considerDefence = true;
	public bool ignoreElement = false;
	
	/// <summary>
	/// Run with theValuePassedToEndFunction by EndDamage1ExceptRecoverBossAttack, and by
	/// EndAttackBy when _bossSkull is set.
	/// </summary>
	public VoidDelegateObj theFunction = null;
	public System.Object theValuePassedToEndFunction = null;
	
	public int _attackType = 0;

	public EnemyInstance aimEnemy = null;
	public PlayerMonsterInstance aimMonster = null;
	public PlayerMonsterInstance fromMonster = null;
	protected Transform mT = null;
	/// <summary>
	/// Set by InitForUnDeadBoss and read only in EndAttackBy, where it replaces the player hit
	/// report with theFunction.
	/// </summary>
	bool _bossSkull = false;
	
	public bool considerAIAfterHitEnemy = false;
	
	/// <summary>
	/// Curves the ball outward toward the nearer screen edge before it reaches aimPos, over 0.6 s.
	/// The aim is set through an external callback in EndEnemyAttackEnemy.
	/// </summary>
	public MagicBall  InitEnemyAttackEnemy(Vector3 aimPos, Vector3 startPos, float power, int element, EnemyInstance aimEnemy, PlayerMonsterInstance fromMonster,
		bool considerDefence = true, bool canZero = false, bool ignoreElement = false,
		int attackType = 8)
	{
		this._attackType = attackType;
		this.canZero = canZero;
		this.considerDefence = considerDefence;
		this.ignoreElement = ignoreElement;
		
		mT = transform;
		this.aimEnemy = aimEnemy;
		this.fromMonster = fromMonster;
			
		mPower = power;
		
		Vector3 ttt = startPos;
		// The visible start is forced to z = -5, while the z curve below begins from startPos.z.
		ttt.z = -5;
		
		mT.position = ttt;
		
		considerAIAfterHitEnemy = true;
		aimFlyingTime = 0.6f;
		
		StartCoroutine(delayObjectInit());
		
		float addX;
		// Bulges toward whichever edge is nearer. With right = 100 and startPos.x = 70, addX = 5,
		// so x reaches 75 at 0.3 s and aimPos.x at 0.6 s.
		if (startPos.x > GUILibObject.width / 2)
		{
			addX = (GUILibObject.right - startPos.x) / 6;
			AniLib.Position_AniCurve(mT,
				new Keyframe[]{new Keyframe(0,startPos.x),
							   new Keyframe(aimFlyingTime / 2, startPos.x + addX, 10, 10),
							   new Keyframe(aimFlyingTime, aimPos.x)},
				new Keyframe[]{new Keyframe(0,startPos.y),
							   new Keyframe(aimFlyingTime / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f, 10, 10),
							   new Keyframe(aimFlyingTime * 2 / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f, -10, -10),
							   new Keyframe(aimFlyingTime, aimPos.y)},
				new Keyframe[]{new Keyframe(0,startPos.z),
							   new Keyframe(aimFlyingTime, startPos.z - 0.0000001f)}
				).CreateEnd(aimFlyingTime,
							AniEndAction.doNothing,
							EndEnemyAttackEnemy);
		}
		else
		{
			// Same as above, mirrored toward the left edge, with negative tangents at the halfway
			// key.
			addX = (startPos.x - GUILibObject.left) / 6;
			AniLib.Position_AniCurve(mT,
				new Keyframe[]{new Keyframe(0,startPos.x),
							   new Keyframe(aimFlyingTime / 2,startPos.x - addX, -10, -10),
							   new Keyframe(aimFlyingTime, aimPos.x)},
				new Keyframe[]{new Keyframe(0,startPos.y),
							   new Keyframe(aimFlyingTime / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f, 10, 10),
							   new Keyframe(aimFlyingTime * 2 / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f, -10, -10),
							   new Keyframe(aimFlyingTime, aimPos.y)},
				new Keyframe[]{new Keyframe(0,startPos.z),
							   new Keyframe(aimFlyingTime, startPos.z - 0.0000001f)}
				).CreateEnd(aimFlyingTime,
							AniEndAction.doNothing,
							EndEnemyAttackEnemy);
		}						   
		
		return this;
	}
	
	public MagicBall InitPlayerAttackEnemy(Vector3 aimPos, Vector3 startPos, float power, int element, EnemyInstance aimEnemy, PlayerMonsterInstance fromMonster,
		bool considerDefence = true, bool canZero = false, bool ignoreElement = false,
		int attackType = 8)
	{
		this._attackType = attackType;
		this.canZero = canZero;
		this.considerDefence = considerDefence;
		this.ignoreElement = ignoreElement;
		
		mT = transform;
		this.aimEnemy = aimEnemy;
		this.fromMonster = fromMonster;
			
		mPower = power;
		
		StartCoroutine(delayObjectInit());
		
		Vector3 ttt = startPos;
		ttt.z = -5;
		
		mT.position = ttt;
		
		aimFlyingTime = 0.25f;
		
		// transform.position.z is already -5 here, so the z keys are -5 at 0 s and -10 at the end.
		// For y, at 0.1875 s (0.75 × 0.25) the key is aimPos.y + 0.1875.
		AniLib.Position_AniCurve(mT,
			new Keyframe[]{new Keyframe(0,startPos.x),
						   new Keyframe(aimFlyingTime, aimPos.x, 0, 0)},
			new Keyframe[]{new Keyframe(0,startPos.y),
						   new Keyframe(aimFlyingTime * 0.75f, aimPos.y + aimFlyingTime * 0.75f),
						   new Keyframe(aimFlyingTime, aimPos.y)},
			new Keyframe[]{new Keyframe(0,transform.position.z),
						   new Keyframe(aimFlyingTime, transform.position.z - 5)}
			).CreateEnd(aimFlyingTime,
						AniEndAction.doNothing,
						EndPlayerAttackEnemy);

		
		
		// Turns the ball toward the camera once, at launch.
		mT.LookAt(GUILibObject.cameraPos);
		
		return this;
	}

	
	/// <summary>
	/// Flies to aimPos in 0.4 s, then EndHealPlayer heals the player by the truncated healPower.
	/// </summary>
	public MagicBall InitEatHeart(Vector3 aimPos, Vector3 startPos, float healPower)
	{
		mT = transform;
		
		Vector3 ttt = startPos;
		ttt.z = -5;
		
		mT.position = ttt;
		mPower = healPower;
		aimFlyingTime = 0.4f;
		
		AniLib.Position_AniCurve(mT,
			new Keyframe[]{new Keyframe(0,startPos.x),
						   new Keyframe(aimFlyingTime, aimPos.x, 0, 0)},
			new Keyframe[]{new Keyframe(0,startPos.y),
						   new Keyframe(aimFlyingTime * 0.75f, aimPos.y + aimFlyingTime * 0.75f),
						   new Keyframe(aimFlyingTime, aimPos.y)},
			new Keyframe[]{new Keyframe(0,transform.position.z),
						   new Keyframe(aimFlyingTime, transform.position.z - 5)}
			).CreateEnd(aimFlyingTime,
						AniEndAction.doNothing,
						EndHealPlayer);

		
		
		mT.LookAt(GUILibObject.cameraPos);
		return this;
	}	
	
	/// <summary>
	/// aimMonster must be non-null, because EndChargePlayerMonster calls GainPower on it without a
	/// check.
	/// </summary>
	public MagicBall InitChargePlayer(Vector3 aimPos, Vector3 startPos, float power, PlayerMonsterInstance aimMonster)
	{
		mT = transform;
		
		this.aimMonster = aimMonster;
		Vector3 ttt = startPos;
		ttt.z = -5;
		
		mT.position = ttt;
		mPower = power;
		
		StartCoroutine(delayObjectInit());
		
		aimFlyingTime = 0.4f;
		
		AniLib.Position_AniCurve(mT,
			new Keyframe[]{new Keyframe(0,startPos.x),
						   new Keyframe(aimFlyingTime, aimPos.x, 0, 0)},
			new Keyframe[]{new Keyframe(0,startPos.y),
						   new Keyframe(aimFlyingTime * 0.75f, aimPos.y + aimFlyingTime * 0.75f),
						   new Keyframe(aimFlyingTime, aimPos.y)},
			new Keyframe[]{new Keyframe(0,transform.position.z),
						   new Keyframe(aimFlyingTime, transform.position.z - 5)}
			).CreateEnd(aimFlyingTime,
						AniEndAction.doNothing,
						EndChargePlayerMonster);

		
		
		mT.LookAt(GUILibObject.cameraPos);
		return this;
	}	
	
	/// <summary>
	/// Flight time is 0.3 s plus bonusTime. A fake ball (isFake) only flies and is released 0.3 s
	/// after landing. A real one ends in EndAttackBy.
	/// </summary>
	public MagicBall InitAttackPlayer(Vector3 aimPos, Vector3 startPos, float power, int element,
		EnemyInstance enemyInstance, bool isFake = false)
	{
		mT = transform;
		
		this.attackingEnemy = enemyInstance;
			
		mPower = power;
		mT.position = startPos;
		aimFlyingTime = 0.3f + bonusTime;
		
		float addX = 0;
		
		VoidDelegateT endDelegate = DestroyMagicBall;
		if (!isFake)
		{
			endDelegate = EndAttackBy;
		}
		
		StartCoroutine(delayObjectInit());
		
		// leftOrRight only matters when the ball starts exactly at mid-screen. A position right of
		// centre always takes this branch. With leftOrRight still 0 at the exact midpoint, neither
		// branch runs, and no curve or end callback is created.
		if (startPos.x > GUILibObject.width / 2 || leftOrRight == 2)
		{
			addX = (GUILibObject.right - startPos.x) / 6;
			AniLib.Position_AniCurve(mT,
				new Keyframe[]{new Keyframe(0,startPos.x),
							   new Keyframe(aimFlyingTime / 3,startPos.x + addX, 10, 10),
							   new Keyframe(aimFlyingTime, aimPos.x)},
				new Keyframe[]{new Keyframe(0,startPos.y),
							   new Keyframe(aimFlyingTime / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f),
							   new Keyframe(aimFlyingTime, aimPos.y),
							   },
				new Keyframe[]{new Keyframe(0,startPos.z),
							   new Keyframe(aimFlyingTime, startPos.z - 5)}
				).CreateEnd(aimFlyingTime,
							AniEndAction.doNothing,							
							endDelegate);
		}
		else if (startPos.x < GUILibObject.width / 2 || leftOrRight == 1)
		{
			addX = (startPos.x - GUILibObject.left) / 6;
			AniLib.Position_AniCurve(mT,
				new Keyframe[]{new Keyframe(0,startPos.x),
							   new Keyframe(aimFlyingTime / 3,startPos.x - addX, -10, -10),
							   new Keyframe(aimFlyingTime, aimPos.x)},
				new Keyframe[]{new Keyframe(0,startPos.y),
							   new Keyframe(aimFlyingTime / 3, startPos.y + (aimPos.y - startPos.y) * -0.3f),
							   new Keyframe(aimFlyingTime, aimPos.y),
							   },
				new Keyframe[]{new Keyframe(0,startPos.z),
							   new Keyframe(aimFlyingTime, startPos.z - 5)}
				).CreateEnd(aimFlyingTime,
							AniEndAction.doNothing,
							endDelegate);
		}
		
		return this;
	}
	/// <summary>
	/// Flies for the given time and ends in EndDamage1ExceptRecoverBossAttack. That callback runs
	/// theFunction and releases the ball; attack only sets _bossSkull.
	/// </summary>
	public MagicBall InitForUnDeadBoss(Vector3 aimPos, Vector3 startPos, float time, bool attack, int forUnDeathBoss)
	{
		mT = transform;		
		transform.position = startPos;
		aimFlyingTime = time;
		_bossSkull = attack;
		
		AniLib.Position_AniCurve(mT,
			new Keyframe[]{new Keyframe(0,startPos.x),
						   new Keyframe(aimFlyingTime, aimPos.x, 0, 0)},
			new Keyframe[]{new Keyframe(0,startPos.y),
						   new Keyframe(aimFlyingTime * 0.75f, aimPos.y + aimFlyingTime * 0.75f),
						   new Keyframe(aimFlyingTime, aimPos.y)},
			new Keyframe[]{new Keyframe(0,transform.position.z),
						   new Keyframe(aimFlyingTime, transform.position.z - 5)}
			).CreateEnd(aimFlyingTime,
						AniEndAction.doNothing,
						EndDamage1ExceptRecoverBossAttack);
		
		
		
		mT.LookAt(GUILibObject.cameraPos);
		
		return this;
	}
	/// <summary>
	/// Unlike the other InitEatHeart overload, it leaves the position unchanged, so the z curve
	/// starts from the current z. It ends in EndDamage1ExceptRecoverBossAttack instead of healing.
	/// </summary>
	public MagicBall InitEatHeart(Vector3 aimPos, Vector3 startPos, float healPower, float time)
	{
		mT = transform;

		mPower = healPower;
		aimFlyingTime = time;

		AniLib.Position_AniCurve(mT,
			new Keyframe[]{new Keyframe(0,startPos.x),
						   new Keyframe(aimFlyingTime, aimPos.x, 0, 0)},
			new Keyframe[]{new Keyframe(0,startPos.y),
						   new Keyframe(aimFlyingTime * 0.75f, aimPos.y + aimFlyingTime * 0.75f),
						   new Keyframe(aimFlyingTime, aimPos.y)},
			new Keyframe[]{new Keyframe(0,transform.position.z),
						   new Keyframe(aimFlyingTime, transform.position.z - 5)}
			).CreateEnd(aimFlyingTime,
						AniEndAction.doNothing,
						EndDamage1ExceptRecoverBossAttack);
		
		
		
		return this;
	}
	
	/// <summary>
	/// Converts the enemy face position into GUI camera space. The ball holds still for 0.2 s
	/// (equal keys with zero tangents), then flies for time seconds, so the whole run lasts time +
	/// 0.2 s. No end callback is passed.
	/// </summary>
	public MagicBall FromEnemyToPlayerStatus(Vector3 aimPos, EnemyInstance enemyInstance, float time)
	{
		Vector3 fromPos = GUILib.cameraPosToGUICameraPos(enemyInstance.GetFace().position);
		float xRate = 0.8f;
		mT = transform; 		
		mT.position = fromPos;
		aimFlyingTime = time;
		
		float addX = 0;
		{
			addX = (GUILibObject.right - fromPos.x) / 6;
			AniLib.Position_AniCurve(mT,
				new Keyframe[]{new Keyframe(0,fromPos.x, 0, 0),
							   new Keyframe(0.2f, fromPos.x, 0, 0),
							   new Keyframe(0.2f + aimFlyingTime / 12, fromPos.x + addX),
							   new Keyframe(0.2f + aimFlyingTime, aimPos.x)},
				new Keyframe[]{new Keyframe(0,fromPos.y, 0, 0),
							   new Keyframe(0.2f,fromPos.y, 0, 0),
							   new Keyframe(0.2f + aimFlyingTime / 2, fromPos.y + (aimPos.y - fromPos.y) * xRate),
							   new Keyframe(0.2f + aimFlyingTime, aimPos.y),
							   },
				new Keyframe[]{new Keyframe(0,fromPos.z, 0, 0),
							   new Keyframe(0.2f, fromPos.z, 0, 0),
							   new Keyframe(0.2f + aimFlyingTime, fromPos.z - 5)}
				).CreateEnd(aimFlyingTime + 0.2f,
							AniEndAction.doNothing,
							null);
		}
		
		
		return this;
	}
	
	/// <summary>
	/// The 0.03 s delay gives the curve animation time to place the ball before the particles start
	/// emitting.
	/// </summary>
	IEnumerator delayObjectInit()
	{
		yield return new WaitForSeconds(0.03f);
		if (effect_ps != null)
		{
			effect_ps.Play();
		}
	}
	
	/// <summary>
	/// Stops and clears the effect before pooling, so no leftover particles show when the object is
	/// reused.
	/// </summary>
	IEnumerator delayReleaseObject(float time)
	{
		yield return new WaitForSeconds(time);
		if (effect_ps != null)
		{
			effect_ps.Stop();
			effect_ps.Clear();
		}
		BriviriaParticleBank.instance.trailPoolArray[mElement].ReleaseObject(this.gameObject);
	}
	
	void ReleaseObject()
	{
		if (effect_ps != null)
		{
			effect_ps.Stop();
			effect_ps.Clear();
		}
		BriviriaParticleBank.instance.trailPoolArray[mElement].ReleaseObject(this.gameObject);
	}
	
	void EndDamage1ExceptRecoverBossAttack(Transform t)
	{
		// The null check lets balls without a callback still release normally.
		if (theFunction != null)
		{		
			theFunction(theValuePassedToEndFunction);		
		}
		
		ReleaseObject();		
	}
	
	void EndChargePlayerMonster(Transform t)
	{
		aimMonster.GainPower(mPower);		
		StartCoroutine(delayReleaseObject(0.3f));
		
	}
	
	void EndHealPlayer(Transform t)
	{
		// The cast truncates, so a heal power of 12.7 heals 12.
		Labyrinth.instance.HealPlayer((int)mPower, false);
		// The recovery hit effect is a separate instance destroyed after 0.45 s, independent of
		// the pooled ball.
		Destroy(Instantiate(BriviriaParticleBank.instance.HitEffectForRecover, transform.position, Quaternion.identity) as GameObject, 0.45f);
		StartCoroutine(delayReleaseObject(0.5f));
	}
	
	

	
	protected void EndAttackBy(Transform t) 
	{
		if (!_bossSkull)
		{
			Labyrinth.instance.MagicBallHitOnPlayer(this);		
		}
		else
		{
			if (theFunction != null)
			{
				theFunction(theValuePassedToEndFunction);
			}
		}
		
		// Release is delayed 0.4 s, and only when an Init method has set mT.
		if (mT != null)
		{
			StartCoroutine(delayReleaseObject(0.4f));
		}
	}
	
	protected void EndEnemyAttackEnemy(Transform t)
	{		
		// The ball is released right after the hit report, with no delay.
		Labyrinth.instance.MagicBallHitEnemyAttackEnemy(this);		
		ReleaseObject();
	}
	
	protected void EndPlayerAttackEnemy(Transform t)
	{
		Labyrinth.instance.MagicBallHit(this);		
		if (mT != null)
		{
			ReleaseObject();
		}
	}
	
	private GameObject effect;
	private Vector3 endPos;
	
	public int leftOrRight = 0;
	/// <summary>
	/// Added to the flight time in InitAttackPlayer, so a larger value makes the hit land later.
	/// </summary>
	public float bonusTime = 0; //use to delay the hit of player

	public TrailRenderer trailRenderer;

	void DestroyMagicBall(Transform t)
	{
		StartCoroutine(delayReleaseObject(0.3f));
	}
	
	private bool laserEnd = false;
	private float laserwidth = 1;
	public ParticleSystem effect_ps;
}
