/// <summary>
/// While the status lasts, every living enemy burns at the start of each enemy round. Each hit is
/// dealt in the caster's element through AreaDamageSkill.Hit. The amount is fixed when Activate
/// runs, and DeActivate removes the round handler.
/// </summary>
public class BurningStatus : PlayerStatus
{
	float damage;

	public BurningStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public BurningStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		Burning skill = MultiActiveSkill.GetSkill<Burning>(id);
		iconIndex = IconIndex.ICON052;
		grouping = skill._grouping;
		// Attack 1200 and skill damage 1.5 give 1800 per enemy each round, and this stays 1800
		// even if the caster's attack changes later.
		damage = _playerMonsterInstance.mData.mAttack * skill._damage;
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
	}

	void StartProcessEnemyRoundFunc()
	{
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			AreaDamageSkill.Hit(enemy, damage, _playerMonsterInstance.mData.mElement, _playerMonsterInstance, true, false);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 7;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
