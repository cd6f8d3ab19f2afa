/// <summary>
/// Ripple for the attacks of one element's monsters, spreading rate of each hit to every other
/// enemy.
/// </summary>
public class ExtendAttackAS : Ripple
{
	readonly int _element;

	public ExtendAttackAS(int numOfTurn, int element, float rate, int id, bool considerDefence) : base(numOfTurn, id, rate)
	{
		_element = element;
		_considerDefence = considerDefence;
		_grouping = 260;
	}

	public override bool Spreads(PlayerMonsterInstance attacker)
	{
		return attacker.mData.mElement == _element;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ExtendAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
