/// <summary>
/// Replaces the enemy's attacks with its skill's TurnedAttack while it lasts.
/// </summary>
public class TurnEnemyStatus : EnemyStatus
{
	/// <summary>
	/// Save writes this first; the load constructor reads only the three values after it.
	/// </summary>
	protected int saveTag = 8;
	readonly TurnEnemy skill;

	public TurnEnemyStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		// The grouping comes from the skill registered under id, so id must name a TurnEnemy
		// skill.
		skill = MultiActiveSkill.GetSkill<TurnEnemy>(id);
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
		grouping = skill._grouping;
		iconIndex = IconIndex.ICON001;
	}

	/// <summary>
	/// Arguments are evaluated left to right: turnLeft, id, then the caster's index into
	/// Labyrinth.LevelPlayerMonster, the order Save writes them.
	/// </summary>
	public TurnEnemyStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		SkillInstance.separateEnemyAttackEvent += SeparateEnemyAttackFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.separateEnemyAttackEvent -= SeparateEnemyAttackFunc;
	}

	void SeparateEnemyAttackFunc(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTimeAfterAttack, ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack)
	{
		// The event fires for every enemy's attack; only this status's enemy is handled, and an
		// attack already cancelled is left alone.
		if (enemyInstance != _enemyInstance || !enemyStillPerformAttack)
			return;
		// Clearing the flag stops the attack on the team; TurnedAttack runs in its place.
		enemyStillPerformAttack = false;
		skill.TurnedAttack(enemyInstance);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
