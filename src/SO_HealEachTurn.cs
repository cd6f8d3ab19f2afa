/// <summary>
/// Heals the team by a fixed amount at the end of each round with a move where the condition held.
/// </summary>
public class SO_HealEachTurn : SkillOutcome
{
	protected readonly float _amount;

	public SO_HealEachTurn(float amount)
	{
		_amount = amount;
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
			EachRound();
	}

	protected virtual void EachRound()
	{
		AddBlood.Heal(_amount);
	}
}
