/// <summary>
/// For numOfTurn rounds, enemies that hit the team take returnRate times the damage back, and a
/// hit that would kill the team while its HP is at least hpPercent of the maximum leaves it at 1.
/// </summary>
public class ReturnAttackAndHpOverPercentNoDie : PlayerStatusActiveSkill
{
	public readonly float _returnRate;
	public readonly float _hpPercent;

	public ReturnAttackAndHpOverPercentNoDie(int numOfTurn, float returnRate, float hpPercent, int id)
	{
		_numOfTurn = numOfTurn;
		_returnRate = returnRate;
		_hpPercent = hpPercent;
		_id = id;
		_grouping = 229;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(NewStatus(playerMonsterInstance), true);
	}

	protected virtual PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new ReturnAttackAndHpOverPercentNoDieState(_numOfTurn, _id, playerMonsterInstance);
	}
}
