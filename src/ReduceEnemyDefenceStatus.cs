/// <summary>
/// Multiplies the enemy's defence by what the skill leaves of it. Its settings are read back from
/// the skill table by id.
/// </summary>
public class ReduceEnemyDefenceStatus : EnemyStatus
{
	/// <summary>
	/// Written first by Save, ahead of turnLeft, id and the caster's index.
	/// </summary>
	protected int saveTag = 1;
	readonly float _defenceLeft;

	public ReduceEnemyDefenceStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		// Settings come from the skill registered under id, and this also happens when the status
		// is restored from a save array.
		ReduceEnemyDefenceActiveSkill skill = MultiActiveSkill.GetSkill<ReduceEnemyDefenceActiveSkill>(id);
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
		grouping = skill._grouping;
		iconIndex = IconIndex.ICON026;
		// Share of defence kept: _reduce 0.3 leaves 0.7, so a defence of 200 is multiplied down to
		// 140; _reduce 1 leaves nothing.
		_defenceLeft = 1f - skill._reduce;
	}

	public ReduceEnemyDefenceStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		enemyInstance.mData.mDefenceManager.Multiply(_defenceLeft, this);
	}

	public override void DeActivate()
	{
		// Removes the multiplier that Activate added under this same instance as its key.
		_enemyInstance.mData.mDefenceManager.Remove(this);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = saveTag;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
