/// <summary>
/// At the end of every round the team heals times its total recovery, e.g. 3 heals three times the
/// recovery.
/// </summary>
public class HealEveryTurn : PassiveSkill2
{
	readonly float _recoverPercent;

	public HealEveryTurn(float recoverPercent)
	{
		_recoverPercent = recoverPercent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	void EndWholeRoundFunc()
	{
		Labyrinth.instance.HealPlayer((int)(_recoverPercent * PlayerData.mFinalHeal), false);
	}
}
