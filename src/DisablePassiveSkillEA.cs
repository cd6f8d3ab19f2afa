/// <summary>
/// While the enemy lives the leader and helper passive skills are switched off.
/// </summary>
public class DisablePassiveSkillEA : BossRuleEA
{
	protected override void _Activate()
	{
		base._Activate();
		PassiveSkill2.DeactivatePassiveSkill();
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		PassiveSkill2.ReActivatePassiveSkill();
	}
}
