/// <summary>
/// Each round the enemy asks for a combo count between minCombo and maxCombo. Gem attacks are
/// scaled by how far the round's combos miss it: the five factors are for two below, one below,
/// exact, one above and two above; further off gives 1 damage. With judgeSkills skill hits are
/// scaled as a miss by more than two. counter holds the asked count.
/// </summary>
public class DamageWithFixedComboA : BossRuleEA
{
	readonly int _minCombo;
	readonly int _maxCombo;
	readonly float[] _factors;
	readonly bool _judgeSkills;

	public DamageWithFixedComboA(int minCombo, int maxCombo, float twoBelow, float oneBelow, float exact, float oneAbove, float twoAbove, bool judgeSkills)
	{
		enemyAttributeType = EnemyAttributeType.comboShield;
		_minCombo = minCombo;
		_maxCombo = maxCombo;
		_factors = new float[] { twoBelow, oneBelow, exact, oneAbove, twoAbove };
		_judgeSkills = judgeSkills;
	}

	protected override void _Activate()
	{
		base._Activate();
		if (RestoreGameplay.useNewEnemy)
			NewTarget();
	}

	protected void NewTarget()
	{
		counter = RandLib.Range(_minCombo, _maxCombo + 1, 6);
	}

	protected bool Matched
	{
		get { return combo == counter; }
	}

	protected override void Round()
	{
		NewTarget();
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		if (!IsNormalAttack(attackType))
			return _judgeSkills ? UnityEngine.Mathf.Min(damage, 1f) : damage;
		int miss = combo - counter + 2;
		if (miss < 0 || miss >= _factors.Length)
			return UnityEngine.Mathf.Min(damage, 1f);
		return UnityEngine.Mathf.Max(damage * _factors[miss], 1f);
	}
}
