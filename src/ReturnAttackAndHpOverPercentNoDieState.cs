/// <summary>
/// The timed status that ReturnAttackAndHpOverPercentNoDie adds. Activate looks up that skill by id
/// for its rates and icon grouping and hooks alterToPlayerDamage3Event, and DeActivate unhooks it,
/// so the effect lasts exactly as long as the status. Save writes the tag, turns left, id and the
/// caster's team index, and the array constructor reads the last three back in that order.
/// </summary>
public class ReturnAttackAndHpOverPercentNoDieState : PlayerStatus
{
	protected int saveTag = 29;
	protected ReturnAttackAndHpOverPercentNoDie skill;

	public ReturnAttackAndHpOverPercentNoDieState(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public ReturnAttackAndHpOverPercentNoDieState(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<ReturnAttackAndHpOverPercentNoDie>(id);
		iconIndex = IconIndex.ICON119;
		grouping = skill._grouping;
		SkillInstance.alterToPlayerDamage3Event += AlterToPlayerDamageFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.alterToPlayerDamage3Event -= AlterToPlayerDamageFunc;
	}

	/// <summary>
	/// Damage to the team is negative here.
	/// </summary>
	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int damageType, bool ignorePercent, bool ignoreConstant, bool isTesting)
	{
		// Example: hpPercent 0.5, max HP 1000, current 600, damage -800: 600 >= 500 and 600 - 800
		// < 1, so damage becomes 1 - 600 = -599 and the team keeps 1 HP.
		if (PlayerData.mCurrentHP >= PlayerData.mMaxHP * skill._hpPercent && PlayerData.mCurrentHP + damage < 1)
			damage = 1 - PlayerData.mCurrentHP;
		// The returned hit uses the damage after that clamp, so in the example the enemy takes 599
		// times returnRate.
		if (!isTesting && directAttack && enemyInstance != null && skill._returnRate > 0)
			AreaDamageSkill.Hit(enemyInstance, -damage * skill._returnRate, 0, null, false, true, 16);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
