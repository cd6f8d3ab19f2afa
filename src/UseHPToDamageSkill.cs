/// <summary>
/// Spends a share of the team's current HP (none when the share is negative) and hits with the
/// multiplier applied, by damageType, to the HP spent (0), the caster's attack (1) or each
/// target's own current HP (2).
/// </summary>
public class UseHPToDamageSkill : AreaDamageSkill
{
	readonly float _hpPercentUsed;
	readonly int _damageType;
	float hpUsed;

	public UseHPToDamageSkill(float hpPercentUsed, float damage, int damageType, bool attackAll, bool considerDefence) : base(damage, considerDefence)
	{
		_hpPercentUsed = hpPercentUsed;
		_damageType = damageType;
		_singleTarget = !attackAll;
	}

	protected override float GetDamage(PlayerMonsterInstance caster)
	{
		return _damageType == 0 ? hpUsed * _damage : base.GetDamage(caster);
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		hpUsed = _hpPercentUsed > 0 ? PlayerData.mCurrentHP * _hpPercentUsed : 0;
		HurtPlayerAS.Hurt(hpUsed);
		if (_damageType != 2)
		{
			base.Activate(playerMonster);
			return;
		}
		foreach (EnemyInstance enemy in GetTargets())
			Hit(enemy, enemy.mData.mCurrentHP * _damage, playerMonster.mData.mElement, playerMonster, _considerDefence, true);
	}
}
