/// <summary>
/// For numOfTurn rounds, every gem of the element eaten makes another of it drop.
/// </summary>
public class ConsecutiveDropAS : AteGemtoDropAnotherGemAS
{
	public ConsecutiveDropAS(int element, int numOfTurn, int id) : base(element, element, numOfTurn, id)
	{
		_grouping = 261;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ConsecutiveDropASStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
