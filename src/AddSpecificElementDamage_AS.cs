/// <summary>
/// For numOfTurn rounds, the attack of the element's monsters is multiplied by rate.
/// </summary>
public class AddSpecificElementDamage_AS : IncreaseSelfDamageAS
{
	readonly int _element;

	public AddSpecificElementDamage_AS(int numOfTurn, int id, int element, float rate) : base(rate, numOfTurn, id)
	{
		_element = element;
		_grouping = 255;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { _element }, caster);
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new AddSpecificElementDamageStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
