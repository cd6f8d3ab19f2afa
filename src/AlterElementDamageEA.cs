/// <summary>
/// Replaces the element multipliers on this enemy: a favourable element deals betterFactor times
/// instead of 1.5, an unfavourable one worseFactor times instead of 0.5.
/// </summary>
public class AlterElementDamageEA : BossRuleEA
{
	readonly float _betterFactor;
	readonly float _worseFactor;

	public AlterElementDamageEA(float betterFactor, float worseFactor)
	{
		_betterFactor = betterFactor;
		_worseFactor = worseFactor;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		if (Element.IsBetterThan(element, _enemyInstance.mData.mElement))
			return damage * _betterFactor / 1.5f;
		if (Element.IsWorseThan(element, _enemyInstance.mData.mElement))
			return damage * _worseFactor / 0.5f;
		return damage;
	}
}
