/// <summary>
/// AddEnemyCD for the enemies of the listed elements only, with no cap.
/// </summary>
public class AddEnemyCDbyElement : AddEnemyCD
{
	readonly int[] _elements;

	public AddEnemyCDbyElement(int addCD, int[] elements, int id) : base(int.MaxValue, id, addCD)
	{
		_elements = elements;
		_grouping = 239;
	}

	protected override bool Targets(EnemyInstance enemy)
	{
		return System.Array.IndexOf(_elements, enemy.mData.mElement) != -1;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new AddEnemyCDbyElementStatus(_numOfTurn, _id, playerMonster);
	}
}
