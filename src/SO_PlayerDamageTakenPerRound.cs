/// <summary>
/// Costs the team a share of its maximum HP at the end of each round with a move where the
/// condition held.
/// </summary>
public class SO_PlayerDamageTakenPerRound : SkillOutcome
{
	readonly float _hpPercent;

	public SO_PlayerDamageTakenPerRound(float hpPercent)
	{
		_hpPercent = hpPercent;
	}

	protected override void _Activate()
	{
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
	}

	void BeforeEndWholeRoundFunc()
	{
		if (Puzzle.protectedData.haveMoved && _isValidDelegate())
			HurtPlayerAS.Hurt(PlayerData.mMaxHP * _hpPercent);
	}
}
