/// <summary>
/// For numOfTurn rounds, the element drops twice as often and each combo made by falling gems
/// raises the team's attack that round by a tenth.
/// </summary>
public class MoreDropComboMoreComboDamageAS : DropHeartToDropOtherAS
{
	public MoreDropComboMoreComboDamageAS(int element, int numOfTurn, int id) : base(numOfTurn, element, id)
	{
		_grouping = 256;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new MoreDropComboMoreComboDamageStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
