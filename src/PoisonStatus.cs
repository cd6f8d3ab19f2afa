/// <summary>
/// Hurts the enemy by the skill's damage, once more for each cast stacked on it, at each round's
/// end. The stack count is saved with the status.
/// </summary>
public class PoisonStatus : EnemyStatus
{
	protected int saveTag = 3;
	protected readonly float damage;

	public PoisonStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		PoisonActiveSkill skill = MultiActiveSkill.GetSkill<PoisonActiveSkill>(id);
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
		grouping = skill._grouping;
		maxCanCombineNum = skill._maxCanCombineNum;
		iconIndex = IconIndex.ICON054;
		damage = skill.Damage(playerMonsterInstance);
	}

	public PoisonStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
		alreadyCombinedNum = saveArray[saveArrayCounter++];
	}

	public override bool FunctionCalledEachEndRound(EnemyInstance enemyInstance)
	{
		AreaDamageSkill.Hit(enemyInstance, damage * (alreadyCombinedNum + 1), 0, _playerMonsterInstance, false, true, 16);
		return base.FunctionCalledEachEndRound(enemyInstance);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = alreadyCombinedNum;
	}
}
