/// <summary>
/// For numOfTurn rounds, the element no longer drops.
/// </summary>
public class NotDropElementAS : DropHeartToDropOtherAS
{
	public NotDropElementAS(int element, int numOfTurn, int id) : base(numOfTurn, element, id)
	{
		_grouping = 225;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new NotDropElementASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
