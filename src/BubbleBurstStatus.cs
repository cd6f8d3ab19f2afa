/// <summary>
/// While the status lasts, each battle-zone enemy's death hurts the other living enemies for a
/// share of the dead enemy's maximum HP. The damage is dealt with element 0 and credited to the
/// caster. Activate hooks the enemies already present and hooks again whenever new ones appear.
/// DeActivate unhooks whichever enemies are in the zone at that moment.
/// </summary>
public class BubbleBurstStatus : PlayerStatus
{
	float percent;

	public BubbleBurstStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// C# evaluates these arguments left to right, so turnLeft, id and the monster index are read
	/// in the order Save writes them after its leading value.
	/// </summary>
	public BubbleBurstStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		BubbleBurst skill = MultiActiveSkill.GetSkill<BubbleBurst>(id);
		iconIndex = IconIndex.ICON001;
		grouping = skill._grouping;
		percent = skill._percent;
		HookEnemies();
		SkillInstance.activateSkillAfterEnemyAppearEvent += HookEnemies;
	}

	public override void DeActivate()
	{
		SkillInstance.activateSkillAfterEnemyAppearEvent -= HookEnemies;
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc;
	}

	/// <summary>
	/// Removing first keeps an enemy already hooked from bursting twice.
	/// </summary>
	void HookEnemies()
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc;
			Labyrinth.BattleZoneEnemy[i].dieEvent += DieFunc;
		}
	}

	void DieFunc(EnemyInstance enemyInstance)
	{
		// With percent 0.2, an enemy of maximum HP 10000 dying hits every other enemy for 2000.
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			if (enemy != enemyInstance)
				AreaDamageSkill.Hit(enemy, enemyInstance.mData.mMaxHP * percent, 0, _playerMonsterInstance, false, true, 16);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 10;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
