/// <summary>
/// For numOfTurn rounds, the team's attack rises as its HP falls, from 1 at full HP to maxRate at
/// none: half HP at 2.5 gives 1.75.
/// </summary>
public class LessBloodMoreAttack : IncreaseSelfDamageAS
{
	public LessBloodMoreAttack(float maxRate, int numOfTurn, int id) : base(maxRate, numOfTurn, id)
	{
		_grouping = 220;
	}

	public override int[] Members(PlayerMonsterInstance caster)
	{
		return Members(PlayerMonsterGetType.WHOLE_TEAM, null, caster);
	}

	public override float Rate()
	{
		return 1f + (_rate - 1f) * (1f - PlayerData.mCurrentHP / PlayerData.mMaxHP);
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new LessBloodMoreAttackStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
