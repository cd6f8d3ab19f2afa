/// <summary>
/// Costs the team a share of its current HP, at most maxDamage.
/// </summary>
public class HurtPlayerAS : ActiveSkill
{
	readonly float _maxDamage;
	readonly float _hpPercent;

	public HurtPlayerAS(float maxDamage, float hpPercent)
	{
		_maxDamage = maxDamage;
		_hpPercent = hpPercent;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		Hurt(UnityEngine.Mathf.Min(_maxDamage, PlayerData.mCurrentHP * _hpPercent));
	}

	public static void Hurt(float damage)
	{
		Labyrinth.instance.ApplyEffectToPlayer(-damage, false);
	}
}
