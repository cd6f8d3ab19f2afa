/// <summary>
/// A blow that would kill the team while its HP is at or above hpRatio of the maximum leaves it at
/// 1 HP instead.
/// </summary>
public class CanSurviveWhenHPOver : PassiveSkill2
{
	readonly float _hpRatio;
	PlayerMonsterInstance _caster;

	public CanSurviveWhenHPOver(float hpRatio)
	{
		_hpRatio = hpRatio;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.alterPlayerHPEvent += AlterPlayerHPFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.alterPlayerHPEvent -= AlterPlayerHPFunc;
	}

	void AlterPlayerHPFunc(ref float magnitude, bool forceHeal)
	{
		if (PlayerData.mCurrentHP + magnitude < 1 && PlayerData.mCurrentHP >= PlayerData.mMaxHP * _hpRatio)
		{
			magnitude = 1 - PlayerData.mCurrentHP;
			_caster.UsePassiveSkill();
		}
	}
}
