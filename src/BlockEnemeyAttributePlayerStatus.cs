/// <summary>
/// Keeps enemy attributes of one type blocked while the status lasts. Activate looks up the
/// BlockEnemeyAttributeAS skill by id and registers its type and block rate with EnemyAttribute,
/// and DeActivate removes that same pair. Save and the int-array constructor carry turnLeft, id and
/// the monster's array index.
/// </summary>
public class BlockEnemeyAttributePlayerStatus : PlayerStatus
{
	BlockEnemeyAttributeAS skill;

	public BlockEnemeyAttributePlayerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public BlockEnemeyAttributePlayerStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<BlockEnemeyAttributeAS>(id);
		iconIndex = IconIndex.ICON001;
		grouping = skill._grouping;
		EnemyAttribute.AddBlockEnemeyAttributeType(skill._type, skill._blockRate);
	}

	public override void DeActivate()
	{
		// Uses the skill found by Activate, so it must follow an Activate.
		EnemyAttribute.RemoveBlockEnemeyAttributeType(skill._type, skill._blockRate);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 52;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
