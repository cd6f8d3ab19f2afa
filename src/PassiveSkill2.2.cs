/*
 * Holds three passive skills and a battle-progress tracker that all hook into static SkillInstance
 * events. StoreAttackByAteGem builds up a percentage at each round end and spends it as extra aim
 * power when its element was not erased. Element1AlsoActAsElementByRace pushes race and element
 * bonuses into a shared total object and pushes the negated bonuses on deactivation.
 * IncreaseAttackAccordingToNumRaceTeam multiplies aim power by the number of distinct races in the
 * team. ProgressController is a singleton that recomputes a 0 to 1 progress value from the
 * battle-zone index and the lowest enemy HP seen, and saves two ints.
 */
using System.Collections.Generic;

public class StoreAttackByAteGem : PassiveSkill2
{
	/// <summary>
	/// Accumulated bonus fraction, kept between 0 and _maxPercent by SavePower and persisted as
	/// hundredths.
	/// </summary>
	float _percent;
	float _percentEachRound;
	float _maxPercent;
	
	float _addAttackArray;
	int _element;
	
	int _race;
	
	public StoreAttackByAteGem(float percentEachRound, float maxPercent, int element, int race)
	{
		_percentEachRound = percentEachRound;
		_maxPercent = maxPercent;
		_element = element;
		
		_race = race;
		
		this.groupId = GroupId.StoreAttackByAteGem;
	}
	
	public override void Activate(PlayerMonsterInstance caster)
	{
		if(AlreadyHaveThisGroupID(true))
			return;
		
		SkillInstance.endWholeRoundEvent += SavePower;
		SkillInstance.startProcessPlayerRoundEvent += AddPower;
	}
	
	public override void DeActivate(PlayerMonsterInstance caster)
	{
		// DeActivate uses the opposite group test to Activate, so the two handlers are removed
		// only under the mirrored condition.
		if(!AlreadyHaveThisGroupID(true))
			return;
		
		SkillInstance.endWholeRoundEvent -= SavePower;
		SkillInstance.startProcessPlayerRoundEvent -= AddPower;
	}
	
	/// <summary>
	/// Runs at the end of each whole round: with percentEachRound 0.1 and max 0.3, rounds that
	/// erase _element give 0.1, 0.2, 0.3, 0.3, and any round that does not resets the value to 0.
	/// </summary>
	void SavePower()
	{
		if(Puzzle.haveActualErasedEachRound[_element])
		{
			_percent += _percentEachRound;
			if(_percent > _maxPercent)
				_percent = _maxPercent;
		}
		else
		{
			_percent = 0;
		}
	}
	
	/// <summary>
	/// Runs when the player round starts, and adds only when _element's erased flag is false; a
	/// matching-race monster with attack 200 and _percent 0.3 gains 60 aim power.
	/// </summary>
	void AddPower()
	{
		if(!Puzzle.haveActualErasedEachRound[_element])
		{
			for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
			{
				if(Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
				{
					Labyrinth.LevelPlayerMonster[i].mData.mAimPower += Labyrinth.LevelPlayerMonster[i].mData.mAttack*_percent;
				}
			}
		}
	}
	
	public override void Save (int[] saveArray, ref int saveArrayCounter)
	{
		// Stored as truncated hundredths, so precision finer than 0.01 is lost across Save and
		// Load.
		saveArray[saveArrayCounter++] = (int)(_percent * 100);	
	}
	
	public override void Load (int[] saveArray, ref int saveArrayCounter)
	{
		_percent = saveArray[saveArrayCounter++]/100f;
	}
}

public class Element1AlsoActAsElementByRace : PassiveSkill2
{
	readonly int[] _raceArray, _elements;
	readonly float _extraElementPercent;
	readonly int _countForActualErased;
	
	public Element1AlsoActAsElementByRace(int[] raceArray, int[] elements, float extraElementPercent, GroupId groupID = GroupId.Default, bool countForActualErased = false)
	{
		_raceArray = raceArray;
		_elements = elements;
		_extraElementPercent = extraElementPercent;
		
		// Converted to 1 or 0 because SetValue takes the flag as an int.
		_countForActualErased = countForActualErased == true? 1 : 0;
		this.groupId = groupID;
	}
	
	/// <summary>
	/// Assigned only when this skill created the shared total.
	/// </summary>
	ElementAlsoActAsElementByRaceTotal Total;
	
	public override void Activate(PlayerMonsterInstance caster)
	{
		// The total is created only when none exists, and hadLeader is set only in that case; the
		// loop below reads the static instance, so it relies on that instance being set.
		if(ElementAlsoActAsElementByRaceTotal.instance == null)
		{
			Total = new ElementAlsoActAsElementByRaceTotal();
			Total.Init();
			Total.hadLeader = true;
		}
		
		// One SetValue call per race and element pair, so 2 races and 3 elements make 6 calls;
		// DeActivate repeats the same pairs with the negated percent.
		for(int j=0; j<_raceArray.Length; j++)
		{
			for(int i=0; i<_elements.Length; i++)
			{
				ElementAlsoActAsElementByRaceTotal.instance.SetValue(_raceArray[j], _elements[i],_extraElementPercent, _countForActualErased);
			}
		}
	}
	
	public override void DeActivate(PlayerMonsterInstance caster)
	{
		for(int j=0; j<_raceArray.Length; j++)
		{
			for(int i=0; i<_elements.Length; i++)
			{
				ElementAlsoActAsElementByRaceTotal.instance.SetValue(_raceArray[j], _elements[i],-_extraElementPercent, _countForActualErased);
			}
		}
	}
}

public class IncreaseAttackAccordingToNumRaceTeam : PassiveSkill2 {

	readonly float _percentforEachRace;
	PlayerMonsterInstance _caster;
	readonly int _elemnet;
	
	public IncreaseAttackAccordingToNumRaceTeam(float percentforEachRace, int elemnet = 0)
	{
		_percentforEachRace = percentforEachRace;
		_elemnet = elemnet;
	}
	
	public override void Activate(PlayerMonsterInstance caster)
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		_caster = caster;
	}

	void PerformPlayerAttackFunc()
	{
		// With 3 distinct races and 0.2 per race the multiplier is 1.6.
		float multiplyPower = 1 + CheckNumRace() * _percentforEachRace;
		
		bool use = false;
		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// An element of 0 matches every monster; the 0.1 threshold leaves out monsters with no
			// pending aim power.
			if(_elemnet == 0 || _elemnet == Labyrinth.LevelPlayerMonster[i].mData.mElement)
			{
				if(Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
				{
					Labyrinth.LevelPlayerMonster[i].mData.mAimPower*= multiplyPower;
					Labyrinth.LevelPlayerMonster[i].JumpDigital();
					
					use = true;
				}
			}
		}
		
		// The sound, the attack delay and the passive-skill use happen only when at least one
		// monster was boosted.
		if(use)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			
			Labyrinth.delayPlayerAttack = true;
			_caster.UsePassiveSkill();
		}
		
	}
	
	int CheckNumRace()
	{
		// Races index a 10-slot array, so race values must lie in 0 to 9.
		int[] nRace = new int[10];
		int num = 0;

		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			nRace[Labyrinth.LevelPlayerMonster[i].mData.race]++;
		}		
			
		for(int i=0; i<nRace.Length; i++)
		{
			if(nRace[i]>0) num++;
		}
		
		
		return num;
	}
}

public class ProgressController
{
	private static ProgressController _instance;
	/// <summary>
	/// Null until CreateSingleton runs, and set back to null by Destroy or ExitGameplayFunc.
	/// </summary>
	public static ProgressController instance
	{
		get {return _instance;}	}
	
	private ProgressController()
	{
	}
	
	public static void CreateSingleton()
	{
		if(_instance == null)
		{	
			_instance = new ProgressController();
			_instance.Init();
		}
	}
	
	public void Destroy()
	{
		_instance = null;
		SkillInstance.endWholeRoundEvent -= RecalculateProgress;
		SkillInstance.endUseSkillEvent -= RecalculateProgress;
		SkillInstance.exitGameplayEvent -= ExitGameplayFunc;
		
		SkillInstance.enterBattleZoneEvent -= EnterBattleZoneFunc;
		SkillInstance.victoryEvent -= EnterBattleZoneFunc;
		SkillInstance.victoryEvent -= RecalculateProgress;
		
		SkillInstance.retrySuccessEvent -= RecalculateProgress;
		SkillInstance.getAlterPlayerHPEvent -= AlterPlayerHPEvent;
	}
	
	// Save / Load
	public void Save(int[] saveArray, ref int saveCounter)
	{
		// Writes two ints in the same order that Load reads them back.
		saveArray[saveCounter++] = minEnemyHP;
		saveArray[saveCounter++] = currentEnemyHP;
	}
	
	public void Load(int[] saveArray, ref int saveCounter)
	{
		minEnemyHP = saveArray[saveCounter++];
		currentEnemyHP = saveArray[saveCounter++];
	}
	
	public event VoidDelegate updatedEvent;
	#region public ----------------------------------------------------------------------------------------
	public static int numOfWave;
	
	float totalEnemyHP;
	int currentEnemyHP;
	
	float _progress;
	public float progress
	{
		get {return _progress;}
	}
	
	/// <summary>
	/// Lowest current enemy HP seen in the zone, so progress does not fall if enemies regain HP.
	/// </summary>
	int minEnemyHP = -1;
	#endregion 
	
	#region private --------------------------------------------------------------------------------------
	private void Init()
	{
		// All three start at the full wave HP, so progress begins at the start of the current
		// zone's share.
		totalEnemyHP = currentEnemyHP = minEnemyHP = GetTotalEnemyHP();
		
		SkillInstance.endWholeRoundEvent += RecalculateProgress;
		SkillInstance.endUseSkillEvent += RecalculateProgress;
		SkillInstance.exitGameplayEvent += Destroy;
		
		SkillInstance.enterBattleZoneEvent += EnterBattleZoneFunc;
		SkillInstance.victoryEvent += EnterBattleZoneFunc;
		SkillInstance.victoryEvent += RecalculateProgress;
		
		SkillInstance.retrySuccessEvent += RecalculateProgress;
		
		SkillInstance.getAlterPlayerHPEvent += AlterPlayerHPEvent;
	}
	
	void AlterPlayerHPEvent(float magnitude)
	{
		// HP is clamped to the range 1 to max before being turned into a percent: current 50,
		// magnitude -80 and max 200 give 1/200, or 0.005.
		float calculatedCurrentHP = PlayerData.mCurrentHP+magnitude;
		if(calculatedCurrentHP < 1)
			calculatedCurrentHP = 1;
		else if(calculatedCurrentHP > PlayerData.mMaxHP)
			calculatedCurrentHP = PlayerData.mMaxHP;
		
		GameplayMultiPlayController.instance._multiPlayerInstances[0].hpPercent = calculatedCurrentHP/PlayerData.mMaxHP;
	}
	
	/// <summary>
	/// These overloads fit event signatures that pass a ref bool, which is ignored.
	/// </summary>
	void EnterBattleZoneFunc(ref bool a)
	{
		EnterBattleZoneFunc();
	}
	
	void EnterBattleZoneFunc()
	{
		minEnemyHP = currentEnemyHP = GetCurrentEnemyHP();
		totalEnemyHP = GetTotalEnemyHP();
		
		
		// numOfWave is static and is set here, so it holds the value from the last zone entered.
		numOfWave = Labyrinth.protectedData.totalBattleZone;
		
		RecalculateProgress();
	}
	
	void RecalculateProgress(ref bool a)
	{
		RecalculateProgress();
	}
	
	void RecalculateProgress()
	{
		RecalculateProgress(null, null);
	}
	
	void RecalculateProgress(ActiveSkill activeSkill = null, PlayerMonsterInstance caster = null)
	{
		
		currentEnemyHP = GetCurrentEnemyHP();
		if(currentEnemyHP < minEnemyHP)
			minEnemyHP = currentEnemyHP;
		
		// Finished zones count whole and the current zone counts by the damage share: zone index 2
		// of 4, with min 300 of total 1000, gives 0.25 + 0.7/4 = 0.425.
		_progress = ((float)(Labyrinth.protectedData.currentBattleZoneIndex-1))/(float)numOfWave + (1 - (float)minEnemyHP/(float)totalEnemyHP)/numOfWave;
		if(_progress > 1)
			_progress = 1;
		
		updatedEvent();
	}
	
	void ExitGameplayFunc()
	{
		_instance = null;
	}
	
	#region calculate functions -------------------------------------------------------------------
	
	int GetTotalEnemyHP()
	{
		int hp = 0;
		
		List<Enemy> enemies = Game.runtimeData.currentWave.enemies;
		for(int i=0; i<enemies.Count; i++)
		{
			hp+=GetSingleEnemyHP(enemies[i]);
		}
		
		return hp;
	}
	
	int GetCurrentEnemyHP()
	{
		int hp = 0;
		

			for(int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
			{
				hp+=GetSingleEnemyHP(Labyrinth.BattleZoneEnemy[i].mData);
			}
			
		
		return hp;
	}
	
	/// <summary>
	/// Sums the HP of the enemy and its whole child chain: 100, then a child with 50, then one with
	/// 20, gives 170, with each value truncated to int.
	/// </summary>
	int GetSingleEnemyHP(Enemy enemy)
	{
		int hp = ((int)enemy.HP);
		Enemy chi = enemy;
		do {
			if(chi.child != null)
			{
	
				hp += ((int)chi.child.HP);
			}
			
			chi = chi.child;
		} while(chi != null);	
		return hp;
	}
	
	int GetSingleEnemyHP(EnemyData enemyData)
	{
		// The live current HP is floored at 0, while the children add their HP field.
		int hp = (int)enemyData.mCurrentHP;
		
		if(hp < 0)
			hp = 0;
		
		Enemy chi = enemyData.mData;
		do {
			if(chi.child != null)
			{
				
				hp += ((int)chi.child.HP);
			}
			
			chi = chi.child;
		} while(chi != null);	
		return hp;
	}
	
	#endregion -------------------------------------------------------------------------------------
	
	#endregion 
	
}
