/// <summary>
/// Gem attacks damage this enemy only in an element whose level-two gems were erased this round.
/// With judgeSkills, skill hits are cut too; otherwise they pass.
/// </summary>
public class OnlyLv2CanDamage : BossRuleEA
{
	readonly bool _judgeSkills;

	public OnlyLv2CanDamage(bool judgeSkills)
	{
		_judgeSkills = judgeSkills;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		if (!IsNormalAttack(attackType) && !_judgeSkills)
			return true;
		return eatenLv2[element] > 0;
	}
}
