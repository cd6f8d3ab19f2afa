/// <summary>
/// Holds a team status that sets forceAttackAllEnemy to 1 on Activate and back to 0 on DeActivate.
/// Save writes tag 21, then turns left, id and team index, and the loading constructor reads those
/// three in that order.
/// </summary>
public class AttackAllPlayerStatus : PlayerStatus
{
	public AttackAllPlayerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public AttackAllPlayerStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON010;
		grouping = 221;
		Labyrinth.protectedData.forceAttackAllEnemy = 1;
	}

	public override void DeActivate()
	{
		Labyrinth.protectedData.forceAttackAllEnemy = 0;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 21;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
