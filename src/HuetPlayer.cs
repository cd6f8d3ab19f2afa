/// <summary>
/// The price of a strong leader: at the end of every round the team loses hpRatio of its maximum
/// HP, but never its last point.
/// </summary>
public class HuetPlayer : PassiveSkill2
{
	readonly float _hpRatio;

	public HuetPlayer(float hpRatio)
	{
		_hpRatio = hpRatio;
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
		float loss = UnityEngine.Mathf.Min(PlayerData.mMaxHP * _hpRatio, PlayerData.mCurrentHP - 1);
		if (loss > 0)
			Labyrinth.instance.ApplyEffectToPlayer(-loss);
	}
}
