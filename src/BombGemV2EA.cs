/*
 * Runs an enemy effect that marks puzzle gems with this enemy's bomb icon and reacts to what the
 * player does with those gems. Activate loads the icon material, subscribes handlers to
 * SkillInstance and RestoreGameplay events, and may drop opening bombs. Later bombs come from the
 * enemy-attack events through CreateBomb, while eating, changing or touching a marked gem goes
 * through RemoveGem, which keeps gemWithBomb and its counter in step with the board. When enabled,
 * touching a bomb while dragging ends the player's move, and for ids 229 to 243 the enemy's attack
 * grows with the number of bombs. When the enemy dies, DeActivateWhenDie stops new drops but keeps
 * the board handlers until the last bomb is gone, and Save, Load, FreeSave and PartialActivate
 * carry bombs across saved games.
 */
using UnityEngine;
using System.Collections;

public class BombGemV2EA : BombGemParent 
{
	#region enemy attack related
	/// <summary>
	/// Set by the constructor for ids 229 to 243. Such bosses drop bombs after the enemy attack
	/// rather than on it, skip the per-round damage cap, and may show the intro effect.
	/// </summary>
	bool isSpecialBoss;
	
	/// <summary>
	/// Base and per-bomb damage come from the constructor's table. Ids inside 229 to 243 that have
	/// no case keep 0, and the -1 set for id 243 is replaced by the enemy's attack in Activate.
	/// </summary>
	float firstGemEnemyAttackDamage;
	float additionalGemEnemyAttackDamage;
	
	/// <summary>
	/// Written into _enemyInstance.overrideDamage at activation and after drops, element changes
	/// and loads, so the displayed attack follows the bomb count.
	/// </summary>
	float enemyAttackValue
	{
		get
		{
			// GetNumGemWithBomb counts gems carrying this enemy's bomb icon. For id 232 with 4 such gems:
			// 3000 + 4 * 5000 = 23000.
			return firstGemEnemyAttackDamage + GetNumGemWithBomb() * additionalGemEnemyAttackDamage;
		}
	}
	#endregion
	
	/// <summary>
	/// Number of filled slots at the front of gemWithBomb. RemoveGem and the CreateBomb overloads
	/// keep it in step with the list, and entries past it are not read.
	/// </summary>
	public int gemWithBombCounter = 0;
	
	public int _id;
	
	/// <summary>
	/// Has 30 slots, one for each gem of the 30-gem board that the scans below walk.
	/// </summary>
	public PuzzleGem[] gemWithBomb = new PuzzleGem[30];
	
	/// <summary>
	/// Only the enemy-attack drop handlers check this cap, and they compare it with a board count.
	/// The CreateBomb overloads and Load do not check it.
	/// </summary>
	public readonly int maxNumOfBomb = 20;
	
	/// <summary>
	/// Key under which this enemy's icons are attached to gems, which lets several bomb enemies
	/// share the board. It is set in Activate or restored by Load.
	/// </summary>
	public int index;
	
	/// <summary>
	/// These three fields record where the enemy stood at Activate. FreeSave writes them, and
	/// PartialActivate compares them with the current battle to decide whether the effect must be
	/// rebuilt.
	/// </summary>
	int originalCurrentWave;
	int originalMonsterIndex;
	int originalHPBarLeft;
	
	bool partiallyDeactivated;//may be deactivated as this is used when loading the game?
	
	
	#region new defination
	readonly bool _displayBombAtStart;
	readonly int numDropPerRound;
	#endregion
	
	Material mat;
	/// <summary>
	/// When true, game over strips every bomb from the list. When false, it only hides their icons
	/// until the puzzle appears again.
	/// </summary>
	bool _removeAllGemWhenGameOver;
	/// <summary>
	/// Outcomes in _skillOutcomeAtStart are deactivated when the enemy dies. Those in
	/// _skillOutcomeAtStartEvenWhenDead stay active until the game exits and are activated again by
	/// PartialActivate.
	/// </summary>
	public SkillOutcome[] _skillOutcomeAtStart;
	public SkillOutcome[] _skillOutcomeAtStartEvenWhenDead;
	/// <summary>
	/// Decides whether MovingGemFunc is subscribed, and that handler is what makes a touched bomb
	/// explode.
	/// </summary>
	readonly bool _willExplodeOnTouch;
	/// <summary>
	/// Turns on the damage hooks. FingerUpFunc attaches AlterToEnemyDamageAfterDefenceFunc, and the
	/// cap total is cleared at the end of each whole round.
	/// </summary>
	readonly bool _canOnlyDamageIfErasedBomb;
	/// <summary>
	/// Multiplied directly by max HP, so a value of 0.05 caps the damage per round at 5% of max HP.
	/// </summary>
	readonly float _maxPercentDamagePerRound;
	/// <summary>
	/// Multiplies that cap by the number of bombs erased in the current move. It also subscribes
	/// SeparateEnemeyAttackFunc, which sets the enemy's attack from the bomb count.
	/// </summary>
	readonly bool _calculateBaseOnGemEaten;
	
	
	/// <summary>
	/// Only stores the options, and nothing is subscribed until Activate runs. Ids 229 to 243
	/// switch to the special-boss path and take their damage values from the table below.
	/// </summary>
	public BombGemV2EA(
		int id,
		bool displayBombAtStart = false,
		SkillOutcome skillOutcomeWhenBombTouched = null,
		bool canOnlyDamageIfErasedBomb = false,
		float maxPercentDamagePerRound = -1,
		int maxNumOfBomb = 20,
		int numDropPerRound = 1,
		bool removeAllGemWhenGameOver = true,
		bool calculateBaseOnGemEaten = false,
		SkillOutcome[] skillOutcomeAtStart = null,
		bool willExplodeOnTouch = true,
		SkillOutcome[] skillOutcomeAtStartEvenWhenDead = null
		)
	{
		
		enemyAttributeType = EnemyAttributeType.continuousBombGem;

		_skillOutcomeWhenBombTouched = skillOutcomeWhenBombTouched;
		_skillOutcomeAtStart = skillOutcomeAtStart;
		_skillOutcomeAtStartEvenWhenDead = skillOutcomeAtStartEvenWhenDead;
		
		
		_id = id;
		
		this._displayBombAtStart = displayBombAtStart;
		this._willExplodeOnTouch = willExplodeOnTouch;
		this._canOnlyDamageIfErasedBomb = canOnlyDamageIfErasedBomb;
		this._maxPercentDamagePerRound = maxPercentDamagePerRound;
		this.maxNumOfBomb = maxNumOfBomb;
		this.numDropPerRound = numDropPerRound;
		this._removeAllGemWhenGameOver = removeAllGemWhenGameOver;
		_calculateBaseOnGemEaten = calculateBaseOnGemEaten;
		
		
		if( _id >= 229 && _id <= 243 )
		{
			isSpecialBoss = true;
			switch(_id)
			{
				
			case 229:
				
				firstGemEnemyAttackDamage = 2000f;
				additionalGemEnemyAttackDamage = 3000f;
				break;				
				
			case 231:
				
				firstGemEnemyAttackDamage = 2000f;
				additionalGemEnemyAttackDamage = 7000f;
				break;

			case 232:
				
				firstGemEnemyAttackDamage = 3000f;
				additionalGemEnemyAttackDamage = 5000f;
				break;
				
			case 233:
				
				firstGemEnemyAttackDamage = 3000f;
				additionalGemEnemyAttackDamage = 7000f;
				break;

			case 234:
				
				firstGemEnemyAttackDamage = 2000f;
				additionalGemEnemyAttackDamage = 7000f;
				break;				
				
			case 235:
				
				firstGemEnemyAttackDamage = 3000f;
				additionalGemEnemyAttackDamage = 5000f;
				break;
				
			case 236:
				
				firstGemEnemyAttackDamage = 3000f;
				additionalGemEnemyAttackDamage = 7000f;
				break;				
				
			case 243:
				
				firstGemEnemyAttackDamage = -1;//to be override by missile attack
				additionalGemEnemyAttackDamage = -1;
				break;					
				
			}
		}
		else
		{
			isSpecialBoss = false;
		}
	}
	
	/// <summary>
	/// Raised by RemoveGem before each bomb is taken off the list. It carries whether the removal
	/// came from an erased-gem change.
	/// </summary>
	public event VoidDelegateBool erasedBombEvent;
	
	#region remote control related
	/// <summary>
	/// Takes the most recently listed bomb. When no bomb is left, it does nothing and returns
	/// false.
	/// </summary>
	public bool RemoveOneBomb()
	{
		if(gemWithBombCounter > 0)
		{
			RemoveGem( gemWithBomb[ gemWithBombCounter-1 ], false );
			return true;
		}
		else
			return false;
	}
	public void RemoveAllBomb()
	{
		// The loop ends only because RemoveGem lowers gemWithBombCounter through ArrayLib.Remove.
		// The particle position is read from the icon before the icon is destroyed; it sits one
		// unit toward the camera and is destroyed after one second.
		while(gemWithBombCounter > 0)
		{
			Object.Destroy( Object.Instantiate(AssetBank.changeElementParticleGO, gemWithBomb[ gemWithBombCounter-1 ].GetAppendIconT( index ).position-new Vector3(0,0,1), Quaternion.identity) as GameObject , 1 );
			
			RemoveGem( gemWithBomb[gemWithBombCounter-1] , false);
		}
	}
	
	public void RemoveOneBomb( PuzzleGem puzzleGem )
	{
		RemoveGem( puzzleGem, false );
	}	
	#endregion
	
	/// <summary>
	/// Reset on each finger down and raised by EatComboFunc. While it is 0, the damage hook holds
	/// hits on this enemy to 1.
	/// </summary>
	int numBombGemErasedThisRound = 0;
	
	/// <summary>
	/// Works in two stages. First, a hit on this enemy is cut to 1 unless a bomb was erased in the
	/// current move and the puzzle round is running. Then, during a live, non-test puzzle round on
	/// a non-special boss, the damage is added to totalDamageThisRound and trimmed so the round's
	/// total stays within the cap.
	/// </summary>
	void AlterToEnemyDamageAfterDefenceFunc(PlayerMonsterInstance attacker , ref float damage, ref float oDamage , int elemet , EnemyInstance enemyInstance, bool isTesting, int attackType)
	{
		if( enemyInstance == _enemyInstance )
		{
			if( numBombGemErasedThisRound == 0 || !Puzzle.duringPuzzleRound )
			{
				if(damage > 1f)
				{
					damage = 1;
				}
			}
		}
		
		if( Puzzle.duringPuzzleRound && !isTesting && !isSpecialBoss)
		{
			totalDamageThisRound += damage;
			
			float maxDamage;
			if(_calculateBaseOnGemEaten)
			{
				maxDamage = (_maxPercentDamagePerRound)*_enemyInstance.mData.mMaxHP* ((numBombGemErasedThisRound));
			}
			else
			{
				maxDamage = (_maxPercentDamagePerRound)*_enemyInstance.mData.mMaxHP;
			}
			
			// Example: with max HP 100000, percent 0.05 and 4000 already dealt, a 3000 hit brings
			// the total to 7000, above the 5000 cap. The hit becomes 3000 - 2000 = 1000 and the
			// total is set to 5000. With _calculateBaseOnGemEaten and 2 bombs erased, the cap
			// would be 10000.
			if(totalDamageThisRound > maxDamage)
			{
				damage = damage - (totalDamageThisRound - maxDamage );
				totalDamageThisRound = maxDamage;
			}

		}
	}
	
	/// <summary>
	/// Running damage total for the cap. EndWholeRoundFuncForCalculateMaxDamage sets it back to
	/// zero at the end of each whole round.
	/// </summary>
	float totalDamageThisRound = 0;
	
	/// <summary>
	/// Runs after each move. Removing before adding keeps a single subscription of the damage hook
	/// however many rounds pass, and no hook is attached before the first finger up.
	/// </summary>
	void FingerUpFunc()
	{
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= AlterToEnemyDamageAfterDefenceFunc;
		SkillInstance.alterToEnemyDamageAfterDefenceEvent += AlterToEnemyDamageAfterDefenceFunc;
	}
	
	void EndWholeRoundFuncForCalculateMaxDamage()
	{
		totalDamageThisRound=0;
	}

	/// <summary>
	/// Input block held for the intro effect and destroyed at its end.
	/// </summary>
	GameObject blockGO;
	
	/// <summary>
	/// Static, so it points to the most recently activated instance.
	/// </summary>
	public static BombGemV2EA instance;
	
	/// <summary>
	/// Passed to AppendIcon for each bomb. SetUpAppendIconInfo may change these values, so it has
	/// to run before any bomb is created or loaded.
	/// </summary>
	Vector3 appendIconLocalPos = new Vector3(0 , 0, -1f);
	Vector3 appendIconRotation = Vector3.zero;
	Vector3 appendIconLocalScale = Vector3.one;
	
	/// <summary>
	/// Set only for the heart-absorb variants. It makes ChangePuzzleGemFunc remove the bomb instead
	/// of hiding it.
	/// </summary>
	bool alwaysRemoveBombWhenChangeElement;
	
	/// <summary>
	/// Picks the icon material and the boss icon from the type of the first entry in the outcome
	/// arrays, checked in this order, so the heart-absorb outcomes in _skillOutcomeAtStart take
	/// priority. The fallback uses the plain bomb material with a tilted icon. PartialActivate
	/// passes false, so no boss icon is shown there.
	/// </summary>
	void SetUpAppendIconInfo(bool displayIcon = false)
	{
		if( _skillOutcomeAtStart != null && (_skillOutcomeAtStart[0].GetType() == typeof(SO_ChangeHeartToAbsorbBombBoss) || _skillOutcomeAtStart[0].GetType() == typeof(SO_ChangeHeartToAbsorbBombSpecialBoss)  ) )
		{
			mat = Resources.Load("BossResources/heartBombGemMat") as Material;
			
			appendIconLocalScale = new Vector3(0.98f,0.98f,0.98f);
			alwaysRemoveBombWhenChangeElement = true;
			
			if(displayIcon)
				_enemyInstance.DisplayBossIcon( IconIndex.ICON196 );
		}
		else if ( _skillOutcomeAtStartEvenWhenDead != null && _skillOutcomeAtStartEvenWhenDead[0].GetType() == typeof(SO_PlayerNotReduceCDBombBoss) )
		{
			mat = Resources.Load("BossResources/FreezebombGemMat") as Material;
			
			if(displayIcon)
				_enemyInstance.DisplayBossIcon( IconIndex.ICON205 );
		}
		else if ( _skillOutcomeAtStartEvenWhenDead != null && _skillOutcomeAtStartEvenWhenDead[0].GetType() == typeof(SO_PlayerAttackZeroBombBoss) )
		{
			mat = Resources.Load("BossResources/sealAttackBombGemMat") as Material;
			
			if(displayIcon)
				_enemyInstance.DisplayBossIcon( IconIndex.ICON197 );
		}
		else if ( _skillOutcomeAtStartEvenWhenDead != null && _skillOutcomeAtStartEvenWhenDead[0].GetType() == typeof(SO_ChangeAllGemBombBoss) )
		{
			mat = Resources.Load("BossResources/bombGemMat") as Material;
			
			if(displayIcon)
				_enemyInstance.DisplayBossIcon( IconIndex.ICON202 );
		}
		
		else
		{		
			mat = Resources.Load("BossResources/bombGemMat") as Material;
			
			appendIconLocalPos = new Vector3(0 , 0, -1f);
			appendIconRotation = new Vector3(0,0,329.6303f);
			
			if(displayIcon)
			{
				if(isSpecialBoss)
				{
					_enemyInstance.DisplayBossIcon( IconIndex.ICON161 );
				}
				else
				{
					_enemyInstance.DisplayBossIcon( IconIndex.ICON151 );
				}
			}		
		}
	}

	/// <summary>
	/// Static, so across all bomb enemies only the first bomb touched in a round stops the time bar
	/// and starts EndTime. It is cleared at the end of each whole round.
	/// </summary>
	private static bool blockEndTimer=false;
	
	/// <summary>
	/// Must run before any handler fires, since it sets _enemyInstance, mat and index. It fills in
	/// the id-243 damage, computes the icon key, subscribes the handlers that match the constructor
	/// options and starts the intro on special bosses.
	/// </summary>
	public override void Activate(EnemyInstance enemyInstance)
	{
		bombEffect = Resources.Load( "BossResources/Death02_BombGemBossEffect" ) as GameObject;
		
		_enemyInstance = enemyInstance;
		
		SetUpAppendIconInfo(true);
				
		if(firstGemEnemyAttackDamage < 0)
		{
			firstGemEnemyAttackDamage = _enemyInstance.mData.mAttack;
			additionalGemEnemyAttackDamage = _enemyInstance.mData.mAttack;
		}

		if(enemyInstance.fakeEnemyIndex == - 1)
		{
			// Example: monster 2 in wave 3 gives 2 + 3 * 8 = 26. A fake enemy uses its own index
			// instead, and originalMonsterIndex stores that index negated.
			index = _enemyInstance.mData.monsterIndex + Game.runtimeData.currentWaveIndex * 8;
			originalMonsterIndex = _enemyInstance.mData.monsterIndex;
		}
		else
		{
			index = enemyInstance.fakeEnemyIndex;
			originalMonsterIndex = -index;//this will be used when initilize this skill from save file
		}
		
		_enemyInstance.dieEvent += DeActivateWhenDie;
		SkillInstance.exitGameplayEvent += DeActivateWhenExitGame;
		
		originalCurrentWave = Game.runtimeData.currentWaveIndex;
		originalHPBarLeft = (_enemyInstance.additionalHPBar == null ? 0 : _enemyInstance.additionalHPBar.Length);
			
		instance = this;
		
		// A restored game (gameState 2) skips the intro and only puts back the lasting field
		// effect. Low-end devices get neither.
		if(!Native.SystemInformation.IsLowEndDevice && isSpecialBoss)
		{
			if(RestoreGameplay.gameState != 2)
			{
				CoroutineControl.instance.StartCoroutine(InitEffect());
			}
			else
			{
				InitEffect2();
			}
		}
		
		
			
		if(_skillOutcomeAtStart != null)
		{
			for(int i = 0; i < _skillOutcomeAtStart.Length; i++)
			{
				_skillOutcomeAtStart[i].Activate(null, _enemyInstance, this );
			}
		}
		
		if(_skillOutcomeAtStartEvenWhenDead != null)
		{
			for(int i = 0; i < _skillOutcomeAtStartEvenWhenDead.Length; i++)
			{
				_skillOutcomeAtStartEvenWhenDead[i].Activate(null, this);
			}
		}
		
		if (_willExplodeOnTouch)
		{
			SkillInstance.movingGemEvent += MovingGemFunc;
		}
		
		// Special bosses drop bombs in AfterEnemyAttackFunc. Other enemies drop them in
		// PerformEnemyAttackFunc, which also lengthens the attack wait.
		if(isSpecialBoss)
		{
			SkillInstance.afterEnemyAttackEvent += AfterEnemyAttackFunc;//called after nonattack enemy is performed, this is different from perform enemy attacks event (but is same for anttack enemy)
		}
		else
		{
			SkillInstance.performEnemyAttackEvent += PerformEnemyAttackFunc;
		}
		SkillInstance.fingerDownEvent += FingerDownFunc;
		SkillInstance.endWholeRoundEvent += SetBlockTimerToFalse;
		
		SkillInstance.gameOverEvent += GameOverFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
		if(_canOnlyDamageIfErasedBomb)
		{
			SkillInstance.endWholeRoundEvent += EndWholeRoundFuncForCalculateMaxDamage;
			SkillInstance.fingerUpEvent += FingerUpFunc;
		}
			
		SkillInstance.changePuzzleGemEvent += ChangePuzzleGemFunc;
		RestoreGameplay.freeSaveEvent += FreeSave;
		
		// Opening bombs are placed only for a new enemy or a fake one. They use random sequence 5,
		// while later drops use 1.
		if(RestoreGameplay.useNewEnemy || _enemyInstance.fakeEnemyIndex != -1)
		{
			if(_displayBombAtStart)
			{
				for(int i = 0; i < numDropPerRound; i++)
				{
					CreateBomb(5);
				}				
			}
		}
		
		if(_calculateBaseOnGemEaten)
		{
			SkillInstance.separateEnemyAttackEvent += SeparateEnemeyAttackFunc;
		}
		
		
		
		if(isSpecialBoss)
		{
			_enemyInstance.overrideDamage = enemyAttackValue;
			
			Labyrinth.CalculateDisplayKiller();
		}
	}
	
	
	/// <summary>
	/// Counts the bombs on the board and adds up to numDropPerRound more without passing
	/// maxNumOfBomb. Example: with a cap of 20, 19 bombs on the board and 3 per round, the first
	/// pass creates one bomb and raises the count to 20, and the other two passes create nothing.
	/// </summary>
	public void AfterEnemyAttackFunc()
	{
		int numCurBomb = GetNumGemWithBomb();
		
		if(numCurBomb >= maxNumOfBomb)
			return;
		
		for(int i = 0; i < numDropPerRound; i++)
		{
			if(numCurBomb < maxNumOfBomb)
				CreateBomb(1);
			numCurBomb += 1;
		}
		
		if(isSpecialBoss)
		{
			if(_enemyInstance != null)
			{
				_enemyInstance.overrideDamage = enemyAttackValue;
			}
			Labyrinth.CalculateDisplayKiller();
		}
	}
	
	#region attack enemy effect
	/// <summary>
	/// Fires one extra attack every 0.2 s, _hitNum times. A step is skipped, but still counted,
	/// while the enemy is dead, dying or hidden.
	/// </summary>
	IEnumerator StartAdditionalEnemyAttack( int _hitNum )
	{
		int j = 0;
		while(j < _hitNum)
		{
			yield return new WaitForSeconds( 0.2f );
			
			if( !_enemyInstance.isDead && !_enemyInstance.waitingToDie && !_enemyInstance.hided)
			{
				Labyrinth.instance.EnemyStartAttack(_enemyInstance);
			}
			
			j +=1;
		}
	}
	

	#endregion
	
	
	
	/// <summary>
	/// Subscribed only with _calculateBaseOnGemEaten, and acts only for this enemy. Id 243 adds one
	/// extra attack and 0.2 s of wait per bomb, so 4 bombs give 0.8 s and four attacks. Other
	/// special bosses get at least 0.7 s of wait and at least enemyAttackValue damage.
	/// </summary>
	public void SeparateEnemeyAttackFunc(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTime, ref float overrideDamage , ref float additionalSeparateTimeBeforeAttack )
	{	
		if(enemyInstance != _enemyInstance)
			return;
		
		if(_id == 243)
		{
			int gemWithBombCount = GetNumGemWithBomb();
			
			additionalSeparateTime += gemWithBombCount * 0.2f;
			
			CoroutineControl.instance.StartCoroutine( StartAdditionalEnemyAttack( gemWithBombCount ) );
		}
		else if(isSpecialBoss)
		{
			
			if(additionalSeparateTime < 0.7f)	additionalSeparateTime = 0.7f;
			
			if(overrideDamage < enemyAttackValue)	overrideDamage = enemyAttackValue;
		}
		else
		{
			// These locals shadow the fields. Other enemies use a fixed 2000 plus 2000 per bomb,
			// so 3 bombs give 8000, and this only raises an existing override, never lowers it.
			float firstGemEnemyAttackDamage = 2000f;
			float additionalGemEnemyAttackDamage = 2000f;
			
			float totalAttack = firstGemEnemyAttackDamage + GetNumGemWithBomb() * additionalGemEnemyAttackDamage;
			
			if(overrideDamage < totalAttack)
				overrideDamage = totalAttack;
		}
	
	}
	
	/// <summary>
	/// Subscribed only while InitEffect runs, and holds the enemy attack back by at least 4 s while
	/// the intro plays.
	/// </summary>
	public void delay()
	{
		if(Labyrinth.waitToPerformEnemyAttackTime < 4)
			Labyrinth.waitToPerformEnemyAttackTime = 4;
	}
	
	//called when the boss actived
	public IEnumerator InitEffect()
	{
		// Waits of 1.5 + 0.2 + 0.3 + 2 s pass before delay is removed and the wait is reset to -1,
		// then one more second passes before cleanup. The enemy's renderer stays hidden until a
		// separate model has faded from clear to opaque over 0.25 s. Particle children 1 and 2 of
		// the prefab play in turn.
		SkillInstance.performEnemyAttackEvent += delay;
		
		blockGO = SkillInstance.AddBlock();

		_enemyInstance.myR.enabled = false;
		
		Labyrinth.useSpBossEffect = true;
		
		GameObject firstEffect = Object.Instantiate(Resources.Load("DeadField/DeadFieldForBegin"), _enemyInstance.monsterFaceT.position, _enemyInstance.monsterFaceT.rotation) as GameObject;
		ParticleSystem[] firstEffectPSGroup = firstEffect.GetComponentsInChildren<ParticleSystem>();
		
		firstEffectPSGroup[1].Play();
		
		yield return new WaitForSeconds(1.5f);
		
		Transform finalMonster_t = Labyrinth.Draw3DEnemyWithShadow(_enemyInstance.mData.mData.monsterId, x: _enemyInstance.x);
		
		finalMonster_t.position = _enemyInstance.monsterFaceT.position;
		
		finalMonster_t.rotation = _enemyInstance.monsterFaceT.rotation;
		
		finalMonster_t.gameObject.AddComponent<Animate_Color>().init(new Color[2]{new Color(0,0,0,0),new Color(1,1,1,1)}, 0.25f, CurveMode.linear, 0.25f , AniEndAction.destroyScript, null, animateId:1);
		
		
		firstEffectPSGroup[1].Stop();
		
		yield return new WaitForSeconds(0.2f);
		
		firstEffectPSGroup[2].Play();
		
		yield return new WaitForSeconds(0.3f);
		
		firstEffectPSGroup[1].Stop();
		
		_enemyInstance.myR.enabled=true;
		
		GameObject howlEffect = Object.Instantiate(Resources.Load("DeadField/Howl"), _enemyInstance.monsterFaceT.position, _enemyInstance.monsterFaceT.rotation) as GameObject;
		
		// Lasting field effect, parented under the per-game root. Either deactivation path stops
		// it and destroys it two seconds later.
		boss5thEffect = Object.Instantiate(Resources.Load("DeadField/DeadField"), _enemyInstance.monsterFaceT.position, _enemyInstance.monsterFaceT.rotation) as GameObject;
		boss5thEffect.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;
		
		if(!Native.SystemInformation.IsLowEndDevice)
		{	
			LabyrinthCamera.thisCamera.GetComponent<MotionBlur>().enabled=true;	
		}
		
		Animate_Vibrate a = LabyrinthCamera.thisCamera.gameObject.AddComponent<Animate_Vibrate>();
		a.init( 0.001f, 35, 0.0075f, 2.9f, AniEndAction.destroyScript);
		a.timeScale=1.2f;
		a.distanceScale=0.75f;
		
		a.enabled=true;
		
		Puzzle.SetBsoardVibrate();
		Puzzle.boardVibrate();
		
		yield return new WaitForSeconds(2);
		
		SkillInstance.performEnemyAttackEvent -= delay;
		Labyrinth.waitToPerformEnemyAttackTime = -1;
		
		yield return new WaitForSeconds(1);
		
		Labyrinth.useSpBossEffect = false;
		
		Object.Destroy(firstEffect);
		Object.Destroy(howlEffect);
		Object.Destroy(finalMonster_t.gameObject);
		LabyrinthCamera.thisCamera.GetComponent<MotionBlur>().enabled=false;	
		Object.Destroy(a);
		
		Object.Destroy(blockGO);
	}
	
	GameObject boss5thEffect;
	/// <summary>
	/// Restore-time form of InitEffect. It creates only the lasting field effect, with no block,
	/// delay or camera effects.
	/// </summary>
	public void InitEffect2()
	{
		boss5thEffect = Object.Instantiate(Resources.Load("DeadField/DeadField"), _enemyInstance.monsterFaceT.position, _enemyInstance.monsterFaceT.rotation) as GameObject;
		boss5thEffect.transform.parent = RestoreGameplay.gameObjectDestoryEachGameT;		
	}
	//every thing reset when activate except else
	public void PartialActivate(int[] saveData)
	{
		// Expects the FreeSave record from its _id entry onward: [0] is the id, [1] to [3] are the
		// saved monster index, wave and HP bar count, and the rest is the index and bomb positions
		// handed to Load.
		originalMonsterIndex = saveData[1];
		originalCurrentWave = saveData[2];
		originalHPBarLeft = saveData[3];
		
		
		
		
		// This local shadows the field index.
		int index = Labyrinth.GetBattleZoneEnemyIndexFromOriginalIndex(originalMonsterIndex);
		
		if(Game.runtimeData.currentWaveIndex == originalCurrentWave && index != -1 && (Labyrinth.BattleZoneEnemy[index].additionalHPBar == null || originalHPBarLeft == Labyrinth.BattleZoneEnemy[index].additionalHPBar.Length ))
			return;//still in same wave and the original one still not die or have extra hp bar, no need to create new effect
		
		
		
		// Reaching here means the enemy is gone. Only the board handlers come back, so bombs no
		// longer drop, and EndWholeRoundFunc ends the effect once no bomb remains.
		partiallyDeactivated = true;
		

		SkillInstance.exitGameplayEvent += DeActivateWhenExitGame;
		
		
		
		if (_willExplodeOnTouch)
		{
			SkillInstance.movingGemEvent += MovingGemFunc;
		}
		
		bombEffect = Resources.Load( "BossResources/Death02_BombGemBossEffect" ) as GameObject;
						
		// Must run before Load, so that mat and the icon placement are set when bombs are attached
		// again.
		SetUpAppendIconInfo();
		
		SkillInstance.changePuzzleGemEvent += ChangePuzzleGemFunc;
		SkillInstance.gameOverEvent += GameOverFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
		RestoreGameplay.freeSaveEvent += FreeSave;
		
		SkillInstance.fingerDownEvent += FingerDownFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		
		
		
		// Strips the id and the three saved fields, which leaves the index and the positions.
		Load(saveData.RemoveRange( 0 , 4));
		
		if(_skillOutcomeAtStartEvenWhenDead != null)
		{
			for(int i = 0; i < _skillOutcomeAtStartEvenWhenDead.Length; i++)
			{
				_skillOutcomeAtStartEvenWhenDead[i].Activate(null,  this);
			}
		}
	}

	#region interation
	
	/// <summary>
	/// Snapshots the count because RemoveGem shrinks it, and removal always takes slot 0, relying
	/// on ArrayLib.Remove to shift the rest down. The one-shot PuzzleAppearedFunc shows hidden
	/// icons again when the puzzle reappears. A game over during a move holds the game-over
	/// animation until the whole round ends.
	/// </summary>
	private void GameOverFunc()
	{
		int tempi = gemWithBombCounter;
		
		
		SkillInstance.puzzleAppearedEvent += PuzzleAppearedFunc;
		
		{
			
			
			if(_removeAllGemWhenGameOver)
			{
				for(int i = 0; i < tempi; i++)
				{
					RemoveGem( gemWithBomb[0] , false);
				}
			}
			else
			{
				for(int i = 0; i < tempi; i++)
				{
					gemWithBomb[i].DisableIcon();
				}
			}

			
			if(Puzzle.duringPuzzleRound)
			{
				Puzzle.blockGameOverAniCounter ++;
				SkillInstance.endWholeRoundEvent += RemoveBlockGameOverCounter;
			}
		}
		
	}
	
	/// <summary>
	/// Unsubscribes itself, so it runs once for each game over.
	/// </summary>
	private void PuzzleAppearedFunc()
	{
		
		SkillInstance.puzzleAppearedEvent -= PuzzleAppearedFunc;
		
		for(int i = 0; i < gemWithBombCounter; i++)
		{
			gemWithBomb[i].EnableIcon();
		}
	}
	
	private void RemoveBlockGameOverCounter()
	{
		Puzzle.blockGameOverAniCounter --;
		SkillInstance.endWholeRoundEvent -= RemoveBlockGameOverCounter;
	}

	private void SetBlockTimerToFalse()
	{
		blockEndTimer = false;
	}
	
	/// <summary>
	/// Subscribed after death or after a partial activation. Once no bomb is left, it tears the
	/// effect down.
	/// </summary>
	private void EndWholeRoundFunc()
	{
		blockEndTimer = false;//just In case there is still have bomb, and you can end round to remove the bomb
		
		if(gemWithBombCounter == 0)
		{
			DeActivateWhenExitGame();
		}
	}
	
	PuzzleGem fingerDownBomb;
	/// <summary>
	/// The board index is x + y * 6 on a board 6 gems wide, so (2, 3) is 20. A bomb under the
	/// finger at press time is kept so MovingGemFunc can explode it on the first move.
	/// </summary>
	void FingerDownFunc(int xIndex, int yIndex)
	{	
		
		numBombGemErasedThisRound=0;
		if(Puzzle.protectedInstance.puzzleGems[xIndex + yIndex * 6].HaveThisAppendIcon(index))
		{
			fingerDownBomb = Puzzle.protectedInstance.puzzleGems[xIndex + yIndex * 6];
		}
		else
			fingerDownBomb = null;
	}
	
	/// <summary>
	/// A real enemy that has an evolution keeps the effect. Otherwise drops and the damage hooks
	/// stop, but the board, game-over and save handlers stay so that bombs left on the board still
	/// act. EndWholeRoundFunc finishes once they are cleared, and only the _skillOutcomeAtStart
	/// outcomes end here.
	/// </summary>
	public void DeActivateWhenDie( EnemyInstance enemyInstance = null )
	{
		if(_enemyInstance.fakeEnemyIndex == -1 && _enemyInstance.mData.haveEvolution)
			return;
		
		SkillInstance.performEnemyAttackEvent -= PerformEnemyAttackFunc;

		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.endWholeRoundEvent -= SetBlockTimerToFalse;
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= AlterToEnemyDamageAfterDefenceFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFuncForCalculateMaxDamage;
		SkillInstance.fingerUpEvent -= FingerUpFunc;
		
		
		SkillInstance.separateEnemyAttackEvent -= SeparateEnemeyAttackFunc;
		SkillInstance.afterEnemyAttackEvent -= AfterEnemyAttackFunc;
		
		ForceLoad.forceLoadedEnemyAttribute.Add(this);
		
		if(_skillOutcomeAtStart != null)
		{
			for(int i = 0; i < _skillOutcomeAtStart.Length; i++)
			{
				_skillOutcomeAtStart[i].DeActivate();
			}
		}
		
		if(!Native.SystemInformation.IsLowEndDevice && isSpecialBoss && boss5thEffect != null)
		{
			ParticleSystem[] psGroup = boss5thEffect.GetComponentsInChildren<ParticleSystem>();
			if(psGroup != null)
			{
				for(int i = 0; i < psGroup.Length; i++)
				{
					psGroup[i].Stop();
				}
			}
			Object.Destroy(boss5thEffect, 2);
		}
	}
	
	/// <summary>
	/// Parameterless form, which EndWholeRoundFunc calls.
	/// </summary>
	public void DeActivateWhenExitGame()
	{
		DeActivateWhenExitGame(null);
	}
	
	/// <summary>
	/// Removes the board, attack and save handlers, deactivates both outcome lists and stops the
	/// lasting effect if there is one. After this, bombs still on the board no longer react.
	/// </summary>
	public void DeActivateWhenExitGame( EnemyInstance enemyInstance = null )
	{
		SkillInstance.movingGemEvent -= MovingGemFunc;

		SkillInstance.performEnemyAttackEvent -= PerformEnemyAttackFunc;
		SkillInstance.changePuzzleGemEvent -= ChangePuzzleGemFunc;
		RestoreGameplay.freeSaveEvent -= FreeSave;
		
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		
		
		SkillInstance.fingerDownEvent -= FingerDownFunc;
		
		SkillInstance.endWholeRoundEvent -= SetBlockTimerToFalse;

		SkillInstance.gameOverEvent -= GameOverFunc;
		SkillInstance.eatComboEvent -= EatComboFunc;
		
		SkillInstance.separateEnemyAttackEvent -= SeparateEnemeyAttackFunc;
		SkillInstance.afterEnemyAttackEvent -= AfterEnemyAttackFunc;
		
		bombEffect = null;
		
		ForceLoad.forceLoadedEnemyAttribute.Remove(this);
		
		if(_skillOutcomeAtStart != null)
		{
			for(int i = 0; i < _skillOutcomeAtStart.Length; i++)
			{
				_skillOutcomeAtStart[i].DeActivate();
			}
		}
				
		if(_skillOutcomeAtStartEvenWhenDead != null)
		{
			for(int i = 0; i < _skillOutcomeAtStartEvenWhenDead.Length; i++)
			{
				_skillOutcomeAtStartEvenWhenDead[i].DeActivate();
			}
		}
		
		
		if(isSpecialBoss && boss5thEffect != null)
		{
			ParticleSystem[] psGroup = boss5thEffect.GetComponentsInChildren<ParticleSystem>();
			if(psGroup != null)
			{
				for(int i = 0; i < psGroup.Length; i++)
				{
					psGroup[i].Stop();
				}
			}
			Object.Destroy(boss5thEffect, 2);
		}
	}

	/// <summary>
	/// Only the first numEaten entries of eatenGem are examined. Each one carrying this icon is
	/// removed and counted, which unlocks damage in the hook above.
	/// </summary>
	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		for(int i = 0 ; i < numEaten; i++)
		{
			if(eatenGem[i].HaveThisAppendIcon( index))
			{
				RemoveGem(eatenGem[i], false);
				
				numBombGemErasedThisRound++;
			}
		}
	}
	

	/// <summary>
	/// If type has any bit of mask 788 and the bomb is not a heart-absorb one, the gem's icon is
	/// hidden through DisableIcon(0.6f) and the bomb stays listed; the early return also skips the
	/// damage refresh. Otherwise a bomb on the gem is removed, flagged as erased by an erased gem
	/// when bit 8 is set.
	/// </summary>
	void ChangePuzzleGemFunc(PuzzleGem gem, int type)
	{
		if( ( type & 788) != 0 && !alwaysRemoveBombWhenChangeElement )
		{
			gem.DisableIcon(0.6f);
			return;
		}
		else
		{
			if(gem.HaveThisAppendIcon(index))
			{
				RemoveGem(gem, (type & 8) !=0 );
			}
		}
		
		if(isSpecialBoss)
		{
			if(_enemyInstance != null)
			{
				_enemyInstance.overrideDamage = enemyAttackValue;
			}
			Labyrinth.CalculateDisplayKiller();
		}	
	}
	
	/// <summary>
	/// Same drop rule as AfterEnemyAttackFunc. When below the cap, the enemy attack wait is first
	/// raised to at least 0.6 s.
	/// </summary>
	private void PerformEnemyAttackFunc()
	{	
		int numCurBomb=GetNumGemWithBomb();
		if(numCurBomb>=maxNumOfBomb){
			return;
		}

		if(Labyrinth.waitToPerformEnemyAttackTime < 0.6f)
		{
			Labyrinth.waitToPerformEnemyAttackTime = 0.6f;
		}

		for(int i = 0; i < numDropPerRound; i++)
		{
			if(numCurBomb < maxNumOfBomb)
				CreateBomb(1);
			numCurBomb += 1;
		}
	}
	
	
	/// <summary>
	/// Any drag step can end the move. A bomb pressed at finger down explodes on the first step,
	/// and any bomb the finger enters explodes at once; both set instantStop.
	/// </summary>
	void MovingGemFunc(int xIndex, int yIndex , ref bool instantStop)
	{
		if(!Puzzle.instance.blockHaveMoved)
			Puzzle.protectedData.haveMoved = true;
		
		if( fingerDownBomb != null )
		{
			BombTouched( fingerDownBomb );
			fingerDownBomb = null;
			
			instantStop = true;
		}

		if( Puzzle.protectedInstance.puzzleGems[xIndex + yIndex * 6].HaveThisAppendIcon( index) )
		{
			instantStop = true;
			BombTouched( Puzzle.protectedInstance.puzzleGems[xIndex + yIndex * 6] );	
		}
	}
	#endregion
	
	#region action
	/// <summary>
	/// Scans the 30 gems from the last one downward, collects those with no icon from any enemy,
	/// and marks one of them at random. Nothing happens if the player is dead or no gem is free.
	/// Example: with 12 free gems, RandLib picks among those 12 using sequence randSequence.
	/// </summary>
	public void CreateBomb( int randSequence = 1 )
	{
		//no createing bomb if user already die
		if(PlayerData.mCurrentHP <= 0)
		{
			return; 
		}
		
		
		int tempIndex = 0;
		PuzzleGem[] validPuzzleGems=new PuzzleGem[30];
		int i = Puzzle.numOfPuzzleGem-1;
		
		for(int j = 0; j < 30; j ++)
		{
			if(!Puzzle.protectedInstance.puzzleGems[ i ].HaveAppendIcon() )
			{
				validPuzzleGems[ tempIndex++ ] = Puzzle.protectedInstance.puzzleGems[ i ];
			}
			i-=1;
		}
		
		if(tempIndex == 0)//there is no more available
			return;
		
		
		int ranNum = RandLib.Range(0, tempIndex, randSequence );

		gemWithBomb[gemWithBombCounter++]= validPuzzleGems[ ranNum ];
		
		
		gemWithBomb[gemWithBombCounter-1].AppendIcon( mat , index, appendIconLocalPos, appendIconRotation, appendIconLocalScale);
		Object.Destroy( Object.Instantiate(AssetBank.changeElementParticleGO, gemWithBomb[gemWithBombCounter-1].GetAppendIconT( index).position-new Vector3(0,0,1), Quaternion.identity) as GameObject , 1 );
	}
	
	/// <summary>
	/// Create the bomb.
	/// </summary>
	/// <param name='x'>
	/// X, 0 to 5
	/// </param>
	/// <param name='y'>
	/// Y lvl down, 0 to 4
	/// </param>
	public void CreateBomb( int x, int y)
	{
		//no createing bomb if user already die
		if(PlayerData.mCurrentHP <= 0)
		{
			return; 
		}
		
		
		// Rejects cells outside the 6 columns and Puzzle.vertLineCount rows, then gems that
		// already carry any icon. The counter is raised only after the icon is attached.
		if( x < 0 || y <0 || x>=6 || y >= Puzzle.vertLineCount)
			return;
		
		
		
		// This local shadows the field, which is why this.index is used below. For example, x = 4
		// and y = 2 give 16.
		int index = y * 6+x;
		
		if( Puzzle.protectedInstance.puzzleGems[index].HaveAppendIcon()  )
		{
			return;
		}
			
			
		gemWithBomb[ gemWithBombCounter ] = Puzzle.protectedInstance.puzzleGems[index];
		
		
		gemWithBomb[ gemWithBombCounter ].AppendIcon( mat , this.index, appendIconLocalPos, appendIconRotation, appendIconLocalScale );
		Object.Destroy( Object.Instantiate(AssetBank.changeElementParticleGO, gemWithBomb[ gemWithBombCounter ].GetAppendIconT( this.index).position-new Vector3(0,0,1), Quaternion.identity) as GameObject , 1 );
		
		
		gemWithBombCounter ++;
	}
	
	
	
	/// <summary>
	/// The effect is placed from the icon's position before RemoveGem destroys the icon. The touch
	/// outcome is activated and then deactivated at once, so it acts as a one-shot.
	/// </summary>
	void BombTouched( PuzzleGem gem)
	{
		if(!blockEndTimer)
		{
			Puzzle.timeBar.enabled = false;
			blockEndTimer = true;
			
			CoroutineControl.instance.StartCoroutine( EndTime() );
		}
		
		

		Object.Instantiate( bombEffect ,  gem.GetAppendIconT(index).position + new Vector3(0,0,-1) , Quaternion.identity );
		
		RemoveGem(gem, false);
		
		if(_skillOutcomeWhenBombTouched != null)
		{
			
			_skillOutcomeWhenBombTouched.Activate( null, _enemyInstance );
			_skillOutcomeWhenBombTouched.DeActivate();
		}
	}
	
	/// <summary>
	/// Waits until the end of the frame, then ends the player's move as it would end when the time
	/// bar runs out.
	/// </summary>
	IEnumerator EndTime()
	{
		yield return new WaitForEndOfFrame();
		Puzzle.instance.endPlayerRoundFromTimeBar( null);		
	}
	
	/// <summary>
	/// Raises erasedBombEvent before anything is removed, then takes the gem out of the list and
	/// destroys its icon for this key.
	/// </summary>
	private void RemoveGem( PuzzleGem gem, bool isErasedByErasedGem = false)
	{
		//activated the removed gem is crack in original spec
		if(erasedBombEvent != null)
		{
			erasedBombEvent( isErasedByErasedGem );
		}
		
		
		ArrayLib.Remove(gemWithBomb, gem, ref gemWithBombCounter);
		
		gem.DestroyAppendIcon( index);
	}
	#endregion
	
	#region save 
	/// <summary>
	/// The record holds a count, any outcome data, the index, then each bomb as its distance from
	/// the last gem. The count covers everything after it, so 3 bombs and 5 outcome ints give 3 + 1
	/// + 5 = 9. It assumes the board count matches gemWithBombCounter.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		int[] _saveArray = null;
		
		int _saveArrayCounter = 0;
		if(_skillOutcomeAtStart != null)
		{
			_saveArray =new int[200];//save array used by SkillOutcome are much larger than EnemyAttirbute
			for(int i = 0; i < _skillOutcomeAtStart.Length; i++)
			{
				_skillOutcomeAtStart[i].Save( _saveArray, ref _saveArrayCounter);
			}
		}

		saveArray[saveArrayCounter++] = ( gemWithBombCounter+1+_saveArrayCounter);
		for(int i = 0; i < _saveArrayCounter; i++)
		{
			saveArray[saveArrayCounter++] = _saveArray[i];
		}
		
	
		saveArray[saveArrayCounter++] = index;
		
		
		// Positions are stored counted from the end. When numOfPuzzleGem is 30, gem 29 is saved as
		// 0 and gem 24 as 5.
		int i1=Puzzle.numOfPuzzleGem-1;
		for(int i2=0; i2<30; i2++)
		{
			if(Puzzle.protectedInstance.puzzleGems[ i1 ].HaveThisAppendIcon( index))
			{
				saveArray[saveArrayCounter++]=i2;
			}
		
			i1-=1;
		}
	}
	
	/// <summary>
	/// Reads what Save writes, minus its leading count: outcome data first, then the index, then
	/// the positions. A lone index means there are no bombs and leaves the list untouched.
	/// </summary>
	public override void Load(int[] saveArray)
	{
		if(saveArray == null)
			return;
		
		if(_skillOutcomeAtStart != null)
		{
			int _saveArrayCounter = 0;
			for(int i = 0; i < _skillOutcomeAtStart.Length; i++)
			{
				_skillOutcomeAtStart[i].Load( saveArray, ref _saveArrayCounter);
			}
			saveArray = saveArray.RemoveRange(0, _saveArrayCounter);
		}
		
		index = saveArray[0];
		
		if(saveArray.Length == 1)
		{
			return;
		}
		
		gemWithBombCounter =0;//since skill outcome are initilize in activate
		saveArray = saveArray.RemoveAt(0);
		for(int i=0; i<saveArray.Length; i++)
		{
			// Turns saved distances back into board indexes and sorts them, so saved [0, 5]
			// becomes gems 24 and 29 in that order. This matches Save when numOfPuzzleGem is 30.
			saveArray[i] = 29 - saveArray[i];
		}
		
		System.Array.Sort(saveArray);
		
		for(int i = 0; i < saveArray.Length; i++)
		{
			gemWithBomb[ gemWithBombCounter ] = Puzzle.protectedInstance.puzzleGems[ saveArray[i] ];
			gemWithBomb[ gemWithBombCounter ].AppendIcon( mat,index, appendIconLocalPos, appendIconRotation, appendIconLocalScale );
			gemWithBombCounter += 1;	
		}
		
		if(isSpecialBoss)
		{
			if(_enemyInstance != null)
			{
				_enemyInstance.overrideDamage = enemyAttackValue;
			}
			Labyrinth.CalculateDisplayKiller();
		}
	}
	
	/// <summary>
	/// Record read by PartialActivate: a leading count of gemWithBombCounter + 5, the constant 4,
	/// the id, the three saved placement fields, the index, then the positions in Save's
	/// end-relative form. It holds no outcome data.
	/// </summary>
	public void FreeSave( int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = gemWithBombCounter+5;
		
		saveArray[saveArrayCounter++] = 4;
		saveArray[saveArrayCounter++] = _id;
		saveArray[saveArrayCounter++] = originalMonsterIndex;
		saveArray[saveArrayCounter++] = originalCurrentWave;
		saveArray[saveArrayCounter++] = originalHPBarLeft;
		
		
		saveArray[saveArrayCounter++] = index;
	
		int i1=Puzzle.numOfPuzzleGem-1;
		for(int i2=0; i2<30; i2++)
		{
			if(Puzzle.protectedInstance.puzzleGems[ i1 ].HaveThisAppendIcon( index))
			{
				saveArray[saveArrayCounter++]=i2;
			}
		
			i1-=1;
		}
	}
	#endregion

	/// <summary>
	/// Counts this enemy's icons by scanning the board rather than reading gemWithBombCounter. The
	/// drop caps and the attack damage rely on this count.
	/// </summary>
	public int GetNumGemWithBomb()
	{
		int result = 0;
		
		int i = Puzzle.numOfPuzzleGem - 1;
		for(int j = 0; j < 30; j ++)
		{
			if(Puzzle.protectedInstance.puzzleGems[i].HaveThisAppendIcon(index))
			{
				result +=1;
			}
			i -=1;
		}	
		return result;
	}
}
