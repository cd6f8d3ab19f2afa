/// <summary>
/// The timed status that Ripple adds. Activate fetches the Ripple skill by id and hooks
/// getHurtDamageEvent, and DeActivate unhooks it. Save writes the tag, turns left, id and team
/// index, which the array constructor reads back in that order.
/// </summary>
public class RippleStatus : PlayerStatus
{
	protected int saveTag = 9;
	Ripple skill;

	public RippleStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public RippleStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<Ripple>(id);
		iconIndex = IconIndex.ICON001;
		grouping = skill._grouping;
		SkillInstance.getHurtDamageEvent += GetHurtDamageFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.getHurtDamageEvent -= GetHurtDamageFunc;
	}

	/// <summary>
	/// The spread hits count as passive damage, so they do not spread again.
	/// </summary>
	void GetHurtDamageFunc(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
	{
		// Skips hits with no attacker, hits whose attack type does not match 4, and attackers that
		// Spreads rejects.
		if (attacker == null || !AttackType.IsAttackType(4, attackType) || !skill.Spreads(attacker))
			return;
		// Example: a 1000-damage hit with percent 0.2 and three living enemies gives each of the
		// other two a 200 hit of the same element.
		foreach (EnemyInstance enemy in AreaDamageSkill.AliveEnemies())
			if (enemy != enemyInstance)
				AreaDamageSkill.Hit(enemy, damage * skill._percent, element, attacker, skill._considerDefence, true, 16);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
