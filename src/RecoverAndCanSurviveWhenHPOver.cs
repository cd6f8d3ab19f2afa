/// <summary>
/// For numOfTurn rounds, the team heals its recover times recoverRate at each round's end, and a
/// hit that would kill it while its HP is at least hpPercent of the maximum leaves it at 1.
/// </summary>
public class RecoverAndCanSurviveWhenHPOver : ReturnAttackAndHpOverPercentNoDie
{
	public readonly float _recoverRate;

	public RecoverAndCanSurviveWhenHPOver(int numOfTurn, int id, float recoverRate, float hpPercent) : base(numOfTurn, 0f, hpPercent, id)
	{
		_recoverRate = recoverRate;
		_grouping = 253;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new RecoverAndCanSurviveWhenHPOverStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
