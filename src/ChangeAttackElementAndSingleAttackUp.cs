/// <summary>
/// For one round, the monsters of fromElement attack in toElement, and hit rate times as hard
/// while only one enemy is left.
/// </summary>
public class ChangeAttackElementAndSingleAttackUp : IncreaseSelfDamageAS
{
	public readonly int _fromElement;
	public readonly int _toElement;

	public ChangeAttackElementAndSingleAttackUp(int fromElement, int toElement, float rate, int id) : base(rate, 1, id)
	{
		_fromElement = fromElement;
		_toElement = toElement;
		_grouping = 233;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { _fromElement }, caster);
	}

	public override float Rate()
	{
		return AreaDamageSkill.AliveEnemies().Count == 1 ? _rate : 1f;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ChangeAttackElementAndSingleAttackUpStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
