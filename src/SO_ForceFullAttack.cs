/// <summary>
/// Makes every element's attack a full attack when the team attacks, while the condition holds.
/// </summary>
public class SO_ForceFullAttack : SkillOutcome
{
	protected override void _Activate()
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	void PerformPlayerAttackFunc()
	{
		if (!_isValidDelegate())
			return;
		for (int e = Element.LIGHT; e < Element.HEART; e++)
			Labyrinth.protectedData.fullCharge[e] = true;
	}
}
