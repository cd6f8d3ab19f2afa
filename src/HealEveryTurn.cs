/// <summary>
/// At the end of every round the team heals times its total recovery, e.g. 3 heals three times the
/// recovery.
/// </summary>
public class HealEveryTurn : PassiveSkill2
{
	protected readonly float _percent;

	public HealEveryTurn(float recoverPercent)
	{
		_percent = recoverPercent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	protected virtual void EndWholeRoundFunc()
	{
		Labyrinth.instance.HealPlayer((int)(_percent * PlayerData.mFinalHeal), false);
	}
}
