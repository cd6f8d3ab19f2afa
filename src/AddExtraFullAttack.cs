using System.Collections.Generic;

/// <summary>
/// After the attack multipliers, each attacking team monster also hits every enemy for multiple
/// times its attack in its own element. With needFullCharge only monsters whose element made a full
/// attack this round do so.
/// </summary>
public class AddExtraFullAttack : PassiveSkill2
{
	readonly float _multiple;
	readonly bool _needFullCharge;
	readonly bool _considerDefence;
	PlayerMonsterInstance _caster;

	public AddExtraFullAttack(float multiple, bool needFullCharge, bool considerDefence)
	{
		_multiple = multiple;
		_needFullCharge = needFullCharge;
		_considerDefence = considerDefence;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.performPlayerAttack3Event += PerformPlayerAttack3Func;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.performPlayerAttack3Event -= PerformPlayerAttack3Func;
	}

	protected virtual bool CanAttack()
	{
		return true;
	}

	void PerformPlayerAttack3Func()
	{
		if (!CanAttack())
			return;
		List<PlayerMonsterInstance> attackers = new List<PlayerMonsterInstance>();
		foreach (PlayerMonsterInstance p in Labyrinth.LevelPlayerMonster)
		{
			if (p.mData.mAimPower > 0.1f && (!_needFullCharge || Labyrinth.protectedData.fullCharge[p.mData.mElement]))
				attackers.Add(p);
		}
		// Collected first, since the extra hits may end the wave and change the lists.
		foreach (PlayerMonsterInstance p in attackers)
			Labyrinth.instance.DamageAllEnemy(p.mData.mAttack * _multiple, p.mData.mElement, p, _considerDefence, false, false);
		if (attackers.Count > 0)
			_caster.UsePassiveSkill();
	}
}
