/// <summary>
/// Adds the skill's delay to the enemy's countdown when cast, not again when restored (the
/// countdown is restored with the enemy), and lasts as many rounds as the delay.
/// </summary>
public class AddEnemyCDStatus : EnemyStatus
{
	protected int saveTag = 22;
	readonly AddEnemyCD skill;
	readonly bool restored;

	public AddEnemyCDStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		skill = MultiActiveSkill.GetSkill<AddEnemyCD>(id);
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
		grouping = skill._grouping;
		iconIndex = IconIndex.ICON064;
	}

	public AddEnemyCDStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
		restored = true;
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		if (!restored)
			AddEnemyCDNoStatus.AddCD(enemyInstance, skill._addCD, skill._maxCD);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
