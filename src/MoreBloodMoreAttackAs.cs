/// <summary>
/// LessBloodMoreAttack the other way round: maxRate at full HP, 1 at none.
/// </summary>
public class MoreBloodMoreAttackAs : LessBloodMoreAttack
{
	public MoreBloodMoreAttackAs(float maxRate, int numOfTurn, int id) : base(maxRate, numOfTurn, id)
	{
		_grouping = 263;
	}

	public override float Rate()
	{
		return 1f + (_rate - 1f) * PlayerData.mCurrentHP / PlayerData.mMaxHP;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new MoreBloodMoreAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
